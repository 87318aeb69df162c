using UnityEngine;

/// <summary>
/// Spins a traffic car's tyres.
/// </summary>
public class TyerRotation : MonoBehaviour {

	public Transform[] tyres;
	public float speed;

	void Update () {
		foreach (Transform tyre in tyres) {
			tyre.localEulerAngles = new Vector3 (tyre.localEulerAngles.x + speed * Time.deltaTime, tyre.localEulerAngles.y, tyre.localEulerAngles.z);
		}
	}
}
