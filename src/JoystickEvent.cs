using UnityEngine;

/// <summary>
/// Marks the joystick's events; QuestManager only looks it up.
/// </summary>
public class JoystickEvent : MonoBehaviour
{
}
