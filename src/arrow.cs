/*
 * Turns the object each frame to face target, which Start sets from destination and setTarget can
 * replace.
 */
using UnityEngine;

public class arrow : MonoBehaviour
{

    public GameObject destination;
    public Transform target;
   
    void Start()
    {
        target = destination.transform;
      
    }
    void Update()
    {
        transform.LookAt(target.position);
    }

    public void setTarget(Transform tgt)
    {
        target = tgt;
    }

}
