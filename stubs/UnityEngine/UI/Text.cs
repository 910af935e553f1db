// Stand-in for the Unity engine: UI Text and the TextGenerator it reports its layout through.
namespace UnityEngine.UI
{
    public class TextGenerator
    {
        readonly int usedSize;

        internal TextGenerator(int fontSizeUsed) { usedSize = fontSizeUsed; }

        // Nothing is laid out, so best fit settles on the text's own font size.
        public int fontSizeUsedForBestFit { get { return usedSize; } }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public bool resizeTextForBestFit;

        public TextGenerator cachedTextGenerator { get { return new TextGenerator(fontSize); } }
    }
}
