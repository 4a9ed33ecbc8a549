/*
 * Mode selection menu. On start it resets the time scale, wires press and release handlers to
 * FreeMode, Challenge and Back, and starts menu music. Presses play the click sound, and releases
 * load FreeModeScene, LevelSelection or DinoSelection. Every frame the main camera spins, and
 * Escape goes back to DinoSelection.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    public GameObject FreeMode;
    public GameObject Challenge;
    public GameObject Back;
    AudioScript mAudioScript;
    // Use this for initialization
    void Start () {
        // Resets time to normal speed so the deltaTime-based camera spin in Update is not stopped
        // by a time scale left over from an earlier scene.
        Time.timeScale = 1.0f;
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

        FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
        FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;

        Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeClickListener;
        Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeUpClickListener;

        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;

        mAudioScript.playMusic(-1);
    }
	
    void FreeModeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void FreeModeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("FreeModeScene");
    }

    void ChallengeClickListener(GameObject sender)
    {
       mAudioScript.playButtonClickSound();
    }
    void ChallengeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelSelection");
    }

    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void BackUpClickListener(GameObject sender)
    {
        Application.LoadLevel("DinoSelection");
    }

    private void Update()
    {
        // Turns 20 degrees per second about world up, looked up by tag every frame.
        GameObject.FindWithTag("MainCamera").transform.Rotate(Vector3.up * 20 * Time.deltaTime);
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("DinoSelection");
        }
    }
}
