// Stand-in for Unity's Time, Input, Screen, Application, PlayerPrefs, Debug, Handheld, Resources and GUI:
// the host sets the input and the system facts; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Clocks, input, screen and application facts are static state that the host fills in.
	/// BeginFrame advances the clocks once per frame, and Input.EndFrame clears presses, axes and
	/// touches, so anything set between those two calls is seen for one frame only.
	/// </summary>
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeScale = 1, maximumDeltaTime = 0.3333333f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = levelLoadTime = 0; timeScale = 1; frameCount = 0; }
		internal static void BeginFrame(float unscaled)
		{
			frameCount++;
			unscaledDeltaTime = unscaled;
			realtimeSinceStartup += unscaled;
			deltaTime = Math.Min(unscaled, maximumDeltaTime) * timeScale;
			time += deltaTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId, tapCount;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		A = 97, D = 100, P = 112, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, PageUp = 280, PageDown = 281
	}

	/// <summary>The host sets what the player does for the next frame; presses last one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		static Touch[] current = new Touch[0];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool simulateMouseWithTouches = true;

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		/// <summary>
		/// An axis that was never set reads 0 here; Unity throws for an axis name that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }
		public static void ReleaseKey(KeyCode key) { held.Remove(key); up.Add(key); }
		public static void SetTouches(params Touch[] t) { current = t; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed && !mouse[button]) mouseDown[button] = true;
			if (!pressed && mouse[button]) mouseUp[button] = true;
			mouse[button] = pressed;
		}

		internal static void EndFrame()
		{
			down.Clear(); up.Clear(); axes.Clear();
			Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
			current = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English, Polish, German, French, Spanish, Italian, Russian, Portuguese, Japanese, Chinese, Korean, Unknown }

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone;
		public float progress;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }	// the service stand-ins are local
		public static int levelCount { get { return Engine.scenes.Count; } }

		/// <summary>The scene changes at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = Engine.SceneName(name) ?? Engine.pendingScene; }
		public static void LoadLevel(int index) { Engine.pendingScene = Engine.SceneName(index) ?? Engine.pendingScene; }
		public static AsyncOperation LoadLevelAsync(string name) { return LoadAsync(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadAsync(index); }
		static AsyncOperation LoadAsync(object level)
		{
			AsyncOperation op = new AsyncOperation { scene = Engine.SceneName(level), progress = 0.9f };
			if (op.scene != null) Engine.pendingAsync = op;
			return op;
		}
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
		public static void Quit() { PlayerPrefs.Save(); Engine.quitRequested = true; Debug.Log("[Quit]"); }
	}

	/// <summary>A key/value file in the working folder, read at first use, written on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(path)) return values;
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					values[key] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
				return values;
			}
		}

		/// <summary>Forgets what was read, so the next use reads the file again (a new run of the program).</summary>
		public static void Reload() { values = null; }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(p =>
				(p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;
		/// <summary>Where the log goes; the host prints it.</summary>
		public static Action<string> logger = Console.WriteLine;
		public static void Log(object message) { logger(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		/// <summary>
		/// The context is ignored here; Unity uses it to point at the object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogException(Exception e) { Log("Exception: " + e); }
		/// <summary>
		/// The Draw methods do nothing here; Unity draws the lines in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		/// <summary>
		/// Only logs the path and returns at once; Unity plays the movie full screen.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("[PlayFullScreenMovie] " + path);
		}
	}

	public static class Resources
	{
		internal static readonly List<WeakReference<Object>> assets = new List<WeakReference<Object>>();

		/// <summary>Every live object of the type: scene objects, inactive ones too, and assets such as materials.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = Engine.AllObjects(type, true);
			foreach (var w in assets) if (w.TryGetTarget(out Object o) && o && type.IsInstanceOfType(o)) found.Add(o);
			return Object.TypedArray(type, found);
		}
	}

	public static class GUI
	{
		/// <summary>No immediate-mode GUI is drawn here, so no such button is ever clicked.</summary>
		public static bool Button(Rect position, string text) { return false; }
	}
}
