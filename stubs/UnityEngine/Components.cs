// Stand-in for Unity's built-in components: colliders, Rigidbody, renderers and materials, Light,
// Animator, audio, and the UI's Text, Image and Slider. They keep their values; nothing is drawn,
// heard or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float drag, mass = 1f;
        public bool useGravity = true, isKinematic;
        public Vector3 velocity;

        /// <summary>
        /// The velocity change lands at once, not at Unity's next physics step: force (0,0,100) on
        /// mass 1 adds 2 to velocity.z.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Vector2 mainTextureScale = new Vector2(1, 1);
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Light : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public float intensity = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>The last clip given to PlayOneShot.</summary>
        public AudioClip LastPlayed { get; private set; }

        public void PlayOneShot(AudioClip clip) => LastPlayed = clip;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = new Color(1, 1, 1);

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            float from = color.a;
            // Fades color.a here, whereas Unity's CrossFadeAlpha fades the canvas renderer's alpha
            // and leaves color unchanged.
            new DG.Tweening.Tween(this, duration, k => color.a = from + (alpha - from) * k, ignoreTimeScale);
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
