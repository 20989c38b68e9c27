// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
// Nothing is drawn or heard: there is no renderer and no sound device.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0);
        }
    }

    public class Renderer : Behaviour
    {
        /// <summary>
        /// Shared by every copy of the object, as a material asset is.
        /// </summary>
        public Material sharedMaterial = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool v) && v;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float v) ? v : 0f;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true once Play is called in this stub; in Unity it turns false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        /// <summary>
        /// Plays nothing in this stub; Unity plays the clip from a temporary object at the
        /// position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// The keyboard's stand-in: an axis reads what the host set for it.
    /// </summary>
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public static class GUI
    {
        public static Color color;

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed in this stub; Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
