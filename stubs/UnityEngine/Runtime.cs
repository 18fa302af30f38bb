// Stand-in for the Unity engine's runtime services: time, saved values, resources, logging,
// audio, rendering values, physics and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    public static class Application
    {
        /// <summary>
        /// Always true in this stub, even outside a run; in Unity it is false in the editor until
        /// Play mode starts.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.activeScene; } }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            if (!values.TryGetValue(key, out object v)) return defaultValue;
            return v is float f ? f : v is int i ? i : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>The host registers a prefab: it is built at once as an inert asset.</summary>
        public static void Register(string path, Func<GameObject> build)
        {
            GameObject prefab = PlayerLoop.BuildAsset(build);
            prefab.name = path.Split('/').Last();
            prefabs[path] = prefab;
        }

        public static Object Load(string path) { return prefabs.TryGetValue(path, out GameObject go) ? go : null; }
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                // Any path gives a sprite here, made empty on first request and then cached, where
                // Unity returns null for a path with no asset.
                if (!sprites.TryGetValue(path, out Sprite s)) sprites[path] = s = new Sprite { name = path };
                return s as T;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
                return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            return Load(path) as T;
        }
    }

    public class TextAsset : Object { public string text; }
    public class Sprite : Object { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(Line(message)); }
        /// <summary>
        /// The context is ignored here; Unity uses it to link the console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        static string Line(object message) { return (message ?? "Null").ToString().Replace("\n", " "); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only prints a line; no device vibrates.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("vibrate"); }
    }

    public static class Shader
    {
        /// <summary>
        /// Keywords are only printed, not recorded, so no global shader state changes as it does in
        /// Unity.
        /// </summary>
        public static void EnableKeyword(string keyword) { Console.WriteLine("shader keyword on: " + keyword); }
        public static void DisableKeyword(string keyword) { Console.WriteLine("shader keyword off: " + keyword); }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : new Vector4(); }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }
        /// <summary>Its values as `show` prints them.</summary>
        public override string ToString()
        {
            return string.Join(" ", vectors.Select(p => p.Key + "=" + p.Value).Concat(floats.Select(p => p.Key + "=" + Vector3.F(p.Value))));
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public sealed class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        float startedAt;
        bool playing;
        public bool isPlaying
        {
            get { return playing && (loop || clip == null || Time.unscaledTime - startedAt < clip.length); }
        }
        public void Play()
        {
            playing = true;
            startedAt = Time.unscaledTime;
            Console.WriteLine("play " + (clip != null ? clip.name : "nothing") + (loop ? " (loop)" : ""));
        }
        public void Stop() { playing = false; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }


    public struct ContactPoint { }

    public class Collision
    {
        public Vector3 relativeVelocity;
        /// <summary>
        /// Always empty here; Unity fills it with the points where the colliders touched.
        /// </summary>
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    [Serializable]
    public struct LayerMask
    {
        [SerializeField] int m_Mask;
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }
    }

    public static class Physics
    {
        /// <summary>A ray against the axis-aligned boxes of the colliders on the mask's layers.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 d = direction.normalized;
            // Only box colliders are tested, and each box's rotation is ignored, while Unity hits
            // every collider shape in its true orientation.
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 c = box.transform.TransformPoint(Vector3.zero);
                Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) / 2;
                // Starting tMin at 0 counts a ray whose origin lies inside a box as a hit, whereas
                // Unity does not detect a collider that contains the ray's origin.
                float tMin = 0, tMax = maxDistance;
                bool hit = true;
                for (int i = 0; i < 3 && hit; i++)
                {
                    float o = origin[i], v = d[i], lo = c[i] - Math.Abs(half[i]), hi = c[i] + Math.Abs(half[i]);
                    if (Math.Abs(v) < 1e-6f) { hit = o >= lo && o <= hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    tMin = Math.Max(tMin, Math.Min(t1, t2));
                    tMax = Math.Min(tMax, Math.Max(t1, t2));
                    hit = tMin <= tMax;
                }
                if (hit) return true;
            }
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
