/*
 * Shows a tutorial panel's child pages one per tutorialOk call, then hides the panel and sets the
 * quest from the saved Quest value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorials : MonoBehaviour
{
    public Image tutorialPanel;
    [HideInInspector]
    public int progress = 0;

    public void tutorialOk()
    {
        PlayerPrefs.SetInt("Tutorial", 0);

        // With three pages, progress 0, 1 and 2 show pages; the fourth call closes the panel.
        if (progress > tutorialPanel.transform.childCount - 1)
        {
            GetComponent<QuestManager>().setQuestID(PlayerPrefs.GetInt("Quest"));
            tutorialPanel.gameObject.SetActive(false);
            return;
        }


        tutorialPanel.gameObject.SetActive(true);
        tutorialPanel.transform.GetChild(progress).gameObject.SetActive(true);
        if (progress > 0)
        {
            tutorialPanel.transform.GetChild(progress - 1).gameObject.SetActive(false);
        }

        progress += 1;


    }

}
