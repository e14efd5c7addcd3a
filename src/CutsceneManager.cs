using System.Collections;
using UnityEngine;

/// <summary>
/// The cut scene camera: on for the given seconds when a quest starts, then off again.
/// </summary>
public class CutsceneManager : MonoBehaviour
{
    public void StartCutscene(int questId, float sceneTime)
    {
        gameObject.SetActive(true);
        StartCoroutine(EndCutscene(sceneTime));
    }

    IEnumerator EndCutscene(float sceneTime)
    {
        yield return new WaitForSeconds(sceneTime);
        gameObject.SetActive(false);
    }
}
