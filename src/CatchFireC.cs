/*
 * Spawns the fire prefab at the first target and parents it there; allowFire then blocks every
 * later call.
 */
using UnityEngine;

public class CatchFireC : MonoBehaviour
{
    public GameObject fire;
    private bool allowFire= true;
    public void catchFire(GameObject target)
    {
        if (allowFire)
        {
            GameObject go = Instantiate(fire, target.transform.position, fire.transform.rotation);
            go.transform.parent = target.transform;
            allowFire = false;
        }
    }
}
