// Stand-in for the Unity engine: TextAsset.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        // For .bytes files: the raw contents.
        public TextAsset(byte[] bytes) { data = bytes != null ? (byte[])bytes.Clone() : new byte[0]; }

        // The bytes read as UTF-8, a leading byte-order mark dropped.
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return text; }
    }
}
