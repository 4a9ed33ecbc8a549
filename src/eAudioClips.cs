/// <summary>
/// Sound codes passed to AudioScript.playMusic; each value is the code that plays that sound.
/// </summary>
public enum eAudioClips
{
    METALHIT = 0,
    TREEHIT = 1,
    VEHICLEHIT = 3,
    CONTAINERHIT = 4,
    WIND = 10
}
