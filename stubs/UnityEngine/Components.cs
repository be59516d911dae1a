// Stand-in for the engine's (UnityEngine) built-in components and assets: GUITexture, GUIText,
// AudioSource, Renderer, Material, Texture, Rigidbody, Collider, BoxCollider and Collision. Nothing
// is drawn or heard; each keeps the state that the game's scripts set and read.
namespace UnityEngine
{
    public class Texture { }

    public class Texture2D : Texture { }

    public class Material
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>A picture on the screen: transform.position in viewport units, pixelInset in pixels.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// <summary>The rectangle it covers, in screen pixels.</summary>
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Vector3 s = transform.localScale;
            return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x,
                            p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
                            s.x * Screen.width + pixelInset.width,
                            s.y * Screen.height + pixelInset.height);
        }

        public bool HitTest(Vector2 screenPosition)
        {
            return GetScreenRect().Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>A force over one 0.02 s physics step on a mass of 1 changes the velocity by force * 0.02.</summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    /// <summary>What the host hands to OnCollisionEnter.</summary>
    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; private set; }
    }
}
