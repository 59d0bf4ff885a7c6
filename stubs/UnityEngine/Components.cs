// Part of the plain stand-in for the Unity engine (see Engine.cs): looks, colliders, bodies, the camera and
// sound. Nothing is drawn or heard; Play and Stop print a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }

        /// <summary>
        /// The property name is ignored, so any name sets mainTexture; Unity sets the named
        /// property instead.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture) => mainTexture = texture;

        public void SetColor(string propertyName, Color value) => color = value;
    }

    public class Renderer : Component
    {
        Material shared;
        bool own;

        public bool enabled { get; set; } = true;

        // The first read after an assignment gives this renderer its own copy, as Unity does.
        public Material material
        {
            get
            {
                if (!own && shared != null) shared = new Material(shared);
                own = true;
                return shared;
            }
            set { shared = value; own = false; }
        }

        public Material sharedMaterial => shared;

        internal override void CopyFrom(Component source, Dictionary<Object, Object> copies)
        {
            var from = (Renderer)source;
            shared = from.shared;
            enabled = from.enabled;
        }
    }

    public class Collider : Component
    {
        internal Vector3 half = new Vector3(.5f, .5f, .5f);

        public bool enabled { get; set; } = true;

        // An axis-aligned box around the turned and scaled shape.
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.localScale, extent = Vector3.zero;
            foreach (Vector3 axis in new[] { new Vector3(half.x * s.x, 0, 0), new Vector3(0, half.y * s.y, 0), new Vector3(0, 0, half.z * s.z) })
            {
                Vector3 turned = transform.rotation * axis;
                extent += new Vector3(Math.Abs(turned.x), Math.Abs(turned.y), Math.Abs(turned.z));
            }
            min = transform.position - extent;
            max = transform.position + extent;
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> copies)
        {
            half = ((Collider)source).half;
            enabled = ((Collider)source).enabled;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Force and Acceleration change velocity at once by one 0.02 s step; Unity applies
            // them during the next physics step.
            if (mode == ForceMode.Force) velocity += force / mass * 0.02f;
            else if (mode == ForceMode.Acceleration) velocity += force * 0.02f;
            else if (mode == ForceMode.Impulse) velocity += force / mass;
            else velocity += force;
        }

        /// <summary>
        /// The position is ignored, so no spin results; Unity also adds torque when the point is
        /// off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) => AddForce(force, mode);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> copies)
        {
            velocity = ((Rigidbody)source).velocity;
            mass = ((Rigidbody)source).mass;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public bool isOrthoGraphic { get; set; }
        public float aspect => Screen.width / (float)Screen.height;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.camera;
        public static Camera mainCamera => main;

        // An orthographic view looking along +z from the camera.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 at = transform.position;
            at.x += (position.x / Screen.width * 2 - 1) * orthographicSize * aspect;
            at.y += (position.y / Screen.height * 2 - 1) * orthographicSize;
            return new Ray(at, new Vector3(0, 0, 1));
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> copies)
        {
            orthographicSize = ((Camera)source).orthographicSize;
            isOrthoGraphic = ((Camera)source).isOrthoGraphic;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        float playedAt = float.NegativeInfinity;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }

        // From Play until the clip's length has passed or Stop; always while looping.
        public bool isPlaying => clip != null && (loop ? playedAt > float.NegativeInfinity : Time.time < playedAt + clip.length);

        public void Play()
        {
            playedAt = Time.time;
            Host.Print("play " + (clip != null ? clip.name : "nothing"));
        }

        public void Stop()
        {
            playedAt = float.NegativeInfinity;
            Host.Print("stop " + (clip != null ? clip.name : "nothing"));
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> copies)
        {
            clip = ((AudioSource)source).clip;
            volume = ((AudioSource)source).volume;
            loop = ((AudioSource)source).loop;
        }
    }
}
