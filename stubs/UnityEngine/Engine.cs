// Stand-in for the engine's native side, for the host (the example and the tests): it loads the
// scenes that the host builds, runs the frames (Awake, Start, FixedUpdate, Update), the invokes,
// coroutines, tweens and delayed destroys, and delivers the contacts that physics would report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene name -> builder that creates what that scene file would hold.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();


        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Func<float, float, bool>> tickers = new List<Func<float, float, bool>>();
        internal static string pendingScene, activeScene = "";
        internal static AsyncOperation pendingAsync;

        static readonly List<Timer> invokes = new List<Timer>(), destroys = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const float FrameTime = 0.02f;
        static int frame;
        static double now;

        class Timer
        {
            public double due;
            public float repeat;
            public Object owner;
            public Action act;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public Func<bool> ready;
        }

        /// <summary>One frame of 0.02 s real time.</summary>
        public static void Step()
        {
            frame++;
            LoadPending();
            List<MonoBehaviour> batch;
            while ((batch = Behaviours(b => !b.awoken)).Count > 0)
                foreach (MonoBehaviour b in batch.Where(Alive))
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (MonoBehaviour b in Behaviours(b => b.awoken && !b.started && b.enabled))
                if (Alive(b) && b.enabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // Exactly one FixedUpdate a frame, and none while timeScale is 0. Unity runs as many
            // fixed steps as the scaled time calls for, so at timeScale 0.5 it skips about every
            // other frame.
            if (Time.timeScale > 0)
                Each(b => b.started, "FixedUpdate");
            Each(b => b.started, "Update");

            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            RunDue(invokes);
            foreach (Routine r in routines.ToList())
                if (!Alive(r.owner) || (r.ready() && !Advance(r)))
                    routines.Remove(r);
            foreach (Func<float, float, bool> tick in tickers.ToList())
                if (tick(Time.deltaTime, FrameTime))
                    tickers.Remove(tick);
            RunDue(destroys);
        }

        /// <summary>Steps until that much real time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Step();
        }

        /// <summary>Collider a meets collider b.</summary>
        public static void Touch(Collider a, Collider b) => Contact(a, b, "OnTriggerEnter");

        /// <summary>Collider a leaves collider b.</summary>
        public static void Leave(Collider a, Collider b) => Contact(a, b, "OnTriggerExit");

        /// <summary>Takes an object out of the scene as an asset, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        public static void Reset()
        {
            objects.Clear();
            tickers.Clear();
            invokes.Clear();
            destroys.Clear();
            routines.Clear();
            Scenes.Clear();
            pendingScene = null;
            pendingAsync = null;
            activeScene = "";
            frame = 0;
            now = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Time.deltaTime = FrameTime;
            AudioListener.pause = false;
            Handheld.IndicatorShowing = false;
            ControlFreak2.CF2Input.Clear();
            ZalrefenSdk.instance = null;
        }

        internal static List<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
        {
            Routine r = new Routine { owner = owner, it = it };
            if (Advance(r))
                routines.Add(r);
        }

        internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null)
                Debug.Log("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
            else
                invokes.Add(new Timer { due = now + time, repeat = repeat, owner = b, act = () => Call(b, m) });
        }

        internal static void DestroyLater(Object obj, float t) => destroys.Add(new Timer { due = now + t, act = () => Remove(obj) });

        internal static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                Kill(g);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static GameObject Copy(GameObject o, Transform parent)
        {
            GameObject g = new GameObject(o.name) { tag = o.tag, active = o.active };
            g.transform.SetParent(parent);
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localEulerAngles = o.transform.localEulerAngles;
            g.transform.localScale = o.transform.localScale;
            foreach (Component c in o.components.Where(c => c is not Transform))
            {
                // MemberwiseClone copies fields as they are, so a component that refers to the
                // original's children or components keeps pointing at them. Unity's Instantiate
                // redirects such references to the copies.
                Component k = (Component)c.Clone();
                k.gameObject = g;
                if (k is MonoBehaviour m)
                    m.awoken = m.started = false;
                g.components.Add(k);
            }
            foreach (Transform child in o.transform.children.ToList())
                Copy(child.gameObject, g.transform);
            return g;
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
            g.transform.children.ForEach(t => Kill(t.gameObject));
        }

        static bool Kept(GameObject g) => g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));

        static void LoadPending()
        {
            AsyncOperation op = pendingAsync;
            if (op != null && op.allowSceneActivation && op.progress >= 0.9f)
            {
                pendingAsync = null;
                op.progress = 1;
                op.isDone = true;
                Load(op.scene);
            }
            else if (op != null)
                op.progress = (float)Math.Min(0.9, Math.Round(op.progress + 0.1, 1));
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static void Load(string name)
        {
            foreach (GameObject g in objects.Where(g => !Kept(g)).ToList())
                Remove(g);
            activeScene = name;
            Scenes[name]();
        }

        static bool Alive(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> which)
            => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(which).ToList();

        static void Each(Func<MonoBehaviour, bool> which, string message)
        {
            foreach (MonoBehaviour b in Behaviours(which))
                if (Alive(b) && b.enabled)
                    Send(b, message);
        }

        static void Contact(Collider a, Collider b, string message)
        {
            if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return;
            // Trigger messages go to both sides whenever either collider is a trigger. Unity also
            // needs a Rigidbody on one of them, which this stub does not check.
            if (a.isTrigger || b.isTrigger)
            {
                SendAll(a.gameObject, message, b);
                SendAll(b.gameObject, message, a);
            }
            else if (message == "OnTriggerEnter")
            {
                // A non-trigger pair gets OnCollisionEnter with one contact at the midpoint of the
                // two positions. Leave sends such a pair nothing, where Unity sends
                // OnCollisionExit.
                ContactPoint[] point = { new ContactPoint { point = (a.transform.position + b.transform.position) * 0.5f } };
                SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = point });
                SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = point });
            }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, arg);
        }

        static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = Find(b.GetType(), message);
            if (m != null)
                Call(b, m, arg);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static void Call(MonoBehaviour b, MethodInfo m, object arg = null)
        {
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // An exception in any message is rethrown and ends the Step, unlike Unity, which
                // logs it and carries on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static bool Advance(Routine r)
        {
            if (!r.it.MoveNext())
                return false;
            int yielded = frame;
            if (r.it.Current is WaitForSeconds w)
            {
                double due = now + w.seconds;
                r.ready = () => frame > yielded && now + 1e-6 >= due;
            }
            else if (r.it.Current is YieldInstruction i && i.until != null)
                r.ready = i.until;
            else
                r.ready = () => frame > yielded;
            return true;
        }

        static void RunDue(List<Timer> timers)
        {
            foreach (Timer t in timers.ToList())
            {
                if (t.owner is not null && !t.owner)
                    timers.Remove(t);
                else if (now + 1e-6 >= t.due)
                {
                    if (t.repeat > 0)
                        t.due += t.repeat;
                    else
                        timers.Remove(t);
                    t.act();
                }
            }
        }
    }
}
