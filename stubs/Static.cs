// Stand-in for Unity 4's static services (Application, PlayerPrefs, Screen, QualitySettings,
// RenderSettings, Debug, Input, Event, KeyCode): the members the scripts call, fed and read by the
// host through Engine. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Always LinuxPlayer here, whatever system runs the code; Unity reports the platform
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	/// <summary>Kept in a plain text file (Engine.PrefsPath), one "key, kind, value" line each.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(Engine.PrefsPath))
					foreach (var line in File.ReadAllLines(Engine.PrefsPath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
					}
				return values;
			}
		}
		internal static void Forget() { values = null; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void Save()
		{
			File.WriteAllLines(Engine.PrefsPath, Values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
		}
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool showCursor = true, lockCursor;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		/// <summary>
		/// The fullscreen argument is ignored and the size changes at once. Unity also applies
		/// fullscreen and switches resolution only when the frame has finished.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class QualitySettings
	{
		static int level = 1;
		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// applyExpensiveChanges is ignored, so only the index is stored; Unity uses it to decide
		/// whether costly changes such as anti-aliasing are applied now.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class RenderSettings
	{
		public static float fogDensity = 0.01f;
	}

	/// <summary>Logs go to standard error and to Engine.Log.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.Log.Add(line);
			Console.Error.WriteLine(line);
		}
		/// <summary>
		/// Errors pass through Log unmarked, so nothing tells them from plain messages; Unity logs
		/// them as errors.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public sealed class Event
	{
		public static Event current { get; internal set; }
		public bool isKey;
		public KeyCode keyCode;
	}

	/// <summary>Fed by the host for a frame: keys pressed or held, mouse buttons, axes.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(KeyFromName(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetButtonDown(string buttonName)
		{
			switch (buttonName)
			{
				case "Fire1": return down.Contains(KeyCode.Mouse0) || down.Contains(KeyCode.LeftControl);
				case "Fire2": return down.Contains(KeyCode.Mouse1) || down.Contains(KeyCode.LeftAlt);
				default: throw new ArgumentException("Input Button " + buttonName + " is not setup.");
			}
		}
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		/// <summary>Unity's key names: "q", "right", "return", "escape", "space", "1"…</summary>
		public static KeyCode KeyFromName(string name)
		{
			// Only these seven names, single digits and single letters are known here. Other names
			// Unity accepts, such as "left shift" or "f1", throw.
			switch (name)
			{
				case "right": return KeyCode.RightArrow;
				case "left": return KeyCode.LeftArrow;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "return": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
			}
			if (name.Length == 1 && char.IsDigit(name[0])) return (KeyCode)Enum.Parse(typeof(KeyCode), "Alpha" + name);
			if (name.Length == 1 && char.IsLetter(name[0])) return (KeyCode)Enum.Parse(typeof(KeyCode), name.ToUpperInvariant());
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public enum KeyCode
	{
		None, Backspace, Delete, Tab, Clear, Return, Pause, Escape, Space,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Exclaim, DoubleQuote, Hash, Dollar, Ampersand, Quote, LeftParen, RightParen, Asterisk, Plus,
		Comma, Minus, Period, Slash, Colon, Semicolon, Less, Equals, Greater, Question, At,
		LeftBracket, Backslash, RightBracket, Caret, Underscore, BackQuote,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Numlock, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand, RightApple, LeftCommand, LeftApple, LeftWindows, RightWindows, AltGr, Help, Print, SysReq, Break, Menu,
		Mouse0, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}
}
