/*
 * Spins the object by dir times speed degrees every frame.
 */
using UnityEngine;

public class RotateAroundSelf : MonoBehaviour
{
    public Vector3 dir;

    public float speed;
    void Update()
    {
        this.transform.Rotate(dir * speed);
    
    }
}
