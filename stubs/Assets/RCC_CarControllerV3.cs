// Stand-in for Realistic Car Controller's car: the race quest only switches it on.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }
