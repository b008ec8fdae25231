// Does the engine's part for the scripts in src/: builds each scene in code as the editor would,
// runs its frames and prints what it shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Engine
{
    /// <summary>
    /// Name of the last scene given to Load; Print shows it and tests compare it.
    /// </summary>
    public static string scene;

    /// <summary>
    /// Unlisted names such as "Menu" build no objects but still set scene. Awake runs on every
    /// active object before any Start.
    /// </summary>
    public static void Load(string name)
    {
        // Clearing first means Send, Print and lookups see only the new scene's objects.
        GameObject.All.Clear();
        scene = name;
        switch (name)
        {
            case "Prin":
                Make("Prin").AddComponent<PrinController>();
                break;
            case "Setts":
                SettsController setts = Make("Setts").AddComponent<SettsController>();
                // Fields are wired before Send("Awake"), so scripts find them set in Awake.
                setts.switchSoundItem = Switch("switchSound");
                setts.switchVibItem = Switch("switchVib");
                setts.switchVideo = Make("switchVideo");
                setts.switchVideo.AddComponent<tk2dSprite>();
                break;
            case "Levels":
                // Camera.main returns the first object holding a Camera.
                Make("Camera").AddComponent<Camera>();
                LevelController levels = Make("Levels").AddComponent<LevelController>();
                levels.paginasList = new GameObject[2];
                levels.levelsList = new GameObject[6];
                for (int i = 0; i < 6; i++)
                {
                    // Three buttons a page; level i is a 1 by 1 box at (2i, 0).
                    if (i % 3 == 0)
                    {
                        // A page is made when i is 0 or 3, before its first button, so
                        // paginasList[i / 3] is set below; level 4 goes to page1.
                        levels.paginasList[i / 3] = Make("page" + i / 3);
                    }
                    GameObject button = Make("level" + i, levels.paginasList[i / 3]);
                    // Level 1 sits at x = 2 and spans 1.5 to 2.5; boxes 2 apart leave gaps where a
                    // tap hits nothing.
                    button.transform.position = new Vector3(2 * i, 0, 0);
                    button.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
                    // Tests find these children by the names levelText, bestText and lock.
                    Make("levelText", button).AddComponent<TextMesh>();
                    Make("bestText", button).AddComponent<TextMesh>();
                    Make("lock", button);
                    levels.levelsList[i] = button;
                }
                break;
            case "Coach":
                LevelLoader loader = Make("Coach").AddComponent<LevelLoader>();
                loader.vehicleType = VehicleType.Bus;
                loader.Levels = Enumerable.Range(0, 6).Select(i => Make("Level" + i)).ToArray();
                foreach (GameObject level in loader.Levels)
                {
                    // All six start off before Awake, so only what the script turns on shows.
                    level.SetActive(false);
                }
                break;
        }
        Send("Awake");
        Send("Start");
    }

    // Update on every active script, then the scene asked for, if any.
    public static void Frame()
    {
        Send("Update");
        // Cleared after Update, so a key or tap counts for one frame only.
        Input.keyUp = KeyCode.None;
        Input.mouseDown = false;
        if (SceneManager.next != null)
        {
            string next = SceneManager.next;
            // next is cleared before Load, so a LoadScene made during the new scene's Awake or
            // Start waits for the next Frame.
            SceneManager.next = null;
            Load(next);
        }
    }

    public static void Send(string message)
    {
        // Iterates a copy, so objects created while messages run don't alter the list being
        // enumerated.
        foreach (GameObject o in GameObject.All.ToList())
        {
            // Activity is checked per object as the pass goes, so an object deactivated by an
            // earlier script is skipped.
            if (o.activeInHierarchy)
            {
                o.SendMessage(message);
            }
        }
    }

    public static void Print()
    {
        Console.WriteLine("[" + scene + "]");
        foreach (GameObject o in GameObject.All.Where(o => o.activeInHierarchy))
        {
            string indent = "  ";
            // Two spaces plus two per ancestor; levelText under level0 under page0 gets six.
            for (Transform t = o.transform.parent; t != null; t = t.parent)
            {
                indent += "  ";
            }
            // TextMesh text comes first, else the sprite name; newlines are dropped, so "BEST
            // TIME: \n03:07" prints on one line.
            Console.WriteLine(indent + o.name + " " + (o.GetComponent<TextMesh>()?.text ?? o.GetComponent<tk2dSprite>()?.spriteName)?.Replace("\n", ""));
        }
        Console.WriteLine("audio " + (AudioListener.pause ? "paused" : "playing"));
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root.
        o.transform.parent = parent?.transform;
        return o;
    }

    static tk2dUIItem Switch(string name)
    {
        GameObject o = Make(name);
        o.AddComponent<tk2dSprite>();
        return o.AddComponent<tk2dUIItem>();
    }
}
