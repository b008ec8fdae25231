// A stand-in for 2D Toolkit, an Asset Store package that no registry here serves: only what src/ calls.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    // The sprite last set, so that a screen can be read.
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dUIItem : MonoBehaviour
{
}
