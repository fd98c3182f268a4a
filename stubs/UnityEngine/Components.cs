// A stand-in for the Unity engine, not Unity's code: sound, particles, animation, sprites, text and
// the camera. No rendering and no sound: each keeps what it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1, spatialBlend;
        public int priority = 128;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    /// <summary>
    /// Alive from creation, as an effect that plays on awake, until it is stopped.
    /// </summary>
    public class ParticleSystem : Component
    {
        bool alive = true;

        public void Play() => alive = true;
        public void Stop(bool withChildren) => alive = false;
        public bool IsAlive(bool withChildren) => alive;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        internal string state;
        internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void Play(string stateName) => state = stateName;
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public bool flipX;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Renderer
    {
        Material shown;

        public Material material
        {
            get => shown ?? (shown = new Material());
            set => shown = value;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        // The camera of an active object tagged "MainCamera".
        public static Camera main => Engine.Find(g => g.tag == "MainCamera" && g.GetComponent<Camera>() != null)?.GetComponent<Camera>();
    }
}
