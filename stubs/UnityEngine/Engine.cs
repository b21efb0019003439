// Stand-in for the Unity player loop, scene loading, Time, Debug and Application: it calls the
// scripts' Awake, Start, FixedUpdate and Update as Unity does, and prints what leaves the game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static string pendingScene;

        /// <summary>Lines the stand-ins printed, in order; the example drains them.</summary>
        public static readonly List<string> Printed = new List<string>();

        /// <summary>Builds the named scene's objects; the example sets it.</summary>
        public static Action<string> BuildScene;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => !o.destroyed); }
        }

        public static void Print(string line)
        {
            Printed.Add(line);
        }

        /// <summary>A new launch: every object is gone and the saved prefs are read again.</summary>
        public static void Reset()
        {
            objects.ForEach(Object.Destroy);
            objects.Clear();
            components.Clear();
            Printed.Clear();
            pendingScene = null;
            Time.timeScale = 1;
            PlayerPrefs.Load();
        }

        /// <summary>
        /// One frame: Awake then Start for the components not yet awake or started, in creation
        /// order; one fixed step with physics unless time is stopped; Update; the animators; then a
        /// requested scene load.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Physics2D.step * Time.timeScale;
            Call(c => !c.awoken, c => c.awoken = true, "Awake");
            Call(c => !c.started, c => c.started = true, "Start");
            if (Time.timeScale != 0)
            {
                Call(c => c.started, c => { }, "FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            Call(c => c.started, c => { }, "Update");
            foreach (Animator animator in Live<Animator>())
            {
                animator.Advance(Time.deltaTime);
            }
            Input.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject o in Objects.ToList())
                {
                    Transform root = o.transform;
                    while (root.parent != null) root = root.parent;
                    if (!root.gameObject.keep) Object.Destroy(o);
                }
                objects.RemoveAll(o => o.destroyed);
                components.RemoveAll(c => c.destroyed);
                BuildScene(scene);
            }
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
        }

        private static void Call(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> mark, string method)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (script.destroyed || !script.gameObject.activeInHierarchy || !due(script)) continue;
                mark(script);
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message.ToString());
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.Print("opens " + url);
        }

        public static void Quit()
        {
            Engine.Print("quits");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Switches at the end of the frame; several calls in one frame load once.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
