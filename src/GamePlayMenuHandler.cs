/*
 * Runs one gameplay scene: it activates the level picked in LevelHandler.LevelNumber, places the
 * player, and drives the mission, pause, fail and complete panels. Much of its state is static so
 * other scripts can reach it; CarTakeCollisionDetection, for example, sets CarObject and toggles
 * carButton. Each frame, Update checks the player's health and enimiescount. carins and caroutss
 * switch control and cameras between the player and a car. Ads are loaded in Start so the show
 * calls made later in these flows have objects to use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.AI;
using UnityStandardAssets.Utility;
using Invector;

public class GamePlayMenuHandler : MonoBehaviour {
	
	AudioSource adio;
	public GameObject Player;
	public GameObject timer;
	public GameObject flash1;
	public GameObject flash2;
	Rigidbody rb;
	/// <summary>
	/// countt and goUp together gate the upward move in Update; Up sets both and NoUp clears both.
	/// </summary>
	int countt;
	bool goUp;
	bool f1;
	public GameObject controlsLock;
	public Transform[] playerPosition;
	public GameObject [] Levels;
	/// <summary>
	/// Enemy count per level, indexed by LevelNumber - 1; level 3 reads enymies[2].
	/// </summary>
	public int[] enymies;
	/// <summary>
	/// Set from enymies in Start; Update completes the level when it reads 0.
	/// </summary>
	public static int enimiescount;
	public GameObject MissionStatment;
	public static bool fail;
	public GameObject LevelCompleted;
	public GameObject PausePanel;
	bool CARD;
	public GameObject congragtulation;
	public GameObject levelfail;
	/// <summary>
	/// Ensures completion runs only once; the failure branch in Update also clears it, so a failed
	/// level cannot complete afterwards.
	/// </summary>
	bool adson;
	public GameObject GUi;
	public static int LevelTargetCount;
	private Animator anim;
	public static int damage_player;
	public static bool playerdead;
	bool gravityon;
    public static bool pausess;
    public static bool isCompleted;
    public static bool isNext;
	public GameObject map;
    public static bool ppaused;
    /// <summary>
    /// Set by CarTakeCollisionDetection to the car next to the player; carins and caroutss act on
    /// it.
    /// </summary>
    public static GameObject CarObject;
	public static bool ccar;

	public GameObject carin;
	public GameObject carout;
	/// <summary>
	/// Static alias of carin, assigned in Start, so trigger scripts without a reference to this
	/// instance can show and hide the button.
	/// </summary>
	public static GameObject carButton;
	public GameObject carcam;
	public GameObject playercam;
	public GameObject mobcontroll;
    int count;
    bool flyvar;
    bool called;
    public GameObject rcccantroo;
    public GameObject[] objects;
    // Use this for initialization
    void Start () {
        CARD = false;
		// Loading here gives Ok, Pause and complete objects to show later.
		AdControllerScript.LoadBannerAds ();
		AdControllerScript.LoadInterstitialAds ();
		adio = GameObject.Find ("buttonsoundss").GetComponent<AudioSource>();
		adson = true;
        ppaused = false;
		StartCoroutine (LevelEnable ());
		// Two seconds into levels 2 and 10, the player and its camera are hidden; Ok also enables
		// controlsLock for these levels.
		if (LevelHandler.LevelNumber == 2 || LevelHandler.LevelNumber == 10) {
			StartCoroutine (CameraOff ());
		}
		fail = false;
		ccar = false;
		// Must be assigned before any car trigger fires, because CarTakeCollisionDetection reads
		// it.
		carButton = carin;
		// LevelNumber is 1-based while these arrays are 0-based, so it must lie between 1 and the
		// array length or indexing throws.
		enimiescount = enymies [LevelHandler.LevelNumber - 1];
		playerdead = false;
        pausess = false;
        isNext = false;
        isCompleted = false;
		PlayerHealthHandler.isDead = true;
		if (LevelHandler.LevelNumber == 4) {
			anim = Player.GetComponent<Animator> ();
		}
		Player.transform.position = playerPosition [LevelHandler.LevelNumber - 1].position;
		MissionStatment.SetActive (true);
	}


	IEnumerator CameraOff(){

		yield return new WaitForSeconds (2);
		Player.SetActive (false);
		playercam.SetActive (false);
	}



	IEnumerator LevelEnable(){
		yield return new WaitForSeconds (0.01f);
		Levels [LevelHandler.LevelNumber-1].SetActive (true);
	}

	void Update () {
		if (Player.GetComponent<vThirdPersonMotor> () != null) {
			// fail is cleared straight away, so this branch shows the fail panel and the ad only
			// once each time fail is set.
			if (Player.GetComponent<vThirdPersonMotor> ().currentHealth <= 0 && fail == true) {
				fail = false;

				AdControllerScript.ShowVideoAd ();
				levelfail.SetActive (true);

				// Clearing adson stops the enemy-count check below from completing a level that
				// has already failed.
				if (adson == true) {
					adson = false;
				}
			}
		}


		// Needs both a zero enemy count and adson still true; clearing adson makes completion fire
		// once.
		if (enimiescount == 0&&adson == true) {
			adson = false;
            LevelCompletedFunctionn ();
		}

        // GetKeyDown is true only on the frame Escape is pressed, so holding it pauses once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }

        // While up is held, lifts the player 3 units per frame below y = 300; from y = 298 one
        // step reaches 301, so the cap can be overshot by less than 3.
        if (countt == 1 && goUp == true)
        {
            if (Player.transform.position.y < 300)
            {
                Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + 3f, Player.transform.position.z);

            }
        }
    }
    public void Up()
    {
        if (playerdead == false && Player.gameObject.GetComponent<Animator>().GetBool("fly") == true)
        {
            goUp = true;
            countt = 1;
        }
    }

    public void NoUp()
    {
        goUp = false;
        countt = 0;
    }
    public void Ok(){
		MissionStatment.SetActive (false);
		flash1.SetActive (true);
		flash2.SetActive (true);
		// The banner created in Start is requested only now, once the mission statement is
		// dismissed.
		AdControllerScript.ShowBannerAds ();
		adio.Play ();
		timer.SetActive (true);
		if (LevelHandler.LevelNumber == 2 || LevelHandler.LevelNumber == 10) {
			controlsLock.SetActive (true);
		}
	}
	public void LevelCompletedFunctionn(){

		// Saves the highest finished level; LevelHandler enables buttons 0 through this value, so
		// finishing level 3 opens button index 3, the fourth level.
		if (PlayerPrefs.GetInt ("UnLockLevels") < LevelHandler.LevelNumber) {

			PlayerPrefs.SetInt ("UnLockLevels", LevelHandler.LevelNumber);

		}
		map.SetActive (false);
		// complete shows the result panel after a 3 s delay.
		Invoke ("complete", 3.0f);

	}
	public void Pause(){
		AdControllerScript.ShowVideoAd ();	
		adio.Play ();
        ppaused = true;
        // Every object with an ags component must also carry an Animator and a NavMeshAgent,
        // because the loop below disables both on each one.
        ags[] agentObjects = FindObjectsOfType<ags>();

        objects = new GameObject[agentObjects.Length];
        for (int i = 0; i < agentObjects.Length; i++)
        {
            objects[i] = agentObjects[i].gameObject;
        }

        foreach (GameObject item in objects) {
            item.GetComponent<Animator>().enabled = false;
            item.GetComponent<NavMeshAgent>().enabled = false;
        }
        map.SetActive (false);
        // timeScale persists across scene loads, so Resume, Restart, Home and Next all set it back
        // to 1.
        Time.timeScale = 0.0f;
        PausePanel.SetActive (true);
	}
	public void Resume(){
		adio.Play ();
		map.SetActive (true);
		Time.timeScale = 1.0f;
		PausePanel.SetActive (false);
        ppaused = false;
        // Searches the scene again instead of reusing objects, so the list matches the scene at
        // resume time.
        ags[] agentObjects = FindObjectsOfType<ags>();

        objects = new GameObject[agentObjects.Length];
        for (int i = 0; i < agentObjects.Length; i++)
        {
            objects[i] = agentObjects[i].gameObject;
        }

        foreach (GameObject item in objects)
        {
            item.GetComponent<Animator>().enabled = true;
            item.GetComponent<NavMeshAgent>().enabled = true;
        }

    }
    public void Restart(){
		adio.Play ();
		Time.timeScale = 1.0f;
		SceneManager.LoadScene ("NewGamePlay");
	}
	public void Home(){
		AdControllerScript.ShowInterstitialAds ();
		adio.Play ();
		Time.timeScale = 1.0f;
		SceneManager.LoadScene ("MainMenu");
	}
	public void Next(){
		adio.Play ();
        // Tells LevelHandler.Start in the main menu to open the level selection panel straight
        // away.
        isNext = true;
		Time.timeScale = 1.0f;
		SceneManager.LoadScene ("MainMenu");
	}
	public void complete(){
		AdControllerScript.ShowVideoAd ();
        // Level 10 shows the congratulation panel instead of the normal completion panel.
        if (LevelHandler.LevelNumber == 10)
        {
            congragtulation.SetActive(true);
        }
        else
            LevelCompleted.SetActive(true);
	}

	public void RateUs(){
		adio.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.gameone");

	}
	/// <summary>
	/// Hands control to CarObject: it destroys the car's traffic scripts, tags it "rcc" (a tag
	/// KickController reacts to), enables its controller and camera, and hides the player. The
	/// engine starts 0.5 s later through startengine1.
	/// </summary>
	public void carins(){ 
		
		ccar = true;
		Destroy (CarObject.GetComponent<MyTrafficmove> ());
		Destroy (CarObject.GetComponent<TyerRotation> ());
		Player.SetActive (false);
		CarObject.tag = "rcc";
		mobcontroll.SetActive (false);
		CarObject.GetComponent<RCCCarControllerV2> ().enabled = true;
        rcccantroo.SetActive(true);
		CarObject.GetComponent<RCCCarControllerV2> ().canControl = true;
		CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = true;
		CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = true;
		// KickController sets this mass to 1000 when it pushes a car.
		CarObject.GetComponent<Rigidbody> ().mass = 1500; 
		carButton.SetActive (false);
		carout.SetActive (true);
		carcam.SetActive (true);
		carcam.transform.position = Player.transform.position;
		carcam.GetComponent<RCCCarCamera> ().playerCar = CarObject.transform;
		playercam.SetActive (false);
        map.GetComponent<MapCanvasController>().carss();
		Invoke ("startengine1", 0.5f);
	}

	/// <summary>
	/// Undoes carins: the car is retagged "TrafficVehicals", its controller is stopped, and the
	/// player, its controls and its camera are restored.
	/// </summary>
	public void caroutss(){
		CARD = false;
		ccar = false;
		Player.SetActive (true);
		CarObject.tag = "TrafficVehicals";
		carButton.SetActive (false);
		carout.SetActive (false);
		carcam.SetActive (false);
		playercam.SetActive (true);
		mobcontroll.SetActive(true);
        rcccantroo.SetActive(false);
        // The offset is in world axes, not relative to the car's facing: the player lands 0.5
        // above the car and 7 units back along world z.
        Player.transform.position = CarObject.transform.position + new Vector3 (0, 0.5f, -7);

		CarObject.GetComponent<RCCCarControllerV2> ().canControl = false;
		CarObject.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = false;
		CarObject.GetComponent<RCCCarControllerV2> ().engineRunning = false;
        map.GetComponent<MapCanvasController>().playerss();
    }
	void startengine1(){
		// Runs through Invoke from carins, 0.5 s after the player enters the car.
		CarObject.GetComponent<RCCCarControllerV2> ().KillOrStartEngine ();
	}
}
