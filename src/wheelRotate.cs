using UnityEngine;

public class wheelRotate : MonoBehaviour
{
    public Transform[] Wheels;

    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        speed = 4f;
    }

    // Update is called once per frame
    void Update()
    {
        // Every wheel turns, at (0, 4, 400) degrees per second with speed 4.
        foreach (Transform wheel in Wheels)
            wheel.transform.Rotate(new Vector3(0, 1, 100) * Time.deltaTime * speed);
    }
}
