// The engine's part, where the Unity engine is not: loads the scenes that the scripts name, calls
// their Start and Update by name as the engine does, and passes gaze and clicks on to the buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Engine
{
    /// <summary>
    /// These are built for Level1 and stored in named; Shown lists the active ones in this order,
    /// and only Title starts active.
    /// </summary>
    static readonly string[] Panels = { "Title", "submenu", "meditationTime", "Islands", "sounds" };
    static readonly string[] Clips = { "mainmusic", "pasar", "click", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete" };

    public string scene;
    public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    public readonly SortedDictionary<int, VRButton> buttons = new SortedDictionary<int, VRButton>();
    /// <summary>What the menu's buttons are wired to, by the names of their fields.</summary>
    readonly Dictionary<string, object> named = new Dictionary<string, object>();

    public Engine() { Load("Title"); }

    /// <summary>
    /// Finds a public or non-public instance method by name and invokes it with no arguments; if
    /// there is none, the call is skipped.
    /// </summary>
    public static void Call(MonoBehaviour script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, null);

    public void Load(string name)
    {
        scene = name;
        // Cleared so that a request Frame has just handled is not loaded again on the next frame.
        SceneManager.sceneToLoad = null;
        // named is not cleared: its objects stay until Level1 is built again.
        scripts.Clear();
        buttons.Clear();
        if (name == "Title")
            scripts.Add(new GameObject("EmpezarJuego").AddComponent<EmpezarJuego>());
        else if (name == "Level1")
        {
            foreach (string panel in Panels)
            {
                named[panel] = new GameObject(panel);
                ((GameObject)named[panel]).SetActive(panel == "Title");
            }
            named["Audio1"] = new GameObject("Audio1").AddComponent<AudioSource>();
            named["Audio2"] = new GameObject("Audio2").AddComponent<AudioSource>();
            foreach (string clip in Clips)
                named[clip] = new AudioClip(clip);
            // named is filled first, so every button is wired to the same sources and clips;
            // buttons 1 to 19 also get Start in that order.
            for (int number = 1; number <= 19; number++)
                AddButton(number);
        }
        foreach (MonoBehaviour script in scripts)
            Call(script, "Start");
    }

    /// <summary>A VRButton of the menu with its own Text and colours, wired to the scene's panels, sources and clips.</summary>
    public VRButton AddButton(int number)
    {
        VRButton button = new GameObject("VRButton " + number).AddComponent<VRButton>();
        button.numberof = number;
        button.Texto = button.gameObject.AddComponent<Text>();
        // Colours compare by value in Status; the Text's own colour starts as default(Color), with
        // alpha 0, equal to neither.
        button.NormalColor = new Color(1, 1, 1);
        button.Highlight = new Color(1, 0.8f, 0);
        // Each public field whose name is a key in named receives that object; before Level1 is
        // built, nothing is wired.
        foreach (FieldInfo field in typeof(VRButton).GetFields())
            if (named.TryGetValue(field.Name, out object value))
                field.SetValue(button, value);
        buttons[number] = button;
        // A button added after Load gets Update each frame but no Start.
        scripts.Add(button);
        return button;
    }

    /// <summary>One frame: key, frame, or enter, exit or click N.</summary>
    public string Frame(string line)
    {
        // An empty line leaves a null command and falls through to the unknown-command reply.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        VRButton button = null;
        if (words.Length == 2 && (command == "enter" || command == "exit" || command == "click"))
        {
            // Returns before any Update runs, so a bad button plays no frame.
            if (!int.TryParse(words[1], out int number) || !buttons.TryGetValue(number, out button))
                return "no button " + words[1] + " in scene " + scene;
        }
        else if (words.Length != 1 || (command != "key" && command != "frame"))
            return "unknown command: " + line;

        // The key is down only during this frame's Updates, and gaze or click events come first,
        // so Update sees their effects.
        Input.anyKeyDown = command == "key";
        if (command == "enter") button.OnGazeEneter();
        if (command == "exit") button.OnGazeExit();
        if (command == "click") button.OnClick();
        // Iterating a copy keeps the loop from throwing if an Update changes the list.
        foreach (MonoBehaviour script in scripts.ToArray())
            Call(script, "Update");
        Input.anyKeyDown = false;
        // A requested scene loads after all Updates and runs its Starts within this Frame, so the
        // status returned already describes it.
        if (SceneManager.sceneToLoad != null)
            Load(SceneManager.sceneToLoad);
        return Status(button);
    }

    public static string Sounding(AudioSource source) =>
        source.sounding.Count == 0 ? "silent" : string.Join("+", source.sounding.Select(clip => clip.name));

    /// <summary>
    /// Needs Level1 built at least once, as the panels are read from named.
    /// </summary>
    public string Shown() => string.Join(" ", Panels.Where(panel => ((GameObject)named[panel]).activeSelf));

    public string Status(VRButton button = null)
    {
        string stored = $"tiempo {PlayerPrefs.GetInt("tiempo")}, isla {PlayerPrefs.GetInt("isla")}, audio {PlayerPrefs.GetString("audio")}";
        if (scene == "Title")
            return "scene Title";
        if (scene != "Level1")
            return $"scene {scene}: none of this project's scripts are in it; the menu stored {stored}";
        string status = $"scene Level1 | shown: {Shown()} | {stored} | Audio1: {Sounding((AudioSource)named["Audio1"])} | Audio2: {Sounding((AudioSource)named["Audio2"])}";
        if (button != null)
            status += $" | button {button.numberof} text: " + (button.Texto.color == button.Highlight ? "highlight" : button.Texto.color == button.NormalColor ? "normal" : "unset");
        return status;
    }
}
