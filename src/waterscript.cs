/*
 * Reacts to water and spawns a melee object on request. Entering a wat trigger or staying in a
 * Water trigger hides the GUI and starts FallIntoWater. FallIntoWater pauses the game and shows a
 * panel chosen by a count shared across instances. Update turns each setting of heli into one
 * Melee spawned at Attackpoint, then clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class waterscript : MonoBehaviour
{
    StatusC statc;
    QuestManager qms;
    /// <summary>
    /// The first fall shows FailedPanel and raises this from 0 to 1; when it is 1, a fall shows
    /// qms.skipWindow instead.
    /// </summary>
    public static int skip_count = 0;
    public Image health;
    public bool heli;
    public Transform Attackpoint;
    public GameObject Melee;
    public Image FailedPanel;
    bool falling;

    // Start is called before the first frame update
    void Start()
    {
        statc = FindObjectOfType(typeof(StatusC)) as StatusC;
        qms = FindObjectOfType(typeof(QuestManager)) as QuestManager;
    }

    private void Update()
    {
        if (heli == true)
        {
            print("bool ma aya ha");
            Instantiate(Melee, Attackpoint.position, Attackpoint.rotation);
            heli = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("wat"))
        {
            qms.hideGUI();
            StartCoroutine(FallIntoWater());
        }
    }
    /// <summary>
    /// Runs every physics step while overlapping water; FallIntoWater passes over the steps while
    /// one fall is pending.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        print("Fun ma aya ha");
        if (other.gameObject.CompareTag("Water"))
        {
            qms.hideGUI();
            StartCoroutine(FallIntoWater());

            print("pani aa gya e");
        }

    }

    IEnumerator FallIntoWater()
    {

        if (falling)
            yield break;
        falling = true;
        // One frame passes before a panel is shown and time is frozen.
        yield return null;
        if (skip_count == 0)
        {
            FailedPanel.gameObject.SetActive(true);
            skip_count++;
        }
        else if (skip_count == 1)
        {
            qms.skipWindow.gameObject.SetActive(true);
        }
        else
            FailedPanel.gameObject.SetActive(true);
        // With timeScale at 0, scaled time and physics stop until something sets it back.
        Time.timeScale = 0;
        falling = false;
    }
}
