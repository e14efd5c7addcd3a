using UnityEngine;

/// <summary>
/// Moves its object forward at speed units a second while enabled; the racers run with it.
/// </summary>
public class TransLate : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
