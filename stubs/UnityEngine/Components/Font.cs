// Stand-in for the Unity engine: Font (every character with a fixed advance) and CharacterInfo.
namespace UnityEngine
{
    public struct CharacterInfo
    {
        public int index;
        public int size;
        public int advance;
    }

    public class Font : Object
    {
        // The size used when a call asks for size 0.
        public int fontSize = 16;

        public Font() { }
        public Font(string name) { this.name = name; }

        // Every character is in the font; its advance is half the size in pixels, rounded.
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0)
        {
            int s = size > 0 ? size : fontSize;
            info = new CharacterInfo { index = ch, size = size, advance = Mathf.RoundToInt(s * 0.5f) };
            return true;
        }
    }
}
