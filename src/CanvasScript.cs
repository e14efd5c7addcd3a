using UnityEngine;

/// <summary>
/// Marks the game's canvas; QuestManager only looks it up.
/// </summary>
public class CanvasScript : MonoBehaviour
{
}
