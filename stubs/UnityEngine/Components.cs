// Stand-in for the Unity engine: components that keep what they are given, for the host to show,
// and placeholder assets with a name only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        Material own;
        public Material material => own ??= new Material();
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions;
        public int numPositions = 2;

        public void SetPosition(int index, Vector3 position)
        {
            if (positions?.Length != numPositions) Array.Resize(ref positions, numPositions);
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Texture texture;
    }

    public class Light : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Any name is kept here, whereas Unity only holds the parameters that its controller
        /// defines.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        // The audio device: the clip's name goes to standard output.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound: " + clip.name);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Only stored: nothing moves the object by it, whereas Unity's physics moves the body by
        /// it each step.
        /// </summary>
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
