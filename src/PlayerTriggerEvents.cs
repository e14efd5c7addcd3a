using UnityEngine;

/// <summary>
/// Sits beside QuestManager: a car at its destination counts as reached under its own name.
/// </summary>
public class PlayerTriggerEvents : MonoBehaviour
{
    public void carOnReachDestination(GameObject car)
    {
        GetComponent<QuestManager>().reached(car.name);
    }
}
