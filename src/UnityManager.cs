using UnityEngine.SceneManagement;

/// <summary>
/// The one active manager that the screens go through to leave for another scene.
/// </summary>
public class UnityManager
{
    static UnityManager active;

    public static UnityManager GetActiveUnityManager
    {
        get
        {
            if (active == null)
            {
                active = new UnityManager();
            }
            return active;
        }
    }

    public void LoadSceneMute(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
