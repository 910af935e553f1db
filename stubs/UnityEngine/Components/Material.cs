// Stand-in for the Unity engine: Material (named properties kept as values) and Shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        // Shaders are engine assets that are not there: any name finds one with that name.
        public static Shader Find(string name)
        {
            // Unity's Shader.Find gives null for a name it has no shader for; here every name,
            // even an unknown one, gives a new Shader carrying that name.
            var s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        /// <summary>
        /// Unity takes the main color and main texture from the shader property marked as such, and
        /// falls back to these names; here these names are always used, whatever the shader.
        /// </summary>
        const string MainColor = "_Color", MainTex = "_MainTex";

        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public Shader shader;

        // For Resources and the host part; materials are assets in Unity. The main color starts white.
        public Material() { colors[MainColor] = Color.white; }

        public Material(Shader shader) : this() { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            ints = new Dictionary<string, int>(source.ints);
            textures = new Dictionary<string, Texture>(source.textures);
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
            textureOffsets = new Dictionary<string, Vector2>(source.textureOffsets);
        }

        public Color color { get { return GetColor(MainColor); } set { SetColor(MainColor, value); } }
        public Texture mainTexture { get { return GetTexture(MainTex); } set { SetTexture(MainTex, value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale(MainTex); } set { SetTextureScale(MainTex, value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset(MainTex); } set { SetTextureOffset(MainTex, value); } }

        // A property never set reads as its type's zero (textures: null, scale: (1, 1)).
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : default(Color); }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public int GetInt(string name) { int i; return ints.TryGetValue(name, out i) ? i : 0; }
        public void SetInt(string name, int value) { ints[name] = value; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return textureScales.TryGetValue(name, out v) ? v : Vector2.one; }
        public void SetTextureScale(string name, Vector2 value) { textureScales[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return textureOffsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetTextureOffset(string name, Vector2 value) { textureOffsets[name] = value; }
    }
}
