// Stand-in for Unity's engine: time, screen, input, platform, resources, saved preferences and
// the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>One pointer, which is both the mouse and a single touch, set by the host.</summary>
	public static class Input
	{
		static bool down;
		static Vector3 point;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static bool GetMouseButton(int button) { return down && button == 0; }
		public static Vector3 mousePosition { get { return point; } }
		public static int touchCount { get { return down ? 1 : 0; } }
		public static Touch[] touches { get { return down ? new[] { new Touch { position = point } } : new Touch[0]; } }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }

		/// <summary>Host side: press or drag the pointer at a screen point.</summary>
		public static void PointerDown(float x, float y) { down = true; point = new Vector3(x, y, 0); }
		/// <summary>Host side: lift the pointer where it is.</summary>
		public static void PointerUp() { down = false; }
		/// <summary>Host side: a key goes down and up within the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void EndFrame() { keys.Clear(); }

		internal static void Reset()
		{
			down = false;
			point = new Vector3();
			keys.Clear();
			acceleration = new Vector3();
		}
	}

	public static class iPhoneInput
	{
		public static Vector3 acceleration { get { return Input.acceleration; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, WindowsWebPlayer, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum TextAnchor { LowerCenter }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		public static void Quit() { Engine.quitting = true; }
	}

	public class TextAsset : Object
	{
		public string text;
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		/// <summary>A text file of that name, any extension, from the program's Resources folder.</summary>
		public static Object Load(string path, Type type = null)
		{
			if (type != null && !typeof(TextAsset).IsAssignableFrom(type)) return null;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				return new TextAsset { _name = Path.GetFileName(path), text = File.ReadAllText(file) };
			return null;
		}
	}

	/// <summary>Whole numbers kept in a file beside the program, so they last from run to run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file { get { return Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"); } }

		static Dictionary<string, int> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
				}
			return values;
		}

		public static int GetInt(string key) { return Values().TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Values()[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values())
				lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}

		/// <summary>Host side (tests): forgets every value, saved ones too.</summary>
		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
