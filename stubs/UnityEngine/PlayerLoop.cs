// Stand-in for the Unity engine's player loop: lifecycle messages, frames, invokes, coroutines,
// destruction and scene loading, plus the calls the host program makes to drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Component> pending = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        internal static int building, assetMode;
        static string sceneToLoad;
        /// <summary>Every exception a game script threw, as Unity would log it.</summary>
        public static readonly List<string> errors = new List<string>();

        internal sealed class Invocation
        {
            public MonoBehaviour target; public string method; public float due, repeat;
            public Invocation(MonoBehaviour target, string method, float due, float repeat)
            { this.target = target; this.method = method; this.due = due; this.repeat = repeat; }
        }

        /// <summary>The live scene objects, in creation order (the host finds objects by name here).</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        static MethodInfo Find(Type type, string name, bool oneArg)
        {
            string key = type.FullName + "." + name + oneArg;
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (oneArg ? 1 : 0));
            return methodCache[key] = m;
        }

        /// <summary>Calls a method by name as Unity's messages do; with an argument, a one-parameter
        /// method is preferred and a parameterless one also accepted.</summary>
        internal static bool Call(object target, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = withArg ? Find(target.GetType(), name, true) : null;
            object[] args = m != null ? new[] { arg } : null;
            m = m ?? Find(target.GetType(), name, false);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        internal static void Report(Exception e)
        {
            errors.Add(e.ToString());
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        internal static void Activate(Behaviour b)
        {
            if (b.destroyed || b.go.isAsset || !b.go.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.enableCalled && b.go.activeInHierarchy && !b.destroyed)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Deactivate(Behaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            // Disabling a behaviour stops its coroutines here too; Unity stops them when the
            // GameObject is deactivated or destroyed, not when only the component is disabled.
            coroutines.RemoveAll(c => c.owner == b);
            Call(b, "OnDisable");
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            if (go.isAsset || building > 0 || wasActive == go.activeInHierarchy) return;
            foreach (GameObject g in Tree(go).Where(g => g.activeSelf || g == go).ToArray())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
                    if (wasActive) Deactivate(b); else if (g.activeInHierarchy) Activate(b);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        /// <summary>Builds objects without running their scripts until the whole build is done, as a
        /// scene load or an Instantiate does: then Awake and OnEnable run in creation order.</summary>
        internal static T Build<T>(Func<T> build)
        {
            building++;
            T result;
            try { result = build(); }
            finally { building--; }
            if (building == 0)
            {
                var list = pending.ToArray();
                pending.Clear();
                foreach (Behaviour b in list.OfType<Behaviour>()) Activate(b);
            }
            return result;
        }

        internal static T BuildAsset<T>(Func<T> build)
        {
            assetMode++;
            try { return build(); }
            finally { assetMode--; }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, delay <= 0 ? float.MinValue : Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.SetParentRaw(null);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                Deactivate(b);
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                invokes.RemoveAll(i => i.target == mb);
                coroutines.RemoveAll(co => co.owner == mb);
            }
        }

        internal static void LoadScene(string name) { sceneToLoad = name; }

        static void DoLoadScene(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToArray()) DestroyNow(go);
            SceneManagement.SceneManager.activeScene = name;
            Build<object>(() => { SceneManagement.SceneManager.sceneBuilder?.Invoke(name); return null; });
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return behaviours.ToArray().Where(b => !b.destroyed && b.started && b.isActiveAndEnabled);
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live()) if (!b.destroyed && b.isActiveAndEnabled) Call(b, message);
        }

        /// <summary>Runs one frame of 1/30 s: Start, FixedUpdate with the rigidbodies' motion, Update,
        /// invokes, coroutines, LateUpdate, then the end of frame (destruction, scene load).</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            RunStarts();
            if (Time.deltaTime > 0)
            {
                // One FixedUpdate per 1/30 s frame; Unity runs FixedUpdate on its own fixed step,
                // which can run zero or several times in one frame.
                Each("FixedUpdate");
                // Moves each active rigidbody by velocity times deltaTime; Unity's physics step
                // moves bodies with gravity, forces and collisions.
                foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>())
                    r.transform.position += r.velocity * Time.deltaTime;
            }
            Each("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time || !invokes.Contains(i)) continue;
                i.due += Math.Max(i.repeat, 0.0001f);
                Call(i.target, i.method);
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co) || co.frame == Time.frameCount) continue;
                co.frame = Time.frameCount;
                bool more;
                // Whatever the routine yields is ignored and it resumes on the next frame, so a
                // WaitForSeconds or a nested coroutine does not hold it back as it would in Unity.
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { Report(e); more = false; }
                if (!more) coroutines.Remove(co);
            }
            Each("LateUpdate");
            EndOfFrame();
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.destroyed || b.started || !b.awoken || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    again = true;
                    // A Start returning IEnumerator is only invoked, so its iterator body never
                    // runs here; Unity runs such a Start as a coroutine.
                    Call(b, "Start");
                }
            }
        }

        /// <summary>Destroys what is due and loads a requested scene; the host calls it after each of
        /// its commands, as a frame ends.</summary>
        public static void EndOfFrame()
        {
            foreach (var pair in toDestroy.ToArray())
            {
                if (pair.Value > Time.time) continue;
                toDestroy.Remove(pair);
                if (pair.Key) DestroyNow(pair.Key);
            }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                DoLoadScene(name);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Starts a fresh run: every object goes (persistent ones too), and saved values,
        /// time, the random sequence and the recorded errors are cleared.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); pending.Clear(); invokes.Clear(); coroutines.Clear(); toDestroy.Clear();
            sceneToLoad = null;
            building = 0;
            errors.Clear();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Random.InitState(0);
            SceneManagement.SceneManager.activeScene = "";
        }
    }
}
