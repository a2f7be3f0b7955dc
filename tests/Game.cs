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

	/// <summary>Starts the level, runs its first frame and gives the player these items.</summary>
	public static void Map(string level = "Parking", params int[] items)
	{
		Start(level);
		Engine.Frame();
		foreach (var id in items) Menus.AddItem(id);
	}

	/// <summary>Puts an object on the camera's line of sight, this far ahead.</summary>
	public static T InSight<T>(GameObject go, float distance = 1.5f) where T : Component
	{
		var cam = Camera.main.transform;
		go.transform.position = cam.position + cam.forward * distance;
		if (!go.collider) go.AddComponent<BoxCollider>();
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>A new object with this tag and component T, in sight.</summary>
	public static T Spot<T>(string tag = "Examinable", float distance = 1.5f) where T : Component
	{
		return InSight<T>(new GameObject(typeof(T).Name) { tag = tag }, distance);
	}

	/// <summary>A trigger box at (x, 1, z).</summary>
	public static GameObject Zone(float x, float z)
	{
		var go = new GameObject("Trigger");
		go.transform.position = new Vector3(x, 1, z);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>An empty object at (x, 0, z), as a place to go to.</summary>
	public static GameObject Mark(float x, float z) { return new GameObject("Mark") { transform = { position = new Vector3(x, 0, z) } }; }

	/// <summary>A teleport to (x, 0, z) that the player uses by looking at it.</summary>
	public static Teleport Portal(float x, float z)
	{
		var tp = new GameObject("Portal") { tag = "Examinable" }.AddComponent<Teleport>();
		tp.objetive = Mark(x, z); tp.fadeTime = 1;
		return tp;
	}

	public static Transform Player { get { return Camera.main.transform.parent; } }

	public static void Key(KeyCode key) { Engine.Press(key); Engine.Frame(); }

	/// <summary>Looks at the object, presses the key for a frame, then puts the object far out of sight.</summary>
	public static void Use(Component c, KeyCode key = KeyCode.E)
	{
		InSight<Transform>(c.gameObject);
		Key(key);
		c.transform.position = new Vector3(300, 0, 300);
	}

	/// <summary>Puts the item in hand as the player does: X opens the bar and steps to it, E closes it.</summary>
	public static void Hold(int item)
	{
		if (!Menus.CheckAvailable(new[] { item })) Menus.AddItem(item);
		Key(KeyCode.X);
		while (Menus.Inventory[Menus.curInvSlot] != item) Key(KeyCode.X);
		Key(KeyCode.E);
		Engine.Run(0.3f);
	}

	/// <summary>Puts the item in hand and uses it (Q) on what is in sight.</summary>
	public static void UseItem(int item) { Hold(item); Key(KeyCode.Q); }

	/// <summary>The player's dialog line once it has typed.</summary>
	public static string Said(float seconds = 1.2f)
	{
		Engine.Run(seconds);
		return Menus.Holder[0] ? Menus.Holder[0].guiText.text : null;
	}

	/// <summary>The newest live object named so or showing this text; a black shadow copy only if nothing else is.</summary>
	public static GameObject Find(string s)
	{
		var all = Engine.SceneObjects.Where(g => g.name == s || g.guiText && g.guiText.text == s).ToList();
		return all.LastOrDefault(g => !g.guiText || g.guiText.color.r + g.guiText.color.g + g.guiText.color.b > 0) ?? all.LastOrDefault();
	}

	public static int Count(string name) { return Engine.SceneObjects.Count(g => g.name == name); }

	/// <summary>A TV, not in sight, wired to two church gates of two leaves and a bar each.</summary>
	public static tv Tv(out GameObject[] gates)
	{
		gates = new[] { Gate(), Gate() };
		var set = new GameObject("TV") { tag = "Examinable" };
		set.AddComponent<AudioSource>();
		var t = set.AddComponent<tv>();
		t.screenObj = new GameObject("Screen");
		t.screenObj.AddComponent<MeshRenderer>();
		t.textObj = new GameObject("Digits").AddComponent<TextMesh>();
		t.churchGates = gates;
		return t;
	}

	public static GameObject Gate()
	{
		var gate = new GameObject("Gate");
		gate.AddComponent<ChurchGatePA>();
		foreach (var part in new[] { "LeafA", "LeafB", "Bar" }) new GameObject(part).transform.parent = gate.transform;
		gate.transform.GetChild(0).gameObject.AddComponent<ChurchGateSon>().aorB = true;
		gate.transform.GetChild(1).gameObject.AddComponent<ChurchGateSon>();
		gate.transform.GetChild(2).gameObject.AddComponent<cz>();
		return gate;
	}

	/// <summary>Clicks the TV remote's buttons, a frame each.</summary>
	public static void Remote(params string[] buttons)
	{
		foreach (var b in buttons) { Engine.Click(Find(b)); Engine.Frame(); }
	}
}
