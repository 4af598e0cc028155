// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI): camera, 2D body and
// contacts, renderers, UI texts and images, and audio. They hold their values; the camera maps
// screen points, the body moves by its velocity, and a sound prints which clip plays at which volume.
using System;
using System.Globalization;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Maps a screen point (pixels) into the world through this orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>A 2D body with no gravity and no colliders: it moves by its velocity, slowed by drag.</summary>
    public class Rigidbody2D : Component
    {
        public const float physicsStep = 0.02f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        /// <summary>A force acts over one physics step; an impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * (mode == ForceMode2D.Force ? physicsStep : 1f);
        }

        internal void Step(float dt)
        {
            velocity = velocity * (1f / (1f + drag * dt));
            position = position + velocity * dt;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; }
        public Vector2 normal { get; }
        public ContactPoint2D(Vector2 point, Vector2 normal) { this.point = point; this.normal = normal; }
    }

    /// <summary>A contact, made by the host when the ball touches something.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }
        public Collision2D(GameObject other, Vector2 relativeVelocity, ContactPoint2D contact)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { contact };
        }
    }

    public class CircleCollider2D : Behaviour { }
    public class Canvas : Behaviour { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
    }

    /// <summary>A renderer's material is never null.</summary>
    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material { name = "Default" }); } set { mat = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public class TrailRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public bool useWorldSpace { get; set; } = true;
        public void SetVertexCount(int count) => Array.Resize(ref points, count);
        public void SetWidth(float start, float end) { }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }

    /// <summary>A sound device stand-in: each sound prints the clip and its volume.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Debug.Log(string.Format(CultureInfo.InvariantCulture, "Sound {0} at volume {1:0.000}", clip?.name, volumeScale));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Shadow : Behaviour
    {
        public Color effectColor { get; set; }
        public Vector2 effectDistance { get; set; }
    }
}
