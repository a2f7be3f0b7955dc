using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Starts each test as a fresh run of the game: empty engine, no saved prefs, the scripts' statics as at launch.</summary>
public static class Game
{
	static readonly List<(FieldInfo field, object value)> launch = typeof(Menus).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object value) { return value is System.Array a ? a.Clone() : value; }

	public static void Start(string level = null, string lang = "en")
	{
		Engine.Reset();
		Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(Engine.PrefsPath);
		foreach (var (field, value) in launch) field.SetValue(null, Copy(value));
		Random.seed = 1;
		Scenes.Register();
		GlobalVariables.lang = lang;
		TextList.SetText();
		if (level != null) Engine.LoadLevel(level);
	}

	/// <summary>Puts an object on the camera's line of sight, this far ahead.</summary>
	public static T InSight<T>(GameObject go, float distance = 1.5f) where T : Component
	{
		var cam = Camera.main.transform;
		go.transform.position = cam.position + cam.forward * distance;
		if (!go.collider) go.AddComponent<BoxCollider>();
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}
}
