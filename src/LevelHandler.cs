/*
 * Main-menu controller: it initializes Google Mobile Ads, loads ads, and unlocks level buttons up
 * to the "UnLockLevels" value that GamePlayMenuHandler saves. MissionNumber stores the chosen
 * level in the static LevelNumber for the gameplay scene to read, then loads scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelHandler : MonoBehaviour {

	/// <summary>
	/// Static, so it survives the scene load; gameplay scripts index with LevelNumber - 1, so
	/// buttons must pass 1-based numbers.
	/// </summary>
	public static int LevelNumber;
	public GameObject MainMenuPanel;
	public GameObject  selectionPanel;
	public GameObject LoadingPanel;
	public Button[] levelButtons;
	public GameObject exitpanel;
	AudioSource adio;
	// Use this for initialization
	void Start () {
		#region  Google AD
		// Initialize the Google Mobile Ads SDK.
		string appId = "YOUR_ADMOB_APP_ID";
		GoogleMobileAds.Api.MobileAds.Initialize(appId);
		AdControllerScript.LoadBannerAds ();
		AdControllerScript.LoadInterstitialAds ();
		#endregion
		adio = GameObject.Find ("butto").GetComponent<AudioSource> ();

       // GamePlayMenuHandler.Next sets this; it is cleared here so later visits to the menu open
       // normally.
       if (GamePlayMenuHandler.isNext)
        {
            selectionPanel.SetActive(true);
            GamePlayMenuHandler.isNext = false;
        }

		// Enables buttons 0 through the saved value, capped at the array length, and hides each
		// one's first child; with nothing saved GetInt returns 0, so only the first button opens.
		for (int i = 0; i <= PlayerPrefs.GetInt ("UnLockLevels") && i < levelButtons.Length; i++) {
			levelButtons [i].transform.GetChild (0).gameObject.SetActive (false);
			levelButtons [i].interactable = true;
		}
	}
    public void MissionNumber (int LevelNum)
    {
		adio.Play ();  
		LevelNumber = LevelNum;
        LoadingPanel.SetActive(true); 
		AdControllerScript.ShowVideoAd ();
		// Loads scene index 1 from the build settings, whereas Ok loads "NewGamePlay" by name.
		SceneManager.LoadScene (1);
    }
    public void Ok(){
		adio.Play ();
		SceneManager.LoadScene ("NewGamePlay");
	}
	public void Back(){
		AdControllerScript.ShowInterstitialAds () ;
		adio.Play ();
		selectionPanel.SetActive (false);
	}
	public void Play(){
		AdControllerScript.ShowBannerAds () ;
		adio.Play ();
		selectionPanel.SetActive (true);
	}
	public void Exit(){
		adio.Play ();
		exitpanel.SetActive (true);
	}
	public void Yes(){
		AdControllerScript.ShowVideoAd ();
		adio.Play ();
		Application.Quit ();
	}
	public void NO(){
		AdControllerScript.ShowVideoAd ();
		adio.Play ();
		exitpanel.SetActive (false);
	}
	public void RateUs() {
		adio.Play ();
		MainMenuPanel.GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.gametwo");
	}
	public void More() {
		adio.Play ();
		MainMenuPanel.GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
