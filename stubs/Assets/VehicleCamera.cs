// Replacement of the vehicle camera: sits behind and above its target, pitched down by Angle.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 10;
    public float height = 3;
    public float Angle = 24;

    void LateUpdate()
    {
        if (!target) return;
        Quaternion heading = Quaternion.Euler(new Vector3(0, target.eulerAngles.y, 0));
        transform.position = target.position + heading * new Vector3(0, height, -distance);
        transform.rotation = heading * Quaternion.Euler(new Vector3(Angle, 0, 0));
    }
}
