using UnityEngine;

/// <summary>
/// On each enemy: a collider of the player entering its trigger during an attack defeats it.
/// </summary>
public class ags : MonoBehaviour {

	bool defeated;

	void OnTriggerEnter (Collider other) {
		bool attacking = PlayerAnimationHandler.kickOccured || PlayerAnimationHandler.PunchOccured || PlayerAnimationHandler.ark
			|| PlayerHandler.kickOccured || PlayerHandler.PunchOccured;
		if (defeated == false && attacking && other.transform.root.CompareTag ("Player")) {
			defeated = true;
			GamePlayMenuHandler.enimiescount--;
			Destroy (gameObject);
		}
	}
}
