/*
 * Copies saved sound, vibration and video quality settings from PlayerPrefs into GlobalVars in
 * Awake, using 1 for any key not yet saved. StartPulsado loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrinController : MonoBehaviour {

    void Awake()
	{
        if (PlayerPrefs.GetInt("sound", 1) == 1)
		{
            GlobalVars.sound = true;
		}
		else
		{
            GlobalVars.sound = false;
		}

        if (PlayerPrefs.GetInt("vib", 1) == 1)
        {
            GlobalVars.vib = true;
        }
        else
        {
            GlobalVars.vib = false;
        }

        GlobalVars.videoQuality = PlayerPrefs.GetInt("videoQuality", 1);
        
	}

    void StartPulsado()
	{
        SceneManager.LoadScene("Menu");
	}
}
