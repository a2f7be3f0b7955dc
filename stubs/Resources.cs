// Stand-in for Unity 4's Resources.Load: reads the project's Resources/ folder copied beside the
// build. A .prefab is a plain-text view (one object a line: "Name tag=T: Component key=value; ...",
// children indented) read into a template GameObject that is not in the scene; a .png is a
// Texture2D and a .wav an AudioClip, named by their path. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static void Forget() { loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>The same object for the same path every time; null where no file is.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			// Only the first file found, in the order .prefab, .png, .wav, is read and cached for
			// a path. Asking for a type that only a later file would match therefore gives null,
			// while Unity picks among same-named assets by the requested type.
			if (!loaded.TryGetValue(path, out found))
			{
				string file = Path.Combine(Engine.ResourcesPath, path);
				if (File.Exists(file + ".prefab")) found = ReadPrefab(File.ReadAllLines(file + ".prefab"));
				else if (File.Exists(file + ".png")) found = new Texture2D { name = path };
				else if (File.Exists(file + ".wav")) found = new AudioClip { name = path };
				if (found == null) return null;
				loaded[path] = found;
			}
			return systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}

		static GameObject ReadPrefab(string[] lines)
		{
			GameObject root = null;
			var open = new List<(int indent, GameObject go)>();
			foreach (var line in lines.Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")))
			{
				int indent = line.Length - line.TrimStart().Length;
				string text = line.Trim();
				int colon = text.IndexOf(':');
				string[] head = text.Substring(0, colon).Split(' ');
				var go = new GameObject(head[0], true);
				foreach (var h in head.Skip(1).Where(h => h.StartsWith("tag="))) go.tag = h.Substring(4);
				foreach (var part in text.Substring(colon + 1).Split(';').Select(p => p.Trim()).Where(p => p.Length > 0))
					AddComponent(go, part);
				open.RemoveAll(o => o.indent >= indent);
				if (open.Count > 0) go.transform.AttachTo(open[open.Count - 1].go.transform);
				else root = go;
				open.Add((indent, go));
			}
			return root;
		}

		static void AddComponent(GameObject go, string spec)
		{
			var words = Regex.Matches(spec, "\"[^\"]*\"|[^ ]+").Cast<Match>().Select(m => m.Value).ToList();
			var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == words[0] && typeof(Component).IsAssignableFrom(t));
			var c = go.GetComponent(type) ?? go.AddComponent(type);
			foreach (var word in words.Skip(1))
			{
				int eq = word.IndexOf('=');
				string key = word.Substring(0, eq), value = word.Substring(eq + 1).Trim('"');
				var field = type.GetField(key, BindingFlags.Public | BindingFlags.Instance);
				if (field != null) { field.SetValue(c, Parse(value, field.FieldType)); continue; }
				var property = type.GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
				property.SetValue(c, Parse(value, property.PropertyType));
			}
		}

		static object Parse(string value, Type type)
		{
			float[] n = value.Split(',').Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
			if (type == typeof(string)) return value;
			if (type == typeof(bool)) return value == "true";
			if (type == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return n[0];
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
			if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
			if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
			if (type == typeof(AnimationClip))
			{
				string[] clip = value.Split(':');
				return new AnimationClip { name = clip[0], length = float.Parse(clip[1], CultureInfo.InvariantCulture) };
			}
			return Load(value, type);
		}
	}
}
