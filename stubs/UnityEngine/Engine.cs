/*
 * Stand-in for the Unity engine's player loop, and the host's handle on it. Engine.Frame advances
 * one frame: input, Start, fixed steps (FixedUpdate, rigidbodies, triggers and collisions),
 * Update, the engine's own components (agents, animations), coroutines, then the destroys
 * that are due and a pending scene load. SceneManager.LoadScene keeps only the DontDestroyOnLoad
 * objects and hands the scene's index to Engine.SceneBuilder, the host's part that builds it.
 * Also here: Time, SceneManager, Application, Debug and Gizmos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static float fixedAccumulator;
        internal static int? pendingScene;

        /// <summary>The host's part that builds a scene by its build index once LoadScene has cleared the old one.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>True once Application.Quit has been called: the host's loop ends.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static void Register(GameObject go) => Objects.Add(go);

        /// <summary>Takes an object out of the scene, as a prefab asset: it gets no messages and Find does not see it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) Objects.Remove(t.gameObject);
            go.active = true;
            return go;
        }

        /// <summary>Clears every object and the clock, input and settings, for a fresh run in the same process.</summary>
        public static void Reset()
        {
            Objects.Clear(); coroutines.Clear(); destroys.Clear();
            pendingScene = null; fixedAccumulator = 0; QuitRequested = false; SceneBuilder = null;
            Time.Reset(); Input.Reset(); Physics.Reset();
            Cursor.lockState = CursorLockMode.None; Cursor.visible = true;
            SceneManager.current = 0;
        }

        /// <summary>Advances the game by one frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float dt = 0.02f)
        {
            Input.BeginFrame();
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Behaviour b in LiveBehaviours())
                if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    (b as MonoBehaviour)?.Call("Start");
                }

            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }

            Broadcast("Update");
            foreach (Behaviour b in LiveBehaviours())
                if (b.enabled && b.gameObject.activeInHierarchy) b.EngineTick(Time.deltaTime);
            StepCoroutines();

            for (int i = 0; i < destroys.Count; i++)
                if (destroys[i].time <= Time.time) { Object o = destroys[i].obj; destroys.RemoveAt(i--); DestroyNow(o); }

            if (pendingScene.HasValue)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                foreach (GameObject go in Objects.ToArray())
                    if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
                SceneManager.current = index;
                SceneBuilder?.Invoke(index);
            }
        }

        /// <summary>Runs frames of dt seconds until the given game-independent seconds have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += dt) Frame(dt);
        }

        static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in Objects.ToArray())
                if (!go.destroyed)
                    foreach (Component c in go.components)
                        if (c is Behaviour b && !c.destroyed) list.Add(b);
            return list;
        }

        static void Broadcast(string message)
        {
            foreach (Behaviour b in LiveBehaviours())
                if (b is MonoBehaviour mb && mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    mb.Call(message);
        }

        static void StepCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (!c.routine.MoveNext()) coroutines.Remove(c);
            }
        }

        // Awake once, then OnEnable, for a component whose object is active in the hierarchy.
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                (b as MonoBehaviour)?.Call("Awake");
            }
            if (b.enabled && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.awoken) { Wake(b); return; }
            b.onEnabled = true;
            (b as MonoBehaviour)?.Call("OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.onEnabled) return;
            b.onEnabled = false;
            (b as MonoBehaviour)?.Call("OnDisable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (c is Behaviour b) Disable(b);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) Deactivate(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            destroys.Add((obj, time));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.SetParentRaw(null);
                go.destroyed = true;
                Objects.Remove(go);
                Physics.Forget(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is Behaviour b && c.gameObject.activeInHierarchy) Disable(b);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = 0;
            fixedDeltaTime = 0.02f; timeScale = 1f;
        }
    }

    public static class Application
    {
        /// <summary>The addresses OpenURL was given: there is no browser here.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void Quit() { Engine.QuitRequested = true; }
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static bool Quiet;
        public static void Log(object message) { if (!Quiet) Console.WriteLine(message); }
    }

    /// <summary>Editor drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int current;
        /// <summary>Loads at the end of the frame: all but the DontDestroyOnLoad objects go, then the host builds the scene.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = current };
    }
}
