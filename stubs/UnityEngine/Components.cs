// Stand-in for the Unity engine, written for this project: plain 2D physics with no collision response
// (contacts come from the host), an orthographic camera, sprites, sounds and text assets.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        public Vector2 velocity;
        public float gravityScale = 1;
        Vector2 force;

        public void AddForce(Vector2 f) => force = force + f;

        // Forces (on a mass of 1), a ConstantForce2D and gravity change the velocity; the velocity moves the object.
        internal void Step(float dt)
        {
            ConstantForce2D constant = GetComponent<ConstantForce2D>();
            if (constant) force = force + constant.force;
            velocity = velocity + (force + gravity * gravityScale) * dt;
            force = Vector2.zero;
            transform.position = transform.position + (Vector3)(velocity * dt);
        }
    }

    public class ConstantForce2D : Component
    {
        public Vector2 force;
    }

    public class DistanceJoint2D : Component
    {
        public Rigidbody2D connectedBody;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // The speaker's stand-in: a sound played is printed.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip c) => Console.WriteLine("sound " + (c ? c.name : "(none)") + " at " + name);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // Counts scaled time, so it never ends while Time.timeScale is 0.
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
