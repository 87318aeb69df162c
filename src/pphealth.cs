using UnityEngine;

public class pphealth : MonoBehaviour {
 public	GameObject player;
 public	GameObject sslider;
    public GameObject levelfailed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // fillAmount is clamped to 0..1, so health must already be a fraction; for example, a
        // health of 50 shows full.
        sslider.GetComponent<UnityEngine.UI.Image>().fillAmount = player.GetComponent<Invector.v_AIMotor>().currentHealth ;
        if (sslider.GetComponent<UnityEngine.UI.Image>().fillAmount <= 0)
        {
            levelfailed.SetActive(true);
        }

	}
}
