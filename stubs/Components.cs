// Stand-in for Unity's rendering, camera, sound and animation components. Nothing is drawn or heard: sprites are
// blank placeholders with a size, sounds last their clip's length, animator clips end with their event.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size;
        public Sprite(string name, Vector2 size) { this.name = name; this.size = size; }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain Renderer gives a zero-size box here, unlike Unity, which gives the world-space
        /// bounds of what it draws.
        /// </summary>
        public virtual Bounds bounds => new Bounds(Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var size = sprite == null ? Vector2.zero : sprite.size;
                return new Bounds(new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => Screen.width / (float)Screen.height;

        static Camera _main;
        public static Camera main
        {
            get
            {
                if (_main == null || !_main.gameObject.activeInHierarchy || _main.tag != "MainCamera")
                    _main = Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                        .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
                return _main;
            }
        }

        /// <summary>
        /// The mapping is always orthographic and ignores the camera's rotation, unlike Unity,
        /// which also handles perspective cameras.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool playOnAwake;
        void OnEnable() { if (playOnAwake) Play(); }
        float _end = -1;
        public bool isPlaying => Time.time < _end;
        public void Play() { _end = Time.time + (clip == null ? 0 : clip.length); Debug.Log("Sound " + (clip == null ? "none" : clip.name)); }
        /// <summary>
        /// Pause only ends isPlaying; unlike Unity, no position is kept, so a later Play starts
        /// from the beginning.
        /// </summary>
        public void Pause() => _end = -1;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Both methods do nothing in this stub, unlike Unity, which advances or emits particles.
        /// </summary>
        public void Simulate(float t) { }
        public void Play() { }
    }

    /// <summary>A clip the scene gives an Animator: it starts by default when the object is enabled, on Play(Name),
    /// or when the bool parameter Bool is set to Value, and after Length seconds it sends Event to the object's scripts.</summary>
    [Serializable]
    public class AnimationClip
    {
        public string Name = "", Event = "", Bool = "";
        public float Length;
        public bool Value, Default;
    }

    public class Animator : MonoBehaviour
    {
        public float speed = 1;
        public List<AnimationClip> Clips = new List<AnimationClip>();
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        AnimationClip _playing;
        float _left;

        void OnEnable() { var d = Clips.FirstOrDefault(c => c.Default); if (d != null) Enter(d); }
        void Enter(AnimationClip clip) { _playing = clip; _left = clip.Length; }

        public void Play(string stateName)
        {
            var clip = Clips.FirstOrDefault(c => c.Name == stateName);
            if (clip != null) Enter(clip); else _playing = null;
        }
        public bool GetBool(string name) => _bools.TryGetValue(name, out var v) && v;
        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
            var clip = Clips.FirstOrDefault(c => c.Bool == name && c.Value == value);
            if (clip != null) Enter(clip);
        }
        public void SetInteger(string name, int value) => _ints[name] = value;

        void Update()
        {
            if (_playing == null) return;
            _left -= Time.deltaTime * speed;
            if (_left > 0) return;
            var ended = _playing;
            _playing = null;
            if (ended.Event != "") Engine.SendMessage(gameObject, ended.Event);
        }
    }
}
