using UnityEngine;

/// <summary>
/// The things to collect in a timed quest; they go when the time is up.
/// </summary>
public class CollectionQuest : MonoBehaviour
{
    public GameObject[] collectables;

    public void removeOnTimeUp()
    {
        foreach (GameObject collectable in collectables)
        {
            collectable.SetActive(false);
        }
    }
}
