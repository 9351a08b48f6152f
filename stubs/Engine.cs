// Stand-in for the engine's player loop: the live objects and the frames, with Start, Update,
// coroutines on the engine's clock, trigger contacts, destroying at the end of a frame, scene loading,
// the back key and the pointer's drags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public const int frameMs = 100;
        public static TextWriter log = Console.Out;
        /// <summary>
        /// Builds each scene's objects, by build index.
        /// </summary>
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static KeyCode key;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static int sceneToLoad = -1;
        internal static bool loading;
        static long now;
        static List<(MonoBehaviour owner, IEnumerator routine, long wake)> routines = new List<(MonoBehaviour, IEnumerator, long)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Ends what ran before, as quitting does, and loads the first scene.
        /// </summary>
        public static void Open(int scene)
        {
            foreach (GameObject g in objects.ToList())
            {
                Object.DestroyImmediate(g);
            }
            routines.Clear();
            destroying.Clear();
            sceneToLoad = -1;
            Load(scene);
        }

        static void Load(int scene)
        {
            loading = true;
            scenes[scene]();
            loading = false;
            log.WriteLine("scene " + scene + " loaded");
        }

        /// <summary>
        /// Any live object of that name, shown or hidden.
        /// </summary>
        public static GameObject Named(string name)
        {
            return objects.FirstOrDefault(g => g.name == name);
        }

        static List<T> Live<T>()
        {
            return objects.SelectMany(g => g.components.OfType<T>()).ToList();
        }

        public static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 1000 / frameMs)); i > 0; i--)
            {
                Frame(null);
            }
        }

        /// <summary>
        /// One frame: Start for behaviours that are new or newly shown, the player's input, the
        /// trigger contacts, Update, the coroutines whose wait has passed, then the end of the frame.
        /// </summary>
        public static void Frame(Action input)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            input?.Invoke();
            Touch();
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (var r in routines.Where(r => r.wake <= now).ToList())
            {
                routines.Remove(r);
                // A coroutine ends with its object, when that is destroyed or hidden.
                if (r.owner && r.owner.gameObject.activeInHierarchy)
                {
                    Run(r.owner, r.routine);
                }
            }
            foreach (Object o in destroying.ToList())
            {
                Object.DestroyImmediate(o);
            }
            destroying.Clear();
            if (sceneToLoad >= 0)
            {
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                {
                    Object.DestroyImmediate(g);
                }
                int scene = sceneToLoad;
                sceneToLoad = -1;
                Load(scene);
            }
            key = KeyCode.None;
            now += frameMs;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, now + (long)Math.Round(((WaitForSeconds)routine.Current).seconds * 1000)));
            }
        }

        /// <summary>
        /// Active colliders at the same place are in contact; each new contact reaches both objects'
        /// scripts once, with the other's collider.
        /// </summary>
        static void Touch()
        {
            List<Collider2D> colliders = Live<Collider2D>().Where(c => c.gameObject.activeInHierarchy).ToList();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].transform.position.Equals(colliders[j].transform.position))
                    {
                        touching.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(contacts).ToList())
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
            contacts = touching;
        }

        /// <summary>
        /// The pointer drags a shown object onto a place: its drag handlers get the pointer there.
        /// </summary>
        public static void Drag(GameObject g, Vector2 to)
        {
            if (g.activeInHierarchy)
            {
                foreach (IDragHandler handler in g.components.OfType<IDragHandler>().ToList())
                {
                    handler.OnDrag(new PointerEventData { position = to });
                }
            }
        }
    }
}
