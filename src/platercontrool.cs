using UnityEngine;

public class platercontrool : MonoBehaviour {

	// Use this for initialization
	public GameObject partls;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Any trigger or collision, from any object, clears the shared inm and satm flags and hides
	/// partls.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		PlayerAnimationHandler.inm = false;
		PlayerAnimationHandler.satm = false;
		partls.SetActive (false);
	}
	void OnCollisionEnter (Collision other)
	{
        PlayerAnimationHandler.inm = false;
        PlayerAnimationHandler.satm = false;
        partls.SetActive(false);
	}
	
}
