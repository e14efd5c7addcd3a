// Replacement of the Control Freak touch controls: zones that hide and show, buttons read from Input.
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public TouchZone[] touchZones;
}

public class TouchZone
{
    public bool hidden { get; private set; }
    public void Hide(bool skipAnim = false) => hidden = true;
    public void Show(bool skipAnim = false) => hidden = false;
}

public static class CFInput
{
    public static bool GetButton(string buttonName) => Input.GetButton(buttonName);
}
