// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. Each keeps
// its state (what played, what shows) so that the host and the tests can read it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying;
        public int plays;
        public AudioClip lastClip;
        public void Play() { isPlaying = true; plays++; }
        /// <summary>
        /// The delay is ignored and playback starts at once, unlike Unity, which starts it after
        /// the given seconds.
        /// </summary>
        public void PlayDelayed(float delay) => Play();
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastClip = clip; plays++; }
    }

    public class Animation : Behaviour
    {
        public List<string> played = new List<string>();
        public string playing;
        internal override void Fresh() { played = new List<string>(); }
        public bool Play() => Play("default");
        /// <summary>
        /// Any clip name is recorded as played and gives true, unlike Unity, which returns false
        /// for a clip the component does not hold.
        /// </summary>
        public bool Play(string clip) { played.Add(clip); playing = clip; return true; }
        public void Stop(string clip) { if (playing == clip) playing = null; }
        public void Stop() { playing = null; }
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        internal override void Fresh() { triggers = new List<string>(); bools = new Dictionary<string, bool>(); }
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class ParticleSystem : Component
    {
        public struct Particle { public Vector3 position; }

        public struct MainModule
        {
            internal ParticleSystem system;
            public int maxParticles { get => system.max; set => system.max = value; }
        }

        internal int max = 1000;
        List<Particle> alive = new List<Particle>();
        public bool isPlaying;
        internal override void Fresh() { alive = new List<Particle>(); }
        public MainModule main => new MainModule { system = this };

        /// <summary>New particles start where the system stands.</summary>
        public void Emit(int count)
        {
            for (int i = 0; i < count && alive.Count < max; i++) alive.Add(new Particle { position = transform.position });
        }

        public void Play() { isPlaying = true; }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, alive.Count);
            alive.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size) { alive = particles.Take(Math.Min(size, max)).ToList(); }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>A body the plain physics moves by its velocity while it isn't kinematic.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1f;

        /// <summary>A force acts for one 0.02 s physics step; an impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * ((mode == ForceMode2D.Impulse ? 1f : 0.02f) / mass);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>A box, 1x1 unless sized, axis-aligned at the object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Collision2D(Collider2D other) { collider = other; }
    }

    /// <summary>Built-in components are there on first GetComponent, so the attribute only marks the need.</summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }
}
