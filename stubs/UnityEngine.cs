// A stand-in for the Unity engine, which is not on these machines and is not rebuilt: only the members
// that src/ and example/ call, each doing its work in plain C#.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode
{
    None,
    Escape
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public Transform transform;
}

public class GameObject
{
    // The live objects of the scene.
    public static List<GameObject> All = new List<GameObject>();

    public string name;
    public bool activeSelf = true;
    public Transform transform;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        All.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    // Calls the method on each script of the object, private ones too.
    public void SendMessage(string methodName)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 position;

    public Transform Find(string name)
    {
        return GameObject.All.Select(o => o.transform).FirstOrDefault(t => t.parent == this && t.gameObject.name == name);
    }
}

public class TextMesh : Component
{
    public string text;
}

public class BoxCollider : Component
{
    public Vector3 size;
}

public class Camera : Component
{
    public static Camera main => GameObject.All.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    // Orthographic: a screen point is the same x, y in the world.
    public Ray ScreenPointToRay(Vector3 position)
    {
        return new Ray { origin = position };
    }
}

public static class Physics
{
    // Hits an active object whose BoxCollider, centred on its position, holds the ray's x, y.
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new RaycastHit();
        foreach (GameObject o in GameObject.All)
        {
            BoxCollider box = o.GetComponent<BoxCollider>();
            Vector3 p = o.transform.position;
            if (box != null && o.activeInHierarchy && Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2)
            {
                hit.transform = o.transform;
                return true;
            }
        }
        return false;
    }
}

public static class Input
{
    // Set by the example for each frame.
    public static KeyCode keyUp;
    public static bool mouseDown;
    public static Vector3 mousePosition;

    public static bool GetKeyUp(KeyCode key)
    {
        return key == keyUp;
    }

    public static bool GetMouseButtonDown(int button)
    {
        return button == 0 && mouseDown;
    }
}

// Kept as key=value lines in prefs.txt in the working folder.
public static class PlayerPrefs
{
    const string path = "prefs.txt";
    static Dictionary<string, string> prefs = File.Exists(path)
        ? File.ReadLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue = 0)
    {
        return prefs.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
    }

    public static float GetFloat(string key)
    {
        return prefs.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
    }

    public static void SetInt(string key, int value)
    {
        prefs[key] = value + "";
    }

    // Only for tests: the driving scene that saves best times is not part of this project.
    public static void SetFloat(string key, float value)
    {
        prefs[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static void DeleteAll()
    {
        prefs.Clear();
    }

    public static void Save()
    {
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Mathf
{
    public static float Floor(float f)
    {
        return (float)Math.Floor(f);
    }
}

public static class AudioListener
{
    public static bool pause;
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}
