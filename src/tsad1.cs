/*
 * A kickable vehicle: the KickVehicle button shows while a Player-tagged object is inside this
 * trigger. ButtonKick starts KickWait, which hides the button and sets the kick flag on the model
 * that gameplay.count selects. After 0.5 s, KickWait sets Force so Update launches and rolls the
 * object each frame, and it clears the kick flag. It also turns off the map marker and the box
 * collider. TranslateTime ends the launch one second later by adding a Rigidbody. The second child
 * appears after a further second, and the object is destroyed eight seconds after that.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class tsad1 : MonoBehaviour { 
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
        StartCoroutine(KickWait());
    }
    IEnumerator KickWait()
    {
        KickVehicle.gameObject.SetActive(false);
        print(string.Empty + Player);
        // gameplay.count picks the model that plays the kick; an index outside models throws here,
        // before Force or any other launch state changes.
        GameManager.GetComponent<dogsactive>().models[gameplay.count].GetComponent<Animator>().SetBool("kick", true);
        yield return new WaitForSeconds(0.5f);
        Force = true;
        StartCoroutine(TranslateTime());
        GetComponent<MapMarker>().isActive = false;
        GameManager.GetComponent<dogsactive>().models[gameplay.count].GetComponent<Animator>().SetBool("kick", false);
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(8);
        Destroy(gameObject);
    }
}
