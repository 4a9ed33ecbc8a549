/*
 * Runs a challenge level. Start places the player and enables the objective for
 * StaticVariables.LevelCounter, then sets the goal, countdown and objective text. Update counts
 * time down only while no overlay is shown, displays progress for the level's goal type (score,
 * CarCounter or DinoCounter), aims an arrow at a cage in rescue levels, and calls WinAnimPlay once
 * the goal is met. WinAnimPlay raises the saved unlock count and queues the success panel once.
 * Running out of time queues the fail panel once unless the level is won. Both panels share one
 * interstitial ad per scene load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScript : MonoBehaviour
{
    /// <summary>
    /// Shared by ObjSuccessNow and ObjFailNow, so at most one interstitial is shown per scene load.
    /// </summary>
    bool oneTimeAd=true;
    /// <summary>
    /// Goal target for the current level: a score, a hit count or a number of dinos to rescue. In
    /// levels 3 and 8 it is also the number of cages spawned.
    /// </summary>
    int Points;
	/// <summary>
	/// Guards the single cage spawn in levels 5, 9 and 10 so it happens on only one frame.
	/// </summary>
	bool onePos = true;
    /// <summary>
    /// Maps each CagePosition index to whether it is still free; true means free.
    /// </summary>
    public Dictionary<int, bool> CagePositionDictionary = new Dictionary<int, bool>();
    int PositionIndex;

    public Transform[] CagePosition;
    public Transform[] DinoPositions;
    public GameObject[] Objectives;

    public GameObject Buttons;
    public GameObject Player;
    public GameObject PauseScreen;
    public GameObject ObjFail;
    public GameObject ObjSuccess;
    public GameObject Objective;
    public GameObject Arrow3d;
    public GameObject Cage;
    public GameObject AttackButton;
    /// <summary>
    /// Remaining seconds, set per level in InitializeLevel and clamped at 0 in Update.
    /// </summary>
    float targetTime;
    AudioScript mAudioScript;
    public TextMesh TimeText;
    public TextMesh ScoreText;
    public TextMesh TotalScore;
    public TextMesh ObjText;
    public TextMesh ObjText2;
    /// <summary>
    /// oneLevelFailed and levelWon make each panel's Invoke happen once, since the conditions
    /// behind them stay true on every later frame.
    /// </summary>
    bool oneLevelFailed;
    bool levelWon;
    // Use this for initialization
    void Start()
    {

        Player = GameObject.FindWithTag("Player");
        AttackButton.GetComponent<DialogButton>().TouchDown_Click_Event += AttackButtonClickListener;
        AttackButton.GetComponent<DialogButton>().TouchUp_Click_Event += AttackButtonUpClickListener;

        StaticVariables.reset();
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

        InitializeLevel();

        mAudioScript.playMusic(-1);
    }

    void InitializeLevel()
    {
        // LevelCounter is 1-based, so level 4 uses DinoPositions[3]. If no index matches, the
        // player keeps its scene position.
        for (int i = 0; i < DinoPositions.Length; i++)
        {
            if (i == StaticVariables.LevelCounter - 1)
            {
                Player.transform.position = DinoPositions[i].position;
                Player.transform.rotation = DinoPositions[i].rotation;
            }
        }

        // Only the objective at LevelCounter - 1 is active; a level outside the array leaves them
        // all inactive.
        for (int i = 0; i < Objectives.Length; i++)
        {
            if (i == StaticVariables.LevelCounter - 1)
            {
                Objectives[i].SetActive(true);
            }
            else
            {
                Objectives[i].SetActive(false);
            }
        }

        #region ObjectiveSetup

        // Each level sets the shown text, the target in Points and the countdown in seconds.
        // Levels 3 and 8 spawn their cages here; levels 5, 9 and 10 spawn one later in Update once
        // the score is reached.
        if (StaticVariables.LevelCounter == 1)
        {
            ObjText.text = "Get 300 Points!!";
            ObjText2.text = "";
            TotalScore.text = "/300";
            Points = 300;
            targetTime = 120;
        }
        if (StaticVariables.LevelCounter == 2)
        {
            ObjText.text = "Hit 30 Trees!!";
            ObjText2.text = "";
            TotalScore.text = "/30";
            Points = 30;
            targetTime = 90;
        }
        if (StaticVariables.LevelCounter == 3)
        {
            ObjText.text = "Find and Rescue Dino!!";
            ObjText2.text = "";
            TotalScore.text = "/1";
            Points = 1;
            targetTime = 120;
            // Must run after Points is set, because CageDictionary spawns Points cages.
            CageDictionary();
        }
        if (StaticVariables.LevelCounter == 4)
        {
            ObjText.text = "Find and Hit!!";
            ObjText2.text = "5 Cars";
            TotalScore.text = "/5";
            Points = 5;
            targetTime = 120;
        }
        if (StaticVariables.LevelCounter == 5)
        {
            ObjText.text = "Get 500 Points!!";
            ObjText2.text = "and Rescue the Dino";
            TotalScore.text = "/500";
            Points = 500;
            targetTime = 120;
        }

        if (StaticVariables.LevelCounter == 6)
        {
            ObjText.text = "Get 700 Points!!";
            ObjText2.text = "";
            TotalScore.text = "/700";
            Points = 700;
            targetTime = 120;
        }
        if (StaticVariables.LevelCounter == 7)
        {
            ObjText.text = "Hit 50 Trees!!";
            ObjText2.text = "";
            TotalScore.text = "/50";
            Points = 50;
            targetTime = 120;
        }
        if (StaticVariables.LevelCounter == 8)
        {
            ObjText.text = "Find and Rescue";
            ObjText2.text = "3 Dino !!";
            TotalScore.text = "/3";
            Points = 3;
            targetTime = 120;
            CageDictionary();
        }
        if (StaticVariables.LevelCounter == 9)
        {
            ObjText.text = "Get 1000 Points";
            ObjText2.text = "and Rescue the Dino!!";
            TotalScore.text = "/1000";
            Points = 1000;
            targetTime = 120;
        }
        if (StaticVariables.LevelCounter == 10)
        {
            ObjText.text = "Get 1200 Points";
            ObjText2.text = "and Rescue the Dino!!";
            TotalScore.text = "/1200";
            Points = 1200;
            targetTime = 120;
        }
        #endregion
    }

    void CageDictionary()
    {
        // Dictionary.Add throws on a repeated key, so this method may run only once per scene;
        // InitializeLevel calls it at most once.
        for (int p = 0; p < CagePosition.Length; p++)
        {
            CagePositionDictionary.Add(p, true); // Add cage positions to dictionary
        }
        // Picks Points distinct positions by redrawing until a free one comes up, so Points must
        // not exceed CagePosition.Length or the retry loop never ends. For example, 3 cages over
        // 10 positions means three accepted draws.
        for (int p = 0; p < Points; p++)
        {
            // Range with int arguments excludes the upper bound, giving 0 to Length - 1; the retry
            // uses the dictionary Count, which equals that same length.
            PositionIndex = UnityEngine.Random.Range(0, CagePosition.Length);

            while (CagePositionDictionary[PositionIndex] == false)
            {
                PositionIndex = UnityEngine.Random.Range(0, CagePositionDictionary.Count);
            }
            CagePositionDictionary[PositionIndex] = false; // Mark position as used
            Instantiate(Cage, CagePosition[PositionIndex].position, CagePosition[PositionIndex].rotation);
        }
    }

    void AttackButtonClickListener(GameObject sender)
    {
       mAudioScript.playButtonClickSound();
    }
    void AttackButtonUpClickListener(GameObject sender)
    {
        // Hides Arrow3d, passes 12 to playMusic and starts the player's bite animation, which
        // Update checks in levels 5, 9 and 10 before showing the arrow holder again.
        Arrow3d.SetActive(false);
        mAudioScript.playMusic(12);
        Player.GetComponent<Animation>().Play("bite");
    }
    // Update is called once per frame
    void Update()
    {

        // Re-fetched every frame, so later steps always use whichever object currently has the
        // Player tag.
        Player = GameObject.FindGameObjectWithTag("Player");

        // Any overlay showing hides the gameplay buttons and clears GameExit; with none showing,
        // the else branch turns both back on.
        if (ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy)
        {
            StaticVariables.GameExit = false;
            Buttons.SetActive(false);
        }
        else
        {
            if (!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !Objective.activeInHierarchy)
            {
                StaticVariables.GameExit = true;
                Buttons.SetActive(true);
            }
        }
        // The clock runs only while no overlay is up, so pausing or reading the objective stops
        // it.
        if (!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy && !ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy)
        {
            targetTime -= Time.deltaTime;  // COUNTING
        }

        // Clamping keeps the display at 00:00 instead of showing a negative time.
        if (targetTime <= 0.0f)
        {
            targetTime = 0.0f;
        }
        string timeString = ToHourseMinutesSeconds(targetTime); // Converting into minutes and seconds
        TimeText.text = timeString;

        // Levels 1 and 6 are won on score, and only while time remains.
        if (StaticVariables.LevelCounter == 1 || StaticVariables.LevelCounter == 6)
        {
            ScoreText.text = "" + StaticVariables.mScore;
            if (Points <= StaticVariables.mScore && targetTime > 0)
            {
                WinAnimPlay();
            }
        }
        // Levels 2, 4 and 7 count hits through CarCounter, whatever the objective text names.
        if (StaticVariables.LevelCounter == 2 || StaticVariables.LevelCounter == 4 || StaticVariables.LevelCounter == 7)
        {
            ScoreText.text = "" + StaticVariables.CarCounter;
            if (Points <= StaticVariables.CarCounter)
            {
                WinAnimPlay();
            }
        }
        if (StaticVariables.LevelCounter == 3 || StaticVariables.LevelCounter == 8)
        {
            ScoreText.text = "" + StaticVariables.DinoCounter;

            // Until enough dinos are rescued, the player's first child is shown and the arrow is
            // turned toward the first object tagged Cage. It aims with the current Arrow3d
            // reference, then refreshes that reference from the Arrow tag for the next frame.
            if (Points > StaticVariables.DinoCounter)
            {
                Player.transform.GetChild(0).gameObject.SetActive(true);
                Arrow3d.transform.LookAt(GameObject.FindWithTag("Cage").transform);
                Arrow3d = GameObject.FindWithTag("Arrow");
            }
            if (Points <= StaticVariables.DinoCounter)
            {
                Player.transform.GetChild(0).gameObject.SetActive(false);
                WinAnimPlay();
            }
        }
        if (StaticVariables.LevelCounter == 5 || StaticVariables.LevelCounter == 9 || StaticVariables.LevelCounter == 10)
        {
            ScoreText.text = "" + StaticVariables.mScore;
            // Levels 5, 9 and 10 have two stages. Reaching the score spawns one cage at a random
            // position, and the win comes only when StaticVariables.CheckPointNow becomes true.
            if (Points <= StaticVariables.mScore)
            {
                if (onePos)
                {
                    onePos = false;
                    int cageIndex = UnityEngine.Random.Range(0, CagePosition.Length);
                    Instantiate(Cage, CagePosition[cageIndex].position, CagePosition[cageIndex].rotation);
                }
                // While the bite animation plays, the arrow holder is left alone, so the arrow
                // hidden by an attack stays hidden until the bite ends.
                if (!Player.GetComponent<Animation>().IsPlaying("bite") && (Points > StaticVariables.DinoCounter))
                {
                    Player.transform.GetChild(0).gameObject.SetActive(true);
                    // FindWithTag returns null when nothing matches, and the chained access then
                    // throws; the catch logs it and keeps Update running.
                    try
                    {
                        Arrow3d = GameObject.FindWithTag("Arrow");
                        Arrow3d.transform.LookAt(GameObject.FindWithTag("Cage").transform);
                    }
                    catch (Exception)
                    {
                        Debug.Log("Cage Not Found Exception");
                    }

                }
                if (StaticVariables.CheckPointNow == true)
                {
                    Player.transform.GetChild(0).gameObject.SetActive(false);
                    WinAnimPlay();
                }
            }
        }
        // Runs on every frame once the clock reaches zero, forcing the idle animation and clearing
        // GameExit each time.
        if (targetTime <= 0 )
        {
            StaticVariables.GameExit = false;
            Player.GetComponent<Animation>().Play("idle");
            // Queued once, and not once the goal is reached.
            if (!oneLevelFailed && !levelWon)
            {
                oneLevelFailed = true;
                Invoke("ObjFailNow", 1);
            }
        }

    }
    void WinAnimPlay()
    {
        StaticVariables.GameExit = false;
        // Unlocks the level after the one chosen in the menu. For example, SelectedLevel 3 with
        // UnlockedLevels 3 saves 4. The count never goes down and never passes Objectives.Length,
        // so winning level 10 with ten objectives changes nothing.
        int currentLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
        int unlockLevel = PlayerPrefs.GetInt("UnlockedLevels");
        if (currentLevel <= Objectives.Length)
        {
            if (unlockLevel < currentLevel)
            {
                PlayerPrefs.SetInt("UnlockedLevels", currentLevel);
            }
        }
        // WinAnimPlay is called on every frame while the goal stays met. This flag queues the
        // success panel only once and also stops the fail panel from being queued later.
        if (!levelWon)
        {
            levelWon = true;
            // Invoke finds the method by its name string, so renaming ObjSuccessNow breaks this
            // call without a compile error.
            Invoke("ObjSuccessNow",2f);
        }
    }
    void ObjSuccessNow()
    {
        // Once active, the panel makes Update hide the gameplay buttons and stop the clock from
        // the next frame on.
        ObjSuccess.SetActive(true);
        if (oneTimeAd)
        {
            PanoramaMonetization.Instance.ShowInterstitial();
            oneTimeAd = false;
        }
    }
    void ObjFailNow()
    {
        ObjFail.SetActive(true);
        if (oneTimeAd)
        {
            PanoramaMonetization.Instance.ShowInterstitial();
            oneTimeAd = false;
        }
    }
    /// <summary>
    /// Builds MM:SS from a second count. For 125.7, sec is 5.7 and minutes is (int)125.7 / 60 = 2,
    /// giving 02:05. Hours are not split out, so 3700 seconds shows as 61:40.
    /// </summary>
    string ToHourseMinutesSeconds(float seconds)
    {
        float sec = seconds % 60; //Seconds

        float milliseconds = (sec * 1000) % 100; // Millisecond

        int minutes = (int)seconds / 60; // Minuts

        int hours = (minutes / 60);



        return ToDualDigit(minutes) + ":" + ToDualDigit((int)sec);
    }


    /// <summary>
    /// Spelled-out variant: 120 gives 02Minutes and 75 gives 01Min, 15Sec, with no space before the
    /// units.
    /// </summary>
    string ToMinutesSeconds(float seconds)
    {
        float sec = seconds % 60;

        float milliseconds = (sec * 1000) % 100;

        int minutes = (int)seconds / 60;

        int hours = (minutes / 60);

        if (ToDualDigit((int)sec).Equals("00"))
        {
            return ToDualDigit(minutes) + "Minutes";
        }
        else
        {
            return ToDualDigit(minutes) + "Min, " + ToDualDigit((int)sec) + "Sec";
        }
    }

    /// <summary>
    /// Pads only values below 10; values of 100 or more pass through whole, so 125 stays 125.
    /// </summary>
    string ToDualDigit(int value) // if value 9 -> 09
    {
        if (value < 10)
        {
            return "0" + value;
        }
        else
        {
            return "" + value;
        }
    }
}
