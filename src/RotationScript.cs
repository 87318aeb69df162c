/*
 * Spins the object about its Y axis, speeding up each frame.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{
	private void Update()
	{
		// Speed grows per frame, not per second, until it reaches 800.
		if (speed < 800f)
		{
			speed += 2f;
		}
		// X and Z rotation are reset to zero each frame.
		transform.localEulerAngles = new Vector3(0f, transform.localEulerAngles.y + Time.deltaTime * speed, 0f);
	}

	public float speed;
}
