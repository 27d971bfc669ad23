// Stand-in for the game engine's player loop: the scenes that the start registers, and frames of
// 0.02 s that call the scripts' Start, FixedUpdate, Update and LateUpdate by name, step the
// physics, coroutines and tweens, then carry out the Destroys and a level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by exactly 0.02 s times timeScale, and FixedUpdate and
        /// Update each run once per frame; in Unity the frame time varies.
        /// </summary>
        public const float Frame = 0.02f;
        public static bool quit;
        internal static bool building;
        internal static int loaded, pending = -1;
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        public static void Register(string name, Action build)
        {
            scenes.Add((name, build));
        }

        internal static int Index(string name) => scenes.FindIndex(scene => scene.name == name);

        public static void Load(string name)
        {
            Load(Index(name));
        }

        // Destroys every scene object and builds the scene at that index.
        static void Load(int index)
        {
            world.ForEach(g => g.destroyed = true);
            world.Clear();
            routines.Clear();
            tweens.Clear();
            destroying.Clear();
            Physics2D.touching.Clear();
            pending = -1;
            loaded = index;
            Console.WriteLine("scene: " + scenes[index].name);
            building = true;
            scenes[index].build();
            building = false;
        }

        // A prefab: kept out of the scene, only Instantiate's copies live.
        public static GameObject Template(GameObject prefab)
        {
            foreach (GameObject g in prefab.Tree())
                world.Remove(g);
            return prefab;
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Frame) && !quit; frame++)
                Step();
        }

        static void Step()
        {
            Time.now += 0.02 * Time.timeScale;
            // Only Start is called before the first update; Unity would also call Awake and
            // OnEnable, which no script gets here.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator steps)
                    StartCoroutine(b, steps);
            }
            Behaviours().ForEach(b => Call(b, "FixedUpdate"));
            Physics2D.Step();
            Behaviours().ForEach(b => Call(b, "Update"));
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (Time.now >= routine.due - 1e-6 && !Resume(routine))
                    routines.Remove(routine);
            }
            tweens.RemoveAll(tween => !tween());
            Behaviours().ForEach(b => Call(b, "LateUpdate"));
            foreach (GameObject root in destroying)
            {
                root.transform.parent?.children.Remove(root.transform);
                foreach (GameObject g in root.Tree())
                {
                    g.destroyed = true;
                    world.Remove(g);
                }
            }
            destroying.Clear();
            if (pending >= 0)
                Load(pending);
            Input.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return world.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        // StartCoroutine runs the steps at once up to the first yield.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Resume(routine))
                routines.Add(routine);
        }

        static bool Resume(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(routine.owner, "coroutine", e);
                return false;
            }
            routine.due = Time.now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        // Calls a method of the script by name, private or public, as the engine does; an error is
        // reported and the game goes on.
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(b, name, e.InnerException);
                return null;
            }
        }

        // Sends a message to every enabled script on the object.
        internal static void Send(GameObject target, string name, object arg)
        {
            // Disabled scripts get no trigger message here, unlike Unity, which sends trigger
            // events to disabled MonoBehaviours too.
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Call(b, name, arg);
        }

        static void Report(MonoBehaviour b, string where, Exception e)
        {
            Console.WriteLine("error: " + b.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}
