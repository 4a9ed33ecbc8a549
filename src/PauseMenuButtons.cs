/*
 * Handles the pause panel. Each assigned button gets a press handler that plays the click sound
 * and a release handler that either goes to the main menu, closes the pause panel or reloads the
 * current scene.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour
{
    public GameObject MainMenuButton;
    public GameObject NotNowButton;
    public GameObject PauseObj;
    public GameObject Restart;
    public GameObject Buttons;
    AudioScript mAudioScript;
    // Use this for initialization
    void Start()
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

        // Each button is optional; an unassigned one simply gets no handlers.
        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }
        if (NotNowButton != null)
        {
            NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
            NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;
        }
        if (Restart != null)
        {
            Restart.GetComponent<DialogButton>().TouchDown_Click_Event += RestartClickListener;
            Restart.GetComponent<DialogButton>().TouchUp_Click_Event += RestartUpClickListener;
        }

    }

    void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void MainMenuUpClickListener(GameObject sender)
    {
        // Clears the shared pause flag before leaving, since static fields in StaticVariables keep
        // their values across scene loads.
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenuScene");
    }

    void NotNowClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void NotNowUpClickListener(GameObject sender)
    {
        // Resumes play in one step by hiding PauseObj and showing Buttons again.
        PauseObj.SetActive(false);
        Buttons.SetActive(true);

    }

    void RestartClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void RestartUpClickListener(GameObject sender)
    {
        // Reloads the active scene by its index, so the level restarts through its Start methods.
        Application.LoadLevel(Application.loadedLevel);
    }

}
