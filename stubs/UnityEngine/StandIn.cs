// Stand-in for the Unity engine (not the engine itself): the host's frame loop, the clock, box
// raycasts and triggers, and GUI labels as text, written for this project from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The stand-in's own part for the host: its one scene, and the call that runs a frame.</summary>
    public static class StandIn
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float due, float every)> invokes =
            new List<(MonoBehaviour, string, float, float)>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>An object kept out of the scene, as a prefab: it runs nothing, Find does not see it, and Instantiate copies it in.</summary>
        public static GameObject Template(string name) => new GameObject(name, false);

        /// <summary>Destroys every scene object and sets the clock back to 0.</summary>
        public static void Clear()
        {
            scene.ForEach(Object.Destroy);
            scene.Clear();
            invokes.Clear();
            started.Clear();
            touching.Clear();
            Time.frames = 0;
        }

        internal static List<T> Live<T>() where T : Component =>
            scene.Where(g => g).SelectMany(g => g.components.OfType<T>()).Where(c => c).ToList();

        private static void Message(GameObject target, string methodName, object arg)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(methodName, arg);
            }
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }

        /// <summary>
        /// Runs one frame: trigger entries, Start for new behaviours, Update, due Invoke calls,
        /// OnGUI when drawn; then destroyed objects leave the scene and the clock moves on.
        /// </summary>
        public static void Frame(bool drawn)
        {
            var boxes = Live<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a && b && (a.isTrigger || b.isTrigger) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Message(a.gameObject, "OnTriggerEnter", b);
                        Message(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
            touching = now;

            var behaviours = Live<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour && started.Add(behaviour))
                {
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour)
                {
                    behaviour.Send("Update");
                }
            }

            var due = invokes.Where(call => call.due <= Time.time).ToList();
            invokes = invokes.Where(call => call.due > Time.time)
                .Concat(due.Where(call => call.every > 0 && call.target).Select(call => (call.target, call.method, call.due + call.every, call.every)))
                .ToList();
            foreach (var call in due)
            {
                if (call.target)
                {
                    call.target.Send(call.method);
                }
            }

            if (drawn)
            {
                Live<MonoBehaviour>().ForEach(behaviour => behaviour.Send("OnGUI"));
            }
            scene.RemoveAll(g => !g);
            Time.frames++;
        }
    }

    public static class Time
    {
        internal static int frames;

        public static float deltaTime => 1f / 60;
        public static float smoothDeltaTime => deltaTime;
        public static float time => frames * deltaTime;
    }

    public static class Physics
    {
        private static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        /// <summary>
        /// The nearest box collider that the ray enters within maxDistance; a box that holds the
        /// ray's origin is not hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            bool hit = false;
            foreach (BoxCollider box in StandIn.Live<BoxCollider>())
            {
                float enter = 0, exit = float.MaxValue;
                int face = -1;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
                    float low = Axis(box.min, axis), high = Axis(box.max, axis);
                    if (d == 0)
                    {
                        exit = o < low || o > high ? -1 : exit;
                        continue;
                    }
                    float tLow = (low - o) / d, tHigh = (high - o) / d;
                    float t1 = Math.Min(tLow, tHigh), t2 = Math.Max(tLow, tHigh);
                    if (t1 > enter)
                    {
                        enter = t1;
                        face = axis;
                    }
                    exit = Math.Min(exit, t2);
                }
                if (face < 0 || enter > exit || enter > nearest)
                {
                    continue;
                }
                nearest = enter;
                hit = true;
                float side = -Math.Sign(Axis(ray.direction, face));
                hitInfo.point = ray.origin + ray.direction * enter;
                hitInfo.normal = face == 0 ? new Vector3(side, 0, 0) : face == 1 ? new Vector3(0, side, 0) : new Vector3(0, 0, side);
            }
            return hit;
        }
    }

    public static class GUI
    {
        /// <summary>Writes the label's text as a line of standard output.</summary>
        public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine(text);
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum TextAnchor
    {
        UpperRight
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>Debug lines are drawn in the editor only; the stand-in draws nothing.</summary>
    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }
}
