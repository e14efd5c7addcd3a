/*
 * Each physics step, pushes the two wheels with equal and opposite forces proportional to their
 * difference in compression.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour
{
    public TSSimpleCar_Wheel wheel1;
    public TSSimpleCar_Wheel wheel2;
    public float coefficient = 6000.0f;
    private void FixedUpdate()
    {
        var force = (wheel1.compression - wheel2.compression) * coefficient;
        wheel1.AntiRollBarForce = force;
        wheel2.AntiRollBarForce = -force;
    }
}
