// Stand-in for the Unity engine's own part, which no script calls: the scene's objects and the
// player loop. The example and the tests run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static float realTime;

        /// <summary>
        /// The last scene that SceneManager.LoadScene asked for.
        /// </summary>
        public static string LoadedScene { get; internal set; }

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToArray(); }
        }

        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            LoadedScene = null;
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
                Frame();
        }

        /// <summary>
        /// One frame: Start before a component's first Update, FixedUpdate, Update, due invokes
        /// and coroutines, then the deferred destroys.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            realTime += FrameTime;
            Send("Start");
            // FixedUpdate is sent once per frame here, whereas Unity runs it on its own fixed
            // timestep, zero or more times a frame.
            Send("FixedUpdate");
            Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine))
                    continue;
                if (!routine.owner)
                    routines.Remove(routine);
                else if (routine.owner.gameObject.activeInHierarchy && routine.ready())
                    Step(routine);
            }
            foreach (var entry in doomed.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    doomed.Remove(entry);
                    Remove(entry.Key);
                }
            }
        }

        static void Send(string message)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (!gameObject.activeInHierarchy || (component is Behaviour && !(component as Behaviour).enabled))
                        continue;
                    if (message == "Start")
                    {
                        if (component.started)
                            continue;
                        component.started = true;
                    }
                    component.Call(message);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, string invoke, IEnumerator body)
        {
            var routine = new Routine { owner = owner, invoke = invoke, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(MonoBehaviour owner, string invoke, string prefix)
        {
            routines.RemoveAll(r => r.owner == owner && r.invoke == invoke && r.body.GetType().Name.StartsWith(prefix));
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext() || !routines.Contains(routine))
            {
                routines.Remove(routine);
                return;
            }
            object wait = routine.body.Current;
            if (wait is WaitForSeconds)
            {
                float until = Time.time + (wait as WaitForSeconds).seconds;
                routine.ready = () => Time.time >= until;
            }
            else if (wait is WaitForSecondsRealtime)
            {
                float until = realTime + (wait as WaitForSecondsRealtime).seconds;
                routine.ready = () => realTime >= until;
            }
            else if (wait is WaitUntil)
                routine.ready = (wait as WaitUntil).predicate;
            else
                routine.ready = () => true;
        }

        internal static void Destroy(Object obj, float time)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, time));
        }

        /// <summary>
        /// Removal sends no OnDestroy message, unlike Unity, which calls OnDestroy on the
        /// MonoBehaviours of a destroyed object that had been active.
        /// </summary>
        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            objects.Remove(gameObject);
            foreach (Component part in gameObject.components)
                part.destroyed = true;
            while (gameObject.transform.childCount > 0)
                Remove(gameObject.transform.GetChild(0).gameObject);
            gameObject.transform.SetParent(null, true);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public string invoke;
            public IEnumerator body;
            public Func<bool> ready;
        }
    }
}
