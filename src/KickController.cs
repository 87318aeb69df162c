/*
 * When a car tagged "rcc" or "TrafficVehicals" enters this trigger, its mass is set to 1000, the
 * "carsound" source plays, and the car gets an impulse of kickForce along this object's forward
 * axis.
 */
using UnityEngine;

public class KickController : MonoBehaviour {
	public float kickForce = 95000;
	GameObject soundss;
	// Use this for initialization
	void Start () {
		// Overwrites any value set in the Inspector with 95000.
		kickForce = 95000;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.CompareTag ("rcc")||col.gameObject.CompareTag("TrafficVehicals")) {
			col.gameObject.GetComponent<Rigidbody>().mass = 1000;
			GameObject.Find ("carsound").GetComponent<AudioSource> ().Play ();
			col.gameObject.GetComponent<Rigidbody>().AddForce (transform.forward * kickForce, ForceMode.Impulse);
		}
	}
	void rerghitbody(){
		transform.root.GetComponent<Rigidbody> ().mass = 50;
	}


}
