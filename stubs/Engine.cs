// Stand-in for the Unity engine's frame loop: the small entry that a host drives (not a Unity API).
// It loads a scene (the old scene's objects go, statics stay) and runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build settings: scene names by index.</summary>
        public static string[] Scenes = { };
        /// <summary>Makes the objects of the scene with this index.</summary>
        public static Action<int> Build;
        public static int Scene;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();
        /// <summary>Every line that the stand-ins printed.</summary>
        public static readonly List<string> Lines = new List<string>();
        internal static int? Pending;
        internal static double Now;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines =
            new List<(MonoBehaviour, IEnumerator, double)>();

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        public static void Load(int scene)
        {
            Objects.Clear();
            routines.Clear();
            Pending = null;
            Scene = scene;
            Print("scene: " + Scenes[scene]);
            Build(scene);
        }

        /// <summary>The behaviours of the active objects.</summary>
        public static List<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// One frame: Awake and Start for the behaviours that became active (again while a Start
        /// activates more), then the events of this frame (input, physics), Update, FixedUpdate and
        /// the due coroutines; a LoadLevel asked for in the frame takes effect after it.
        /// </summary>
        public static void Frame(Action events = null)
        {
            for (var todo = Behaviours().Where(b => !b.started).ToList(); todo.Count > 0;
                 todo = Behaviours().Where(b => !b.started).ToList())
            {
                foreach (var b in todo.Where(b => !b.awoken))
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
                foreach (var b in todo.Where(b => b.gameObject.activeSelf))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            events?.Invoke();
            foreach (var method in new[] { "Update", "FixedUpdate" })
                foreach (var b in Behaviours().Where(b => b.started))
                    if (b.gameObject.activeSelf) b.Call(method);
            Now += Time.deltaTime;
            foreach (var r in routines.ToList())
                if (r.due <= Now + 1e-6 && r.owner.gameObject.activeSelf)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            if (Pending is int scene) Load(scene);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Now + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }
    }
}
