/*
 * When an object tagged "Enemy" enters this trigger, its "ppunch" state plays; punch1 and
 * punchwait then ignore further entries for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemy_animations : MonoBehaviour {
	GameObject player ;

	bool punch1;
	// Use this for initialization
	void Start () {
	 punch1 = true ;
		player = GameObject.Find ("Main Player");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator punchwait(){

		yield return new WaitForSeconds (2);
		punch1 = true;
	}
	void OnTriggerEnter (Collider other)
	{

		if (other.CompareTag ("Enemy") && punch1 == true) {
				StartCoroutine (punchwait ());
			
			punch1 = false;
				other.gameObject.GetComponent<Animator> ().Play ("ppunch");



			}
		
	}


}
