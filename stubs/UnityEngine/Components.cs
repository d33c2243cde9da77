// Stand-in for the Unity engine's built-in components (UnityEngine): physics (Rigidbody, box and sphere
// colliders, axis-aligned, unscaled, no bounce), Animation (every clip lasts 1 s), audio that prints what it
// plays, and rendering parts that hold their state but draw nothing.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>A force over one step, away from the point lowered by upwardsModifier, fading to 0 at radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = (transform.position - explosionPosition).magnitude;
            if (distance > explosionRadius) return;
            Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            velocity = velocity + direction * (explosionForce * (1f - distance / explosionRadius) * Engine.Step / mass);
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        /// <summary>Whether this shape reaches into the sphere at centre with radius.</summary>
        internal abstract bool Touches(Vector3 centre, float radius);
        internal abstract bool Overlaps(Collider other);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override bool Touches(Vector3 centre, float r) { return (transform.position - centre).magnitude <= radius + r; }
        internal override bool Overlaps(Collider other) { return other.Touches(transform.position, radius); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override bool Touches(Vector3 centre, float r)
        {
            Vector3 c = transform.position, h = size / 2f;
            var nearest = new Vector3(Math.Clamp(centre.x, c.x - h.x, c.x + h.x), Math.Clamp(centre.y, c.y - h.y, c.y + h.y), Math.Clamp(centre.z, c.z - h.z, c.z + h.z));
            return (nearest - centre).magnitude <= r;
        }

        internal override bool Overlaps(Collider other)
        {
            if (!(other is BoxCollider b)) return other.Overlaps(this);
            Vector3 d = transform.position - b.transform.position, h = (size + b.size) / 2f;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
        }
    }

    public class Collision
    {
        public Transform transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.colliders.Where(c => c.gameObject.activeInHierarchy && c.Touches(position, radius)).ToArray();
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>The default clip's name.</summary>
        public string clip;
        internal string playing;
        double started;

        public void Play() { Play(clip); }
        public void Play(string name) { playing = name; started = Engine.now; }
        public bool IsPlaying(string name) { return playing == name && Engine.now - started < 1.0 - 1e-6; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { _name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { if (clip && AudioListener.volume > 0f) Console.WriteLine("sound: " + clip.name); }
        public void Pause() { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Texture : Object
    {
        public Texture(string name) { _name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>The position in viewport units times the screen, plus pixelInset; y counts from the bottom.</summary>
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class GUI
    {
        /// <summary>True on the frame the mouse button comes up inside position; GUI y counts from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
