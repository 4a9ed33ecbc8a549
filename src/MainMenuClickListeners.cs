/*
 * Main menu: shows a banner ad on start, wires press and release handlers to Play, RateUs and
 * MoreApps, and starts menu music. Presses only play the click sound. Releases open a store page
 * or load the dino selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuClickListeners : MonoBehaviour
{
    AudioScript mAudioScript;
    float rotationsPerMinute = 10.0f;
    public GameObject Play;
    public GameObject RateUs;
    public GameObject MoreApps;
    // Use this for initialization
    void Start()
    {
        // Requested through the monetization singleton before the buttons are wired, so that
        // instance must exist when this scene starts.
        PanoramaMonetization.Instance.ShowBannerAd();


        Play.GetComponent<DialogButton>().TouchDown_Click_Event += PlayClickListener;
        Play.GetComponent<DialogButton>().TouchUp_Click_Event += PlayUpClickListener;

        RateUs.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
        RateUs.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;

        MoreApps.GetComponent<DialogButton>().TouchDown_Click_Event += MoreAppsClickListener;
        MoreApps.GetComponent<DialogButton>().TouchUp_Click_Event += MoreAppsUpClickListener;

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

        mAudioScript.playMusic(-1);

    }

    void RateUsClickListener(GameObject sender)
    {
       mAudioScript.playButtonClickSound();
    }

    void RateUsUpClickListener(GameObject sender)
    {
        // Opens the game's store listing outside the app on release.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wild.dinosaur.simulator");
    }

    void MoreAppsClickListener(GameObject sender)
    {
       mAudioScript.playButtonClickSound();
    }

    void MoreAppsUpClickListener(GameObject sender)
    {
        // Opens the developer's store page on release, after the press handler has played the
        // sound.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    void PlayClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
        
    }

    void PlayUpClickListener(GameObject sender)
    {

        // Loads by scene name, so DinoSelection must be in the build's scene list.
        SceneManager.LoadScene("DinoSelection");
        
    }

}
