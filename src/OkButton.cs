/*
 * Closes an objective panel: pressing OKbutton plays the click sound, and releasing it deactivates
 * the Objective object.
 */
using UnityEngine;

public class OkButton : MonoBehaviour
{
    public GameObject OKbutton;
    public GameObject Objective;
    AudioScript mAudioScript;
    // Use this for initialization
    void Start()
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        // OKbutton may be left unassigned; then no handlers are attached and the script only
        // caches the audio script.
        if (OKbutton != null)
        {
            OKbutton.GetComponent<DialogButton>().TouchDown_Click_Event += OKbuttonClickListener;
            OKbutton.GetComponent<DialogButton>().TouchUp_Click_Event += OKbuttonUpClickListener;
        }
    }

    void OKbuttonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void OKbuttonUpClickListener(GameObject sender)
    {
        Objective.SetActive(false);
    }
}
