// Stand-in for the Unity engine's built-in components, kept as state that the host and tests can
// read: nothing is simulated, rendered, played or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider { }

    // What the host hands to OnCollisionEnter: the other object and its collider.
    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Collider collider;

        public Collision(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider>();
        }
    }

    public class Camera : Behaviour
    {
        public float far = 1000;
    }

    public class AudioSource : Behaviour { }

    public class AudioClip : Object { }

    public class ParticleSystem : Component
    {
        public float rateOverTime;
        public EmissionModule emission => new EmissionModule { system = this };

        // Writes through to its particle system, as the engine's modules do.
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public float rateOverTime { get => system.rateOverTime; set => system.rateOverTime = value; }
        }
    }

    // A named blank placeholder for an animation controller.
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get => current; set => current = System.Math.Clamp(value, minValue, maxValue); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
