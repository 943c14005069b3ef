// Stand-in for the Unity engine's player loop (Awake, Start, FixedUpdate, 2D physics, coroutines and
// animation events), with the small host API (Engine) that example/ and tests/ use to register, load
// and step the scenes. Not Unity's code: only what the game's scripts need.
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
        // One fixed step of game time, as Unity's default Time.fixedDeltaTime.
        public const float FixedStep = 0.02f;

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static bool loading, prefab;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double now;

        // Set by Application.Quit; the host ends its run.
        public static bool HasQuit { get; internal set; }

        public static void Register(int index, Action build) => scenes[index] = build;

        // Replaces the loaded scene with the one built under index: every Awake, then every Start.
        public static void Load(int index)
        {
            objects = new List<GameObject>();
            routines.Clear();
            touching.Clear();
            loading = true;
            scenes[index]();
            loading = false;
            foreach (GameObject go in objects.ToList())
            {
                Wake(go);
            }
            Begin();
        }

        // An object that lives outside the scene, to be copied with Instantiate.
        public static GameObject Prefab(string name)
        {
            prefab = true;
            GameObject go = new GameObject(name);
            prefab = false;
            return go;
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FixedStep); n > 0; n--)
            {
                Step();
            }
        }

        public static void Step()
        {
            now += FixedStep;
            Begin();
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    Call(script, "FixedUpdate", null);
                }
            }
            Physics();
            // Coroutines resume here, within the fixed step and after physics; Unity resumes a
            // coroutine waiting on WaitForSeconds once per frame, after Update.
            foreach (var routine in routines.Where(r => r.due <= now + 1e-6).ToList())
            {
                routines.Remove(routine);
                if (routine.owner.gameObject.activeInHierarchy)
                {
                    Resume(routine.owner, routine.routine);
                }
            }
            foreach (Animator animator in objects.SelectMany(go => go.components.OfType<Animator>()).ToList())
            {
                animator.Tick();
            }
        }

        internal static void Add(GameObject go)
        {
            go.inScene = !prefab;
            if (!prefab)
            {
                objects.Add(go);
            }
        }

        // Awake for the scripts of an object, and of its children, that have just become active.
        internal static void Wake(GameObject go)
        {
            if (loading || !go.inScene || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        internal static object Call(object target, string name, object[] args)
        {
            int count = args?.Length ?? 0;
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, count), out MethodInfo method))
            {
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
                methods[(type, name, count)] = method;
            }
            try
            {
                return method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        static void Begin()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.awoken && !script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            }
        }

        // Moves the bodies, then tells both sides of each pair of boxes that has just begun to overlap.
        static void Physics()
        {
            List<GameObject> active = objects.Where(go => go.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in active.SelectMany(go => go.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic))
            {
                // Every non-kinematic body falls at 9.81 per second squared with nothing else
                // applied; Unity's 2D physics also uses each body's gravityScale, drag and
                // contacts.
                body.velocity.y -= 9.81f * FixedStep;
                body.transform.position += (Vector3)(body.velocity * FixedStep);
            }
            List<BoxCollider2D> boxes = active.SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].Overlaps(boxes[j]))
                    {
                        overlapping.Add((boxes[i], boxes[j]));
                    }
                }
            }
            // Only OnTriggerEnter2D is sent, for any two enabled boxes whatever bodies they have;
            // Unity needs a Rigidbody2D on one side and isTrigger set, and also sends
            // OnTriggerStay2D and OnTriggerExit2D.
            foreach ((BoxCollider2D a, BoxCollider2D b) in overlapping.Where(pair => !touching.Contains(pair)).ToList())
            {
                Tell(a, b);
                Tell(b, a);
            }
            touching = overlapping;
        }

        static void Tell(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, "OnTriggerEnter2D", new object[] { other });
            }
        }
    }
}
