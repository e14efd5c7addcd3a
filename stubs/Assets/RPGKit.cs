// Replacement of the Action-RPG kit's character scripts: health, attacks, input and a follower.
using UnityEngine;

public class StatusC : MonoBehaviour
{
    public int health = 100;
    public int maxHealth = 100;

    // The character dies and the quest is lost.
    public void Death()
    {
        health = 0;
        (FindObjectOfType(typeof(QuestManager)) as QuestManager).GameOver();
    }

    public void Revive() => health = maxHealth;
}

public class AttackTriggerC : MonoBehaviour
{
    public GameObject mainModel;
    public Transform attackPoint;

    public void Hit() => mainModel.GetComponent<Animator>().SetTrigger("attack");
    public void Jump() => mainModel.GetComponent<Animator>().SetTrigger("jump");
}

public class PlayerInputControllerC : MonoBehaviour
{
    public bool eats;
}

public class AIfriendC : MonoBehaviour
{
    public bool allowFollowing;
    public Transform master;
    public float speed = 6;
    public float followDistance = 3;

    void Update()
    {
        if (!allowFollowing || !master || (master.position - transform.position).magnitude <= followDistance) return;
        transform.LookAt(master.position);
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
