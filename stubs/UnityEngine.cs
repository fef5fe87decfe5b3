// A stand-in for the Unity engine, not the engine: only the members the game scripts call, and the few
// the host (example/) needs to drive them, doing the work in memory. There is no renderer, physics or audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal virtual GameObject owner => (GameObject)this;

        public string name { get => owner.label; set => owner.label = value; }

        /// <summary>
        /// A copy in the loaded scene, named after the original, with a copy of each component and its
        /// field values; Awake is called on each.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            foreach (var component in original.components)
                copy.Add((Component)component.MemberwiseClone());
            return copy;
        }

        public static void Destroy(Object obj)
        {
            SceneManager.objects.Remove(obj.owner);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            obj.owner.kept = true;
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                Type.EmptyTypes)?.Invoke(target, null);
        }
    }

    public sealed class GameObject : Object
    {
        internal string label;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            label = name;
            SceneManager.objects.Add(this);
        }

        /// <summary>An object outside the scene, as a loaded prefab is.</summary>
        internal GameObject(string name, IEnumerable<Component> with)
        {
            label = name;
            foreach (var component in with)
            {
                component.gameObject = this;
                components.Add(component);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Calls the method of that name, public or private, on each of its MonoBehaviours.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                Call(behaviour, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override GameObject owner => gameObject;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>The int form: max is excluded.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/&lt;path&gt;.prefab beside the program: one component type a line. Null where
        /// there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file))
                return null;
            var components = File.ReadAllLines(file).Select(line =>
                (Component)Activator.CreateInstance(AppDomain.CurrentDomain.GetAssemblies()
                    .Select(assembly => assembly.GetType(line)).First(type => type != null)));
            return new GameObject(Path.GetFileName(path), components) as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes in the build, filled by the host: a name and what builds it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' is not in the build.");
                return;
            }
            objects.RemoveAll(o => !o.kept);
            build();
        }

        /// <summary>
        /// One frame, as the host runs it: Start for each MonoBehaviour of an active object that has not
        /// started, then the player's input, Start for what that input made, then Update for each started
        /// one. What a Start or an Update makes starts on the next frame.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Start(objects.ToArray());
            var before = objects.ToArray();
            input?.Invoke();
            Start(objects.Except(before).ToArray());
            foreach (var behaviour in Live(objects.ToArray()))
                if (behaviour.started)
                    Object.Call(behaviour, "Update");
        }

        static void Start(GameObject[] from)
        {
            foreach (var behaviour in Live(from))
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Object.Call(behaviour, "Start");
                }
        }

        static IEnumerable<MonoBehaviour> Live(GameObject[] from)
        {
            return from.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()
                .Where(behaviour => o.activeSelf && objects.Contains(o)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
