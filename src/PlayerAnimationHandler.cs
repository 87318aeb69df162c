/*
 * Button handlers for melee attacks by the object tagged "Player". Each attack enables the
 * matching limb BoxColliders, plays an animation state and raises a static flag, then schedules
 * FalseEverythingd three seconds later to clear them. Other scripts can read static flags such as
 * kickOccured, PunchOccured and ark to tell that an attack is under way. Jump also arms the punch
 * colliders, then blocks further jumps for four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class PlayerAnimationHandler : MonoBehaviour {
	public Image StaminaImage;
	public GameObject particles;
	GameObject Player;
	 Animator anim;
	/// <summary>
	/// True from an attack press until FalseEverythingd runs.
	/// </summary>
	public static bool kickOccured ;
	public static bool PunchOccured ;
	public static bool ark ;
	public GameObject punch1;
	public GameObject punch2;
	public GameObject Leg1;
	public GameObject leg2;


    /// <summary>
    /// Jump lock: Jump sets it and the jumps coroutine clears it four seconds later.
    /// </summary>
    public static bool jump;
    public float extraGravity;
    public static bool boosts;
    public float speeds ;
    public GameObject boundrya;
    bool fire;
	bool grouded;
	bool arks;
	bool runs;
	// Use this for initialization
	void Start () {
         jump = false;
        inm = false;
        satm = false;
        fire = false;
		grouded = false;
        boosts = false;
		kickOccured = false;
		PunchOccured = false;
		ark = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		// Found by tag once, in Start; every attack afterwards uses this cached Animator.
		anim = Player.GetComponent<Animator> ();
	}
		public void Kick()
		{
		if (GamePlayMenuHandler.playerdead == false) {
				Leg1.GetComponent<BoxCollider> ().enabled = true;
				leg2.GetComponent<BoxCollider> ().enabled = true;
				anim.Play ("Kick");
				kickOccured = true;
				// After three seconds, limb colliders and attack flags are cleared. Each press
				// cancels the reset of an earlier attack, so it cannot end this one.
				CancelInvoke ("FalseEverythingd");
				Invoke ("FalseEverythingd", 3f);

			}

		}
	public void Punch()
	{
		if (GamePlayMenuHandler.playerdead == false) {
            punch1.GetComponent<BoxCollider>().enabled = true;
			punch2.GetComponent<BoxCollider> ().enabled = true;
			anim.Play ("Punch");
			PunchOccured = true;
			CancelInvoke ("FalseEverythingd");
			Invoke ("FalseEverythingd", 3f);


		}

	}
	public void Punchjump()
	{
		if (GamePlayMenuHandler.playerdead == false) {
		}
	}	

	public void Ark()
	{
        if (GamePlayMenuHandler.playerdead == false) {
        Leg1.GetComponent<BoxCollider>().enabled = true;
        leg2.GetComponent<BoxCollider>().enabled = true;
        ark = true;
        // Alternates between "Ark" and "Ark0" on each call.
        arks = !arks;
        if (arks == true ) { 
		anim.Play ("Ark");
	}
   else
        { 
        anim.Play("Ark0");
        }
        CancelInvoke("FalseEverythingd");
        Invoke("FalseEverythingd", 3f);
        }
	}
    /// <summary>
    /// Start resets these and platercontrool clears them on any trigger or collision; this class
    /// never sets them to true.
    /// </summary>
    public static bool inm;
    public static bool satm;
	public void Jump()
	{
		if (jump == false) {
			if (GamePlayMenuHandler.playerdead == false) {

					// A jump arms the punch colliders and PunchOccured just as Punch does, so a
					// jump can land a hit.
					punch1.GetComponent<BoxCollider>().enabled = true;
					punch2.GetComponent<BoxCollider> ().enabled = true;
					PunchOccured = true;
					CancelInvoke ("FalseEverythingd");
					Invoke ("FalseEverythingd" , 3f);
					
				Player.GetComponent<Animator> ().Play ("Jump");
					jump = true;
					// Not cancelled like the attack reset, but Jump only starts while jump is
					// false, so at most one of these runs at a time.
					StartCoroutine (jumps ());
			}

		}
	}
	void FalseEverything(){
		kickOccured = false;
		PunchOccured = false;
    }
	/// <summary>
	/// Target of every Invoke in this class; it disables all four limb colliders, whichever attack
	/// armed them.
	/// </summary>
	void FalseEverythingd(){
		kickOccured = false;
		PunchOccured = false;	
		Leg1.GetComponent<BoxCollider>().enabled = false;
		leg2.GetComponent<BoxCollider>().enabled = false;
		punch1.GetComponent<BoxCollider>().enabled = false;
		punch2.GetComponent<BoxCollider>().enabled = false;
		kickOccured = false;
		PunchOccured = false;	
		ark = false;

	}
	public void RateUs() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.gamethree");
	}

    IEnumerator jumps(){
        yield return new WaitForSeconds(4);
        jump = false;
    }

}
