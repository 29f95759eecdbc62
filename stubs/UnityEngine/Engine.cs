// Stand-in for Unity's player loop (not part of Unity's API; the host and the tests drive it): frames, the scripts'
// lifecycle, coroutines, 2D trigger physics, end-of-frame Destroy and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the scripts frame by frame in place of Unity's player loop, calling their messages by
    /// reflection. Each Step advances both clocks, swaps in the fed input, runs physics, calls
    /// Start then Update, resumes coroutines, carries out queued Destroy calls and then builds any
    /// pending scene. Unlike Unity, no FixedUpdate or LateUpdate message is sent and nothing is
    /// rendered.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        internal static Action pendingScene;
        internal static double time;
        internal static double realtime;
        internal static int frameCount;

        // Exceptions thrown by the scripts: Unity logs them and goes on, and so does this loop.
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static bool Building;

        internal static bool IsEngineType(Type type)
        {
            return type.Assembly == typeof(Engine).Assembly;
        }

        // Runs frames of dt real seconds for the given time.
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (double t = 0; t < seconds - 1e-6; t += dt) Step(dt);
        }

        public static void Step(float dt)
        {
            frameCount++;
            realtime += dt;
            time += dt * Time.timeScale;
            Input.BeginFrame();
            Physics(dt * Time.timeScale);
            foreach (MonoBehaviour mb in Scripts())
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in Scripts())
            {
                if (mb.started && Runs(mb)) Send(mb, "Update");
            }
            foreach (Coroutine r in routines.ToArray())
            {
                if (!r.done && Ready(r)) Advance(r);
            }
            foreach (Coroutine r in routines.ToArray())
            {
                if (!r.done && r.waitFor is WaitForEndOfFrame) Advance(r);
            }
            routines.RemoveAll(r => r.done);
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene != null)
            {
                Action build = pendingScene;
                pendingScene = null;
                LoadScene(build);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        // Clears the running scene and builds the next one; Awake waits until the builder has set every field.
        internal static void LoadScene(Action build)
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                if (mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Send(mb, "OnDisable");
                }
            }
            foreach (GameObject go in Objects) MarkDestroyed(go);
            Objects.Clear();
            routines.Clear();
            overlaps.Clear();
            toDestroy.Clear();
            Building = true;
            try
            {
                build();
            }
            finally
            {
                Building = false;
            }
            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component c in go.components.ToArray()) FillBlanks(c);
            }
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray()) Wake(c);
            }
        }

        // Takes a built object out of the running scene: it becomes a template for Instantiate and the pools.
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject o in Subtree(go))
            {
                o.live = false;
                Objects.Remove(o);
            }
            return go;
        }

        // Host-facing: the objects of the running scene.
        public static List<GameObject> SceneObjects()
        {
            return Objects.FindAll(o => !o.destroyed);
        }

        // Clears everything the engine holds, for a fresh start.
        public static void Reset()
        {
            LoadScene(() => { });
            Errors.Clear();
            pendingScene = null;
            time = 0;
            realtime = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Input.Clear();
            Resources.Clear();
        }

        // What Unity does when the application quits.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                if (!mb.destroyed) Send(mb, "OnApplicationQuit");
            }
        }

        // A serialized field of an engine type that the scene left empty gets a blank object, as a placeholder.
        internal static void FillBlanks(Component c)
        {
            // Unity leaves an unassigned serialized field null, while this stub gives it a new
            // object named after the field; a component field gets its component on a new
            // GameObject.
            if (!(c is MonoBehaviour) || IsEngineType(c.GetType())) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (!typeof(Object).IsAssignableFrom(t) || !IsEngineType(t) || f.GetValue(c) != null) continue;
                Object blank;
                if (t == typeof(GameObject)) blank = new GameObject(f.Name);
                else if (typeof(Component).IsAssignableFrom(t)) blank = new GameObject(f.Name).AddComponent(t);
                else blank = (Object)Activator.CreateInstance(t);
                blank.name = f.Name;
                f.SetValue(c, blank);
            }
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed || !mb.gameObject.live) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.live || Building) return;
            foreach (GameObject o in ActiveSubtree(go))
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (o.activeInHierarchy) Wake(c);
                }
            }
        }

        // Switches off what was active before and is not now: OnDisable, and its coroutines stop.
        internal static void Deactivate(List<GameObject> before)
        {
            if (before == null || Building) return;
            foreach (GameObject o in before)
            {
                if (!o.live || o.activeInHierarchy) continue;
                StopRoutines(r => r.owner.gameObject == o);
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.onEnableCalled)
                    {
                        mb.onEnableCalled = false;
                        Send(mb, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.live || Building || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Send(mb, "OnDisable");
            }
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++)
            {
                foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
            }
            return list;
        }

        internal static List<GameObject> ActiveSubtree(GameObject go)
        {
            return Subtree(go).FindAll(o => o.activeInHierarchy);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                StopRoutines(r => r.owner == c);
                // Unity sends OnDestroy after OnDisable, but this stub never sends OnDestroy,
                // neither for a component nor for a destroyed GameObject or scene load.
                if (c is MonoBehaviour mb && mb.onEnableCalled) Send(mb, "OnDisable");
                c.destroyed = true;
                return;
            }
            if (!(o is GameObject go))
            {
                o.destroyed = true;
                return;
            }
            List<GameObject> tree = Subtree(go);
            List<GameObject> before = tree.FindAll(x => x.activeInHierarchy);
            go.transform.Attach(null);
            foreach (GameObject x in tree) x.SetActiveSilently(false);
            Deactivate(before);
            foreach (GameObject x in tree)
            {
                MarkDestroyed(x);
                Objects.Remove(x);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        internal static void Send(Component target, string methodName, params object[] args)
        {
            string key = target.GetType().FullName + "." + methodName;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = m;
            }
            if (m != null) Call(target, m, m.GetParameters().Length == 0 ? null : args);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogError(e);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.live || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine r = new Coroutine { owner = owner, methodName = methodName };
            r.stack.Push(routine);
            Advance(r);
            if (!r.done) routines.Add(r);
            return r;
        }

        internal static void StopRoutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine r in routines)
            {
                if (which(r)) r.done = true;
            }
        }

        static void Advance(Coroutine r)
        {
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    r.done = true;
                    return;
                }
                if (r.done) return;
                if (!more)
                {
                    r.stack.Pop();
                    r.done = r.stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                if (y is Coroutine c && c.done) continue;
                r.waitFor = y;
                r.yieldFrame = frameCount;
                if (y is WaitForSeconds w) r.waitUntilTime = time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine r)
        {
            object y = r.waitFor;
            if (frameCount <= r.yieldFrame || y is WaitForEndOfFrame) return false;
            if (y is WaitForSeconds) return time + 1e-5 >= r.waitUntilTime;
            if (y is Coroutine c) return c.done;
            if (y is WaitUntil u)
            {
                try
                {
                    return u.predicate();
                }
                catch (Exception e)
                {
                    Report(e);
                    r.done = true;
                    return false;
                }
            }
            return true;
        }

        // Rigidbody2D velocities move their objects; two overlapping boxes send OnTriggerEnter2D once, to both.
        static void Physics(float dt)
        {
            // Unlike Unity, this runs once per frame on scaled time instead of in fixed steps. A
            // pair needs no Rigidbody2D or trigger flag to get OnTriggerEnter2D, velocity moves
            // objects with no gravity or collision response, and no Stay or Exit message is ever
            // sent.
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Rigidbody2D rb) go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
                    if (c is Collider2D col && col.enabled) colliders.Add(col);
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject == colliders[j].gameObject || !colliders[i].Overlaps(colliders[j])) continue;
                    (Collider2D, Collider2D) pair = (colliders[i], colliders[j]);
                    now.Add(pair);
                    if (!overlaps.Contains(pair)) entered.Add(pair);
                }
            }
            overlaps = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                foreach (Component c in a.gameObject.components.ToArray())
                {
                    if (c is MonoBehaviour) Send(c, "OnTriggerEnter2D", b);
                }
                foreach (Component c in b.gameObject.components.ToArray())
                {
                    if (c is MonoBehaviour) Send(c, "OnTriggerEnter2D", a);
                }
            }
        }
    }
}
