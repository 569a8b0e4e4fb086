// Stand-in for the Unity engine, not the engine itself: the components and assets that the game's
// scripts use. Nothing is heard or drawn; the host reads what was played and drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1.0f;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.played.Add(clip ? clip.name : "no clip");
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public enum ForceMode
    {
        Impulse
    }

    // No physics beyond impulses: the velocity is kept, nothing moves by it.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1.0f;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force * (1.0f / mass);
        }
    }

    // A box at its transform's position, sized by its localScale; rotation does not turn it.
    public class Collider : Component
    {
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 size = (transform.localScale + other.transform.localScale) * 0.5f;
            return Mathf.Abs(d.x) < size.x && Mathf.Abs(d.y) < size.y && Mathf.Abs(d.z) < size.z;
        }
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }
}
