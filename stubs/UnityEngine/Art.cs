// Stand-in for the Unity engine: art and rendering. Nothing is drawn; textures, materials, shaders, meshes,
// fonts and sounds are blank placeholders of their type that keep what is set on them; cameras, renderers,
// particles and projectors hold their settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, ETC_RGB4 = 34 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
    }

    /// <summary>A texture holding its pixels in memory; images are not decoded (LoadImage keeps the bytes).</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        byte[] encoded;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; private set; }
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }
        public Color GetPixel(int x, int y)
        {
            return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear;
        }
        public Color GetPixelBilinear(float u, float v)
        {
            if (width == 0 || height == 0) return Color.clear;
            // Picks the single nearest pixel with clamped coordinates and does not blend, whereas
            // Unity interpolates between neighbouring pixels; for example, u = 0.5 on a
            // 4-pixel-wide texture reads column 2.
            return GetPixel(Mathf.Clamp((int)(u * width), 0, width - 1), Mathf.Clamp((int)(v * height), 0, height - 1));
        }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { if (colors.Length == pixels.Length) pixels = (Color[])colors.Clone(); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Compress(bool highQuality) { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        /// <summary>Keeps the bytes (returned again by EncodeToJPG/EncodeToPNG); the image is not decoded.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            encoded = (byte[])data.Clone();
            return true;
        }
        /// <summary>
        /// Gives back the bytes kept by LoadImage, or an empty array if none were loaded, and
        /// ignores SetPixels, whereas Unity encodes the texture's current pixels; PNG and JPG
        /// return the same bytes.
        /// </summary>
        public byte[] EncodeToJPG() { return encoded != null ? (byte[])encoded.Clone() : new byte[0]; }
        public byte[] EncodeToJPG(int quality) { return EncodeToJPG(); }
        public byte[] EncodeToPNG() { return EncodeToJPG(); }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Always makes a new texture and ReleaseTemporary does nothing, whereas Unity reuses
        /// pooled textures.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
        public static void ReleaseTemporary(RenderTexture temp) { }
        public bool Create() { return true; }
        public void Release() { }
    }

    public class Shader : Object
    {
        public bool isSupported { get { return true; } }
        public int renderQueue { get; set; } = 2000;
        /// <summary>Every shader is known: a placeholder of that name.</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    /// <summary>A material holding its shader, texture and named properties.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        int queue = -1;

        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public Material(Material source)
        {
            shader = source.shader; mainTexture = source.mainTexture; queue = source.queue; name = source.name;
            foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
        }
        public Material(string contents) { name = contents; }
        internal override Object MemberwiseCloneObject() { return new Material(this); }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        /// <summary>
        /// An unset queue, -1, falls back to the shader's queue and then to 2000.
        /// </summary>
        public int renderQueue { get { return queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000; } set { queue = value; } }
        public bool HasProperty(string propertyName) { return properties.ContainsKey(propertyName); }
        public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
        public Color GetColor(string propertyName) { return properties.TryGetValue(propertyName, out object v) && v is Color c ? c : Color.white; }
        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
        public float GetFloat(string propertyName) { return properties.TryGetValue(propertyName, out object v) && v is float f ? f : 0f; }
        public void SetVector(string propertyName, Vector4 value) { properties[propertyName] = value; }
        public Vector4 GetVector(string propertyName) { return properties.TryGetValue(propertyName, out object v) && v is Vector4 f ? f : Vector4.zero; }
        public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; if (propertyName == "_MainTex") mainTexture = value; }
        public Texture GetTexture(string propertyName) { return properties.TryGetValue(propertyName, out object v) ? v as Texture : null; }
        public void SetInt(string propertyName, int value) { SetFloat(propertyName, value); }
        public void CopyPropertiesFromMaterial(Material m) { foreach (KeyValuePair<string, object> p in m.properties) properties[p.Key] = p.Value; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }
        public Color[] colors { get; set; }
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; normals = null; uv = null; colors = null; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Does nothing, whereas Unity computes normals from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 1;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];

        public bool enabled { get; set; } = true;
        /// <summary>
        /// True whenever the renderer is enabled and its object active, whereas Unity requires that
        /// some camera actually sees it.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material material
        {
            get
            {
                if (mats.Length == 0) mats = new[] { new Material(Shader.Find("Diffuse")) { name = name } };
                return mats[0];
            }
            set { if (mats.Length == 0) mats = new[] { value }; else mats[0] = value; }
        }
        /// <summary>
        /// The same object as material, so writing through material changes this value too, whereas
        /// in Unity reading material clones the shared material for this renderer alone.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return mats; } set { mats = value ?? new Material[0]; } }
        public Material[] sharedMaterials { get { return mats; } set { mats = value ?? new Material[0]; } }
        public int sortingOrder { get; set; }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        /// <summary>
        /// A zero-size box at the object's position, whereas Unity gives the world bounds of the
        /// drawn geometry.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public void SetVertexCount(int count) { Array.Resize(ref points, Math.Max(0, count)); }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < points.Length) points[index] = position; }
        public void SetWidth(float start, float end) { }
        public void SetColors(Color start, Color end) { }
        public bool useWorldSpace { get; set; } = true;
    }

    public class MeshFilter : Component
    {
        Mesh own;
        public Mesh mesh { get { return own ?? (own = new Mesh()); } set { own = value; } }
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    /// <summary>A particle system that holds its settings and whether it plays; no particles are made.</summary>
    public class ParticleSystem : Component
    {
        bool playing;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startDelay { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool enableEmission { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public float time { get; set; }
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        /// <summary>
        /// Always 0 because no particles are made.
        /// </summary>
        public int particleCount { get { return 0; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            playing = true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true;
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            playing = false;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false;
        }
        /// <summary>
        /// Leaves isStopped true, whereas a paused system in Unity reports paused, not stopped.
        /// </summary>
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { time = t; }
        public void Simulate(float t, bool withChildren) { time = t; }
        public void Simulate(float t, bool withChildren, bool restart) { time = t; }
    }

    /// <summary>A camera: the pinhole maths of its placement (perspective or orthographic) over Screen's size.</summary>
    public class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();
        public Camera() { all.Add(this); }

        /// <summary>The first enabled camera tagged MainCamera that is in the scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in all.ToArray())
                    if (Alive(c) && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && c.tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return all.FindAll(c => Alive(c) && c.isActiveAndEnabled).ToArray(); } }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public float[] layerCullDistances { get; set; } = new float[32];
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; }
        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        /// <summary>
        /// The setter ignores the value, so the aspect always follows pixelWidth and pixelHeight,
        /// whereas Unity lets a set aspect override it.
        /// </summary>
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }
        public void Render() { }

        float HalfHeightAt(float depthZ) { return orthographic ? orthographicSize : depthZ * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float h = HalfHeightAt(local.z);
            if (h == 0f) return new Vector3(0.5f, 0.5f, local.z);
            float w = h * aspect;
            return new Vector3(0.5f + local.x / (2f * w), 0.5f + local.y / (2f * h), local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            float h = HalfHeightAt(viewport.z), w = h * aspect;
            Vector3 local = new Vector3((viewport.x - 0.5f) * 2f * w, (viewport.y - 0.5f) * 2f * h, viewport.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 v = WorldToViewportPoint(world);
            // The camera rect's x and y offsets are not added, unlike Unity, whose screen points
            // include the camera's pixel rect offset.
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            return ViewportToWorldPoint(new Vector3(screen.x / Math.Max(1, pixelWidth), screen.y / Math.Max(1, pixelHeight), screen.z));
        }
        public Vector3 ScreenToViewportPoint(Vector3 screen) { return new Vector3(screen.x / Math.Max(1, pixelWidth), screen.y / Math.Max(1, pixelHeight), screen.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(screen.x, screen.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(screen.x, screen.y, farClipPlane));
            return new Ray(near, far - near);
        }
        public Ray ViewportPointToRay(Vector3 v) { return ScreenPointToRay(ViewportToScreenPoint(v)); }
    }

    public class Projector : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
        public float orthoGraphicSize { get { return orthographicSize; } set { orthographicSize = value; } }
        public Material material { get; set; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Material skybox { get; set; }
        public static Color ambientLight { get; set; }
    }

    public static class Graphics
    {
        /// <summary>
        /// No overload of Blit copies anything; the destination is left unchanged, whereas Unity
        /// renders the source into it.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }
}
