// Stand-in for Unity's camera, audio, legacy animation, particles, renderers and materials. Nothing is drawn
// or heard: each keeps its state (playing, time, speed, clip, enabled, material) so that the game's checks
// read back what it set. Missing art is blank: a clip that no one described has length 0 and ends at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, fieldOfView = 60, depth, nearClipPlane = 0.3f, farClipPlane = 1000;
		public bool orthographic = true;
		public int cullingMask = -1;
		public Color backgroundColor;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			// Always projects orthographically from orthographicSize, even when orthographic is
			// false, unlike Unity, which uses fieldOfView for a perspective camera.
			float h = orthographicSize;
			return transform.position + transform.right * ((v.x - 0.5f) * 2 * h * aspect) + transform.up * ((v.y - 0.5f) * 2 * h) + transform.forward * v.z;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float h = orthographicSize;
			return new Vector3(Vector3.Dot(d, transform.right) / (2 * h * aspect) + 0.5f, Vector3.Dot(d, transform.up) / (2 * h) + 0.5f, Vector3.Dot(d, transform.forward));
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward); }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip() { Resources.assets.Add(new WeakReference<Object>(this)); }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause;
		public float panLevel = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		/// <summary>Seconds played of the current clip; the count of one-shots, for a test to read.</summary>
		public float time;
		public int oneShots;
		bool playing;

		public bool isPlaying { get { return playing && (loop || clip != null && time < clip.length); } }
		public void Play() { if (!IsRunning) return; playing = true; time = 0; }
		public void PlayDelayed(float delay) { Play(); time = -delay; }
		public void Stop() { playing = false; time = 0; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (IsRunning && c != null) oneShots++; }

		void Awake() { if (playOnAwake && clip != null) Play(); }
		void Update() { if (playing && (!AudioListener.pause || ignoreListenerPause)) time += Time.unscaledDeltaTime * pitch; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>A curve through its keys, straight between them and held before the first and after the last.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
		/// <summary>
		/// Keys are joined by straight lines and their tangents are ignored, unlike Unity's smooth
		/// curves; with no keys this throws, where Unity returns 0.
		/// </summary>
		public float Evaluate(float time)
		{
			int i = 0;
			while (i < keys.Length - 1 && keys[i + 1].time <= time) i++;
			if (i == keys.Length - 1 || time <= keys[i].time) return keys[i].value;
			return Mathf.Lerp(keys[i].value, keys[i + 1].value, (time - keys[i].time) / (keys[i + 1].time - keys[i].time));
		}
	}

	/// <summary>A clip: its length and wrap mode, and the curves that move transforms (localPosition.x, .y, .z).</summary>
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		readonly List<(string path, string property, AnimationCurve curve)> curves = new List<(string, string, AnimationCurve)>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add((relativePath, propertyName, curve));
			length = Math.Max(length, curve.keys.Last().time);
		}

		/// <summary>Puts the animated transforms where the curves have them at that time.</summary>
		internal void Sample(Transform root, float time)
		{
			foreach (var c in curves)
			{
				Transform t = c.path == "" ? root : root.Find(c.path);
				Vector3 p = t.localPosition;
				// Only localPosition is ever written, with the last letter of the property picking
				// the axis, so a curve set on scale or rotation moves the position instead.
				p["xyz".IndexOf(c.property[c.property.Length - 1])] = c.curve.Evaluate(time);
				t.localPosition = p;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time, weight = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 0; } }
		public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly List<string> queue = new List<string>();

		/// <summary>The named state; a clip no one described is blank (length 0).</summary>
		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a blank state here instead of giving null as Unity does,
				// so Play of an unknown name also returns true rather than false.
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name }, wrapMode = wrapMode };
				return s;
			}
		}
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; this[name].wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode; }

		public bool isPlaying { get { return states.Values.Any(Running); } }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && Running(s); }
		static bool Running(AnimationState s)
		{
			return s.enabled && (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong || s.wrapMode == WrapMode.ClampForever
				|| (s.speed >= 0 ? s.time < s.length : s.time > 0));
		}

		public bool Play()
		{
			if (clip == null) return false;
			if (!states.ContainsKey(clip.name)) AddClip(clip, clip.name);
			return Play(clip.name);
		}
		public bool Play(string name)
		{
			foreach (AnimationState o in states.Values) o.enabled = false;
			AnimationState s = this[name];
			s.enabled = true;
			if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) s.time = s.speed >= 0 ? 0 : s.length;
			return true;
		}
		public bool Play(string name, PlayMode mode) { return Play(name); }
		/// <summary>
		/// Cross-fades switch at once, ignoring fadeLength, with none of Unity's blending of
		/// weights.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || !isPlaying) Play(name); else queue.Add(name);
			return this[name];
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } queue.Clear(); }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) { s.enabled = false; s.time = 0; } }

		void Awake() { if (playAutomatically && clip != null) Play(); }
		void Update()
		{
			foreach (AnimationState s in states.Values.Where(x => x.enabled).ToList())
			{
				s.time += Time.deltaTime * s.speed;
				if (s.wrapMode == WrapMode.Loop && s.length > 0) s.time = Mathf.Repeat(s.time, s.length);
				s.clip.Sample(transform, Mathf.Clamp(s.time, 0, s.length));
				if (!Running(s) && s.wrapMode != WrapMode.ClampForever) { s.enabled = false; s.time = 0; }
			}
			if (queue.Count > 0 && !isPlaying) { string next = queue[0]; queue.RemoveAt(0); Play(next); }
		}
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public float duration = 5, time, emissionRate = 10;
		bool playing;

		public bool isPlaying { get { return playing && (loop || time < duration); } }
		public bool isStopped { get { return !isPlaying; } }
		public float startLifetime = 5;
		/// <summary>
		/// Play() starts only this system, unlike Unity, where it also plays the children.
		/// </summary>
		public void Play() { playing = true; time = 0; }
		public void Play(bool withChildren) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.Play(); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { time = 0; }

		void Awake() { if (playOnAwake) Play(); }
		void Update() { if (playing) time += Time.deltaTime; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture { }

	public class Shader : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Shader shader;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader) { this.shader = shader; Resources.assets.Add(new WeakReference<Object>(this)); }
		/// <summary>
		/// Copies only shader, color, main texture and name; texture offset, scale and colors set
		/// by name are not carried over, unlike Unity's copy of every property.
		/// </summary>
		public Material(Material source) : this(source.shader) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
		Material() : this((Shader)null) { }
		public void SetColor(string propertyName, Color c) { colors[propertyName] = c; if (propertyName == "_Color") color = c; }
		public Color GetColor(string propertyName) { return propertyName == "_Color" ? color : colors.TryGetValue(propertyName, out Color c) ? c : Color.clear; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public Material sharedMaterial;
		public int sortingOrder;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// True whenever enabled and active, not only when some camera sees it as in Unity.
		/// </summary>
		public bool isVisible { get { return m_Enabled && go.activeInHierarchy; } }
		/// <summary>The renderer's own material, made from the shared one on first use, as Unity does.</summary>
		public Material material
		{
			get { if (own == null) own = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); return own; }
			set { own = value; sharedMaterial = value; }
		}
		[SerializeField] Material own;
		public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
