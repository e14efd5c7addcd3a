using UnityEngine;

/// <summary>
/// The furious attack brings out its targets.
/// </summary>
public class FuriousAttack : MonoBehaviour
{
    public GameObject[] targets;

    public void showTargets()
    {
        foreach (GameObject target in targets)
        {
            target.SetActive(true);
        }
    }
}
