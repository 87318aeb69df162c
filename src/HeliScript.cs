/*
 * Flies a helicopter along destinationPoints once a Player-tagged collider enters its trigger. The
 * trigger turns on the audio and the child RotationScript, removes the entering object, and after
 * one second sets playerSit. Update then steps toward the current point every frame with
 * MoveTowards. After the last point, it reactivates mainPlayer and mainCamera, unlocks
 * controlsLock, and destroys the helicopter ten seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeliScript : MonoBehaviour {
	public GameObject mainPlayer;
	public GameObject mainCamera;
	public GameObject controlsLock;
	public Transform[] destinationPoints;
	private int  currentDestination;
	public float speed;
	private RotationScript flyierHeli;	
	bool playerSit;	
	bool firstTime = true;

	void Start () {
		// Spinning stays off until OnTriggerEnter enables this child's script.
		flyierHeli = transform.GetChild(0).GetComponent<RotationScript>();
		transform.position = Vector3.MoveTowards(
			transform.position, destinationPoints[currentDestination].position, speed * Time.deltaTime);
	}

	void Update () {
		if (playerSit) {
			if (transform.position != destinationPoints[currentDestination].position) {
				SameDestination();
			} else {
				ChangeDestination();
			}
		}
	}

	void SameDestination () {
		// Speed rises 0.5 per frame toward index 1, capped near 150, and falls 1 per frame toward
		// index 2, floored near 15. For example, speed 10 needs 280 frames to reach 150. Other
		// legs keep the current speed.
		if (speed < 150f && currentDestination == 1) {
			speed = speed + 0.5f; 
		} else if (speed > 15f && currentDestination == 2) {
			speed = speed - 1f;
		} 
		transform.position = Vector3.MoveTowards(
			transform.position, destinationPoints[currentDestination].position, speed * Time.deltaTime);
		}
		
	void ChangeDestination () {
		if (currentDestination < destinationPoints.Length - 1) {
			currentDestination++;
			transform.position = Vector3.MoveTowards(
				transform.position, destinationPoints[currentDestination].position, speed * Time.deltaTime);
		} else {		
			StartCoroutine (HelicopterDestroy ());			
			mainPlayer.SetActive(true);
			mainCamera.SetActive(true);
			controlsLock.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other) {
		// firstTime makes boarding happen once.
		if (other.CompareTag ("Player") && firstTime) {
			GetComponent<AudioSource> ().enabled = true;
			flyierHeli.enabled = true;
			firstTime = false;
			StartCoroutine (HelicopterOn ());
			Destroy (other.gameObject);
		}
	}

	IEnumerator HelicopterOn () {
		yield return new WaitForSeconds (1f);
		playerSit = true;
	}

	IEnumerator HelicopterDestroy () {
		yield return new WaitForSeconds (10f);
		Destroy (this.gameObject);
	}
}
