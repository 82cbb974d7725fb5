// Stand-in for the Unity engine: animation, audio, camera, light, rendering assets and immediate-mode GUI.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		public string name { get; internal set; }
		public float time;
		public float speed = 1;
		public WrapMode wrapMode;
		public float length => clip != null ? clip.length : 1;
		public float normalizedTime { get => time / length; set => time = value * length; }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

		internal override void Cloned ()
		{
			clips = new Dictionary<string, AnimationClip>(clips);
			states = new Dictionary<string, AnimationState>();
		}

		public void AddClip (AnimationClip clip, string newName) => clips[newName] = clip;

		/// <summary>Created on first use for any name; the length comes from an added clip of that name, else 1 s.</summary>
		public AnimationState this[string name] {
			get {
				// Unity's indexer gives null for a name with no clip, but this stub makes a state
				// for any name.
				if (!states.TryGetValue(name, out AnimationState s)) {
					clips.TryGetValue(name, out AnimationClip clip);
					states[name] = s = new AnimationState { name = name, clip = clip };
				}
				return s;
			}
		}

		public bool Play (string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			// Unity's Play returns false when no clip has that name and stops only the same layer
			// (or all, with StopAll). This stub plays any name, always returns true and stops
			// every other state whatever mode says.
			AnimationState s = this[animation];
			foreach (AnimationState other in states.Values)
				if (other != s) { other.playing = false; other.time = 0; }
			s.playing = true;
			return true;
		}
		/// <summary>
		/// Unity blends over fadeLength; here the switch is instant.
		/// </summary>
		public void CrossFade (string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
		public bool IsPlaying (string name) => states.TryGetValue(name, out AnimationState s) && s.playing;

		/// <summary>Advances playing states by deltaTime × speed, each ending by its wrap mode.</summary>
		internal void Step ()
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.time < s.length) continue;
				WrapMode wrap = s.wrapMode != WrapMode.Default ? s.wrapMode : s.clip != null ? s.clip.wrapMode : WrapMode.Default;
				if (wrap == WrapMode.ClampForever) s.time = s.length;
				else if (wrap != WrapMode.Loop && wrap != WrapMode.PingPong) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		/// <summary>Every clip played with PlayOneShot and its volume scale, for the host to read.</summary>
		public List<(AudioClip clip, float volumeScale)> played = new List<(AudioClip, float)>();
		internal override void Cloned () { played = new List<(AudioClip, float)>(); }
		/// <summary>
		/// Unity plays the clip; this stub only records it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material materialValue;
		internal override void Cloned () { materialValue = null; }
		public Material material { get => materialValue ??= new Material { name = name }; set => materialValue = value; }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	/// <summary>Immediate mode: a button is true once when the host's click falls inside it during an OnGUI pass.</summary>
	public static class GUI
	{
		internal static Vector2? click;
		internal static void EndPass () => click = null;
		public static GUISkin skin { get; set; } = new GUISkin();
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (click is Vector2 p && position.Contains(p)) { click = null; return true; }
			return false;
		}
		/// <summary>
		/// Unity draws these; here nothing is drawn.
		/// </summary>
		public static void Label (Rect position, string text) { }
		public static void DrawTexture (Rect position, Texture image) { }
	}
}
