/*
 * Alternate player-control handlers acting on the object tagged "Player". Attacks raise flags that
 * reset after 1.2 s, and a fly toggle changes global gravity and camera parenting. A step lift is
 * capped by height, fire raises flags, and a shield disables the player's capsule collider. Other
 * scripts can read static flags such as kickOccured, PunchOccured, shouldFire and grouded. Start
 * caches the Rigidbody and Animator that the methods use, so it must run before them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHandler : MonoBehaviour
{

	public GameObject hitParticles;
    public GameObject myCamera;
    public float hitForce = 100.0f;
    public GameObject stamina;
    bool gravityon;
    GameObject raycastpos;
    GameObject Player;
    Animator anim;
    public static bool kickOccured;
    public static bool PunchOccured;
    public static bool shouldFire;
    public static bool grouded;
    public static bool offf;
    public float distances ;
    Vector3 originalPos;
    Rigidbody rb;
    int countt;
    bool goUp;
    bool f1;
    Transform raypos;
    int count;
    bool flyvar;
    bool called;

    // Use this for initialization
    void Start()
    {
        offf = true;
        kickOccured = false;
        PunchOccured = false;
        shouldFire = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        countt = 0;
        rb = Player.GetComponent<Rigidbody>();
        anim = Player.GetComponent<Animator>();
    }
    public void FlyFunction()
    {
        called = true;
        gravityon = false;

        // Each call toggles flying; while flying, the camera is parented to the player so it
        // follows, and it is detached on landing.
        flyvar = !flyvar;
        if (flyvar == true)
        {
            myCamera.transform.parent = Player.transform;
        }
        else
        {
            myCamera.transform.parent = null;
        }
        // Physics.gravity is global and affects every rigidbody: -5 while flying, back to -9.81 on
        // landing.
        Physics.gravity = new Vector3(0, -5, 0);
        anim.SetBool("fly", flyvar );
        // called was set true above, so this branch runs every time fly has just been switched
        // off: it restores gravity, marks the player grounded and plays "Falling".
        if (anim.GetBool("fly")==false && called==true)
        {
            Debug.Log("fly !anim.getbool");
            grouded = true;
            gravityon = true;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            anim.Play("Falling");

            called = false;
        }

    }
    public void Kick()
    {
        if (GamePlayMenuHandler.playerdead == false)
        {
            anim.Play("Kick");
            kickOccured = true;
            CancelInvoke("FalseEverything");
            // Cancelling first makes rapid presses restart the 1.2 s window, so an earlier reset
            // cannot clear the flags early.
            Invoke("FalseEverything", 1.2f);
        }

    }
    public void Punch()
    {
        if (GamePlayMenuHandler.playerdead == false)
        {
            anim.Play("Punch");
            PunchOccured = true;
            CancelInvoke("FalseEverything");
            Invoke("FalseEverything", 1.2f);

        }

    }
    public void Up()
    {
        if (GamePlayMenuHandler.playerdead == false && anim.GetBool("fly") == true)
        {
            goUp = true;
            countt = 1;
        }
    }
    /// <summary>
    /// Each call lifts 10 units while goUp is set and y is below 80; from y = 75 one call gives 85,
    /// so the height can end up to 10 past the cap.
    /// </summary>
    public void uper()
    {
        if (goUp == true)
        {
            if (Player.transform.position.y < 80)
            {
                Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 10f, Player.transform.position.z);

            }
        }
    }
    public void NoUp()
    {
        goUp = false;
        countt = 0;
    }
    public void Fire()
    {
        if (GamePlayMenuHandler.playerdead == false)
        {
            shouldFire = true;
            // Firing also raises PunchOccured, so it counts as an attack until NoFire clears both.
            PunchOccured = true;
        }

    }
    public void NoFire()
    {
        shouldFire = false;
        PunchOccured = false;
    }
    public void Shield()
    {
        anim.Play("Shield");
        // With the capsule disabled, the player's collider stops registering triggers and hits
        // until NoShield enables it again.
        Player.GetComponent<CapsuleCollider>().enabled = false;
    }

    public void NoShield()
    {
        anim.Play("NoShield");
        Player.GetComponent<CapsuleCollider>().enabled = true;
    }
    void FalseEverything()
    {
        kickOccured = false;
        PunchOccured = false;
    }
    public void RateUs()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.gamethree");
    }
    IEnumerator xposoff()
    {
        yield return new WaitForSeconds(1);
        rb.constraints = RigidbodyConstraints.FreezeRotation;
        Debug.Log("xpooos");
    }
}
