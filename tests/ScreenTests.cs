/*
 * Drives each screen through Engine and checks what it shows: sprite names, texts, active objects,
 * Engine.scene, GlobalVars and PlayerPrefs. GlobalVars, PlayerPrefs, Input and the object list are
 * static and outlive a test, so each test resets what it reads with PlayerPrefs.DeleteAll, by
 * setting GlobalVars, or through Engine.Load, which clears the objects. A script's scene change
 * only takes effect in Engine.Frame, so tests run a Frame before checking Engine.scene.
 * Engine.Send reaches active objects only.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scripts' static state, run one at a time.
public class ScreenTests
{
    /// <summary>
    /// First throws if no object has the name, and only objects of the last Load exist.
    /// </summary>
    static GameObject Find(string name)
    {
        return GameObject.All.First(o => o.name == name);
    }

    /// <summary>
    /// Order is sound, vib, video, matching the asserted arrays.
    /// </summary>
    static string[] Sprites()
    {
        return new[] { "switchSound", "switchVib", "switchVideo" }.Select(n => Find(n).GetComponent<tk2dSprite>().spriteName).ToArray();
    }

    /// <summary>
    /// Looks up a child of the level button by name, as Engine.Load builds it.
    /// </summary>
    static string Text(int level, string child)
    {
        return Find("level" + level).transform.Find(child).GetComponent<TextMesh>().text;
    }

    /// <summary>
    /// Uses activeSelf rather than activeInHierarchy, so an object counts by its own flag even
    /// under an inactive parent.
    /// </summary>
    static string[] Active(string prefix)
    {
        return GameObject.All.Where(o => o.name.StartsWith(prefix) && o.activeSelf).Select(o => o.name).ToArray();
    }

    /// <summary>
    /// y = 0.2 lies inside the 1-high boxes centred at y = 0; Frame runs Update with the tap, then
    /// clears it.
    /// </summary>
    static void Tap(float x)
    {
        Input.mouseDown = true;
        Input.mousePosition = new Vector3(x, 0.2f, 0);
        Engine.Frame();
    }

    [Fact]
    public void TitleLoadsSettingsMissingOnesAsOnOnLowAndStartGoesToMenu()
    {
        PlayerPrefs.DeleteAll();
        Engine.Load("Prin");
        // With no stored keys, both switches are on and quality is 1.
        Assert.Equal((true, true, 1), (GlobalVars.sound, GlobalVars.vib, GlobalVars.videoQuality));
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("vib", 0);
        PlayerPrefs.SetInt("videoQuality", 3);
        Engine.Load("Prin");
        Assert.Equal((false, false, 3), (GlobalVars.sound, GlobalVars.vib, GlobalVars.videoQuality));
        Engine.Send("StartPulsado");
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void SettingsToggleCycleWrapBothWaysAndSave()
    {
        PlayerPrefs.DeleteAll();
        GlobalVars.sound = true;
        GlobalVars.vib = false;
        GlobalVars.videoQuality = 1;
        Engine.Load("Setts");
        // Quality 1 shows as "low".
        Assert.Equal(new[] { "on", "off", "low" }, Sprites());
        Engine.Send("onSwitchSound");
        Engine.Send("switchVib");
        // doIzqVideo from low wraps to high; below, doDerVideo from high wraps back to low, and
        // one more step gives 2.
        Engine.Send("doIzqVideo");
        Assert.Equal(new[] { "off", "on", "high" }, Sprites());
        Engine.Send("doDerVideo");
        Assert.Equal("low", Sprites()[2]);
        Engine.Send("doDerVideo");
        Engine.Send("onSave");
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal((false, true, 2), (GlobalVars.sound, GlobalVars.vib, GlobalVars.videoQuality));
        // DeleteAll at the start leaves only these three keys in the file.
        Assert.Equal(new[] { "sound=0", "vib=1", "videoQuality=2" }, File.ReadAllLines("prefs.txt"));
    }

    [Fact]
    public void SettingsEscapeLeavesWithoutSaving()
    {
        PlayerPrefs.DeleteAll();
        GlobalVars.sound = true;
        Engine.Load("Setts");
        Engine.Send("onSwitchSound");
        Input.keyUp = KeyCode.Escape;
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
        Assert.True(GlobalVars.sound);
        // GetInt returns its default 1 here because no "sound" value was stored.
        Assert.Equal(1, PlayerPrefs.GetInt("sound", 1));
    }

    [Fact]
    public void LevelsShowNumbersPaddedBestTimesAndLocks()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("RecordLevel", 2);
        // 3 minutes and 7.8 seconds must show as 03:07: two digits each, seconds without the
        // fraction; level 3 has no times and shows 00:00.
        PlayerPrefs.SetFloat("BusMinutes1", 3);
        PlayerPrefs.SetFloat("BusSeconds1", 7.8f);
        PlayerPrefs.SetFloat("BusMinutes2", 12);
        PlayerPrefs.SetFloat("BusSeconds2", 45.5f);
        Engine.Load("Levels");
        Assert.Equal("TUTORIAL", Text(0, "bestText"));
        Assert.Equal("BEST TIME: \n03:07", Text(1, "bestText"));
        Assert.Equal("BEST TIME: \n12:45", Text(2, "bestText"));
        Assert.Equal("BEST TIME: \n00:00", Text(3, "bestText"));
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(i + "", Text(i, "levelText"));
            // With RecordLevel 2, levels 0 to 2 are unlocked.
            Assert.Equal(i > 2, Find("level" + i).transform.Find("lock").gameObject.activeSelf);
        }
    }

    [Fact]
    public void LevelsPageBothWaysAndWrap()
    {
        Engine.Load("Levels");
        // Each step must leave exactly one page active; from page0 both directions wrap over the
        // two pages.
        foreach (string page in new[] { "doIzq:page1", "deDer:page0", "deDer:page1", "doIzq:page0" })
        {
            Engine.Send(page.Split(':')[0]);
            Assert.Equal(new[] { page.Split(':')[1] }, Active("page"));
        }
    }

    [Fact]
    public void TappingUnlockedLevelOpensCoachAndLockedDoesNothing()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("RecordLevel", 1);
        Engine.Load("Levels");
        // x = 4 is the centre of level2's box (2 · 2), a level above RecordLevel 1, so nothing
        // changes.
        Tap(4);
        Assert.Equal("Levels", Engine.scene);
        // x = 2.3 lies in level1's box, which spans 1.5 to 2.5.
        Tap(2.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("BusLevelID"));
        Assert.Equal("Coach", Engine.scene);
        Assert.Equal(new[] { "Level1" }, Active("Level"));
    }

    [Fact]
    public void LevelsBackAndEscapeGoToMenu()
    {
        Engine.Load("Levels");
        Engine.Send("onBack");
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
        Engine.Load("Levels");
        Input.keyUp = KeyCode.Escape;
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void CoachTurnsOnChosenLevelAndPausesAudioWhileSoundIsOff()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("BusLevelID", 3);
        GlobalVars.sound = false;
        Engine.Load("Coach");
        // Load alone, through Awake and Start, must turn on only the stored level.
        Assert.Equal(new[] { "Level3" }, Active("Level"));
        // AudioListener.pause must follow GlobalVars.sound on each Frame, in both directions.
        Engine.Frame();
        Assert.True(AudioListener.pause);
        GlobalVars.sound = true;
        Engine.Frame();
        Assert.False(AudioListener.pause);
    }
}
