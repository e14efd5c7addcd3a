using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fly button, hidden while the player is the spider, the truck or in a vehicle.
/// </summary>
public class flying : MonoBehaviour
{
    public Button btn_flyin;
}
