using UnityEngine;

/// <summary>
/// Keeps the map camera at its height over the player, or over the car the player drives.
/// </summary>
public class MapCanvasController : MonoBehaviour {

	public Transform mapCamera;
	public Transform player;
	Transform target;

	void Start () {
		target = player;
	}

	void Update () {
		mapCamera.position = new Vector3 (target.position.x, mapCamera.position.y, target.position.z);
	}

	public void carss () {
		target = GamePlayMenuHandler.CarObject.transform;
	}

	public void playerss () {
		target = player;
	}
}
