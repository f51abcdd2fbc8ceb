// Stand-in for the Unity engine (UnityEngine), which these machines lack: only the members that the
// game's scripts and its start call. Engine.cs runs the scenes and frames; what a device would do
// (open a URL, quit, play or stop a sound, Debug.Log) is printed on the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The components of the loaded scene's active objects, in an array of that very type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly GameObject parent;
        bool active = true;

        /// <summary>Made by the game's start as a scene file would, in the loaded scene, under a parent or none.</summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        /// <summary>Stops only that very enumerator, so a new one stops nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.routine == routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(GetType().GetMethod(methodName, Engine.AnyInstance), time, repeatRate));

        IEnumerator Repeat(MethodInfo method, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                method.Invoke(this, null);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string level;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The loaded scene's index in the build list.</summary>
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            if (Engine.SceneIndex(name) < 0)
                Console.WriteLine($"[engine] scene '{name}' is not in the build list");
            else
                Engine.pending = name;
        }

        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { level = name };

        public static void OpenURL(string url) => Console.WriteLine("[device] open " + url);

        public static void Quit()
        {
            Console.WriteLine("[device] quit");
            Engine.quit = true;
        }
    }

    public static class Time
    {
        /// <summary>0 stops scaled time (waits, invokes) while frames go on; kept across scene loads.</summary>
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    /// <summary>Blank placeholders, known by their name.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip.name);

        public void Play() => Console.WriteLine("[sound] play " + gameObject.name);

        public void Stop() => Console.WriteLine("[sound] stop " + gameObject.name);
    }
}
