using UnityEngine;

/// <summary>
/// Points a car at the scene's GameManager.
/// </summary>
public class Manager : MonoBehaviour
{
    public GameObject gameManager;
}
