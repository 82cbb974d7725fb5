// The host's part, not Unity's API: what the Unity player does around the scripts (builds scene objects, runs frames, feeds input).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static string prefsFile = Environment.GetEnvironmentVariable("SNIPER_PREFS") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "sniper-game", "playerprefs.json");

		/// <summary>Where PlayerPrefs.Save writes and the next run reads; setting it reloads the prefs from there.</summary>
		public static string PrefsFile { get => prefsFile; set { prefsFile = value; PlayerPrefs.Reload(); } }
		/// <summary>Where Resources.Load looks for Resources/ folders.</summary>
		public static string AssetsPath = Directory.GetCurrentDirectory();

		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;
		/// <summary>Exceptions the scripts threw; as in Unity, each is logged and play goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Empties the world for a fresh start: objects, invokes, time, timeScale 1, input, sceneLoaded handlers.</summary>
		public static void Reset (string sceneName = "Scene")
		{
			Engine.Reset(sceneName);
			SceneManagement.SceneManager.ClearLoaded();
			Physics.touching.Clear();
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Input.Reset();
			GUI.click = null;
			Screen.width = 1920; Screen.height = 1080;
			OpenedUrls.Clear(); QuitRequested = false; Errors.Clear();
		}

		/// <summary>One frame in Unity's order.</summary>
		public static void Frame (float deltaTime = 1f / 60) => Engine.Frame(deltaTime);

		/// <summary>Runs frames until that many seconds have passed (in frames of deltaTime).</summary>
		public static void Run (float seconds, float deltaTime = 1f / 60)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Engine.Frame(deltaTime);
		}

		/// <summary>
		/// Builds a scene object as a scene file would: a GameObject with component T whose unassigned public
		/// reference fields hold plain placeholders. setup runs before the object is activated (Awake/OnEnable).
		/// </summary>
		public static T Spawn<T> (string name = null, Action<T> setup = null, bool active = true) where T : Component
		{
			var go = new GameObject(name ?? typeof(T).Name);
			go.activeSelfValue = false;
			T component = go.AddComponent<T>();
			foreach (Component c in go.components) Fill(c);
			setup?.Invoke(component);
			if (active) go.SetActive(true);
			return component;
		}

		/// <summary>A prefab: an object outside the scene that is never awake and only cloned by Instantiate.</summary>
		public static GameObject Prefab (string name)
		{
			return new GameObject(name) { isAsset = true };
		}

		static void Fill (Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.DeclaringType.Assembly == typeof(Host).Assembly && !typeof(MonoBehaviour).IsAssignableFrom(f.DeclaringType)) continue;
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				object value = null;
				if (t == typeof(GameObject)) value = new GameObject(f.Name);
				else if (t == typeof(Transform)) value = new GameObject(f.Name).transform;
				else if (typeof(Component).IsAssignableFrom(t)) value = new GameObject(f.Name).AddComponent(t);
				else if (typeof(Object).IsAssignableFrom(t)) { var asset = (Object)Activator.CreateInstance(t); asset.name = f.Name; value = asset; }
				else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
				else if (t == typeof(string)) value = "";
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null) value = Activator.CreateInstance(t);
				if (value != null) f.SetValue(c, value);
			}
		}

		// Input, as the player gives it.
		public static void PressKey (KeyCode key) => Input.nextDown.Add(key);
		public static void ReleaseKey (KeyCode key) => Input.nextUp.Add(key);
		public static void SetButton (string buttonName, bool held) { if (held) Input.buttons.Add(buttonName); else Input.buttons.Remove(buttonName); }
		public static void SetAxis (string axisName, float value) => Input.axes[axisName] = value;
		public static void SetJoystickNames (params string[] names) => Input.joysticks = names;
		/// <summary>Gives the machine a gyroscope turning at rotationRate (radians per second); by default it has none.</summary>
		public static void SetGyroscope (Vector3 rotationRate) { SystemInfo.supportsGyroscope = true; Input.gyro.rotationRateUnbiased = rotationRate; }
		/// <summary>The mouse (the touch), in screen pixels from the bottom-left corner.</summary>
		public static void SetMouse (Vector2 position) => Input.mouse = position;
		public static void MouseDown () { Input.mouseHeld = true; Input.nextMouseDown = true; }
		public static void MouseUp () { Input.mouseHeld = false; Input.nextMouseUp = true; }
		/// <summary>A click at a GUI point (top-left origin) for the next frame's OnGUI pass.</summary>
		public static void Click (Vector2 guiPoint) => GUI.click = guiPoint;
		public static void SetScreen (int width, int height) { Screen.width = width; Screen.height = height; }
	}
}
