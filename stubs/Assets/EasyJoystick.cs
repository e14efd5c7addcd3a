// Replacement of Easy Touch's joystick: the speed that it moves its player at.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Vector2 speed;
}
