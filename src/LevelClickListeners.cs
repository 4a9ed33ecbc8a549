/*
 * Drives the level-select menu. Start reads the saved UnlockedLevels count, hides that many dark
 * overlay buttons and enables colliders only on the bright buttons of unlocked levels. It then
 * subscribes a press handler and a release handler to each of the ten level buttons and the Back
 * button. Press handlers play the click sound. Release handlers re-check the unlock count, store
 * the choice in PlayerPrefs SelectedLevel and StaticVariables.LevelCounter, and load the Levels
 * scene, where MainScript reads both. Every frame the camera spins, and Escape returns to mode
 * selection.
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour
{
    /// <summary>
    /// Level1 to Level10 and Back must each carry a DialogButton, since Start subscribes to its
    /// events without null checks.
    /// </summary>
    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;
    public GameObject Level6;
    public GameObject Back;
    public GameObject Level7;
    public GameObject Level8;
    public GameObject Level9;
    public GameObject Level10;
    /// <summary>
    /// Found on the Main Camera in Start, before any handler is subscribed, and used by every press
    /// handler.
    /// </summary>
    AudioScript mAudioScript;

    // Use this for initialization
    void Start()
    {
        // Restores normal time so the deltaTime-scaled camera spin in Update runs at full speed
        // even if an earlier scene left the scale changed.
        Time.timeScale = 1.0f;
        // GetInt returns 0 when the key has never been saved, which is how a first run is
        // recognised.
        int mLevelUnloaked = PlayerPrefs.GetInt("UnlockedLevels");

        if (mLevelUnloaked == 0)
        {
            // A first run starts with exactly level 1 open and saves that, so later reads see 1
            // rather than 0.
            mLevelUnloaked = 1;
            PlayerPrefs.SetInt("UnlockedLevels", mLevelUnloaked);
        }

        // Its first mLevelUnloaked children are hidden, so DarkButtons needs at least that many
        // children, in level order.
        GameObject mDarkButtons = GameObject.Find("DarkButtons");
        GameObject mLedButtons;

        for (int i = 0; i < mLevelUnloaked; i++)
        {
            GameObject DarkButtonsChild = (mDarkButtons.transform.GetChild(i)).gameObject;

            if (i < mLevelUnloaked)
            {
                DarkButtonsChild.SetActive(false);
            }
        }

        mLedButtons = GameObject.Find("BrightButtons");

        // Walks all StaticVariables.MaxLevels bright buttons, so BrightButtons needs at least that
        // many children. For example, with 3 unlocked, children 0 to 2 get enabled colliders and
        // the rest are disabled, so locked buttons cannot be touched.
        for (int i = 0; i < StaticVariables.MaxLevels; i++)
        {
            GameObject LedButtonsChild = (mLedButtons.transform.GetChild(i)).gameObject;

            if (i < mLevelUnloaked)
            {
                LedButtonsChild.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                LedButtonsChild.GetComponent<BoxCollider>().enabled = false;
            }
        }

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

        // The scene change happens on release (TouchUp), while TouchDown only gives sound
        // feedback.
        Level1.GetComponent<DialogButton>().TouchDown_Click_Event += Level1ClickListener;
        Level1.GetComponent<DialogButton>().TouchUp_Click_Event += Level1UpClickListener;

        Level2.GetComponent<DialogButton>().TouchDown_Click_Event += Level2ClickListener;
        Level2.GetComponent<DialogButton>().TouchUp_Click_Event += Level2UpClickListener;

        Level3.GetComponent<DialogButton>().TouchDown_Click_Event += Level3ClickListener;
        Level3.GetComponent<DialogButton>().TouchUp_Click_Event += Level3UpClickListener;

        Level4.GetComponent<DialogButton>().TouchDown_Click_Event += Level4ClickListener;
        Level4.GetComponent<DialogButton>().TouchUp_Click_Event += Level4UpClickListener;

        Level5.GetComponent<DialogButton>().TouchDown_Click_Event += Level5ClickListener;
        Level5.GetComponent<DialogButton>().TouchUp_Click_Event += Level5UpClickListener;

        Level6.GetComponent<DialogButton>().TouchDown_Click_Event += Level6ClickListener;
        Level6.GetComponent<DialogButton>().TouchUp_Click_Event += Level6UpClickListener;

        Level7.GetComponent<DialogButton>().TouchDown_Click_Event += Level7ClickListener;
        Level7.GetComponent<DialogButton>().TouchUp_Click_Event += Level7UpClickListener;

        Level8.GetComponent<DialogButton>().TouchDown_Click_Event += Level8ClickListener;
        Level8.GetComponent<DialogButton>().TouchUp_Click_Event += Level8UpClickListener;

        Level9.GetComponent<DialogButton>().TouchDown_Click_Event += Level9ClickListener;
        Level9.GetComponent<DialogButton>().TouchUp_Click_Event += Level9UpClickListener;

        Level10.GetComponent<DialogButton>().TouchDown_Click_Event += Level10ClickListener;
        Level10.GetComponent<DialogButton>().TouchUp_Click_Event += Level10UpClickListener;

        Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;

        mAudioScript.playMusic(-1);

    }
    private void Update()
    {
        // Spins the camera tagged MainCamera at 20 degrees per second around the world up axis;
        // the tag lookup repeats every frame.
        GameObject.FindWithTag("MainCamera").transform.Rotate(Vector3.up * 20 * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape, which Unity also reports for the Android back button, goes to the same scene
            // as the Back button.
            Application.LoadLevel("ModeSelection");
        }
    }

    private void AddClickListerToButton(GameObject button)

    {
        int mLevelUnloaked = PlayerPrefs.GetInt("UnlockedLevels");
    }
    /// <summary>
    /// Only level 1's press handler also stores currentLevel; the other press handlers just play
    /// the sound.
    /// </summary>
    void Level1ClickListener(GameObject sender)
    {
        PlayerPrefs.SetInt("currentLevel", 1);
        mAudioScript.playButtonClickSound();
    }
    void Level1UpClickListener(GameObject sender)
    {
        // Re-reads the saved count rather than relying on collider state, so releasing a locked
        // level does nothing.
        if (PlayerPrefs.GetInt("UnlockedLevels") < 1)
        {
            return;
        }
        // SelectedLevel is what MainScript's unlock step adds one to, and LevelCounter picks the
        // spawn point, objective and goal; both are set before the scene load.
        PlayerPrefs.SetInt("SelectedLevel", 1);
        StaticVariables.LevelCounter = 1;
        Application.LoadLevel("Levels");
    }

    void Level2ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level2UpClickListener(GameObject sender)
    {
        // With UnlockedLevels at 1, the check 1 < 2 returns early, so nothing is stored or loaded.
        if (PlayerPrefs.GetInt("UnlockedLevels") < 2)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 2);
        StaticVariables.LevelCounter = 2;
        Application.LoadLevel("Levels");
    }

    void Level3ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level3UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 3)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 3);
        StaticVariables.LevelCounter = 3;
        Application.LoadLevel("Levels");
    }

    void Level4ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level4UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 4)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 4);
        StaticVariables.LevelCounter = 4;
        Application.LoadLevel("Levels");
    }

    void Level5ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level5UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 5)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 5);
        StaticVariables.LevelCounter = 5;
        Application.LoadLevel("Levels");
    }

    void Level6ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level6UpClickListener(GameObject sender)
    {

        if (PlayerPrefs.GetInt("UnlockedLevels") < 6)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 6);
        StaticVariables.LevelCounter = 6;
        Application.LoadLevel("Levels");
    }
    void Level7ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level7UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 7)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 7);
        StaticVariables.LevelCounter = 7;
        Application.LoadLevel("Levels");
    }

    void Level8ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level8UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 8)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 8);
        StaticVariables.LevelCounter = 8;
        Application.LoadLevel("Levels");
    }

    void Level9ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level9UpClickListener(GameObject sender)
    {
        if (PlayerPrefs.GetInt("UnlockedLevels") < 9)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 9);
        StaticVariables.LevelCounter = 9;
        Application.LoadLevel("Levels");
    }

    void Level10ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void Level10UpClickListener(GameObject sender)
    {
        // This passes only once the saved count reaches 10, which MainScript writes after level 9
        // is won if it has at least ten objectives.
        if (PlayerPrefs.GetInt("UnlockedLevels") < 10)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectedLevel", 10);
        StaticVariables.LevelCounter = 10;
        Application.LoadLevel("Levels");
    }

    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void BackUpClickListener(GameObject sender)
    {
        // Release on Back loads the same scene as Escape in Update.
        Application.LoadLevel("ModeSelection");
    }
}
