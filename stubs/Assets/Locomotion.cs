// Replacement of Mecanim's locomotion helper: hands speed and direction to the animator.
using UnityEngine;

public class Locomotion
{
    readonly Animator animator;

    public Locomotion(Animator animator) => this.animator = animator;

    public void Do(float speed, float direction)
    {
        animator.SetFloat("Speed", speed);
        animator.SetFloat("Direction", direction);
    }
}
