// Starts on the title screen and reads one command a line from standard input; see README.md.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Engine.Load("Prin");
Engine.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "load":
            SceneManager.LoadScene(words[1]);
            break;
        case "tap":
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            break;
        case "key":
            Input.keyUp = Enum.Parse<KeyCode>(words[1]);
            break;
        case "send":
            Engine.Send(words[1]);
            break;
    }
    Engine.Frame();
    Engine.Print();
}
