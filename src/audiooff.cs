using UnityEngine;

public class audiooff : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Needs an object named exactly "Main Camera" that carries an AudioSource.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
