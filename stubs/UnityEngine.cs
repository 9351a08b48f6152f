// Stand-in for the engine's UnityEngine namespace: only the members that the scripts and the example
// call. It renders nothing and plays no clip; what a player would see or hear goes to Engine.log.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// An object is false once it is destroyed, as in the engine.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            Engine.destroying.Add(o);
        }

        public static void DestroyImmediate(Object o)
        {
            if (!o)
            {
                return;
            }
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList())
                {
                    DestroyImmediate(child.gameObject);
                }
                foreach (Component c in g.components.ToList())
                {
                    DestroyImmediate(c);
                }
                g.transform.parent?.children.Remove(g.transform);
                Engine.objects.Remove(g);
            }
            else
            {
                Component c = (Component)o;
                c.gameObject.components.Remove(c);
                (c as MonoBehaviour)?.Send("OnDestroy");
            }
        }

        /// <summary>
        /// Only a GameObject is accepted here; a component fails the cast, while Unity keeps that
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Finds active objects only, as the engine does.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs at once even on a hidden object, unlike Unity, which holds it until the
            // object is first active.
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf && !Engine.loading)
            {
                Engine.log.WriteLine(name + (value ? " shown" : " hidden"));
            }
            activeSelf = value;
        }

        internal void SendMessage(string message, object arg)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(message, arg);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unity puts a new object at the origin; here this counter gives every Transform its own
        /// x.
        /// </summary>
        static int placed;
        /// <summary>
        /// Each object stands at a place of its own until it is dragged onto another.
        /// </summary>
        public Vector3 position = new Vector3 { x = ++placed };
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A null parent throws here and an earlier parent keeps this child in its list, unlike
        /// Unity, where null unparents and the old parent drops it.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return this && enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        /// <summary>
        /// Calls a message such as Start or OnTriggerEnter2D by name, where the script has it.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return key == Engine.key;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3 { x = v.x, y = v.y };
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2 { x = v.x, y = v.y };
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        /// <summary>
        /// Logs even from a disabled source or a hidden object, where Unity plays nothing from a
        /// disabled source.
        /// </summary>
        public void PlayOneShot(AudioClip sound)
        {
            Engine.log.WriteLine("sound " + sound.name + " played");
        }

        public void Stop()
        {
        }
    }

    /// <summary>
    /// Plays no clip: it says which one would play on a shown object.
    /// </summary>
    public class Animation : Behaviour
    {
        public void Play()
        {
            Play("animation");
        }

        public void Play(string animation)
        {
            Say(animation + " played");
        }

        public void Stop(string animation)
        {
            Say(animation + " stopped");
        }

        void Say(string what)
        {
            if (gameObject.activeInHierarchy)
            {
                Engine.log.WriteLine(gameObject.name + ": " + what);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }
}
