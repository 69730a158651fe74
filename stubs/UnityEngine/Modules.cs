// A stand-in for the Unity engine: its events, scene manager and UI components.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static Scene active;

        // What the built game holds: each scene by name, here the code that builds it.
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>
        /// An unregistered name only fails on the next Engine.Frame, which throws
        /// KeyNotFoundException, whereas Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color;
    }
}
