// Stand-in for Unity's rendering and sound, state only: Sprite, Material, Renderer, SpriteRenderer,
// MeshRenderer, Animator, AudioClip, AudioSource and AudioListener. Nothing is drawn or heard.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(Vector2 size) => bounds = new Bounds(Vector3.zero, size);
        public Bounds bounds { get; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object
    {
        public AudioClip(float length) => this.length = length;
        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1;

        /// <summary>Playing while the clip's length runs.</summary>
        public bool isPlaying => Time.unscaledTime < endsAt;
        public void Play() => endsAt = Time.unscaledTime + (clip == null ? 0 : clip.length);
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }
}
