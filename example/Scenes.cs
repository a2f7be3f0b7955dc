// The engine's part that Unity's scenes would play: builds each scene the scripts load by name,
// with only the objects its scripts need and their fields set as the scene would set them.
using System;
using UnityEngine;

public static class Scenes
{
	public const string First = "LanguageSelect";
	/// <summary>
	/// Every name here gets the same builder, Map(name), so the maps differ only in
	/// SaveGame.mapName and, for School alone, PlayerBegin.
	/// </summary>
	public static readonly string[] Maps = { "School", "Sewers", "City", "Parking", "Prison", "Metro", "Bridge", "Nightmare", "FinalPassage", "FinalPassage2" };

	/// <summary>Fills the engine's scene table.</summary>
	public static void Register()
	{
		// Register has to run before the first Engine.LoadLevel, which looks builders up here by
		// name and, for a missing one, logs an error and keeps the current scene.
		Engine.Scenes[First] = LanguageSelect;
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["Credits"] = Credits;
		Engine.Scenes["AboutTheGame"] = AboutTheGame;
		Engine.Scenes["GoodEnding"] = () => { MenuCamera(false); Music(); Add<GoodEnding>(new GameObject("GoodEnding")); };
		Engine.Scenes["Caged"] = () => { MenuCamera(false); Music(); Add<ToBadEnding>(new GameObject("ToBadEnding")); };
		foreach (var map in Maps)
		{
			string name = map;
			// The lambda defers Map until LoadLevel runs it, capturing this iteration's copy of
			// the name.
			Engine.Scenes[name] = () => Map(name);
		}
	}

	/// <summary>
	/// The setter runs at once, before the engine's next Frame calls Awake and Start, so the
	/// scripts already see these fields when they wake.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		var c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	static GameObject Text(string name, string text, float x, float y, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		Add<GUIText>(go, t => t.text = text);
		return go;
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it; only Menu passes menuClip, which adds a
	/// 60-second MainMenuCam clip, made the playing one by the Animation setter, and MenuCAm.
	/// </summary>
	static GameObject MenuCamera(bool menuClip)
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		if (menuClip)
		{
			Add<Animation>(cam, a => a.clip = new AnimationClip { name = "MainMenuCam", length = 60 });
			Add<MenuCAm>(cam);
		}
		return cam;
	}

	static void Music() { Add<MapMusic>(new GameObject("Music"), m => m.mapMusicVolume = 0.5f); }

	static void LanguageSelect()
	{
		MenuCamera(false).audio.clip = new AudioClip { name = "Select" };
		// Each language is built twice at one spot, as a visible text and a black shadow with
		// isShadow set; Program's clicks and text listing skip black texts, so a command reaches
		// the visible one.
		foreach (var (text, code, x) in new[] { ("English", "en", 0.3f), ("日本語", "jp", 0.7f) })
		{
			Add<LanguageSelector>(Text(text, text, x, 0.5f), s => s.language = code);
			var shadow = Text(text + " shadow", text, x, 0.5f);
			shadow.guiText.color = Color.black;
			Add<LanguageSelector>(shadow, s => { s.language = code; s.isShadow = true; });
		}
	}

	static void Menu()
	{
		MenuCamera(true);
		Music();
		var manager = new GameObject("MenuManager");
		Add<LoadLanguage>(manager);
		Add<SaveYLoadInput>(manager);
		Add<LockCursoratStart>(manager);
		var buttons = new[] {
			("New Game", 1, menuButtons.Play), ("Continue", 2, menuButtons.Continue), ("Key Config", 3, menuButtons.How2Play),
			("Credits", 4, menuButtons.Credits), ("Quit", 5, menuButtons.Quit), ("Extra", 6, menuButtons.Extra), ("Signature", 7, menuButtons.None) };
		for (int i = 0; i < buttons.Length; i++)
		{
			var (name, index, type) = buttons[i];
			// Rows step down 0.07 from 0.7, so New Game sits at 0.7 and Signature (i = 6) at 0.28;
			// the text starts empty.
			var go = Text(name, "", 0.1f, 0.7f - i * 0.07f);
			go.guiText.fontSize = 40;
			Add<MenuStuffLanguage>(go, m => m.langIndex = index);
			Add<MenuTextShadow>(go, m => m.buttonType = type);
		}
		Add<MenuStuffLanguage>(Text("Quality Level", "", 0.7f, 0.5f), m => m.langIndex = 9);
		var quality = new GameObject("Quality");
		for (int level = 0; level < 3; level++)
		{
			int q = level;
			// Low, Medium and High sit at x 0.65, 0.70 and 0.75 under the Quality parent, with
			// langIndex 10 to 12 and qualityIndex 0 to 2.
			var go = Text(new[] { "Low", "Medium", "High" }[q], "", 0.65f + q * 0.05f, 0.45f, quality.transform);
			Add<MenuStuffLanguage>(go, m => m.langIndex = 10 + q);
			Add<QualitySelector>(go, s => s.qualityIndex = q);
		}
		var resolution = new GameObject("Resolution");
		Add<GUITexture>(resolution);
		Add<ResolutionSelector>(resolution);
		var chapters = new GameObject[3];
		for (int i = 0; i < 3; i++) chapters[i] = Text("Chapter" + i, "", 0.7f, 0.3f - i * 0.05f);
		// Only the middle slot, at y 0.25, gets GoToMap; both arrows share the same three-slot
		// array and differ only in add, -1 or +1.
		Add<GoToMap>(chapters[1]);
		Add<NextAndPrev>(Text("<", "<", 0.65f, 0.25f), a => { a.add = -1; a.maps = chapters; });
		Add<NextAndPrev>(Text(">", ">", 0.85f, 0.25f), a => { a.add = 1; a.maps = chapters; });
	}

	static void Credits()
	{
		MenuCamera(false);
		Music();
		Add<CreditsHeader>(Text("CreditsHeader", "", 0.5f, 0.5f));
		Add<Credits>(Text("Credits", "", 0.5f, 0f));
	}

	static void AboutTheGame()
	{
		MenuCamera(false);
		Music();
		Add<AboutTheGame>(Text("AboutTheGame", "", 0.5f, 0.5f));
		Add<TomainMenu>(new GameObject("TomainMenu"));
	}

	/// <summary>The player rig every map holds, standing on a floor, and the map's managers.</summary>
	public static void Map(string name)
	{
		var floor = new GameObject("Floor");
		// A centre at y -0.5 and a height of 1 put the floor's top at y 0, since the stub
		// BoxCollider ignores scale.
		floor.transform.position = new Vector3(0, -0.5f, 0);
		Add<BoxCollider>(floor, b => b.size = new Vector3(200, 1, 200));
		Add<MeshRenderer>(floor);

		var player = new GameObject("Player") { tag = "Player" };
		// With its 2-unit box the player spans y 0 to 2, so its bottom meets the floor's top.
		player.transform.position = new Vector3(0, 1, 0);
		Add<BoxCollider>(player, b => b.size = new Vector3(0.6f, 2, 0.6f));
		Add<CharacterMotor>(player);
		Add<FPSInputController>(player);

		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		// Parented to the player, the camera sits at world height 1.8, and MouseLook turns this
		// parent when the mouse moves in x.
		cam.transform.parent = player.transform;
		cam.transform.localPosition = new Vector3(0, 0.8f, 0);
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		Add<Animator>(cam);
		Add<MouseLook>(cam);
		Add<Examine>(cam);
		Add<InvertYFix>(cam);
		Add<Anim>(cam);
		Add<PlayerFootStep>(cam);

		var manager = new GameObject("GameManager");
		Add<Inventory>(manager);
		Add<LISTAS>(manager);
		Add<ResetVars>(manager);
		Add<SaveYLoadInput>(manager);
		Add<LockCursorAlways>(manager);
		Add<SaveGame>(manager, s => s.mapName = name);
		if (name == "School") Add<PlayerBegin>(manager);
		Music();
	}
}
