using UnityEngine;

/// <summary>
/// Holds the player's forms (the dog, the spider walker and the truck), their joysticks and the
/// camera that follows them, and tells which form is in play.
/// </summary>
public class dogsactive : MonoBehaviour
{
    public GameObject germanshepherds;
    public GameObject spider;
    public GameObject Truck;
    public GameObject joysticks;
    public GameObject spider_joystick;
    public GameObject Arrow_joystick;
    public GameObject cfpp;
    public GameObject[] models;
    public GameObject playerCamera;
    GameObject lastActive;

    /// <summary>
    /// While no form is active (the player sits in a vehicle) the one active last is returned,
    /// the dog at first.
    /// </summary>
    public GameObject getActivePlayer()
    {
        if (germanshepherds.activeSelf)
        {
            lastActive = germanshepherds;
        }
        else if (spider.activeSelf)
        {
            lastActive = spider;
        }
        else if (Truck.activeSelf)
        {
            lastActive = Truck;
        }
        return lastActive ? lastActive : germanshepherds;
    }

    public GameObject getActiveJoystick()
    {
        GameObject player = getActivePlayer();
        if (player == spider)
        {
            return spider_joystick;
        }
        if (player == Truck)
        {
            return Arrow_joystick;
        }
        return joysticks;
    }

    public GameObject getActiveCamera()
    {
        return playerCamera;
    }

    public void disableComponents()
    {
        getActiveJoystick().SetActive(false);
        getActivePlayer().GetComponent<PlayerInputControllerC>().enabled = false;
    }

    public void enableComponents()
    {
        getActiveJoystick().SetActive(true);
        getActivePlayer().GetComponent<PlayerInputControllerC>().enabled = true;
    }
}
