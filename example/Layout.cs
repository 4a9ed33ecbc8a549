// The scenes, laid out in code as the Unity editor would have saved them: the objects, their tags,
// the scripts on them and the inspector values. Screen-space items sit in front of the HUD camera,
// one world unit a pixel; the town is a street of knockable objects along +z.
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

static class Layout
{
    const float Hud = -990f;

    public static void Scene(string name)
    {
        GameObject main = Make("Main Camera", 0, 2.5f, -10, null, "MainCamera");
        main.AddComponent<Camera>();
        AudioScript audio = main.AddComponent<AudioScript>();
        foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, new AudioClip(field.Name, field.Name == "bgMusic" ? 60f : 1f));
        main.AddComponent<ScreenShot>();
        Make("HUDCamera", 0, 0, -1000, null, "HUDCamera").AddComponent<Camera>();

        if (name == "LoadingScene")
        {
            PanoramaMonetization ads = Make("PanoramaMonetization").AddComponent<PanoramaMonetization>();
            ads.MonetizationAsset = ScriptableObject.CreateInstance<MonetizationSettings>();
            ads.MonetizationAsset.InterstitialKey = "interstitial-unit";
            ads.MonetizationAsset.RewardVideoKey = "reward-video-unit";
            ads.MonetizationAsset.BannerKey = "banner-unit";
            ads.UseBannerAds = ads.UseInterstitialAds = ads.UseRewardAds = true;
            ads.BannerAdPosition = AdPosition.Bottom;
            Make("LoadingScene").AddComponent<LoadingScene>();
        }
        if (name == "MainMenuScene")
        {
            MainMenuClickListeners menu = Make("MainMenuClickListeners").AddComponent<MainMenuClickListeners>();
            menu.Play = Button("Play", 480, 320);
            menu.RateUs = Button("RateUs", 300, 160);
            menu.MoreApps = Button("MoreApps", 660, 160);
            GameObject glow = Make("PlayGlow", 480, 320, Hud + 20);
            glow.AddComponent<SpriteRenderer>();
            glow.AddComponent<BlinkingScript>();
        }
        if (name == "DinoSelection")
        {
            main.transform.localPosition = new Vector3(188.95f, 2.89f, 428.35f);
            DinoSelection choice = Make("DinoSelection").AddComponent<DinoSelection>();
            choice.Back = Button("Back", 100, 580);
            choice.Select = Button("Select", 480, 80);
            choice.Forward = Button("Forward", 860, 320);
            choice.Backward = Button("Backward", 100, 320);
        }
        if (name == "ModeSelection")
        {
            ModeSelection mode = Make("ModeSelection").AddComponent<ModeSelection>();
            mode.FreeMode = Button("FreeMode", 300, 320);
            mode.Challenge = Button("Challenge", 660, 320);
            mode.Back = Button("Back", 100, 580);
        }
        if (name == "LevelSelection")
        {
            LevelClickListeners levels = Make("LevelClickListeners").AddComponent<LevelClickListeners>();
            GameObject dark = Make("DarkButtons"), bright = Make("BrightButtons");
            for (int i = 0; i < 10; i++)
            {
                float x = 160 + i % 5 * 160, y = 420 - i / 5 * 180;
                Make("Dark" + (i + 1), x, y, Hud + 5, dark).AddComponent<SpriteRenderer>();
                typeof(LevelClickListeners).GetField("Level" + (i + 1)).SetValue(levels, Button("Level" + (i + 1), x, y, bright));
            }
            levels.Back = Button("Back", 100, 580);
        }
        if (name == "Levels" || name == "FreeModeScene") Town(main, name == "Levels");
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    /// <summary>A button at a screen point, in front of the HUD camera.</summary>
    static GameObject Button(string name, float x, float y, GameObject parent = null)
    {
        GameObject button = Make(name, x, y, Hud, parent, "Button");
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<BoxCollider>().size = new Vector3(120, 60, 1);
        button.AddComponent<DialogButton>();
        return button;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent = null)
    {
        return Make(name, x, y, Hud, parent).AddComponent<TextMesh>();
    }

    /// <summary>The town of the challenge levels and of free mode: player, HUD, pause menu and street.</summary>
    static void Town(GameObject main, bool challenge)
    {
        GameObject buttons = Make("Buttons");
        GameObject stick = Make("Joystick", 0.15f, 0.15f, 0, buttons);
        stick.AddComponent<GUITexture>().pixelInset = new Rect(-60, -60, 120, 120);
        stick.AddComponent<MultiresolutionObject>();
        GameObject pause = Button("Pause", 900, 590, buttons);
        GameObject jump = Button("Jump", 860, 120, buttons);
        GameObject attack = Button("Attack", 860, 260, Make("AttackPart", 0, 0, 0, buttons, "AttackPart"));
        attack.SetActive(false);
        TextMesh label = Text("ScoreLabel", 480, 520);

        GameObject pauseMenu = Make("PauseMenu");
        PauseMenuButtons menu = pauseMenu.AddComponent<PauseMenuButtons>();
        menu.MainMenuButton = Button("MainMenu", 480, 420, pauseMenu);
        menu.NotNowButton = Button("NotNow", 480, 320, pauseMenu);
        menu.Restart = Button("Restart", 480, 220, pauseMenu);
        menu.PauseObj = pauseMenu;
        menu.Buttons = buttons;
        pauseMenu.SetActive(false);

        GameObject player = Make("Player", 0, 0, 0, null, "Player");
        player.AddComponent<CharacterController>().size = new Vector3(2, 2, 2);
        Animation clips = player.AddComponent<Animation>();
        foreach (string clip in new[] { "idle", "Idle", "walk", "run", "Jump", "bite" }) clips.AddClip(clip, 1f);
        GameObject arrow = Make("Arrow", 0, 3, 0, player, "Arrow");
        arrow.AddComponent<ArrowMovement>();
        arrow.SetActive(false);
        GameObject pivot = Make("Pivot", 0, 1, 0, player, "Pivot");
        ClickListeners listeners = player.AddComponent<ClickListeners>();
        listeners.Dinos = Enumerable.Range(1, 4).Select(i => Make("Dino" + i, 0, 0, 0, player)).ToArray();
        listeners.Controls = stick;
        listeners.Pause = pause;
        listeners.Jump = jump;
        listeners.PauseObj = pauseMenu;
        listeners.Buttons = buttons;

        main.AddComponent<SmoothFollowOLD>().FirstHeightVal = 2f;
        if (challenge)
        {
            PlayerJoyStickMouse joystick = stick.AddComponent<PlayerJoyStickMouse>();
            joystick.MainCamera = main.transform;
            joystick.playerSpeed = 10f;
            joystick.maxJoyDelta = 0.1f;
        }
        else
        {
            PlayerJoyStick joystick = stick.AddComponent<PlayerJoyStick>();
            joystick.MainCamera = main.transform;
            joystick.Pivot = pivot;
            joystick.playerSpeed = 5f;
            joystick.maxJoyDelta = 0.1f;
        }

        // A tree, then one of the other kinds in turn: 210 objects, 3 units apart, worth 1337 points.
        string[] kinds = { "MailBox", "SignBoard", "LampPost", "Fence", "MetalFence", "Barrier", "Barrel", "Container", "Pallet", "Trash", "Wall", "Hydrants", "GassBottle", "BusStop", "Car" };
        for (int i = 0; i < 210; i++)
        {
            string kind = i % 2 == 0 ? "Tree" : kinds[i / 2 % kinds.Length];
            GameObject thing = Make(kind, 0, 0, 10 + 3 * i, null, kind);
            thing.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
            thing.AddComponent<Rigidbody>().isKinematic = true;
            thing.AddComponent<CollisionWithObjects>().Score = label;
        }
        GameObject birds = Make("Birds", 0, 30, 300);
        birds.AddComponent<SwarmCenter>().speed = 20f;
        foreach (float x in new[] { -8f, 8f }) Make("Bird", x, 0, 0, birds);
        if (challenge) Challenge(buttons, player, arrow, attack, pauseMenu);
    }

    /// <summary>What the challenge levels add: MainScript with its start points and cages, and the panels.</summary>
    static void Challenge(GameObject buttons, GameObject player, GameObject arrow, GameObject attack, GameObject pauseMenu)
    {
        GameObject objective = Make("Objective");
        OkButton ok = objective.AddComponent<OkButton>();
        ok.OKbutton = Button("OK", 480, 200, objective);
        ok.Objective = objective;

        GameObject success = Make("Success");
        success.AddComponent<GameCompletionClickListeners>().NextButton = Button("Next", 480, 200, success);
        success.SetActive(false);

        GameObject fail = Make("Fail");
        GameFailerClickListeners failer = fail.AddComponent<GameFailerClickListeners>();
        failer.MainMenuButton = Button("MainMenu", 380, 200, fail);
        failer.RetryButton = Button("Retry", 580, 200, fail);
        fail.SetActive(false);

        GameObject cage = Make("Cage", 0, 0, 0, null, "Cage");
        BoxCollider bars = cage.AddComponent<BoxCollider>();
        bars.size = new Vector3(12, 6, 12);
        bars.isTrigger = true;
        cage.AddComponent<CageBehaviour>().AttackButton = attack;
        foreach (string part in new[] { "Bars", "Roof", "CagedDino" }) Make(part, 0, 1, 0, cage);
        Engine.MakePrefab(cage);

        MainScript level = Make("MainScript").AddComponent<MainScript>();
        level.CagePosition = new[] { 700f, 740f, 780f }.Select(z => Make("CagePosition", 0, 0, z).transform).ToArray();
        // Levels 3 and 8 start just before the cages, the others at the start of the street.
        level.DinoPositions = Enumerable.Range(1, 10).Select(i => Make("Start" + i, 0, 0, i == 3 || i == 8 ? 680 : 0).transform).ToArray();
        level.Objectives = Enumerable.Range(1, 10).Select(i => Make("Objective" + i)).ToArray();
        level.Buttons = buttons;
        level.Player = player;
        level.PauseScreen = pauseMenu;
        level.ObjFail = fail;
        level.ObjSuccess = success;
        level.Objective = objective;
        level.Arrow3d = arrow;
        level.Cage = cage;
        level.AttackButton = attack;
        level.TimeText = Text("TimeText", 480, 600);
        level.ScoreText = Text("ScoreText", 820, 600);
        level.TotalScore = Text("TotalScore", 880, 600);
        level.ObjText = Text("ObjText", 480, 420, objective);
        level.ObjText2 = Text("ObjText2", 480, 360, objective);
    }
}
