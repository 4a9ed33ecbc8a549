/*
 * Checks the single rules that the player journeys rest on. These cover which sound each audio
 * code plays and when it may repeat, what each street object scores, level objectives, cage
 * rescues, locked levels, button touch handling, joystick speed and the ad switches. Helpers
 * collect the scoring objects in the scene and move the player's character controller straight at
 * one, so collisions happen without driving. Each case starts from a fresh Run and reads the
 * drained console log or named scene objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Run;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    static GameObject[] Things()
    {
        // Returns the objects carrying CollisionWithObjects; tests then pick the first one with
        // the wanted tag.
        return Object.FindObjectsOfType<CollisionWithObjects>().Select(c => c.gameObject).ToArray();
    }

    static void RunInto(GameObject thing)
    {
        // Moves the controller by the whole offset from player to thing, so it runs into it in one
        // step instead of by driving.
        Player.GetComponent<CharacterController>().Move(thing.transform.position - Player.transform.position);
    }

    [Fact]
    public void AudioScriptPlaysEachCodeOnceUntilItsClipEnds()
    {
        Run run = new Run("wait 1.5");
        AudioScript audio = Find("Main Camera").GetComponent<AudioScript>();
        run.Printed();
        // Twelve codes yield eleven names in the log, so one of them prints nothing on its own;
        // code 2 is left out here.
        int[] codes = { 0, 1, 3, 4, 5, 6, 7, 8, 9, 11, 12, 10 };
        foreach (int code in codes) audio.playMusic(code);
        Assert.Equal("MetalClip TreeHitClip CarHitClip ContainerClip trotClip walkClip runClip MetalFenceClip crashClip ElementGetClip AttackClip", Sounds(run));
        // Playing the same codes again at once prints nothing while their clips still play; code 2
        // prints eating on each of its two calls.
        foreach (int code in codes.Concat(new[] { 2, 2 })) audio.playMusic(code);
        Assert.Equal("eatingClip eatingClip", Sounds(run));
        run.Do("wait 1");
        // While the jump-or-rear flag is set, codes 5, 6 and 7 stay silent and only 0 plays.
        StaticVariables.isHorseAnimatingJumporRearUp = true;
        foreach (int code in new[] { 5, 6, 7, 0 }) audio.playMusic(code);
        Assert.Equal("MetalClip", Sounds(run));
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        audio.playMusic(6);
        // stopWalkingSound ends code 6's clip early, so the next request plays it again instead of
        // being skipped.
        audio.stopWalkingSound();
        audio.playMusic(6);
        Assert.Equal("walkClip walkClip", Sounds(run));
    }

    static string Sounds(Run run)
    {
        // Drops the prefix and joins the lines with spaces, so an empty log gives an empty string.
        return run.Printed().Replace("sound: ", "").Trim().Replace("\n", " ");
    }

    [Fact]
    public void AudioScriptWithSoundsOffPlaysNothingAndMinusTwoStopsTheMusic()
    {
        Run run = new Run("wait 1.5");
        AudioScript audio = Find("Main Camera").GetComponent<AudioScript>();
        AudioSource music = Find("Main Camera").GetComponent<AudioSource>();
        // With sounds on, -2 leaves the music playing; with sounds off, 0, -1 and the button click
        // print nothing, and -2 stops the music.
        audio.playMusic(-2);
        Assert.True(music.isPlaying);
        StaticVariables.soundsEnabled = false;
        run.Printed();
        audio.playMusic(0);
        audio.playMusic(-1);
        audio.playButtonClickSound();
        Assert.Equal("", run.Printed());
        audio.playMusic(-2);
        Assert.False(music.isPlaying);
    }

    [Theory]
    [InlineData("Tree", 5, "Tree  + 5", "TreeHitClip")]
    [InlineData("MailBox", 10, "Mail Box  + 10", "")]
    [InlineData("SignBoard", 10, "Sign Board  + 10", "")]
    [InlineData("LampPost", 10, "Lamp Post  + 10", "")]
    [InlineData("Fence", 3, "Fence  + 3", "TreeHitClip")]
    [InlineData("MetalFence", 3, "Fence  + 3", "MetalClip")]
    [InlineData("Barrier", 10, "Barrier  + 10", "")]
    [InlineData("Barrel", 10, "Barrel  + 10", "")]
    [InlineData("Container", 15, "Container  + 15", "ContainerClip")]
    [InlineData("Pallet", 5, "Pallet  + 5", "TreeHitClip")]
    [InlineData("Trash", 5, "Trash  + 5", "MetalClip")]
    [InlineData("Wall", 5, "Wall  + 5", "TreeHitClip")]
    [InlineData("Hydrants", 5, "Hydrant  + 5", "")]
    [InlineData("GassBottle", 5, "Gass Bottle  + 5", "")]
    [InlineData("BusStop", 10, "Bus Stop  + 10", "ContainerClip")]
    [InlineData("Car", 10, "Car  + 10", "CarHitClip")]
    public void StreetObjectsScoreOnceWhenTheCharacterControllerRunsIntoThem(string tag, int points, string label, string sound)
    {
        Run run = Run.Level(1);
        GameObject thing = Things().First(t => t.tag == tag);
        run.Printed();
        // The label shows the name and the points; objects with no sound expect an empty string.
        // Afterwards the thing must be untagged and its rigidbody no longer kinematic.
        RunInto(thing);
        run.Do("wait 0.1");
        Assert.Equal(sound, Sounds(run));
        Assert.Equal(points, StaticVariables.mScore);
        Assert.Equal(label, Text("ScoreLabel"));
        Assert.Equal("Untagged", thing.tag);
        Assert.False(thing.GetComponent<Rigidbody>().isKinematic);
    }

    [Theory]
    [InlineData(2, "Tree", 1)]
    [InlineData(7, "Tree", 1)]
    [InlineData(4, "Car", 1)]
    [InlineData(1, "Tree", 0)]
    [InlineData(2, "Car", 0)]
    public void TreesCountOnLevelsTwoAndSevenAndCarsOnLevelFour(int level, string tag, int counted)
    {
        Run run = Run.Level(level);
        // CarCounter counts trees on levels 2 and 7 and cars on level 4; on other levels, or for
        // the other kind, it stays 0.
        RunInto(Things().First(t => t.tag == tag));
        run.Do("wait 0.1");
        Assert.Equal(counted, StaticVariables.CarCounter);
    }

    [Theory]
    [InlineData(1, "Get 300 Points!!", "", "/300", "02:00")]
    [InlineData(2, "Hit 30 Trees!!", "", "/30", "01:30")]
    [InlineData(3, "Find and Rescue Dino!!", "", "/1", "02:00")]
    [InlineData(4, "Find and Hit!!", "5 Cars", "/5", "02:00")]
    [InlineData(5, "Get 500 Points!!", "and Rescue the Dino", "/500", "02:00")]
    [InlineData(6, "Get 700 Points!!", "", "/700", "02:00")]
    [InlineData(7, "Hit 50 Trees!!", "", "/50", "02:00")]
    [InlineData(8, "Find and Rescue", "3 Dino !!", "/3", "02:00")]
    [InlineData(9, "Get 1000 Points", "and Rescue the Dino!!", "/1000", "02:00")]
    [InlineData(10, "Get 1200 Points", "and Rescue the Dino!!", "/1200", "02:00")]
    public void EachLevelSetsItsObjectiveAndHoldsTheClockUntilOk(int level, string objective, string objective2, string total, string time)
    {
        // With ok false, the helper waits 0.1 instead of tapping OK, then a further second passes;
        // the clock must still show its starting time, and the on-screen buttons stay hidden.
        Run.Level(level, ok: false).Do("wait 1");
        Assert.Equal(objective, Text("ObjText"));
        Assert.Equal(objective2, Text("ObjText2"));
        Assert.Equal(total, Text("TotalScore"));
        Assert.Equal(time, Text("TimeText"));
        Assert.Null(Find("Buttons"));
        // Only the objective panel numbered by the level is active: indices are made 1-based and
        // inactive panels dropped, leaving just the level.
        Assert.Equal(new[] { level }, Level().Objectives.Select((o, i) => o.activeSelf ? i + 1 : 0).Where(i => i > 0));
    }

    [Fact]
    public void PointsBringTheCageAndOnlyItsRescueWins()
    {
        const int points = 1000;
        Run run = Run.Level(9);
        // Driving first stops at 985 or more, just short of level nine's 1000, when no cage
        // exists. After 1000 and 2.5 seconds, one cage and the arrow appear, but the level is not
        // won until the rescue.
        run.Drive(() => StaticVariables.mScore >= points - 15).Do("wait 0.1");
        Assert.Empty(Object.FindObjectsOfType<CageBehaviour>());
        run.Drive(() => StaticVariables.mScore >= points).Do("wait 2.5");
        Assert.Single(Object.FindObjectsOfType<CageBehaviour>());
        Assert.True(Player.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Level().ObjSuccess.activeSelf);
    }

    [Fact]
    public void EachCageCountsOneRescue()
    {
        Run run = Run.Level(8);
        Assert.Equal(3, Object.FindObjectsOfType<CageBehaviour>().Length);
        run.Drive(() => Level().AttackButton.activeSelf);
        // After one rescue, a bite played by hand must not count a second, so DinoCounter stays 1
        // and only one dino is needed on the score.
        run.Do("tap Attack", "wait 3");
        Player.GetComponent<Animation>().Play("bite");
        run.Do("wait 1");
        Assert.Equal(1, StaticVariables.DinoCounter);
        // Splitting the log on Come lines and subtracting one counts them: one such line gives two
        // pieces.
        Assert.Equal(1, run.Printed().Split("Come\n").Length - 1);
        Assert.False(Level().ObjSuccess.activeSelf);
        Assert.Equal("1", Text("ScoreText"));
    }

    [Fact]
    public void LockedLevelsStayDarkAndDoNotLoad()
    {
        Run run = new Run("wait 1.5");
        // Three unlocked levels light levels 1 to 3; level 4 keeps its dark cover and a disabled
        // collider.
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        run.Do("tap Play", "tap Select", "tap Challenge");
        Assert.Null(Find("Dark3"));
        Assert.NotNull(Find("Dark4"));
        Assert.True(Find("Level3").GetComponent<BoxCollider>().enabled);
        Assert.False(Find("Level4").GetComponent<BoxCollider>().enabled);
        // With the collider turned back on by hand, a tap on level 4 still only clicks and loads
        // nothing.
        Find("Level4").GetComponent<BoxCollider>().enabled = true;
        run.Printed();
        run.Do("tap Level4");
        Assert.Equal("sound: buttonClick\n", run.Printed());
    }

    [Fact]
    public void DialogButtonReleasesWhatItPressedAndHonoursDisabledAndInactive()
    {
        Run run = new Run("wait 1.5");
        DialogButton button = Find("RateUs").GetComponent<DialogButton>();
        List<string> events = new List<string>();
        button.TouchDown_Click_Event += b => events.Add("down");
        button.TouchUp_Click_Event += b => events.Add("up");
        // Together, the two drags must raise exactly one down and one up on RateUs.
        run.Do("drag RateUs 0 200 0.1", "drag MoreApps -360 0 0.1");
        Assert.Equal(new[] { "down", "up" }, events);
        events.Clear();
        // Disabled in the editor, a tap still raises up but not down; under Android a disabled
        // button raises neither.
        button.SetDisable(true);
        run.Do("tap RateUs");
        Assert.Equal(new[] { "up" }, events);
        events.Clear();
        run.Do("platform Android", "tap RateUs");
        Assert.Empty(events);
        button.SetDisable(false);
        // Inactive, the button raises nothing under either Android or the editor.
        button.SetActive(false);
        run.Do("tap RateUs", "platform WindowsEditor", "tap RateUs");
        Assert.Empty(events);
    }

    [Theory]
    [InlineData(20, 5.17f)]
    [InlineData(32, 14.83f)]
    [InlineData(100, 29.33f)]
    [InlineData(-100, -8f)]
    public void JoystickSpeedGrowsWithThePushAndPullingBackReverses(int dy, float distance)
    {
        // The joystick is held at dy pixels for 1 second: 20 gives about 5.17 on z, 32 about 14.83
        // and 100 about 29.33, while -100 backs up to -8.
        Run.Level(1).Do("drag Joystick 0 " + dy + " 1");
        Assert.Equal(distance, Player.transform.position.z, 1);
    }

    [Fact]
    public void AdKindsTurnedOffShowNothing()
    {
        Run run = new Run("wait 1.5");
        PanoramaMonetization ads = PanoramaMonetization.Instance;
        // With all three switches off, none of the four calls prints anything.
        ads.UseInterstitialAds = ads.UseBannerAds = ads.UseRewardAds = false;
        run.Printed();
        ads.ShowInterstitial();
        ads.ShowBannerAd();
        ads.HideBannerAd();
        ads.ShowRewardBasedVideo();
        Assert.Equal("", run.Printed());
    }

    [Fact]
    public void InterstitialShowsWhenLoadedAndIsRequestedWhenNot()
    {
        Run run = new Run("wait 1.5");
        PanoramaMonetization ads = PanoramaMonetization.Instance;
        // Reflection swaps in a fresh interstitial: the first show finds it not loaded and prints
        // nothing, and the next two show it.
        typeof(PanoramaMonetization).GetField("_interstitial", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ads, new InterstitialAd("unit"));
        run.Printed();
        ads.ShowInterstitial();
        Assert.Equal("", run.Printed());
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        Assert.Equal("ad: interstitial shown\nad: interstitial shown\n", run.Printed());
    }
}
