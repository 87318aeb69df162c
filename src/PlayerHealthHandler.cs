using UnityEngine;
using Invector;

/// <summary>
/// On the player: when its health runs out, marks the player dead and the mission failed.
/// </summary>
public class PlayerHealthHandler : MonoBehaviour {

	/// <summary>
	/// A one-shot guard that GamePlayMenuHandler.Start sets at every mission start.
	/// </summary>
	public static bool isDead;

	void Update () {
		if (isDead == true && GetComponent<vThirdPersonMotor> ().currentHealth <= 0) {
			isDead = false;
			GamePlayMenuHandler.playerdead = true;
			GamePlayMenuHandler.fail = true;
		}
	}
}
