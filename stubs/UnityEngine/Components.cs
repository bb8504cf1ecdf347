// Stand-in for the Unity engine: 2D physics bodies and contacts, layers, animation and sound, with
// only what src/, the start and the tests call. Nothing detects contacts: the caller delivers them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force, Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float k = (mode == ForceMode2D.Impulse ? 1 : Time.fixedStep) / mass;
            velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        // The other object of the contact
        public GameObject gameObject;
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        // No tag manager here: another name takes the next free user layer (8, 9, ...)
        public static int NameToLayer(string layerName)
        {
            if (!layers.ContainsKey(layerName))
            {
                layers[layerName] = layers.Count + 3;
            }
            return layers[layerName];
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            floats.TryGetValue(name, out float value);
            return value;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bools.TryGetValue(name, out bool value);
            return value;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
