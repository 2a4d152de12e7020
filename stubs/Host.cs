// The engine's own part of the Unity stand-in, not Unity API: the scene, the frame loop and the
// controls that a host (the start or a test) uses to run frames and give input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<GameObject> clicks = new List<GameObject>();
        static GameObject cursor, lastHovered;

        internal class Timer
        {
            public MonoBehaviour behaviour;
            public string method;
            public float next, rate;
        }

        /// <summary>Each frame: mouse messages, Start, FixedUpdate, triggers, Update, timers.</summary>
        public static void Frames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                Time.time += Time.deltaTime;
                if (lastHovered != null && lastHovered != cursor)
                {
                    SendTo(lastHovered, "OnMouseExit");
                }
                lastHovered = cursor;
                if (cursor != null)
                {
                    SendTo(cursor, "OnMouseOver");
                }
                foreach (GameObject clicked in clicks)
                {
                    SendTo(clicked, "OnMouseDown");
                }
                clicks.Clear();
                SendAll("Start");
                SendAll("FixedUpdate");
                Triggers();
                SendAll("Update");
                foreach (Timer timer in timers.Where(t => t.next <= Time.time).ToArray())
                {
                    Send(timer.behaviour, timer.method);
                    timer.next += timer.rate;
                }
                Input.down.Clear();
                Input.up.Clear();
            }
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        /// <summary>Puts the cursor over an object, or takes it off with null.</summary>
        public static void Hover(GameObject target)
        {
            cursor = target;
        }

        /// <summary>The object gets OnMouseDown at the start of the next frame.</summary>
        public static void Click(GameObject target)
        {
            clicks.Add(target);
        }

        /// <summary>Registers an asset for Resources.Load; a GameObject asset leaves the scene.</summary>
        public static void AddResource(string name, Object asset)
        {
            Resources.assets[name] = asset;
            scene.Remove(asset as GameObject);
        }

        /// <summary>Any object in the scene by name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name);
        }

        public static void Clear()
        {
            scene.Clear();
            timers.Clear();
            touching.Clear();
            clicks.Clear();
            cursor = lastHovered = null;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            Resources.assets.Clear();
            Time.time = 0;
        }

        internal static IEnumerable<Component> Components()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        }

        internal static IEnumerable<Collider> Colliders()
        {
            return Components().OfType<Collider>().Where(c => c.enabled);
        }

        /// <summary>Overlapping bounds of a trigger and another collider: enter, stay, exit.</summary>
        static void Triggers()
        {
            Collider[] colliders = Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        Touch(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching.Except(now))
            {
                Touch(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            SendTo(a.gameObject, message, b);
            SendTo(b.gameObject, message, a);
        }

        static void SendAll(string message)
        {
            foreach (GameObject target in scene.ToArray())
            {
                SendTo(target, message);
            }
        }

        internal static void SendTo(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(behaviour, message, args);
            }
        }

        /// <summary>
        /// Calls the message by name, private too, on an enabled behaviour of an active object,
        /// after its Start; an exception is printed and the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start", new object[0]);
            }
            if (message != "Start")
            {
                Call(behaviour, message, args);
            }
        }

        static void Call(MonoBehaviour behaviour, string message, object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + behaviour.GetType().Name + "." + message);
            }
        }
    }
}
