// Stand-in for the Unity engine: sound, animation, pictures, physics contacts and the immediate-mode
// GUI, all plain. Art is a blank placeholder: an object with a name. Nothing is drawn or heard.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        public static Shader Find(string name) => new() { name = name };
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new(1, 1, 1, 1);
        public Shader shader;
        readonly Dictionary<string, Texture> textures = new();

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    /// <summary>Each renderer has its own material.</summary>
    public class Renderer : Component
    {
        public Material material = new();
    }

    public class Projector : Behaviour
    {
        public Material material = new();
    }

    public class Rigidbody : Component { }

    public class Collider : Component { }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    /// <summary>The matrix and the colour are kept; nothing is drawn.</summary>
    public static class GUI
    {
        public static Color color = new(1, 1, 1, 1);
        public static Matrix4x4 matrix = new() { m = N.Matrix4x4.Identity };

        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
            GUI.matrix.m *= N.Matrix4x4.CreateRotationZ(angle * (float)(System.Math.PI / 180), new N.Vector3(pivotPoint.x, pivotPoint.y, 0));
    }
}
