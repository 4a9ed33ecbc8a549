/// <summary>
/// Keeps game-wide state in static fields that any code can read or change without an instance.
/// reset returns the per-run counters and flags to their starting values.
/// </summary>
public class StaticVariables
{
    public static bool isHorseMoving = false;
    public static bool soundsEnabled    = true;
    public static bool GameExit         = false;
    public static int  mScore           = 0;
    public static int  DinoId           = 1;
    public static int  DinoCounter      = 0;
    public static bool isTouchScreen    = false;
    public static bool game_Pause       = false;
    public static bool CheckPointNow    = false;
    public static int  MaxLevels        = 10;
    public static bool isHorseAnimatingJumporRearUp;
    public static bool isStandAnimRunning;

    public static int CarCounter;
    public static int LevelCounter;

    /// <summary>
    /// soundsEnabled, DinoId, isTouchScreen, game_Pause, MaxLevels and LevelCounter are not touched
    /// here, so their values survive a reset.
    /// </summary>
    public static void reset()
    {
        CarCounter    = 0;
        mScore        = 0;
        GameExit      = false;
        CheckPointNow = false;
        isHorseMoving = false;
        isHorseAnimatingJumporRearUp = false;
        isStandAnimRunning = false;
        DinoCounter = 0;
    }
}
