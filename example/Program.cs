// The example: plays the game from the console. It starts at the language choice, then reads one
// command a line from standard input and, after each, prints the loaded scene, the texts on screen,
// the dialog line and the sounds played since the last command. Debug.Log goes to standard error.
//   click|hover|leave TEXT   the mouse on the object showing that text (or named so), then a frame
//   press KEY [SECONDS]      a key by its KeyCode name, for a frame or held;  mouse DX DY   for a frame
//   wait SECONDS             simulated time passes;  quit
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		bool loaded = false;
		foreach (var name in Engine.Scenes.Keys.ToList())
		{
			var build = Engine.Scenes[name];
			Engine.Scenes[name] = () => { build(); loaded = true; };
		}
		Engine.LoadLevel(Scenes.First);
		Engine.Frame();
		Show();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "") continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			loaded = false;
			try { Do(line); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("? " + e.Message); }
			// A scene that the command loaded gets its first frame (Awake, Start) before it is shown.
			if (loaded && !Engine.QuitRequested) Engine.Frame();
			Show();
		}
		if (Engine.QuitRequested) Console.WriteLine("(the game quit)");
	}

	static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "click": Mouse(rest, "OnMouseDown", Engine.Click); break;
			case "hover": Mouse(rest, "OnMouseEnter", Engine.Hover); break;
			case "leave": Mouse(rest, "OnMouseExit", Engine.Leave); break;
			case "press":
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				float seconds = words.Length > 2 ? Number(words[2]) : 0;
				if (seconds > 0) Engine.Hold(key, seconds); else Engine.Press(key);
				Engine.Run(seconds);
				break;
			case "mouse":
				Engine.Axis("Mouse X", Number(words[1]));
				Engine.Axis("Mouse Y", Number(words[2]));
				Engine.Frame();
				break;
			case "wait": Engine.Run(Number(words[1])); break;
			default: Console.WriteLine("? unknown command"); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Sends the message to the live object showing that text or named so (not a black shadow copy) that handles it, then runs a frame.</summary>
	static void Mouse(string text, string message, Action<GameObject> send)
	{
		var target = Engine.SceneObjects.FirstOrDefault(go => (go.name == text || go.guiText && go.guiText.text == text)
			&& !(go.guiText && IsBlack(go.guiText.color)) && Handles(go, message));
		if (target == null) { Console.WriteLine("? nothing there handles " + message); return; }
		send(target);
		Engine.Frame();
	}

	static bool Handles(GameObject go, string message)
	{
		return go.GetComponentsInChildren(typeof(MonoBehaviour)).Any(c => c.gameObject == go
			&& c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == message));
	}

	static bool IsBlack(Color c) { return c.r == 0 && c.g == 0 && c.b == 0; }

	static void Show()
	{
		var texts = Engine.SceneObjects.Where(go => go.guiText && go.guiText.text != "" && !IsBlack(go.guiText.color))
			.Select(go => Plain(go.guiText.text));
		var dialog = Menus.Holder[0] && Menus.Holder[0].guiText ? Plain(Menus.Holder[0].guiText.text) : "";
		Console.WriteLine("  scene:  " + Application.loadedLevelName);
		Console.WriteLine("  texts:  " + string.Join(" | ", texts));
		Console.WriteLine("  dialog: " + dialog);
		Console.WriteLine("  sounds: " + string.Join(", ", Engine.SoundsPlayed));
		Engine.SoundsPlayed.Clear();
	}

	/// <summary>The text on one line without rich-text tags, cut to 60 characters.</summary>
	static string Plain(string text)
	{
		text = Regex.Replace(Regex.Replace(text, "<[^>]*>", ""), @"\s+", " ").Trim();
		return text.Length > 60 ? text.Substring(0, 57) + "..." : text;
	}
}
