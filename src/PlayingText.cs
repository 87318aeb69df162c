/*
 * Types the current level's mission text one letter per letterPause seconds, choosing the message
 * by LevelNumber - 1, then freezes game time once the whole text is shown. Update copies the
 * growing string into the Text each frame. okClick restores time and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayingText : MonoBehaviour
{
    public string[] message;
    string currentWord;
    public float letterPause;
    public Text myText;
    public static bool  Checkjoystick;
    public static bool hideEverything;
    int i ;
    void Start()
    {
        letterPause = 0.1f;
        i = LevelHandler.LevelNumber  - 1;
        hideEverything = false;
        Checkjoystick = false;
        StartCoroutine(TypeText());
    }
    void Update()
    {
        myText.text = currentWord;
    }
    public void okClick()
    {

        Time.timeScale = 1;
        gameObject.SetActive(false);
    }



    IEnumerator TypeText()
    {

        foreach (char letter in message[i].ToCharArray())
        {

            // WaitForSeconds uses scaled time, so typing only proceeds while timeScale is nonzero;
            // it is set to 0 only after the last letter.
            yield return new WaitForSeconds(letterPause);
            currentWord += letter;

            if (currentWord.Length == message[i].Length )
            {

                Time.timeScale = 0;

            }
        }
       yield return 0;
    }

}
