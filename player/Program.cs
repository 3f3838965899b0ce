// The Dream Racers player: the host's part that Unity plays on a phone. It builds each scene
// (Scenes.cs), runs the frame loop of the engine stand-in, and turns typed lines into taps, keys
// and tilt. Commands, one a line: press NAME, hold NAME, release NAME, tilt X, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        Start();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Do(line);
    }

    public static void Start()
    {
        Engine.Build = Scenes.Build;
        Engine.Load(0);
    }

    // Runs one command; a tap, key or tilt is followed by a frame, so that the scripts see it.
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string name = words.Length > 1 ? words[1] : "";
        Button button = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        bool key = Enum.TryParse(name, out KeyCode code) && Enum.IsDefined(code);
        bool number = float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        switch (words[0])
        {
            case "press" when button != null:
                button.onClick?.Invoke();
                Frame();
                return;
            case "press" when key:
                Input.Press(code);
                Engine.Step();
                Input.Release(code);
                Frame();
                return;
            case "hold" when button != null:
                button.onPointerDown?.Invoke();
                Frame();
                return;
            case "hold" when key:
                Input.Press(code);
                Frame();
                return;
            case "release" when button != null:
                button.onPointerUp?.Invoke();
                Frame();
                return;
            case "release" when key:
                Input.Release(code);
                Frame();
                return;
            case "tilt" when number:
                Input.acceleration = new Vector3(value, 0, 0);
                Frame();
                return;
            case "wait" when number:
                Engine.Run(value);
                return;
            case "show":
                Show();
                return;
        }
        Console.WriteLine("error: no such command, active button or key: " + line.Trim());
    }

    // One frame, and the first frame of a scene that it loads, so that the new screen is up.
    static void Frame()
    {
        if (Engine.Step())
            Engine.Step();
    }

    // The screen: scene index, the active UI under the canvas with its texts, and in a race one line.
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel);
        List(GameObject.Find("Canvas").transform, "  ");
        GameObject bike = GameObject.Find("MotorBike");
        if (bike == null)
            return;
        var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "bike x {0:0.00} z {1:0.0} speed {2:0}; traffic cars {3}, bullets {4}; enemy cars{5}",
            bike.transform.position.x, bike.transform.position.z, PlayerMovement.speed,
            active.Count(o => o.tag == "Traffic"), active.Count(o => o.tag == "Bullet"),
            string.Concat(active.Where(o => o.GetComponent<AIScripts>() != null).Select(o => string.Format(CultureInfo.InvariantCulture,
                " ({0:0.00}, {1:0.0})", o.transform.position.x, o.transform.position.z)))));
    }

    static void List(Transform parent, string indent)
    {
        foreach (Transform child in parent.children.Where(c => c.gameObject.activeSelf))
        {
            Text text = child.GetComponent<Text>();
            Console.WriteLine(indent + child.gameObject.name + (text != null ? ": " + text.text : ""));
            List(child, indent + "  ");
        }
    }
}
