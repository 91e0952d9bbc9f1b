// Stand-in for Unity's engine (UnityEngine): audio, animator, camera, textures, sprites, renderers, particles, colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop, playOnAwake = true;
        bool playing;
        internal bool woke;
        internal override void Cloned() => woke = false;
        double end;
        public bool isPlaying => playing && (loop || clip == null || clip.length <= 0 || Host.time < end);
        bool Audible => isActiveAndEnabled && !mute;
        public void Play()
        {
            if (!Audible || clip == null) return;
            playing = true; end = Host.time + clip.length;
            if (volume > 0) Host.sounds.Add(clip.name);
        }
        public void PlayOneShot(AudioClip c, float volumeScale = 1)
        {
            if (Audible && c != null && volume * volumeScale > 0) Host.sounds.Add(c.name);
        }
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        /// <summary>
        /// Pause keeps no playback position: UnPause leaves the old end time in place, so time
        /// spent paused counts against the clip, while Unity resumes from where it paused.
        /// </summary>
        public void UnPause() { if (clip != null) playing = true; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        internal override void Cloned() => p = new Dictionary<string, object>(p);
        public void SetBool(string name, bool value) => p[name] = value;
        public bool GetBool(string name) => p.TryGetValue(name, out var v) && v is bool b && b;
    }

    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public DepthTextureMode depthTextureMode;
        /// <summary>
        /// This also accepts an active object named "Main Camera" that lacks the tag; Unity's
        /// Camera.main matches only the MainCamera tag.
        /// </summary>
        public static Camera main => Host.objs.Where(g => g.activeInHierarchy && (g.tag == "MainCamera" || g.name == "Main Camera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Texture : Object { public int width { get; protected set; } public int height { get; protected set; } }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data)
        {
            // Only the PNG signature is checked, and only width and height are read from the
            // header, so no pixels are decoded; Unity's LoadImage also accepts JPG data.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') { width = height = 8; return false; }
            int N(int i) => data[i] << 24 | data[i + 1] << 16 | data[i + 2] << 8 | data[i + 3];
            width = N(16); height = N(20);
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name ?? "" };
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material m;
        public bool enabled = true;
        public Material material { get => m ?? (m = new Material()); set => m = value; }
        internal override void Cloned() { if (m != null) m = new Material { color = m.color, name = m.name }; }
    }
    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
