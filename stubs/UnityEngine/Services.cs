// Stand-in for the engine's services (UnityEngine): Time, Input, Screen, Application, Debug, PlayerPrefs (kept in a file),
// Resources (loaded from Resources/) and TextAsset. Input is fed by the host (Player/) through the Host namespace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.Host;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Not smoothed here: it equals deltaTime, while Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Advanced only by the frame steps passed to Advance, not by a wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime = Engine.FrameTime;
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		internal static float levelLoadTime;
		internal static void Reset() { time = 0; deltaTime = 0; unscaledDeltaTime = 0; realtimeSinceStartup = 0; timeScale = 1f; frameCount = 0; levelLoadTime = 0; }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		LeftShift = 304, LeftControl = 306, Mouse0 = 323, Mouse1 = 324
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public float deltaTime;
		public int tapCount;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly Queue<Action> pending = new Queue<Action>();
		static bool mouseDown, mouseHeld, mouseUp;
		static GameObject mouseTarget;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Reset() { keysDown.Clear(); keysHeld.Clear(); keysUp.Clear(); pending.Clear(); mouseDown = mouseHeld = mouseUp = false; mouseTarget = null; }

		// A touch at a screen point: pressed this frame, released the next.
		public static void QueueTap(Vector2 point)
		{
			pending.Enqueue(() => { mousePosition = point; mouseDown = mouseHeld = true; });
			pending.Enqueue(() => { mouseHeld = false; mouseUp = true; });
		}
		// A key pressed for one frame.
		public static void QueueKey(KeyCode key)
		{
			pending.Enqueue(() => { keysDown.Add(key); keysHeld.Add(key); });
			pending.Enqueue(() => { keysHeld.Remove(key); keysUp.Add(key); });
		}
		public static bool Busy { get { return pending.Count > 0; } }

		internal static void BeginFrame() { if (pending.Count > 0) pending.Dequeue()(); }
		internal static void EndFrame() { keysDown.Clear(); keysUp.Clear(); mouseDown = mouseUp = false; }

		// OnMouseDown / OnMouseUp / OnMouseUpAsButton on the collider under the pointer, as the engine sends them.
		internal static void SendMouseEvents()
		{
			if (!mouseDown && !mouseUp) return;
			GameObject tmpHit = null;
			Camera tmpCamera = Camera.main;
			if (tmpCamera != null)
			{
				RaycastHit hit;
				if (Physics.Raycast(tmpCamera.ScreenPointToRay(mousePosition), out hit)) tmpHit = hit.collider.gameObject;
				else
				{
					Collider2D c = Physics2D.OverlapPoint(tmpCamera.ScreenToWorldPoint(mousePosition));
					if (c != null) tmpHit = c.gameObject;
				}
			}
			if (mouseDown)
			{
				mouseTarget = tmpHit;
				if (tmpHit != null) tmpHit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			else if (mouseTarget != null)
			{
				GameObject tmpTarget = mouseTarget;
				mouseTarget = null;
				tmpTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (tmpTarget == tmpHit) tmpTarget.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static Event GuiEvent()
		{
			Event e = new Event { mousePosition = mousePosition };
			foreach (KeyCode k in keysDown) { e.type = EventType.keyDown; e.keyCode = k; }
			if (mouseDown) e.type = EventType.MouseDown;
			return e;
		}

		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKey(KeyCode k) { return keysHeld.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
		/// <summary>
		/// Only button 0 ever reports here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
		// By name, as the engine's input manager takes it: "mouse 0" is the left button, others name a KeyCode.
		public static bool GetKeyDown(string name) { return name == "mouse 0" ? mouseDown : keysDown.Contains(KeyByName(name)); }
		public static bool GetKeyUp(string name) { return name == "mouse 0" ? mouseUp : keysUp.Contains(KeyByName(name)); }
		static KeyCode KeyByName(string name) { KeyCode k; return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }
		/// <summary>
		/// Only Fire1 (left button) and Jump (Space) are known; any other name gives false.
		/// </summary>
		public static bool GetButtonDown(string name) { return name == "Fire1" ? mouseDown : name == "Jump" && keysDown.Contains(KeyCode.Space); }
		public static int touchCount { get { return mouseDown || mouseHeld || mouseUp ? 1 : 0; } }
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
		/// <summary>
		/// The index is ignored: every call describes the single pointer touch.
		/// </summary>
		public static Touch GetTouch(int i)
		{
			return new Touch { position = mousePosition, tapCount = 1, phase = mouseDown ? TouchPhase.Began : mouseUp ? TouchPhase.Ended : TouchPhase.Stationary };
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// A fixed size here, not the real display's.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public class AsyncOperation : YieldInstruction { public bool isDone = true; public float progress = 1f; }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		// $UNITY_PLATFORM names it (a RuntimePlatform name); LinuxPlayer by default.
		public static RuntimePlatform platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Environment.GetEnvironmentVariable("UNITY_PLATFORM") ?? "LinuxPlayer");
		public static bool quit;
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Count) Engine.RequestScene(Engine.scenes[index].Key);
			else Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
		}
		/// <summary>
		/// Only logs the address; nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.errors.Add(message + ""); Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Engine.errors.Add(e.ToString()); Console.WriteLine("Exception: " + e); }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}

	// Kept in the file named by $UNITY_PREFS (default: unity-prefs.json in the system temp folder).
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PREFS") ?? Path.Combine(Path.GetTempPath(), "unity-prefs.json"); } }

		internal static void Reload() { values = null; }
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}
		/// <summary>
		/// Every set rewrites the whole file at once, where Unity holds changes until Save or quit.
		/// </summary>
		static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public string text;
		/// <summary>
		/// Re-encodes the text as UTF-8, so a binary file read through Resources does not come back
		/// byte for byte as Unity's bytes does.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object o;
			if (Engine.resources.TryGetValue(path, out o) && type.IsInstanceOfType(o)) return o;
			string tmpDir = Path.Combine(Engine.resourcesFolder, Path.GetDirectoryName(path) ?? "");
			string tmpFile = Directory.Exists(tmpDir) ? Directory.GetFiles(tmpDir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (tmpFile == null) return null;
			string tmpExt = Path.GetExtension(tmpFile).ToLowerInvariant();
			if (tmpExt == ".png" || tmpExt == ".jpg")
			{
				Texture2D tmpTexture = new Texture2D(2, 2);
				tmpTexture.LoadImage(File.ReadAllBytes(tmpFile));
				o = tmpTexture;
			}
			else o = new TextAsset(File.ReadAllText(tmpFile));
			o.name = Path.GetFileName(path);
			if (!type.IsInstanceOfType(o)) return null;
			Engine.resources[path] = o;
			return o;
		}
	}
}

namespace UnityEngine
{
	public enum EventType { MouseDown = 0, MouseUp = 1, keyDown = 4, KeyDown = 4, keyUp = 5, KeyUp = 5, Repaint = 7, Layout = 8 }

	// The immediate-mode GUI event that OnGUI reads: a key pressed this frame, else a repaint.
	public class Event
	{
		public static Event current;
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public Vector2 mousePosition;
	}
}
