// Stand-in for the Unity engine: UI Image.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite;
        public Type type = Type.Simple;
        float fill = 1f;
        Sprite overridden;

        // Reads the override when one is set, else sprite.
        public Sprite overrideSprite
        {
            get { return overridden != null ? overridden : sprite; }
            set { overridden = value; }
        }

        // Clamped to 0..1.
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
}
