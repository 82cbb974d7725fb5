// Stand-in for the Unity engine: time, application, scenes, player prefs, input, screen, logging and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }
	public struct Scene { public string name { get; internal set; } }

	public static class SceneManager
	{
		/// <summary>Raised after a scene switch; the host builds what that scene holds.</summary>
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded (Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
		internal static void ClearLoaded () => sceneLoaded = null;
		public static Scene GetActiveScene () => new Scene { name = Engine.sceneName };
		public static void LoadScene (string sceneName) => Engine.pendingScene = sceneName;
		public static AsyncOperation LoadSceneAsync (string sceneName) => Application.LoadLevelAsync(sceneName);
	}
}

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Scales game time; 0 freezes deltaTime and Invoke timers.</summary>
		public static float timeScale { get; set; } = 1;
	}

	public class AsyncOperation
	{
		internal string sceneName;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }
	public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		/// <summary>
		/// Taken from the operating system running the code, so it never gives Android, while Unity
		/// reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform =>
			RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
			RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		/// <summary>Follows the machine's culture.</summary>
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? "Chinese" : new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName => Engine.sceneName;
		public static void LoadLevel (string name) => Engine.pendingScene = name;
		public static AsyncOperation LoadLevelAsync (string name)
		{
			var op = new AsyncOperation { sceneName = name };
			Engine.loads.Add(op);
			return op;
		}
		/// <summary>
		/// Only records the URL in Host.OpenedUrls; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL (string url) => Host.OpenedUrls.Add(url);
		/// <summary>
		/// Only sets Host.QuitRequested; Unity's Quit shuts the player down.
		/// </summary>
		public static void Quit () => Host.QuitRequested = true;
	}

	/// <summary>Values live in memory; Save writes them to Host.PrefsFile, which the next run reads.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values => values ??= Load();

		internal static Dictionary<string, object> Load ()
		{
			var d = new Dictionary<string, object>();
			if (!File.Exists(Host.PrefsFile)) return d;
			foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Host.PrefsFile))) {
				string kind = p.Value[0].GetString();
				d[p.Key] = kind == "int" ? p.Value[1].GetInt32() : kind == "float" ? p.Value[1].GetSingle() : (object)p.Value[1].GetString();
			}
			return d;
		}
		internal static void Reload () => values = null;

		public static void Save ()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.PrefsFile)));
			var d = Values.ToDictionary(p => p.Key, p => new object[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", p.Value });
			File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(d));
		}
		public static bool HasKey (string key) => Values.ContainsKey(key);
		public static void DeleteAll () => Values.Clear();
		public static void SetInt (string key, int value) => Values[key] = value;
		public static void SetFloat (string key, float value) => Values[key] = value;
		public static void SetString (string key, string value) => Values[key] = value;
		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString (string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
	}

	public enum KeyCode { Escape, C, X, Z }

	public class Gyroscope
	{
		/// <summary>Radians per second, as the host gives it; still by default.</summary>
		public Vector3 rotationRateUnbiased { get; internal set; }
		public bool enabled { get; set; }
	}

	/// <summary>What the host feeds: keys, buttons, axes, joysticks and the mouse (the touch on this host).</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		internal static HashSet<string> buttons = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string[] joysticks = new string[0];
		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseDown, mouseUp, nextMouseDown, nextMouseUp;

		internal static void BeginFrame ()
		{
			(down, nextDown) = (nextDown, down); nextDown.Clear();
			(up, nextUp) = (nextUp, up); nextUp.Clear();
			mouseDown = nextMouseDown; mouseUp = nextMouseUp; nextMouseDown = nextMouseUp = false;
		}
		internal static void EndFrame () { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
		internal static void Reset ()
		{
			down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); buttons.Clear(); axes.Clear();
			joysticks = new string[0]; gyro.rotationRateUnbiased = Vector3.zero; SystemInfo.supportsGyroscope = false; mouse = Vector3.zero; mouseHeld = mouseDown = mouseUp = nextMouseDown = nextMouseUp = false;
		}

		public static bool GetKeyDown (KeyCode key) => down.Contains(key);
		public static bool GetKeyUp (KeyCode key) => up.Contains(key);
		public static bool GetButton (string buttonName) => buttons.Contains(buttonName);
		public static float GetAxisRaw (string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static string[] GetJoystickNames () => joysticks;
		public static Vector3 mousePosition => mouse;
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub, here and in the two calls below; Unity
		/// also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseUp;
		public static Gyroscope gyro { get; } = new Gyroscope();
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 unless the host sets it, where Unity reports the real window size.
		/// </summary>
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
		public static bool lockCursor { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		/// <summary>False unless the host gives the machine a gyroscope.</summary>
		public static bool supportsGyroscope { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
		public static void LogError (object message) => Console.Error.WriteLine(message);
		public static void LogException (Exception exception) => Console.Error.WriteLine(exception);
		/// <summary>
		/// Both DrawLine overloads and DrawRay do nothing here; in Unity they draw debug lines in
		/// the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>A file under a Resources/ folder below Host.AssetsPath, as a blank texture named after it.</summary>
		public static Object Load (string path)
		{
			if (!Directory.Exists(Host.AssetsPath)) return null;
			foreach (string dir in Directory.EnumerateDirectories(Host.AssetsPath, "Resources", SearchOption.AllDirectories)) {
				string full = Path.Combine(dir, path);
				string folder = Path.GetDirectoryName(full);
				if (Directory.Exists(folder) && Directory.EnumerateFiles(folder, Path.GetFileName(full) + ".*").Any())
					return new Texture2D { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public static class RenderSettings
	{
		/// <summary>The same value as ambientSkyColor, as in Unity.</summary>
		public static Color ambientLight { get => ambientSkyColor; set => ambientSkyColor = value; }
		public static Color ambientSkyColor { get; set; }
		public static Material skybox { get; set; }
	}
}
