// Stand-in for the engine's host loop, which these machines lack: the little that the game's start
// needs to play the engine's part. It holds the build list of scenes (each built by a method of the
// game's start), runs frames of a given length, presses a key for one frame and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The loaded scene's objects.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        internal static readonly List<(IEnumerator routine, double wake, int frame)> routines =
            new List<(IEnumerator routine, double wake, int frame)>();
        internal static string pending;
        internal static AsyncOperation loading;
        internal static KeyCode? key;
        static (string name, Action build)[] scenes = { };
        static double time;
        static int frame;

        /// <summary>A fresh engine, with empty PlayerPrefs, holding this build list of scenes.</summary>
        public static void Boot((string name, Action build)[] buildList)
        {
            scenes = buildList;
            objects.Clear();
            routines.Clear();
            PlayerPrefs.values.Clear();
            pending = null;
            loading = null;
            key = null;
            quit = false;
            Time.timeScale = 1;
        }

        internal static int SceneIndex(string name) => Array.FindIndex(scenes, s => s.name == name);

        /// <summary>Input.GetKeyDown answers true for this key during the next frame only.</summary>
        public static void PressKey(KeyCode pressed) => key = pressed;

        /// <summary>
        /// One frame: Update, then the routines whose wait is over; at its end a requested scene is
        /// loaded, and Start is sent to each active script that has not had it yet.
        /// </summary>
        public static void Frame(float seconds)
        {
            time += seconds * Time.timeScale;
            frame++;
            foreach (var behaviour in Behaviours())
                Send(behaviour, "Update");
            foreach (var due in routines.Where(r => r.frame < frame && time >= r.wake - 1e-4).ToList())
            {
                routines.Remove(due);
                Resume(due.routine);
            }
            key = null;
            if (loading != null && (loading.progress += 0.25f) >= 1)
            {
                loading.isDone = true;
                pending = loading.level;
                loading = null;
            }
            if (pending != null)
                Load();
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        /// <summary>Runs a routine up to its next yield: null waits a frame, WaitForSeconds waits scaled time.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }

        /// <summary>The old scene's objects go with their routines; the new one is built, then Awake and Main are sent.</summary>
        static void Load()
        {
            var index = SceneIndex(pending);
            pending = null;
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
            foreach (var behaviour in Behaviours())
            {
                Send(behaviour, "Awake");
                Send(behaviour, "Main");
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Messages are found by name, public or not.</summary>
        static void Send(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, AnyInstance, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
    }
}
