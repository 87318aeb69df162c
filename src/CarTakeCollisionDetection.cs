/*
 * Sits on a car; while the object named "Main Player" stays in its trigger, it becomes
 * GamePlayMenuHandler.CarObject and the enter-car button shows; leaving hides the button.
 */
using UnityEngine;

public class CarTakeCollisionDetection : MonoBehaviour
{

	void OnTriggerStay (Collider hit)
	{
		if (hit.name == "Main Player") {			
			GamePlayMenuHandler.CarObject = this.gameObject;
			GamePlayMenuHandler.carButton.SetActive (true);
		}
        }

        void OnTriggerExit(Collider hit)
        {
            if (hit.name == "Main Player") {

				GamePlayMenuHandler.carButton.SetActive (false);
			}
        }
}
