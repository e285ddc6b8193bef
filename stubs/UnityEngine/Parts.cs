// Stand-in of the Unity engine's parts, kept as plain state (nothing is drawn, simulated or heard):
// renderers, animator, 2D physics, audio and camera, with the members that src/ and play/ call.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Overlaps(Vector2 point, float radius)
        {
            // Treats the collider as one point at its transform, so a PolygonCollider2D, which
            // keeps this, ignores its shape, unlike Unity.
            Vector3 position = transform.position;
            float dx = position.x - point.x, dy = position.y - point.y;
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Overlaps(Vector2 point, float radius)
        {
            Vector3 centre = transform.position;
            // Ignores rotation, scale and offset, which Unity applies to a box collider.
            float dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Engine.Active().Where(g => g.layer >= 0 && (layerMask & 1 << g.layer) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>())
                .Where(c => c.enabled && c.Overlaps(point, radius)).ToArray();
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// The project names no layers, so every name gives -1.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return -1;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    /// <summary>
    /// Orthographic, size 5, on a 1280x720 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / 1280 - 0.5f) * 10 * 16 / 9, centre.y + (position.y / 720 - 0.5f) * 10, centre.z + position.z);
        }
    }
}
