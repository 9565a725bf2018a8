// Stand-in for Unity's renderers and UI components: they keep the state that the game sets and
// draw nothing (the art is missing).
namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        // Plays for a placeholder second of simulated time.
        float stopAt = -1f;
        public void Play() { stopAt = Time.time + 1f; }
        public void Stop() { stopAt = -1f; }
        public void Clear() { }
        public bool isPlaying => Time.time < stopAt;
        public bool isStopped => !isPlaying;
        public bool isPaused => false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
        public void SetNativeSize() { }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
    }

    public class GridLayoutGroup : Behaviour { }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(720, 1280);
        public float matchWidthOrHeight;
    }
}
