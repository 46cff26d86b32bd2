// Stand-in for Unity's renderers, Material, Shader and textures: they keep the state the code reads back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (known)
            {
                Shader s;
                // Any non-empty name gives a shader, made on first request and reused after that;
                // Unity's Shader.Find returns null for a name it doesn't know.
                if (!known.TryGetValue(name, out s)) { s = new Shader(); s.name = name; known[name] = s; }
                return s;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            foreach (var c in source.colors) colors[c.Key] = c.Value;
        }

        // Unity's default for an unset colour property
        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0);
        }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // nothing is decoded; a PNG header gives the size
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return false;
            if (bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            }
            // Any non-empty data gives true, and data without a PNG header leaves the size as it
            // was; Unity returns false for data it can't decode and reads JPG sizes as well.
            return true;
        }
    }

    public class Renderer : Component
    {
        Material instance;
        public bool enabled = true;
        public Material sharedMaterial;

        // first access makes the renderer its own copy of the shared material, as Unity does
        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null);
                    sharedMaterial = instance;
                }
                return instance;
            }
            set { instance = value; sharedMaterial = value; }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }

        ParticleSystem[] Targets(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }

        public void Play(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.isPlaying = true; }

        public void Stop(bool withChildren) { foreach (ParticleSystem p in Targets(withChildren)) p.isPlaying = false; }

        // no particles are simulated, so there are none to clear
        public void Clear(bool withChildren) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
