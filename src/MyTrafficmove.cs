using UnityEngine;

/// <summary>
/// Drives a traffic car forward.
/// </summary>
public class MyTrafficmove : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
}
