// Stand-in for the engine's (UnityEngine) runtime: the frame loop with its messages, timers and
// coroutines, Time, Input, PlayerPrefs, Application, Screen, Random and Debug. Host is the stand-in's
// own small API for the host's part: run a frame, set input, reset.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Scene
    {
        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static bool levelPending;
        internal static int frame;

        // Advances a coroutine to its next yield; false once it has ended.
        internal static bool Step(Coroutine c)
        {
            if (!c.owner || !c.routine.MoveNext())
                return false;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            c.frame = frame;
            return true;
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform)
                Remove(child.gameObject);
            objects.Remove(go);
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
        }

        internal static void EndOfFrame()
        {
            foreach (Object o in pendingDestroy.ToArray())
            {
                if (o is GameObject go)
                {
                    go.transform.SetParentLocal(null);
                    Remove(go);
                }
                else if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            pendingDestroy.Clear();
            if (levelPending)
            {
                // A new level replaces every object of the scene.
                foreach (GameObject go in objects.ToArray())
                    Remove(go);
                levelPending = false;
            }
            timers.RemoveAll(t => !t.owner);
            coroutines.RemoveAll(c => !c.owner);
        }
    }

    public static class Host
    {
        /// <summary>The URL the game last opened, and whether it asked to quit.</summary>
        public static string openedURL;
        public static bool quitRequested;

        /// <summary>An empty scene, PlayerPrefs, Time and input, as at a fresh start.</summary>
        public static void Reset()
        {
            Scene.objects.Clear();
            Scene.timers.Clear();
            Scene.coroutines.Clear();
            Scene.pendingDestroy.Clear();
            Scene.levelPending = false;
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.down.Clear();
            Input.tapped.Clear();
            Input.buttonsDown.Clear();
            Input.touches.Clear();
            CrossPlatformInput.Reset();
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Screen.width = 800;
            Screen.height = 480;
            Random.generator = new System.Random(0);
            openedURL = null;
            quitRequested = false;
        }

        /// <summary>
        /// One frame of deltaTime seconds (scaled by Time.timeScale): Start for new scripts,
        /// FixedUpdate (not while paused), Update, due Invokes and coroutines, then destroys and a
        /// level load take effect and this frame's input is cleared.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Scene.frame++;
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject go in Scene.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour m && m.enabled)
                            scripts.Add(m);
            foreach (MonoBehaviour m in scripts)
                if (!m.started && Runs(m))
                {
                    m.started = true;
                    m.Call("Start");
                }
            // FixedUpdate runs exactly once per frame here whatever deltaTime is, where Unity runs
            // it once per fixed time step, so zero or several times in one frame.
            if (Time.timeScale > 0)
                foreach (MonoBehaviour m in scripts)
                    if (Runs(m))
                        m.Call("FixedUpdate");
            foreach (MonoBehaviour m in scripts)
                if (Runs(m))
                    m.Call("Update");
            foreach (Scene.Timer t in Scene.timers.ToArray())
            {
                if (!t.owner || Time.time < t.due)
                    continue;
                if (t.repeat > 0)
                    t.due += t.repeat;
                else
                    Scene.timers.Remove(t);
                t.owner.Call(t.method);
            }
            foreach (Coroutine c in Scene.coroutines.ToArray())
                if (c.frame < Scene.frame && Time.time >= c.resumeAt && !Scene.Step(c))
                    Scene.coroutines.Remove(c);
            Scene.EndOfFrame();
            foreach (KeyCode k in Input.tapped)
                Input.held.Remove(k);
            Input.tapped.Clear();
            Input.down.Clear();
            Input.buttonsDown.Clear();
            Input.touches.Clear();
        }

        static bool Runs(MonoBehaviour m)
        {
            return m && m.enabled && m.gameObject.activeInHierarchy;
        }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++)
                Frame(deltaTime);
        }

        /// <summary>Holds a key down from the next frame on (pressed in that frame), or lets it go.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && Input.held.Add(key))
                Input.down.Add(key);
            if (!down)
                Input.held.Remove(key);
        }

        /// <summary>Presses a key for the next frame only.</summary>
        public static void TapKey(KeyCode key)
        {
            SetKey(key, true);
            Input.tapped.Add(key);
        }

        /// <summary>Presses an input-manager button, such as "Fire1", in the next frame.</summary>
        public static void PressButton(string name) { Input.buttonsDown.Add(name); }

        /// <summary>The touches of the next frame.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            Input.touches.Clear();
            Input.touches.AddRange(touches);
        }

        /// <summary>Takes an object and its children out of the scene to serve as a prefab.</summary>
        public static void MakePrefab(GameObject go)
        {
            Scene.objects.Remove(go);
            foreach (Transform child in go.transform)
                MakePrefab(child.gameObject);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D, Escape, Home }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public float deltaTime { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> tapped = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>The scenes in build order.</summary>
        static readonly string[] levels = { "Home", "SelectMission", "GARAGE", "Mission1", "Mission2", "Mission3", "Mission4", "Mission5" };

        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;
        public static RuntimePlatform platform { get; internal set; }

        /// <summary>Loads a scene of the build; the objects of the current one go at the end of the frame.</summary>
        public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(levels, name)); }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= levels.Length)
            {
                Debug.Log("Level " + index + " is not in the build");
                return;
            }
            loadedLevel = index;
            loadedLevelName = levels[index];
            Scene.levelPending = true;
        }

        /// <summary>
        /// Only records the URL in Host.openedURL; Unity's OpenURL hands the URL to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) { Host.openedURL = url; }

        /// <summary>
        /// Only sets Host.quitRequested, and frames keep running after it; Unity's Quit ends the
        /// player, though the editor ignores it.
        /// </summary>
        public static void Quit() { Host.quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 unless Host.SetScreen changes them, where Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0 here and again by Host.Reset, so every run draws the same numbers; Unity
        /// seeds its generator differently on each start.
        /// </summary>
        internal static System.Random generator = new System.Random(0);

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Diagnostics.Debug.WriteLine(message); }
    }
}
