/*
 * Runs a settings screen that edits copies of the GlobalVars values. Start copies sound, vib and
 * videoQuality into the temp fields and sets each switch sprite to match. The toggle and arrow
 * handlers change only those copies and sprites. onSave writes the copies to GlobalVars and to the
 * PlayerPrefs keys that PrinController reads, then loads Menu, while leaving with Escape drops any
 * unsaved edits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettsController : MonoBehaviour {
    public tk2dUIItem switchSoundItem;
    public tk2dUIItem switchVibItem;
    public GameObject switchVideo;

    /// <summary>
    /// These hold unsaved edits and are lost unless onSave runs.
    /// </summary>
    bool vibTemp,soundTemp;
    int videoQualityTemp;
	// Use this for initialization
	void Start () {
        if (GlobalVars.sound)
        {
            switchSoundItem.GetComponent<tk2dSprite>().SetSprite("on");
            soundTemp = true;
        }
        else
        {   
            switchSoundItem.GetComponent<tk2dSprite>().SetSprite("off");
            soundTemp = false;
        }

        if (GlobalVars.vib)
        {
            switchVibItem.GetComponent<tk2dSprite>().SetSprite("on");
            vibTemp = true;
        }
        else
        {
            switchVibItem.GetComponent<tk2dSprite>().SetSprite("off");
            vibTemp = false;
        }

        // A videoQuality outside 1 to 3 leaves videoQualityTemp at 0 and the sprite unchanged.
        // From there doDerVideo moves it to 1 and doIzqVideo to 3.
        switch (GlobalVars.videoQuality)
        {
            case 1:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("low");
                videoQualityTemp = 1;
                break;
            case 2:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("medium"); 
                videoQualityTemp = 2;
                break;
            case 3:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("high");
                videoQualityTemp = 3;
                break;
            default:
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("Menu");
        }
	}

    public void onSwitchSound()
    {
        if (soundTemp)
        {
            soundTemp = false;
            switchSoundItem.GetComponent<tk2dSprite>().SetSprite("off");
        }
        else
        {
            soundTemp = true;
            switchSoundItem.GetComponent<tk2dSprite>().SetSprite("on");
        }
    }

    public void switchVib()
    {
        if (vibTemp)
        {
            vibTemp = false;
            switchVibItem.GetComponent<tk2dSprite>().SetSprite("off");
        }
        else
        {
            vibTemp = true;
            switchVibItem.GetComponent<tk2dSprite>().SetSprite("on");
        }
    }

    public void doDerVideo()
    {
        // This cycles 1 to 2 to 3, then back to 1.
        if (videoQualityTemp < 3)
        {
            videoQualityTemp++;
        }
        else
        {
            videoQualityTemp = 1;
        }
        setQuality();
    }
    public void doIzqVideo()
    {
        // This cycles 3 to 2 to 1, then back to 3.
        if (videoQualityTemp > 1)
        {
            videoQualityTemp--;
        }
        else
        {
            videoQualityTemp = 3;
        }
        setQuality();
    }

    /// <summary>
    /// Only the sprite changes here; the value takes effect when onSave runs.
    /// </summary>
    void setQuality()
    {
        switch (videoQualityTemp)
        {
            case 1:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("low");
                break;
            case 2:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("medium");
                break;
            case 3:
                switchVideo.GetComponent<tk2dSprite>().SetSprite("high");
                break;
            default:
                break;
        }
    }

    public void onSave()
    {
        GlobalVars.sound = soundTemp;
        GlobalVars.vib = vibTemp;
        GlobalVars.videoQuality = videoQualityTemp;

        // Booleans are stored as 1 or 0, matching the checks in PrinController.Awake.
        if (GlobalVars.sound)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }

        if (GlobalVars.vib)
        {
            PlayerPrefs.SetInt("vib", 1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("vib", 0);
            PlayerPrefs.Save();
        }

        // The integer is stored as is, so a 0 left by an out-of-range start value would be saved
        // as 0.
        PlayerPrefs.SetInt("videoQuality", GlobalVars.videoQuality);
        PlayerPrefs.Save();

        // This loads Menu directly through SceneManager, unlike the Escape path, which goes
        // through LoadSceneMute.
        SceneManager.LoadScene("Menu");
    }

    
}
