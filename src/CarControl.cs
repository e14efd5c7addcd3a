/*
 * Stops this car when it enters certain triggers and reports the event to components on the game
 * manager object, which Start reads from the Manager component on this same object.
 */
using UnityEngine;
public class CarControl : MonoBehaviour
{
    GameObject gameManager; 

    void Start()
    {       
        if (GetComponent<Manager>())  gameManager = GetComponent<Manager>().gameManager;     
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "SuccessDestination")
        {           
            other.gameObject.SetActive(false);

            gameManager.GetComponent<PlayerTriggerEvents>().carOnReachDestination(this.gameObject);
            // Freezing every position and rotation axis holds the car in place while its rigidbody
            // stays enabled.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        }
        if (other.gameObject.tag == "Parking")
        {
            
            // Invoke finds stopCar by its name string, so renaming that method would quietly drop
            // the delayed freeze, which comes 0.3 s after the parking report.
            Invoke("stopCar",0.3f);
            gameManager.GetComponent<QuestManager>().reached (this.gameObject.name);
        }

    }
void stopCar(){
    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
}

   
}
