/*
 * Lets traffic AI walk a pedestrian. Start hooks OnAIUpdate and UpdateSpeed into TSTrafficAI,
 * which hands over steering and pedal values and reads back forward speed. Update passes these to
 * Locomotion every frame.
 */
using UnityEngine;

public class PedestrianController:MonoBehaviour
{
	protected Animator animator;
	
	private float speed = 0.0f;
	public float direction = 0.0f;

    private Locomotion locomotion;

    private Rigidbody body;

    private void Start()
    {
        body = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
        TSTrafficAI ai = GetComponent<TSTrafficAI>();
        ai.OnUpdateAI = OnAIUpdate;
        ai.UpdateCarSpeed = UpdateSpeed;
    }

    void UpdateSpeed(out float carSpeed) 
    {
        // The AI's speed is the speed along the pedestrian's facing.
        carSpeed = Vector3.Dot(body.velocity, transform.forward);
    }

    void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown) 
    {
        // Throttle 0.8 with brake 0.3 gives 0.5; more brake than throttle gives 0, never a
        // negative speed.
        speed = Mathf.Clamp01(throttle - brake);
        direction = steering;
    }

    void Update()
	{
		if (animator)
		{

            if (body.constraints != RigidbodyConstraints.FreezeRotation)
            {
                body.constraints = RigidbodyConstraints.FreezeRotation;
            }

            locomotion.Do(speed, 45.0f * direction);
		}
	}

	
}
