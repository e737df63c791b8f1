// Stand-in for the Unity engine (UnityEngine rendering): textures, shaders, materials and renderers that keep state but draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Texture : Object
    {
        protected Texture()
        {
        }

        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        /// <summary>
        /// Only the size is recorded; unlike Unity, no pixel data is allocated.
        /// </summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

        // Makes a shader that Find returns by this name from now on.
        public Shader(string name)
        {
            this.name = name;
            lock (s_Shaders)
            {
                // Unity's Shader has no public constructor; here Find knows only shaders made this
                // way, and a later one under the same name replaces the earlier.
                s_Shaders[name ?? ""] = this;
            }
        }

        // The shader last created under this name, or null if there is none (or it was destroyed).
        public static Shader Find(string name)
        {
            Shader shader;
            lock (s_Shaders)
            {
                if (name == null || !s_Shaders.TryGetValue(name, out shader))
                {
                    return null;
                }
            }
            return shader == null ? null : shader;
        }

        // One stable id per property name.
        public static int PropertyToID(string name)
        {
            lock (s_PropertyIds)
            {
                int id;
                if (!s_PropertyIds.TryGetValue(name, out id))
                {
                    id = s_PropertyIds.Count + 1;
                    s_PropertyIds.Add(name, id);
                }
                return id;
            }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();
        private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        // The "_MainTex" texture.
        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset { get; set; }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[Shader.PropertyToID(name)] = value;
        }

        // Null for a texture never set.
        public Texture GetTexture(string name)
        {
            Texture value;
            m_Textures.TryGetValue(Shader.PropertyToID(name), out value);
            return value;
        }

        public void SetFloat(int nameID, float value)
        {
            m_Floats[nameID] = value;
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(Shader.PropertyToID(name), value);
        }

        // 0 for a float never set.
        public float GetFloat(int nameID)
        {
            float value;
            m_Floats.TryGetValue(nameID, out value);
            return value;
        }
    }

    public class Renderer : Component
    {
        private Material m_Material;

        // This renderer's own material, made on first read.
        public Material material
        {
            // Unity copies the renderer's shared material on first read; this stub keeps no shared
            // material and makes a new one with a null shader.
            get { return m_Material ??= new Material((Shader)null); }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class Projector : Behaviour
    {
        private Material m_Material;

        // Made on first read, like Renderer.material.
        public Material material
        {
            // Unity's Projector.material returns whatever was assigned, null when nothing was;
            // here a read never gives null.
            get { return m_Material ??= new Material((Shader)null); }
            set { m_Material = value; }
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public static class Application
    {
        // A folder under the system temp folder, created on first read.
        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity's per-application folder, this fixed folder under the system temp
                // folder is shared by every program using this stub.
                string path = Path.Combine(Path.GetTempPath(), "fishtank-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class ScreenCapture
    {
        private static uint[] s_CrcTable;

        // Writes a black PNG of Screen.width x Screen.height. Like Unity, a path it cannot write to (such as a
        // folder) gives an error message rather than an exception.
        public static void CaptureScreenshot(string filename)
        {
            if (string.IsNullOrEmpty(filename) || Directory.Exists(filename))
            {
                Console.Error.WriteLine("ScreenCapture: cannot write a screenshot to '" + filename + "'.");
                return;
            }
            try
            {
                // The file is written at once, whereas Unity writes it only after the current
                // frame is rendered, so here it exists as soon as the call returns.
                File.WriteAllBytes(filename, BlankPng(Math.Max(1, Screen.width), Math.Max(1, Screen.height)));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("ScreenCapture: " + e.Message);
            }
        }

        private static byte[] BlankPng(int width, int height)
        {
            // 8-bit RGB; each row is filter byte 0 followed by black pixels.
            byte[] raw = new byte[(long)height * (1 + 3 * width)];
            MemoryStream compressed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                z.Write(raw, 0, raw.Length);
            }

            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 2;

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteChunk(Stream output, string type, byte[] data)
        {
            byte[] chunk = new byte[12 + data.Length];
            WriteBigEndian(chunk, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++)
            {
                chunk[4 + i] = (byte)type[i];
            }
            Array.Copy(data, 0, chunk, 8, data.Length);
            WriteBigEndian(chunk, 8 + data.Length, Crc32(chunk, 4, 4 + data.Length));
            output.Write(chunk, 0, chunk.Length);
        }

        // CRC-32 (polynomial 0xEDB88320) over the chunk type and data, as PNG requires.
        private static uint Crc32(byte[] data, int offset, int count)
        {
            if (s_CrcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++)
            {
                crc = s_CrcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
