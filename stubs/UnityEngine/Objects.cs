// A stand-in for the Unity engine: its objects, the scene they live in, and the frame loop that sends their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only this conversion treats a destroyed object as missing; == null compares references
        /// here, unlike Unity's overloaded equality.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied, the rotation is ignored and components are
            // memberwise copies; Unity also instantiates components and applies the rotation.
            GameObject prefab = original as GameObject;
            GameObject copy = new GameObject(prefab.name + "(Clone)");
            copy.transform.position = position;
            foreach (Component component in prefab.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                Engine.Wake(clone);
            }
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform = new Transform();
        public string tag;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable here, unlike Unity.
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                components.ToList().ForEach(Engine.Enable);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(Engine.Members).Where(f => f.FieldType == typeof(UnityEvent)))
            {
                field.SetValue(component, new UnityEvent());
            }
            components.Add(component);
            if (!Engine.loading && Engine.scene.Contains(this))
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends neither OnEnable nor OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));

        /// <summary>
        /// Every yielded value resumes the routine on the next Engine.Frame; Unity waits as long as
        /// each yield instruction asks.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.coroutines.Add((this, routine));
            }
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    // What Unity does itself: prefab assets, waking components, scene loads and the frames.
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool loading;
        internal static double clock;

        public static GameObject Asset(string name)
        {
            GameObject asset = new GameObject(name);
            scene.Remove(asset);
            return asset;
        }

        internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeSelf);

        static void Send(Component component, string message)
        {
            component.GetType().GetMethod(message, Members)?.Invoke(component, null);
        }

        internal static void Wake(Component component)
        {
            Send(component, "Awake");
            Enable(component);
        }

        internal static void Enable(Component component)
        {
            if (component.gameObject.activeSelf && component is Behaviour { enabled: true })
            {
                Send(component, "OnEnable");
            }
        }

        public static void Frame(float step)
        {
            if (SceneManager.pending != null)
            {
                Load(SceneManager.pending);
            }
            Time.deltaTime = step * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.enabled && b.gameObject.activeSelf))
            {
                Send(behaviour, "Update");
            }
            foreach (var invoke in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.behaviour, invoke.method);
            }
            coroutines.RemoveAll(c => !c.routine.MoveNext());
        }

        static void Load(string name)
        {
            // Unloading marks objects destroyed without sending OnDisable or OnDestroy, which
            // Unity sends.
            foreach (GameObject gameObject in scene)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            SceneManager.pending = null;
            SceneManager.active.name = name;
            loading = true;
            SceneManager.scenes[name]();
            loading = false;
            scene.SelectMany(g => g.components).ToList().ForEach(Wake);
        }
    }
}
