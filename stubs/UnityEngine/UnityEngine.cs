// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members that
// src/ calls and that the example (the engine's part) needs to build a scene and read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    /// <summary>A named blank placeholder: no audio data.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        /// <summary>The clips this source sounds now, in the order they were played.</summary>
        public readonly List<AudioClip> sounding = new List<AudioClip>();

        public void Stop() { sounding.Clear(); }

        public void PlayOneShot(AudioClip clip) { sounding.Add(clip); }
    }

    public record struct Color(float r, float g, float b, float a = 1f);

    /// <summary>Keeps the values in memory for the run; a key never set gives 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetString(string key, string value) { strings[key] = value; }
        public static string GetString(string key) => strings.GetValueOrDefault(key, "");
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Input
    {
        /// <summary>Set by the engine's part for the one frame in which a key goes down.</summary>
        public static bool anyKeyDown { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for, until the engine's part loads it.</summary>
        public static string sceneToLoad;

        public static void LoadScene(string sceneName) { sceneToLoad = sceneName; }
    }
}
