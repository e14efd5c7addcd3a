/*
 * When the character controller hits a Dragable object, pushes it forward, shows its Particle
 * child and retags it for four seconds.
 */
using System.Collections;
using UnityEngine;

public class DestroyObjects : MonoBehaviour
{
     void OnControllerColliderHit(ControllerColliderHit other)
    {
        if(other.gameObject.tag == "Dragable"){
            other.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 1000);

            Transform particle = other.gameObject.transform.Find("Particle");
            GameObject fire = particle ? particle.gameObject : null;
            // With the new tag, later hits skip this branch until delay restores Dragable.
            other.gameObject.tag = "Nothing";
            StartCoroutine(delay(other.gameObject));
            if (fire) fire.SetActive(true);
        }
    }
     IEnumerator delay(GameObject other){

         yield return new WaitForSeconds(4);
                other.gameObject.tag = "Dragable";
     }
}
