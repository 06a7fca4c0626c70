// Stand-in for Unity's player loop and scene loading, driven by the host (the example or a test):
// it registers a builder for each build index, loads a scene and calls Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        static double time;
        static int frame;
        static AsyncOperation operation;
        static int operationIndex;

        public static int sceneIndex { get; private set; }

        public static void Register(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // Builds the scene as stored, then wakes its active objects, as a scene load does.
        public static void Load(int buildIndex)
        {
            foreach (GameObject gameObject in objects.ToList())
            {
                Object.Destroy(gameObject);
            }
            routines.Clear();
            sceneIndex = buildIndex;
            loading = true;
            try
            {
                scenes[buildIndex]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject gameObject in objects.ToList())
            {
                gameObject.Wake();
            }
        }

        // Takes a prefab out of the scene: it stays an asset until Instantiate copies it.
        public static GameObject Asset(GameObject gameObject)
        {
            Object.Destroy(gameObject);
            return gameObject;
        }

        public static void Frame(float seconds = 0.02f)
        {
            // Every frame lasts a fixed time given by the host here; Unity measures the real
            // elapsed time before scaling it.
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            // Load progress here rises a fixed 0.45 a frame up to 0.9, and the scene is built on
            // the frame after; in Unity, progress follows the actual loading.
            if (operation != null)
            {
                if (operation.progress < 0.9f)
                {
                    operation.progress += 0.45f;
                }
                else
                {
                    Load(operationIndex);
                    operation.isDone = true;
                    operation = null;
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && Runs(script))
                {
                    script.Call("Update");
                }
            }
            foreach (var waiting in routines.ToList())
            {
                if (!Runs(waiting.owner, true))
                {
                    routines.Remove(waiting);
                }
                else if (waiting.frame < frame && time >= waiting.until)
                {
                    routines.Remove(waiting);
                    Resume(waiting.owner, waiting.routine);
                }
            }
        }

        public static void Frames(int count, float seconds = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(seconds);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
            gameObject.inScene = true;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, wait == null ? time : time + wait.seconds, frame));
            }
        }

        internal static AsyncOperation LoadAsync(int buildIndex)
        {
            operationIndex = buildIndex;
            return operation = new AsyncOperation();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour script, bool disabledToo = false)
        {
            return script.gameObject.inScene && script.gameObject.activeSelf && script.gameObject.components.Contains(script) && (disabledToo || script.enabled);
        }
    }
}
