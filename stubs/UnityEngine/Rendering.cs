// Stand-in for the Unity engine API: cameras, renderers, materials, meshes, text, animation,
// particles and sound. Nothing is drawn or played: each keeps what the game sets so that a run
// or a test can read it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        public bool orthographic;

        public static Camera main => Engine.Scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        float Aspect => (float)Screen.width / Screen.height;
        float Tan => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 v = ScreenToViewportPoint(p);
            float x = v.x * 2 - 1, y = v.y * 2 - 1;
            return orthographic
                ? new Ray(transform.position + transform.rotation * new Vector3(x * orthographicSize * Aspect, y * orthographicSize, 0), transform.forward)
                : new Ray(transform.position, transform.rotation * new Vector3(x * Tan * Aspect, y * Tan, 1));
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float x = v.x * 2 - 1, y = v.y * 2 - 1, scale = orthographic ? orthographicSize : Tan * v.z;
            return transform.position + transform.rotation * new Vector3(x * scale * Aspect, y * scale, v.z);
        }
        /// <summary>Where a world point shows on the screen (pixels, z is the depth); the start aims touches with it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float scale = orthographic ? orthographicSize : Tan * local.z;
            return new Vector3((local.x / (scale * Aspect) + 1) / 2 * Screen.width, (local.y / scale + 1) / 2 * Screen.height, local.z);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public string name;
        public Material(string name = "Material") { this.name = name; }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        Material own;
        /// <summary>This renderer's own copy of its shared material, made on first use as in Unity.</summary>
        public Material material
        {
            // The copy keeps the shared material's name, unlike Unity, which adds " (Instance)" to
            // the name of the copy it makes.
            get { if (own != sharedMaterial) own = sharedMaterial = new Material(sharedMaterial); return own; }
            set => own = sharedMaterial = value;
        }
        internal override void CopyFrom(Component source, Func<object, object> map)
            => (enabled, sharedMaterial) = (((Renderer)source).enabled, ((Renderer)source).sharedMaterial);
    }
    public class MeshRenderer : Renderer { }

    public class Mesh
    {
        Vector2[] uvs = new Vector2[0];
        public Mesh() { }
        public Mesh(Mesh source) { uvs = source.uv; vertices = (Vector3[])source.vertices.Clone(); }
        public Vector3[] vertices = new Vector3[0];
        /// <summary>A copy each way, as Unity's uv property gives.</summary>
        public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])value.Clone(); }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh = new Mesh();
        Mesh own;
        /// <summary>This object's own copy of the shared mesh, made on first use as in Unity.</summary>
        public Mesh mesh
        {
            get { if (own != sharedMesh) own = sharedMesh = new Mesh(sharedMesh); return own; }
            set => own = sharedMesh = value;
        }
        internal override void CopyFrom(Component source, Func<object, object> map) => sharedMesh = ((MeshFilter)source).sharedMesh;
    }

    public class TrailRenderer : Renderer { public float time; }

    public class ParticleEmitter : Component
    {
        public bool emit;
        internal override void CopyFrom(Component source, Func<object, object> map) => emit = ((ParticleEmitter)source).emit;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
        internal override void CopyFrom(Component source, Func<object, object> map)
        {
            base.CopyFrom(source, map);
            (text, material) = (((GUIText)source).text, new Material(((GUIText)source).material));
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour { public RenderMode renderMode; public Camera worldCamera; }

    /// <summary>Keeps the name of each clip played; nothing moves.</summary>
    public class Animation : Behaviour
    {
        public readonly List<string> Played = new List<string>();
        public bool isPlaying { get; private set; }
        public bool Play() => Play("default");
        /// <summary>
        /// Any clip name counts as played and true is returned, unlike Unity, which returns false
        /// when the clip cannot be played.
        /// </summary>
        public bool Play(string clip) { Played.Add(clip); isPlaying = true; return true; }
        public void Stop() => isPlaying = false;
        public void Rewind() { }
    }

    public class AudioClip { public string name = "clip"; public float length = 1; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        float until = -1;
        public int PlayCount { get; private set; }
        public bool isPlaying => Time.time < until;
        /// <summary>
        /// The play time is the clip length measured in Time.time, so timeScale stretches it and
        /// pitch is ignored, unlike Unity, where sound runs in real time whatever the timeScale and
        /// pitch changes how long it lasts.
        /// </summary>
        public void Play() { PlayCount++; until = loop ? float.MaxValue : Time.time + (clip?.length ?? 0); }
        public void Stop() => until = -1;
        internal override void CopyFrom(Component source, Func<object, object> map)
        {
            var a = (AudioSource)source;
            (enabled, clip, volume, pitch, loop) = (a.enabled, a.clip, a.volume, a.pitch, a.loop);
        }
    }

    public enum FFTWindow { Triangle }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
        /// <summary>Silence: nothing is played, so every band is zero.</summary>
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }

    /// <summary>Editor drawing; nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }
}
