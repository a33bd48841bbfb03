// Stand-in for the game engine's built-in components and assets (GUIText, GUITexture, AudioSource,
// Rigidbody, Collider, CharacterController, Collision, Renderer, Material, Camera, Light, textures, clips,
// skins). They hold the values set on them; Rigidbody and Collider take part in the host's plain physics.
namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class GUISkin : Object { }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public int playCount { get; private set; }
        public void Play() => playCount++;
    }

    /// <summary>Moves its object by velocity times deltaTime each frame; no gravity, no response.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
    }

    /// <summary>An axis-aligned box of the given size round its object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override void Copied() => material = (Material)material.Copy();
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }
}
