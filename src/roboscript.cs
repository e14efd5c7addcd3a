using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class roboscript : MonoBehaviour
{

    public Animator anim;   
   

    void Start()
    {
        anim = GetComponent<Animator>();
     
    }

    IEnumerator playAttack()
    {
       
        anim.SetBool("attack", true);
        yield return new WaitForSeconds(3.5f);
        anim.SetBool("attack", false);
    }

    void Update()
    {
        // GetButton is true on every held frame; a new run starts only once the last one has
        // cleared attack, 3.5 s after it began.
        if (CFInput.GetButton("Fire2") && !anim.GetBool("attack"))
        {
            StartCoroutine(playAttack());
        }
    }
}
