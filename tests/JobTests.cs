/*
 * Plays whole player journeys through the game's scenes. Each test builds a fresh Run, which
 * resets the shared static state, captures console output and feeds in scripted lines such as
 * waits, taps, key presses, drags, sends and platform switches. Assertions read either the printed
 * log or live scene objects found by name through Run's static helpers. Printed drains the log, so
 * each check sees only what happened since the previous drain. Because every run swaps Console
 * output and resets statics, the tests depend on the assembly-wide setting that turns off parallel
 * execution.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Run;

/// <summary>One test a job, played from the example's scenes as a player would.</summary>
public class JobTests
{
    [Fact]
    public void LoadingScreenOpensTheMainMenuAfterOneAndAHalfSeconds()
    {
        // 1.4 seconds is just short of the 1.5-second mark, so the menu must not be loaded yet;
        // the extra 0.1 crosses it, testing the boundary from both sides.
        Run run = new Run("wait 1.4");
        Assert.DoesNotContain("scene: MainMenuScene", run.Printed());
        run.Do("wait 0.1");
        Assert.Contains("scene: MainMenuScene", run.Printed());
    }

    [Fact]
    public void MainMenuShowsTheBannerAndOpensTheStorePages()
    {
        Run run = new Run("wait 1.5");
        Assert.Contains("ad: banner shown", run.Printed());
        run.Do("tap RateUs");
        // Exact equality works because the Printed call above emptied the log, so only the click
        // sound and the opened store page remain.
        Assert.Equal("sound: buttonClick\nopen URL: https://play.google.com/store/apps/details?id=com.example.wild.dinosaur.simulator\n", run.Printed());
        run.Do("tap MoreApps");
        Assert.Equal("sound: buttonClick\nopen URL: https://play.google.com/store/apps/developer?id=Example+Studio\n", run.Printed());
        run.Do("tap Play");
        // Entering the choice scene prints further lines, such as the interstitial checked in the
        // next test, so only the leading pair is matched.
        Assert.Contains("sound: buttonClick\nscene: DinoSelection", run.Printed());
    }

    [Fact]
    public void DinosaurChoiceStepsThroughFourWithTheCameraGliding()
    {
        Run run = new Run("wait 1.5", "tap Play", "wait 0.1");
        Assert.Contains("ad: interstitial shown", run.Printed());
        // Reaching the choice screen shows an interstitial, and the choice starts at the first
        // dinosaur with the backward arrow hidden.
        DinoSelection choice = Find("DinoSelection").GetComponent<DinoSelection>();
        Assert.Equal(1, StaticVariables.DinoId);
        Assert.False(choice.Backward.activeSelf);
        // Three forward taps step from 1 to 4, the last choice, which hides the forward arrow; the
        // 6-second wait lets the camera finish gliding before its x is checked in a narrow window.
        run.Do("tap Forward", "tap Forward", "tap Forward", "wait 6");
        Assert.Equal(4, StaticVariables.DinoId);
        Assert.False(choice.Forward.activeSelf);
        Assert.True(choice.Backward.activeSelf);
        Assert.InRange(Find("Main Camera").transform.position.x, 145.34f, 145.6f);
        // One step back from the last choice makes forward available again.
        run.Do("tap Backward", "wait 0.1");
        Assert.Equal(3, StaticVariables.DinoId);
        Assert.True(choice.Forward.activeSelf);
    }

    [Theory]
    [InlineData("tap Play", "tap Select", "ModeSelection")]
    [InlineData("tap Play", "tap Back", "MainMenuScene")]
    [InlineData("tap Play;tap Select", "tap FreeMode", "FreeModeScene")]
    [InlineData("tap Play;tap Select", "tap Challenge", "LevelSelection")]
    [InlineData("tap Play;tap Select", "tap Back", "DinoSelection")]
    [InlineData("tap Play;tap Select", "key Escape", "DinoSelection")]
    [InlineData("tap Play;tap Select;tap Challenge", "tap Back", "ModeSelection")]
    [InlineData("tap Play;tap Select;tap Challenge", "key Escape", "ModeSelection")]
    public void MenuButtonsAndEscapeGoToTheirScenes(string path, string action, string scene)
    {
        // The path is split on semicolons into separate lines, so "tap Play;tap Select" becomes
        // two taps before the action; Escape is expected to go back exactly as the Back button
        // does.
        new Run("wait 1.5").Do(path.Split(';')).Do(action);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void FirstRunOpensOnlyLevelOne()
    {
        // With no saved value, UnlockedLevels reads 1 on the level grid, so only level one loses
        // its dark cover: Find returns null for Dark1, while Dark2 is still found.
        Run run = new Run("wait 1.5", "tap Play", "tap Select", "tap Challenge");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Null(Find("Dark1"));
        Assert.NotNull(Find("Dark2"));
        // Drains the log so the next check sees only what tapping the locked level printed.
        run.Printed();
        run.Do("tap Level2");
        // A locked level may still print a click, so only the absence of a scene change is
        // asserted.
        Assert.DoesNotContain("scene:", run.Printed());
        run.Do("tap Level1");
        Assert.Contains("scene: Levels", run.Printed());
        Assert.Equal(1, StaticVariables.LevelCounter);
    }

    [Fact]
    public void ChallengeLevelCountsTimeAndScoreAndUnlocksTheNextWhenWon()
    {
        // The 1-second wait lets the level show its objective, and the clock stays at 02:00 until
        // OK is tapped; half a second later it reads 01:59.
        Run run = new Run("wait 1.5", "tap Play", "tap Select", "tap Challenge", "tap Level1", "wait 1");
        Assert.Equal("Get 300 Points!!", Text("ObjText"));
        Assert.Equal("02:00", Text("TimeText"));
        run.Do("tap OK", "wait 0.5");
        Assert.Equal("01:59", Text("TimeText"));
        // Drive holds the joystick forward until the first hit, which is a tree worth 5; its label
        // clears after about a second.
        run.Drive(() => StaticVariables.mScore > 0);
        Assert.Equal("Tree  + 5", Text("ScoreLabel"));
        Assert.Equal("5", Text("ScoreText"));
        run.Do("wait 1.1");
        Assert.Equal("", Text("ScoreLabel"));
        // 300 points is level one's goal, and the drained log is discarded so the later
        // interstitial check sees only what the win printed; 2.1 seconds lets the success sequence
        // raise UnlockedLevels from 1 to 2.
        run.Drive(() => StaticVariables.mScore >= 300).Printed();
        run.Do("wait 2.1");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Contains("ad: interstitial shown", run.Printed());
        run.Do("tap Next");
        Assert.Contains("scene: LevelSelection", run.Printed());
    }

    [Theory]
    [InlineData("tap Retry", "Levels")]
    [InlineData("tap MainMenu", "MainMenuScene")]
    public void TimeRunningOutShowsTheFailPanel(string action, string scene)
    {
        // Waiting 121 seconds runs the two-minute clock past zero, which shows the fail panel and
        // an interstitial; the theory data checks both panel buttons.
        Run run = Run.Level(1).Do("wait 121");
        Assert.Equal("00:00", Text("TimeText"));
        Assert.True(Level().ObjFail.activeSelf);
        Assert.False(Level().ObjSuccess.activeSelf);
        Assert.Contains("ad: interstitial shown", run.Printed());
        run.Do(action);
        Assert.Contains("scene: " + scene, run.Printed());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void EveryLevelCanBeWonByDriving(int level)
    {
        Run run = Run.Level(level);
        GameObject attack = Level().AttackButton;
        // At most five rounds, each driving for up to 40 seconds, and the loop stops as soon as
        // the success panel shows. When the attack button appears, a cage is near, so it is
        // tapped; 3 seconds then pass for the rescue to play out.
        for (int tries = 0; tries < 5 && !Level().ObjSuccess.activeSelf; tries++)
        {
            run.Drive(() => attack.activeSelf || Level().ObjSuccess.activeSelf, seconds: 40);
            if (attack.activeSelf) run.Do("tap Attack");
            run.Do("wait 3");
        }
        Assert.True(Level().ObjSuccess.activeSelf);
        // Unlocking is capped at 10: winning level 10 leaves UnlockedLevels at 10, and winning any
        // other level n sets it to n + 1.
        Assert.Equal(Math.Min(level + 1, 10), PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void RescueShowsTheArrowAndTheAttackButtonAndFreesTheDino()
    {
        Run run = Run.Level(3).Do("wait 0.1");
        // Level three has one cage, so Single also asserts that exactly one exists.
        CageBehaviour cage = UnityEngine.Object.FindObjectsOfType<CageBehaviour>().Single();
        // The player's first child is the guiding arrow; its forward vector must match the unit
        // direction to the cage to within 0.05.
        Transform arrow = Player.transform.GetChild(0);
        Assert.True(arrow.gameObject.activeSelf);
        Vector3 toCage = cage.transform.position - arrow.position;
        Assert.True(Vector3.Distance(arrow.forward, toCage / toCage.magnitude) < 0.05f);
        Assert.False(Level().AttackButton.activeSelf);
        // Driving until the attack button shows must leave the player within 7 units of the cage
        // along z.
        run.Drive(() => Level().AttackButton.activeSelf);
        Assert.InRange(Player.transform.position.z - cage.transform.position.z, -7f, 7f);
        run.Printed();
        // After the bite the cage is untagged and its third child hidden, one dino is counted, and
        // the time scale is back at 1.
        run.Do("tap Attack", "wait 2.5");
        Assert.Contains("sound: AttackClip", run.Printed());
        Assert.Equal(1, StaticVariables.DinoCounter);
        Assert.Equal("Untagged", cage.tag);
        Assert.False(cage.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseHoldsTheLevelUntilResumedRestartedOrLeft()
    {
        Run run = Run.Level(1);
        run.Printed();
        // The pause menu replaces the on-screen buttons and shows an interstitial; the clock text
        // is captured and must not change during 2 seconds of pause.
        run.Do("tap Pause");
        Assert.NotNull(Find("PauseMenu"));
        Assert.Null(Find("Buttons"));
        Assert.Contains("ad: interstitial shown", run.Printed());
        string time = Text("TimeText");
        run.Do("wait 2");
        Assert.Equal(time, Text("TimeText"));
        // NotNow resumes and brings back the joystick, and Escape opens the pause menu again, from
        // which Restart reloads the level.
        run.Do("tap NotNow", "wait 0.1");
        Assert.Null(Find("PauseMenu"));
        Assert.NotNull(Find("Joystick"));
        run.Do("key Escape");
        Assert.NotNull(Find("PauseMenu"));
        run.Do("tap Restart");
        Assert.Contains("scene: Levels", run.Printed());
        // The restarted level waits on its objective again, so OK is tapped before Escape can
        // pause it and MainMenu can leave.
        run.Do("tap OK", "wait 0.1", "key Escape", "tap MainMenu");
        Assert.Contains("scene: MainMenuScene", run.Printed());
    }

    [Fact]
    public void ChosenDinosaurPlaysAndJumpsWhileMoving()
    {
        // On Android, input comes from touches; one forward tap chooses the second dinosaur, so
        // only the second model under the player is active.
        Run run = new Run("wait 1.5", "platform Android", "tap Play", "tap Forward", "tap Select", "tap Challenge", "tap Level1", "tap OK");
        Assert.Equal(new[] { false, true, false, false }, Player.GetComponent<ClickListeners>().Dinos.Select(d => d.activeSelf));
        Animation animation = Player.GetComponent<Animation>();
        // Jump while standing still must not start the animation; it plays only when a second
        // finger presses Jump while the joystick finger is held.
        run.Do("tap Jump");
        Assert.NotEqual("Jump", animation.playing);
        // Two fingers with distinct ids: the stick begins alone, then stays stationary while the
        // jump finger begins.
        Touch stick = new Touch { position = Game.ScreenPoint(Find("Joystick")) }, jump = new Touch { position = Game.ScreenPoint(Find("Jump")), fingerId = 1 };
        run.Fingers(stick);
        stick.phase = TouchPhase.Stationary;
        run.Fingers(stick, jump);
        Assert.Equal("Jump", animation.playing);
        Assert.True(StaticVariables.isHorseAnimatingJumporRearUp);
        stick.phase = jump.phase = TouchPhase.Ended;
        // Both fingers lift and an empty frame follows; 0.9 seconds lets the jump end in Idle and
        // clear the flag, after which a lone Jump tap again does nothing.
        run.Fingers(stick, jump).Fingers().Do("wait 0.9");
        Assert.Equal("Idle", animation.playing);
        Assert.False(StaticVariables.isHorseAnimatingJumporRearUp);
        run.Do("tap Jump");
        Assert.NotEqual("Jump", animation.playing);
    }

    [Fact]
    public void FreeModeDrivesByTouchAndHitsScoreNothing()
    {
        // Free mode keeps no score: driving 100 pixels up for 2 seconds moves the player 40 to 50
        // units forward into the first scoring object found. That object sounds and is knocked
        // loose, but scores nothing and keeps its Tree tag.
        Run run = new Run("wait 1.5", "platform Android", "tap Play", "tap Select", "tap FreeMode");
        GameObject tree = UnityEngine.Object.FindObjectsOfType<CollisionWithObjects>().First().gameObject;
        run.Printed();
        run.Do("drag Joystick 0 100 2");
        Assert.InRange(Player.transform.position.z, 40f, 50f);
        Assert.Contains("sound: TreeHitClip", run.Printed());
        Assert.Equal(0, StaticVariables.mScore);
        Assert.False(tree.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("Tree", tree.tag);
        // Another finger lands first and lifts while the joystick's stays down.
        Touch other = new Touch { position = Game.ScreenPoint(Find("ScoreLabel")) }, stick = new Touch { position = Game.ScreenPoint(Find("Joystick")), fingerId = 1 };
        // The joystick finger arrives second with fingerId 1 and pushes up, then the first finger
        // lifts; driving must go on without a printed exception and end between 55 and 80 on z.
        run.Fingers(other);
        other.phase = TouchPhase.Stationary;
        run.Fingers(other, stick);
        stick.position.y += 100;
        stick.phase = TouchPhase.Moved;
        run.Fingers(other, stick);
        other.phase = TouchPhase.Ended;
        stick.phase = TouchPhase.Stationary;
        run.Fingers(other, stick).Fingers(stick).Do("wait 1");
        Assert.DoesNotContain("exception", run.Printed());
        Assert.InRange(Player.transform.position.z, 55f, 80f);
    }

    [Fact]
    public void CameraFollowsBehindAndADragOutsideTheControlsTurnsIt()
    {
        // A condition that never holds makes Drive push for the full 2 seconds; the camera then
        // sits 10 units behind on z, facing straight ahead.
        Run run = Run.Level(1).Drive(() => false, seconds: 2);
        Transform camera = Find("Main Camera").transform;
        Assert.InRange(Player.transform.position.z - camera.position.z, 9.9f, 10.1f);
        Assert.Equal(0f, camera.eulerAngles.y, 1);
        // A drag starting on the score label lies outside the controls, so moving 200 pixels
        // across turns the camera to about 98 degrees.
        run.Do("drag ScoreLabel 200 0 0.5", "wait 2");
        Assert.InRange(camera.eulerAngles.y, 97f, 99f);
    }

    [Fact]
    public void KeyKSavesNumberedScreenshotsBesideTheDataFolder()
    {
        // Screenshots land in the parent of Application.dataPath, so dataPath points at a Data
        // folder inside a temp directory; two presses of k give indices 0 and 1.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Run run = new Run();
        run.Printed();
        Application.dataPath = Path.Combine(folder, "Data");
        run.Do("key k", "key k");
        Assert.Equal(Application.dataPath + "/../testscreen-0.png\n" + Application.dataPath + "/../testscreen-1.png\n", run.Printed());
        byte[] png = File.ReadAllBytes(Path.Combine(folder, "testscreen-1.png"));
        // The second file's first four bytes are compared with a fixed header before the temp
        // folder is deleted.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void RewardedVideoShowsWhenLoadedAndLoadsTheNext()
    {
        Run run = new Run("wait 1.5");
        run.Printed();
        // The send lines call ShowRewardBasedVideo by name on the PanoramaMonetization object; it
        // shows twice in a row, and another video is loaded afterwards.
        run.Do("send PanoramaMonetization ShowRewardBasedVideo", "send PanoramaMonetization ShowRewardBasedVideo");
        Assert.Equal("ad: rewarded video shown\nad: rewarded video shown\n", run.Printed());
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void MobileAdsClientInitializesTheJavaSideWithTheAppId()
    {
        Run run = new Run();
        run.Printed();
        // Initialize passes the app id to the Java side, which prints as a java line naming the
        // static call and the current activity.
        MobileAdsClient.Instance.Initialize("app-7");
        Assert.Equal("java: com.google.android.gms.ads.MobileAds.initialize(com.unity3d.player.UnityPlayer.currentActivity, app-7)\n", run.Printed());
    }

    [Fact]
    public void ButtonsAnswerATouchOnAndroid()
    {
        // Under Android, Play is pressed by touch rather than by mouse, and it still clicks and
        // loads the choice scene.
        Run run = new Run("wait 1.5", "platform Android", "tap Play");
        Assert.Contains("sound: buttonClick\nscene: DinoSelection", run.Printed());
    }
}
