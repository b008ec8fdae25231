// Part of the stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // The scene asked for; the example builds it once the frame is over.
    public static string next;

    public static void LoadScene(string sceneName)
    {
        next = sceneName;
    }
}
