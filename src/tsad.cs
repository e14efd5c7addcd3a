/*
 * A kickable vehicle: the KickVehicle button shows while a Player-tagged object is inside this
 * trigger. Pressing it runs ButtonKick, which starts the German shepherd's kick animation and then
 * KickWait. After 0.5 s, KickWait sets Force so Update pushes the object forward and up and rolls
 * it every frame. It also clears the kick flag and disables the map marker and the box collider,
 * so the button cannot show again. TranslateTime clears Force one second later and adds a
 * Rigidbody, which lets physics take over. The second child is shown after one more second, and
 * the object is destroyed 8 s after that.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class tsad : MonoBehaviour
{
    private QuestManager qms;
    public bool Force = false;
    public GameObject GameManager;
    public GameObject Player;
    public Button KickVehicle;

    private void Start()
    {
        qms = FindObjectOfType(typeof(QuestManager)) as QuestManager;   
    }
    void Update()
    {
        if (Force == true)
        {
            gameObject.transform.Translate(Vector3.forward * 6 * Time.deltaTime);
            gameObject.transform.Translate(Vector3.up * 4 * Time.deltaTime);
            // The roll is a fixed 10 degrees per frame, unlike the translations above, which are
            // scaled by deltaTime.
            gameObject.transform.Rotate(new Vector3(0f, 0f, -10f));
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        print("Good");

        if (other.gameObject.CompareTag("Player"))
        {
            Player = other.gameObject;
            print("v.Good");
            KickVehicle.gameObject.SetActive(true);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        print("Good");
        if (other.gameObject.CompareTag("Player"))
        {
            print("v.Good");
            KickVehicle.gameObject.SetActive(false);
        }
    }
    IEnumerator TranslateTime()
    {
        yield return new WaitForSeconds(1);
        Force = false;
        gameObject.AddComponent<Rigidbody>();

    }
    public void ButtonKick()
    {
        GameManager.GetComponent<dogsactive>().germanshepherds.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("kick", true);
        StartCoroutine(KickWait());
    }
    IEnumerator KickWait()
    {
        KickVehicle.gameObject.SetActive(false);
        print(string.Empty + Player);
        yield return new WaitForSeconds(0.5f);
        Force = true;
        StartCoroutine(TranslateTime());
        GetComponent<MapMarker>().isActive = false;
        GameManager.GetComponent<dogsactive>().germanshepherds.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("kick", false);
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(8);
        Destroy(gameObject);
    }
}
