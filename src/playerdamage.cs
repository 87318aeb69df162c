/*
 * On contact with the object tagged "Player", plays its "hit" animation, subtracts dmg from its
 * vThirdPersonMotor currentHealth, and plays the "plsound" audio. This object's BoxCollider is
 * disabled at once and re-enabled two seconds later by ondmg, so one touch costs 10 health with
 * the default dmg rather than 10 per trigger entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector;

public class playerdamage : MonoBehaviour
{

    // Use this for initialization
    public bool damaged;
    public float dmg = 10;
    void Start()
    {
        damaged = true;
      
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.GetComponent<Animator>().Play("hit");
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(ondmg());
            other.gameObject.GetComponent<vThirdPersonMotor>().currentHealth -=dmg;
            GameObject.Find("plsound").GetComponent<AudioSource>().Play();
        }

    }
    IEnumerator ondmg ()
	{
		yield return new WaitForSeconds (2);
		GetComponent<BoxCollider> ().enabled = true;
		damaged = true;
	}

}
