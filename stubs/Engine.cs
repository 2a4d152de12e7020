// Stand-in for Unity's engine services (UnityEngine): Debug, Input, Time, Resources, Screen,
// QualitySettings, and the audio and render components. Output goes to standard output, one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
            Console.WriteLine("ray " + start + " " + dir + " " + color);
        }
    }

    public enum KeyCode
    {
        E = 101,
        R = 114,
        T = 116,
        Mouse0 = 323,
        Mouse1,
        Mouse2
    }

    /// <summary>Keys and axes as the host sets them; a key is down for one frame after its press.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        /// <summary>
        /// This stub returns the set value at once, while Unity's GetAxis eases keyboard axes
        /// toward their target.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    /// <summary>The simulated clock: one physics step a frame.</summary>
    public static class Time
    {
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// Fixed at 0.02 for every frame in this stub, unlike Unity, where deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;
        public static float time { get; internal set; }
        /// <summary>
        /// This follows the simulated clock, while Unity's realtimeSinceStartup counts real elapsed
        /// time.
        /// </summary>
        public static float realtimeSinceStartup => time;
    }

    /// <summary>The assets that the host registered by name.</summary>
    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    /// <summary>A display stand-in with a short fixed list of resolutions.</summary>
    public static class Screen
    {
        static int refreshRate = 144;

        /// <summary>
        /// A fixed list here, unlike Unity, which reports the modes the monitor supports.
        /// </summary>
        public static Resolution[] resolutions => new[] { Mode(1280, 720, 60), Mode(1920, 1080, 60), Mode(1920, 1080, 144), Mode(2560, 1440, 144) };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        static bool full = true;

        public static Resolution currentResolution => Mode(width, height, refreshRate);

        public static bool fullScreen
        {
            get { return full; }
            set
            {
                full = value;
                Console.WriteLine("display " + currentResolution + ", full screen " + full);
            }
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            refreshRate = preferredRefreshRate;
            fullScreen = fullscreen;
        }

        static Resolution Mode(int width, int height, int refreshRate)
        {
            return new Resolution { width = width, height = height, refreshRate = refreshRate };
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
            Console.WriteLine("quality level " + level);
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(name + " plays " + clip.name);
        }
    }

    public class LineRenderer : Behaviour
    {
        public int positionCount;
        Vector3[] positions = new Vector3[0];

        public void SetPositions(Vector3[] positions)
        {
            this.positions = positions.Take(positionCount).ToArray();
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }
}
