using System.Collections;
using UnityEngine;

/// <summary>
/// Skips a level for a rewarded video. Sits beside QuestManager.
/// </summary>
public class watchvideo : MonoBehaviour
{
    public void watchVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo(11);
        StartCoroutine(skipLevel());
    }

    /// <summary>
    /// One frame later, so that the caller still sees the skipped quest's id.
    /// </summary>
    IEnumerator skipLevel()
    {
        yield return null;
        GetComponent<QuestManager>().startNext();
        Application.LoadLevel("CrazyLevelScene");
    }
}
