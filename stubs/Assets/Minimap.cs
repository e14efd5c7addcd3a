// Replacement of the minimap package: the player it centres on, and markers that show or not.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
