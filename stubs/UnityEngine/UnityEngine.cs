// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/
// call, doing the work that they rely on (object lookup, activity, transforms, the frame loop that
// calls Start and Update). Networking is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // The first active object of that name; a name with '/' is a path down through children.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.Find(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i) =>
            i < 0 || t != null && t.gameObject.name == path[i] && Matches(t.parent, path, i - 1);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Transform GetChild(int index) => GameObject.all.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index);
    }

    public class Material : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z}, {w})");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    // The engine's frame loop, which Unity's API does not show: each enabled behaviour on an active
    // object gets its Start once, before its first Update, then Update each frame.
    public static class Engine
    {
        public static void Frame()
        {
            foreach (bool update in new[] { false, true })
                foreach (var o in GameObject.all.ToArray())
                    foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                        if (o.activeInHierarchy && b.enabled && b.started == update)
                        {
                            b.started = true;
                            b.GetType().GetMethod(update ? "Update" : "Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
                        }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Builds a scene afresh: set by whoever builds the scenes, as the engine reads them from its files.
        public static Action<int> sceneBuilder;

        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.all.Clear();
            sceneBuilder(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour { }
}
