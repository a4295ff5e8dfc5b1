// Not Unity's: the host's part that the engine plays in a game. It runs frames on its own clock
// (Start, Update, then the Invokes, coroutines and timed Destroys that fall due), empties the
// scene between runs, presses keys and sets axes. Collisions and triggers are sent with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> keys = new HashSet<string>();
        static HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(float at, Func<bool> alive, Action run)> timers = new List<(float, Func<bool>, Action)>();
        static float time;

        internal static void After(float seconds, Func<bool> alive, Action run) => timers.Add((time + seconds, alive, run));

        public static void Frame(float seconds)
        {
            time += seconds;
            keys = pressed;
            pressed = new HashSet<string>();
            foreach (var b in Running())
                if (started.Add(b))
                    b.Call("Start");
            foreach (var b in Running())
                b.Call("Update");
            var due = timers.FindAll(t => t.at <= time);
            timers.RemoveAll(t => t.at <= time);
            foreach (var t in due.OrderBy(t => t.at))
                if (t.alive())
                    t.run();
        }

        static IEnumerable<MonoBehaviour> Running() => scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
            .Where(b => b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed);

        public static void Clear()
        {
            scene.Clear();
            axes.Clear();
            keys.Clear();
            pressed.Clear();
            started.Clear();
            timers.Clear();
            time = 0;
        }

        public static void PressKey(string name) => pressed.Add(name);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }
}
