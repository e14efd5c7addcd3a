// Replacement of the iTS traffic system: an AI that steers toward its target and keeps to its top
// speed, and a wheel's compression for the anti-roll bar.
using System;
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public delegate void UpdateAI(float steering, float brake, float throttle, bool isUpSideDown);
    public delegate void CarSpeed(out float speed);

    public UpdateAI OnUpdateAI;
    public CarSpeed UpdateCarSpeed;
    public Transform target;
    public float maxSpeed = 2;

    void FixedUpdate()
    {
        if (OnUpdateAI == null || UpdateCarSpeed == null) return;
        UpdateCarSpeed(out float speed);
        float steering = 0;
        if (target)
        {
            // The target's bearing from straight ahead, full lock at 45 degrees.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (target.position - transform.position);
            steering = Math.Clamp((float)(Math.Atan2(local.x, local.z) / Mathf.Deg2Rad / 45), -1, 1);
        }
        bool upSideDown = (transform.rotation * Vector3.up).y < 0;
        OnUpdateAI(steering, speed > maxSpeed ? 1 : 0, speed < maxSpeed ? 1 : 0, upSideDown);
    }
}

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float compression;
    public float AntiRollBarForce;
}
