// Stand-in for Unity (not Unity): the small value types, statics and engine components the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 750 by 1334 here, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        // Set by the host to the save folder.
        public static string persistentDataPath { get; set; }
    }

    public static class Resources
    {
        // Asks the host's prefab table; a path it doesn't know gives a blank placeholder, never null.
        public static Object Load(string path) { return Engine.Load(path); }
    }

    public class RectTransform : Component
    {
        public enum Axis { Horizontal, Vertical }

        // The size last set on each axis.
        public readonly float[] size = new float[2];

        /// <summary>
        /// Only records the size, where Unity also resizes the rect about its anchors.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size) { this.size[(int)axis] = size; }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        // No clip is loaded.
        public bool isPlaying { get { return false; } }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { values[name] = value; }
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Component
    {
        public SpriteMaskInteraction maskInteraction { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame the current scene's objects are destroyed and the host builds the named scene.
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
