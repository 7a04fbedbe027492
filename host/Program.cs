// Stands in for Unity's player (not the game): starts the game with the scene Load, runs its frames,
// turns typed commands into taps and prints the screen's texts.
//   click PATH     taps a Button (or flips a Toggle) at PATH: the root object's name, then the Transform path
//   wait SECONDS   runs the game for that much game time, 60 frames a second
//   show [PATH]    prints "path: text" for every object active in the hierarchy under PATH that has a Text
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
    static readonly FieldInfo[] statics = typeof(MainLoad).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
    static readonly object[] initial = Array.ConvertAll(statics, f => f.GetValue(null));
    readonly TextWriter output;

    public Player(string saveDir, TextWriter output)
    {
        this.output = output;
        // A fresh start, as a new process has: MainLoad's static data back to what it is before the first scene.
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, initial[i]);
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.PrefabBuilder = Scenes.Prefab;
        Engine.Console = output.WriteLine;
        Engine.SceneLoaded = name => output.WriteLine("scene: " + name);
        Directory.CreateDirectory(saveDir);
        Application.persistentDataPath = Path.GetFullPath(saveDir);
        Engine.LoadScene("Load");
    }

    public static void Main(string[] args)
    {
        Player player = new Player(args.Length > 0 ? args[0] : "save", Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null) player.Run(line);
    }

    public void Run(string command)
    {
        string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1].Trim() : null;
        if (words[0] == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            for (int i = (int)Math.Round(seconds * Engine.FramesPerSecond); i > 0; i--) Engine.Frame();
        }
        else if (words[0] == "click" && arg != null) Click(arg);
        else if (words[0] == "show")
        {
            if (arg == null) foreach (GameObject root in Engine.Roots) Show(root.transform, root.name);
            else if (Lookup(arg) is Transform t) Show(t, arg);
            else output.WriteLine("show: " + arg + " not found");
        }
        else output.WriteLine("unknown command: " + command + " (click PATH, wait SECONDS, show [PATH])");
    }

    static Transform Lookup(string path)
    {
        string[] names = path.Trim('/').Split('/');
        Transform found = null;
        foreach (GameObject root in Engine.Roots) if (root.name == names[0]) found = root.transform;
        for (int n = 1; n < names.Length && found != null; n++)
        {
            Transform parent = found;
            found = null;
            for (int i = 0; i < parent.childCount; i++) if (parent.GetChild(i).name == names[n]) found = parent.GetChild(i);
        }
        return found;
    }

    void Click(string path)
    {
        Transform t = Lookup(path);
        Button button = t == null ? null : Engine.Existing<Button>(t.gameObject);
        Toggle toggle = t == null ? null : Engine.Existing<Toggle>(t.gameObject);
        if (t == null) output.WriteLine("click: " + path + " not found");
        else if (!t.gameObject.activeInHierarchy) output.WriteLine("click: " + path + " is not active");
        else if (button != null && button.interactable) Engine.Guard(() => button.onClick.Invoke());
        else if (toggle != null && toggle.interactable) Engine.Guard(() => toggle.isOn = !toggle.isOn);
        else if (button != null || toggle != null) output.WriteLine("click: " + path + " is not interactable");
        else output.WriteLine("click: " + path + " is not a Button or Toggle");
    }

    void Show(Transform t, string path)
    {
        if (!t.gameObject.activeInHierarchy) return;
        Text text = Engine.Existing<Text>(t.gameObject);
        if (text != null && !string.IsNullOrEmpty(text.text)) output.WriteLine(path + ": " + text.text.Replace("\n", " "));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/" + t.GetChild(i).name);
    }
}
