// Stand-in for the Unity engine (UnityEngine.dll): renderers, assets, colliders, sound and the camera.
// Nothing is drawn or sounded; each keeps the state the scripts set, for a host to read.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Rect rect;
        /// <summary>
        /// Only the rect is kept; the texture and pivot are dropped, while Unity's sprite uses
        /// both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
    }

    public class AudioClip : Object { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing in this stub; in Unity it sets the named trigger parameter on the animator.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class Collider2D : Behaviour
    {
        internal override void Changed()
        {
            if (!enabled) Engine.EndOverlaps(c => c == this);
        }
    }

    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // Orthographic, size 5, on a fixed 1000 x 600 screen: 60 pixels to a world unit.
    public class Camera : Behaviour
    {
        const float Pixels = 60, Width = 1000, Height = 600;
        public float aspect = Width / Height;

        public static Camera main => (Camera)Engine.components.Find(c => c is Camera cam && cam.enabled
            && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Width / 2) / Pixels, (p.y - Height / 2) / Pixels, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var d = p - transform.position;
            return new Vector3(d.x * Pixels + Width / 2, d.y * Pixels + Height / 2, d.z);
        }
    }
}
