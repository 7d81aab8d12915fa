// Stand-in of the Unity engine: the frame loop, scene loading, time, screen, input and saved settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own loop, which the host drives: it runs frames over the loaded scene's objects
    /// and makes the next scene from the scene list when one is asked for.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Clips = new List<string>();
        public static string[] Scenes;
        public static Action<string> MakeScene;
        public static bool Quit;
        internal static string nextScene;
        static List<GameObject> entered = new List<GameObject>();

        public static void Load(string scene) {
            Objects = new List<GameObject>();
            nextScene = null;
            Application.loadedLevel = Array.IndexOf(Scenes, scene);
            Application.loadedLevelName = scene;
            MakeScene(scene);
        }

        /// <summary>The player walks into that object's trigger; it hears of it in the next frame.</summary>
        public static void Enter(GameObject trigger) {
            entered.Add(trigger);
        }

        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started)) {
                behaviour.started = Send(behaviour, "Start");
            }
            var player = Objects.Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
            foreach (var behaviour in entered.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
                Send(behaviour, "OnTriggerEnter", player);
            }
            entered.Clear();
            foreach (var behaviour in Behaviours().Where(b => b.started)) {
                Send(behaviour, "Update");
            }
            GUI.BeginFrame();
            foreach (var behaviour in Behaviours().Where(b => b.started)) {
                Send(behaviour, "OnGUI");
            }
            if (nextScene != null) {
                Load(nextScene);
            }
        }

        static List<MonoBehaviour> Behaviours() {
            return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Calls the message by name, as the engine does, on a behaviour whose object is active.</summary>
        static bool Send(MonoBehaviour behaviour, string message, params Collider[] args) {
            if (!behaviour.gameObject.active) {
                return false;
            }
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => typeof(Collider)).ToArray(), null);
            method?.Invoke(behaviour, args);
            return true;
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) {
            Engine.nextScene = name;
        }

        public static void LoadLevel(int index) {
            LoadLevel(Engine.Scenes[index]);
        }

        public static void Quit() {
            Engine.Quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum QualityLevel
    {
        Fastest, Fast, Simple, Good, Beautiful, Fantastic
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Fantastic;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) {
            currentLevel = (QualityLevel)index;
        }
    }

    /// <summary>Kept in a file in the working folder, so that a later start finds the values.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() {
            return System.IO.File.Exists(FileName)
                ? System.IO.File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue) {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            var values = Read();
            values[key] = value;
            System.IO.File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>This frame's touches, set by the host; positions are bottom-up screen pixels.</summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) {
            return touches[index];
        }
    }
}
