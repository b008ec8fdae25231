/// <summary>
/// The settings that every screen reads. PrinController.Awake sets them from PlayerPrefs.
/// </summary>
public static class GlobalVars
{
    public static bool sound;
    public static bool vib;
    public static int videoQuality;
}
