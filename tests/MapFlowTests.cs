/*
 * Drives whole-scene scenarios through the Game and Engine helpers: each test starts a level,
 * builds or finds objects, advances simulated time with Engine.Frame and Engine.Run, then asserts
 * on player position, control state, sounds played, loaded level and on-screen text. The shared
 * helpers read the player's CharacterMotor, place the player inside trigger zones with Walk, and
 * in Watch sample every scene object each frame to collect the texts and textures an ending shows.
 * Timing matters throughout: many assertions bracket a delay by running just short of it,
 * checking, then running just past it. Several scenarios finish by checking that Engine.Errors
 * stayed empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapFlowTests
{
	/// <summary>
	/// Text of the exit prompt object; tests look it up by name with Game.Find after the first
	/// Escape press.
	/// </summary>
	const string Exit = "Press ESC again to exit!";
	// The save notice and the exit prompt leave no empty objects behind.
	static bool Leftovers { get { return Engine.SceneObjects.Any(g => g.name.StartsWith("New Game Object")); } }

	/// <summary>
	/// False while something freezes the player, such as the remote view, a teleport fade or the
	/// exit sequence.
	/// </summary>
	static bool Controls { get { return Game.Player.GetComponent<CharacterMotor>().canControl; } }
	/// <summary>
	/// Compares straight-line distance against a 0.01 tolerance, and the failure message carries
	/// the actual position.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 0.01f, "at " + got); }

	/// <summary>
	/// Sets the position directly at height 1, then runs one frame so zone logic sees the player
	/// there; alternating Walk between a zone and (0,0) makes the player enter that zone again.
	/// </summary>
	static void Walk(float x, float z) { Game.Player.position = new Vector3(x, 1, z); Engine.Frame(); }

	/// <summary>Runs frames until the level changes, noting every text and picture shown.</summary>
	static HashSet<string> Watch(float seconds, out List<string> pictures)
	{
		var texts = new HashSet<string>();
		pictures = new List<string>();
		string level = Application.loadedLevelName;
		// Frame budget is seconds divided by Engine.Step, truncated; the loop also stops on the
		// first frame whose loaded level differs from the one at entry, so that frame is the last
		// one sampled.
		for (int i = (int)(seconds / Engine.Step); i > 0 && Application.loadedLevelName == level; i--)
		{
			Engine.Frame();
			foreach (var g in Engine.SceneObjects)
			{
				// A set, so a line shown over many frames is stored once; partly typed strings are
				// stored as well, which is why callers test with Contains for a full line.
				if (g.guiText) texts.Add(g.guiText.text);
				// A GUITexture that has a texture wins; otherwise the renderer's main material
				// texture is used, and objects with neither give null.
				var pic = g.guiTexture && g.guiTexture.texture ? g.guiTexture.texture : g.renderer ? g.renderer.material.mainTexture : null;
				// Keeps first-seen order without duplicates, so HangingEndsWellThenCredits can
				// compare the exact sequence of pictures.
				if (pic && !pictures.Contains(pic.name)) pictures.Add(pic.name);
			}
		}
		return texts;
	}

	/// <summary>
	/// Open means exactly two children, the first at local Y 90 and the second at 270, each within
	/// 0.01 degrees; any other child count reads as closed.
	/// </summary>
	static bool GateOpen(GameObject gate)
	{
		var t = gate.transform;
		return t.childCount == 2 && System.Math.Abs(t.GetChild(0).localEulerAngles.y - 90) < 0.01f && System.Math.Abs(t.GetChild(1).localEulerAngles.y - 270) < 0.01f;
	}

	[Fact]
	public void RemoteTunesTheChurchChannel()
	{
		Game.Start("Parking");
		var set = Game.Tv(out var gates);
		Engine.Frame();
		// Item 15 is the id that picking up the ItemRemote prefab stores (see PlayerTests), so the
		// player now holds the remote.
		Game.Hold(15);
		Game.Use(set, KeyCode.Q);
		Assert.NotNull(Game.Find("Remote(Clone)"));
		// Mouse input while the remote view is up must leave the player's yaw at 0 and control
		// off.
		Engine.Axis("Mouse X", 1);
		Engine.Frame();
		Assert.Equal(0, Game.Player.localEulerAngles.y, 3);
		Assert.False(Controls);
		// Powering on shows the screen and loops the static clip; the offset captured below must
		// change within 0.2 s, proving the static scrolls.
		Game.Remote("Power");
		Assert.True(set.screenObj.renderer.enabled && set.audio.isPlaying && set.audio.loop);
		Assert.Equal("sounds/Static", set.audio.clip.name);
		var offset = set.screenObj.renderer.material.mainTextureOffset;
		Engine.Run(0.2f);
		Assert.NotEqual(offset, set.screenObj.renderer.material.mainTextureOffset);
		// A second Power turns the set off, dismisses the remote and restores control.
		Game.Remote("Power");
		Assert.False(set.screenObj.renderer.enabled || set.audio.isPlaying);
		Assert.Null(Game.Find("Remote(Clone)"));
		Assert.True(Controls);

		Game.Use(set, KeyCode.Q);
		// Digits only count after Power, so 9, 2, 5 read "925"; within 0.6 s the remote closes,
		// both gates open, item 15 leaves the inventory and the bell plays, and 0.3 s later a
		// TvProg picture is on screen.
		Game.Remote("Power", "Button9", "Button2", "Button5");
		Assert.Equal("925", set.textObj.text);
		Engine.Run(0.6f);
		Assert.Null(Game.Find("Remote(Clone)"));
		Assert.True(Controls);
		Assert.True(GateOpen(gates[0]) && GateOpen(gates[1]));
		Assert.DoesNotContain(15, Menus.Inventory);
		Assert.Contains("sounds/ChurchBell", Engine.SoundsPlayed);
		Engine.Run(0.3f);
		Assert.StartsWith("Objects/TvProg", set.screenObj.renderer.material.mainTexture.name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TvChannelEntryCountsOnlyWhileOnAndCommitsOnTheThirdDigit()
	{
		Game.Start("Parking");
		var set = Game.Tv(out var gates);
		Engine.Frame();
		Game.Use(set);
		Assert.Equal(TextList.GetText(107), Game.Said());
		Game.Hold(15);
		Game.Use(set, KeyCode.Q);
		// Digits pressed while the set is off are ignored, so the text stays empty.
		Game.Remote("Button1", "Button2", "Button3");
		Assert.Equal("", set.textObj.text);
		// Switching on shows "254" before any digit is entered.
		Game.Remote("Power");
		Assert.Equal("254", set.textObj.text);
		// Two digits show padded with a trailing zero, so "12" reads "120"; the third digit
		// commits the number.
		Game.Remote("Button1", "Button2");
		Assert.Equal("120", set.textObj.text);
		Game.Remote("Button3");
		Assert.Equal("123", set.textObj.text);
		// A wrong channel commits nothing: after 3 s the remote is still up, the gates stay closed
		// and no bell has played.
		Engine.Run(3);
		Assert.NotNull(Game.Find("Remote(Clone)"));
		Assert.False(GateOpen(gates[0]));
		Assert.DoesNotContain("sounds/ChurchBell", Engine.SoundsPlayed);
		Game.Remote("Button9", "Button2", "Button5");
		Engine.Run(3);
		Game.Use(set);
		Assert.Equal(TextList.GetText(119), Game.Said());
	}

	[Fact]
	public void RoomButtonsSelectAndTurnRooms()
	{
		Game.Start("Parking");
		// Arrays have five entries with index 0 unused, so index i matches Room i and Panel i.
		var rooms = new Transform[5];
		var panels = new Renderer[5];
		for (int i = 1; i <= 4; i++)
		{
			rooms[i] = new GameObject("Room" + i).AddComponent<RotaRoomsButtom>().transform;
			// Adding i - 1 to RoomSolid1 and RoomPanel1 relies on those enum members being
			// consecutive.
			rooms[i].GetComponent<RotaRoomsButtom>().tipo = RotaRooms.RoomSolid1 + i - 1;
			panels[i] = new GameObject("Panel" + i).AddComponent<MeshRenderer>();
			panels[i].gameObject.AddComponent<RotaRoomsButtom>().tipo = RotaRooms.RoomPanel1 + i - 1;
		}
		new GameObject("Random").AddComponent<RotaRoomsButtom>().tipo = RotaRooms.RandomAngleSelector;
		var buttons = new[] { RotaRooms.Next, RotaRooms.Prev, RotaRooms.ToRight, RotaRooms.ToLeft }.ToDictionary(k => k, k =>
		{
			var go = new GameObject(k.ToString()) { tag = "Examinable" };
			go.AddComponent<RotaRoomsButtom>().tipo = k;
			return go.transform;
		});
		Engine.Frame();
		// The first frame gives start angles that are multiples of 5 with at least one non-zero,
		// and each panel mirrors its room.
		var start = rooms.Skip(1).Select(r => r.localEulerAngles.y).ToArray();
		Assert.All(start, a => Assert.Equal(0, System.Math.Round(a) % 5));
		Assert.Contains(start, a => a > 0);
		for (int i = 1; i <= 4; i++) Assert.Equal(start[i - 1], panels[i].transform.localEulerAngles.y, 3);

		// Next moves the selection from room 1 to 2: the selected panel turns red and the others
		// white.
		Game.Use(buttons[RotaRooms.Next]);
		Assert.Equal(Color.red, panels[2].material.color);
		Assert.Equal(Color.white, panels[1].material.color);
		// Prev twice from room 2 goes to 1, then wraps to 4.
		Game.Use(buttons[RotaRooms.Prev]);
		Game.Use(buttons[RotaRooms.Prev]);
		Assert.Equal(Color.red, panels[4].material.color);
		Assert.Equal(Color.white, panels[1].material.color);
		// ToRight adds 5 degrees to the selected room and its panel modulo 360; a start of 355,
		// for example, becomes 0.
		Game.Use(buttons[RotaRooms.ToRight]);
		Assert.Equal((start[3] + 5) % 360, rooms[4].localEulerAngles.y, 3);
		Assert.Equal((start[3] + 5) % 360, panels[4].transform.localEulerAngles.y, 3);
		// ToLeft twice nets -5 degrees, written as +355 to stay in 0..359; room 1, not selected,
		// keeps its angle.
		Game.Use(buttons[RotaRooms.ToLeft]);
		Game.Use(buttons[RotaRooms.ToLeft]);
		Assert.Equal((start[3] + 355) % 360, rooms[4].localEulerAngles.y, 3);
		Assert.Equal(start[0], rooms[1].localEulerAngles.y, 3);
		// Next from room 4 wraps back to room 1.
		Game.Use(buttons[RotaRooms.Next]);
		Assert.Equal(Color.red, panels[1].material.color);
		Assert.Equal(Color.white, panels[4].material.color);
	}

	[Fact]
	public void TeleportsMoveTheRig()
	{
		Game.Start("Parking");
		// A usable door that teleports the player to (10, 20).
		var door = Game.Portal(10, 20);
		var pad = Game.Zone(30, 30).AddComponent<TeleportOnTrigger>();
		pad.objetive = Game.Mark(-20, 0); pad.fadeTime = 1;
		var step = new GameObject("Step") { tag = "Examinable" }.AddComponent<TeleportRelative>();
		step.relation = new Vector3(0, 0, 5); step.varyFog = 0.02f;
		var pit = new GameObject("Pit").AddComponent<FallToCandlesFIX>();
		pit.objetive = Game.Mark(5, 5); pit.fadeTime = 1;
		var hangedRef = Game.Mark(0, 50);
		var hanged = Game.Zone(40, 40).AddComponent<HangedTeleport>();
		hanged.reference = hangedRef; hanged.magnitude = 3;
		var toiletRef = Game.Mark(0, 60);
		var toilet = Game.Zone(50, 50).AddComponent<ToiletFall>();
		toilet.reference = toiletRef; toilet.amt = 0.1f; toilet.cuantasVeces = 10;
		Engine.Frame();

		// Using the door adds one black fade and takes control away; the player arrives at height
		// 0.8 after about 1 s, and control returns about a second later.
		int fades = Game.Count("VignetteBlack(Clone)");
		Game.Use(door);
		Assert.Equal(fades + 1, Game.Count("VignetteBlack(Clone)"));
		Assert.False(Controls);
		Engine.Run(1.1f);
		Near(new Vector3(10, 0.8f, 20), Game.Player.position);
		Assert.False(Controls);
		Engine.Run(1);
		Assert.True(Controls);
		// Stepping on the pad sends the player to the mark at (-20, 0) after its one-second fade.
		Walk(30, 30);
		Engine.Run(1.1f);
		Near(new Vector3(-20, 0.8f, 0), Game.Player.position);
		Engine.Run(1);
		float fog = RenderSettings.fogDensity;
		// TeleportRelative moves the player by relation (0, 0, 5) at once and adds varyFog to the
		// fog density.
		Game.Use(step);
		Near(new Vector3(-20, 0.8f, 5), Game.Player.position);
		Assert.Equal(fog + 0.02f, RenderSettings.fogDensity, 5);
		// After two entries the hanged reference sits at z 47, 3 (magnitude) below its start of
		// 50.
		Walk(40, 40); Walk(0, 0); Walk(40, 40);
		Assert.Equal(47, hangedRef.transform.position.z, 3);
		int hits = Engine.SoundsPlayed.Count(s => s == "sounds/PianoHit");
		// The toilet reference ends at y 1, the product of amt 0.1 and cuantasVeces 10, and the
		// piano hit plays exactly once across three entries.
		Walk(50, 50); Walk(0, 0); Walk(50, 50); Engine.Run(0.5f); Walk(0, 0); Walk(50, 50); Engine.Run(0.5f);
		Assert.Equal(1, toiletRef.transform.position.y, 3);
		Assert.Equal(hits + 1, Engine.SoundsPlayed.Count(s => s == "sounds/PianoHit"));
		// Dropping the player to y -700 makes the pit send them to the mark at (5, 5) within 1.1
		// s.
		Game.Player.position = new Vector3(0, -700, 0);
		Engine.Run(1.1f);
		Near(new Vector3(5, 0.8f, 5), Game.Player.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TeleportRefusedWhileTeleportingAndMapTargetLoads()
	{
		Game.Start("Parking");
		var a = Game.Portal(10, 20);
		var b = Game.Portal(-10, -20);
		Engine.Frame();
		Game.Use(a);
		// The second door is used while the first teleport runs and is refused, so the player
		// still lands at the first door's target.
		Game.Use(b);
		Engine.Run(3);
		Near(new Vector3(10, 0.8f, 20), Game.Player.position);
		// With targetMap set, the door loads that level, and the teleporting flag is cleared
		// afterwards.
		b.targetMap = "Sewers";
		Game.Use(b);
		Engine.Run(1.1f);
		Assert.Equal("Sewers", Application.loadedLevelName);
		Assert.False(GlobalVariables.isTeleporting);
	}

	[Fact]
	public void MapStartSavesCheckpointSavesOnceAndContinueLoadsParking()
	{
		// Starting a map stores it as CurrentMap and shows "Saving Progress", part way through its
		// fade at 0.2 s (red between 0 and 1); the notice is gone between 2.3 and 2.4 s.
		Game.Map();
		Assert.Equal("Parking", PlayerPrefs.GetString("CurrentMap"));
		Engine.Run(0.2f);
		Assert.Contains(Engine.SceneObjects, g => g.guiText && g.guiText.text == "Saving Progress" && g.guiText.color.r > 0 && g.guiText.color.r < 1);
		Engine.Run(2.1f);
		Assert.NotNull(Game.Find("Saving Progress"));
		Engine.Run(0.1f);
		Assert.Null(Game.Find("Saving Progress"));
		Assert.False(Leftovers);

		// The checkpoint writes its own mapName when the player enters.
		Game.Zone(20, 20).AddComponent<SaveGameCP>().mapName = "Sewers";
		Engine.Frame();
		Walk(20, 20);
		Assert.Equal("Sewers", PlayerPrefs.GetString("CurrentMap"));
		// CurrentMap is reset so a second write would be visible; after one more entry the trigger
		// object is gone, and a later entry leaves Parking in place.
		PlayerPrefs.SetString("CurrentMap", "Parking");
		Walk(0, 0); Walk(20, 20);
		Engine.Run(2.5f);
		Assert.Null(Game.Find("Trigger"));
		Assert.False(Leftovers);
		Walk(0, 0); Walk(20, 20);
		Assert.Equal("Parking", PlayerPrefs.GetString("CurrentMap"));

		Game.Start("Menu");
		// LoadGame on an object named Continue loads the saved map on its first frame.
		new GameObject("Continue").AddComponent<LoadGame>();
		Engine.Frame();
		Assert.Equal("Parking", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeTwiceLeavesToMenu()
	{
		Game.Start("Parking");
		// Waiting 2.5 s lets the start-of-map save finish, since Escape is ignored while saving.
		Engine.Run(2.5f);
		Game.Key(KeyCode.Escape);
		Assert.NotNull(Game.Find(Exit));
		Engine.Run(1);
		// A second Escape within a second removes the prompt and freezes the player; further
		// presses create no objects, the music fades and Menu loads about 3 s later.
		Game.Key(KeyCode.Escape);
		Assert.Null(Game.Find(Exit));
		Assert.False(Controls);
		Game.Key(KeyCode.Escape);
		Assert.False(Leftovers);
		float volume = MapMusic.musicObj.audio.volume;
		Engine.Run(1);
		Assert.True(MapMusic.musicObj.audio.volume < volume);
		Engine.Run(2.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EscapeIgnoredWhileSavingOrTeleportingAndPromptExpires()
	{
		Game.Start("Parking");
		var door = Game.Portal(10, 20);
		Engine.Frame();
		// Escape during the start-of-map save and again during a teleport shows no prompt.
		Game.Key(KeyCode.Escape);
		Assert.Null(Game.Find(Exit));
		Engine.Run(2.5f);
		Game.Use(door);
		Game.Key(KeyCode.Escape);
		Assert.Null(Game.Find(Exit));
		Engine.Run(2.5f);
		Game.Key(KeyCode.Escape);
		Assert.NotNull(Game.Find(Exit));
		// An unanswered prompt is gone within 2.5 s.
		Engine.Run(2.5f);
		Assert.Null(Game.Find(Exit));
		Assert.False(Leftovers);
		// A single Escape after the prompt expired does not leave the level: after 4 s the player
		// is still in Parking with control.
		Engine.Press(KeyCode.Escape);
		Engine.Run(4);
		Assert.Equal("Parking", Application.loadedLevelName);
		Assert.True(Controls);
	}

	[Fact]
	public void WeaponTouchKillsAndCages()
	{
		Game.Start("Parking");
		Game.Player.gameObject.AddComponent<KillOnTouch>();
		var axe = new GameObject("Axe") { tag = "Weapon" };
		axe.AddComponent<BoxCollider>().isTrigger = true;
		axe.transform.position = new Vector3(-20, 1, -20);
		// The axe starts far away and is then moved onto the player; the hood spawns on that
		// frame, is at y 0.35 by 0.7 s, and Caged loads 2.1 s later.
		Engine.Run(0.1f);
		axe.transform.position = Game.Player.position;
		Engine.Frame();
		var hood = Game.Find("Capucha(Clone)");
		Assert.NotNull(hood);
		Engine.Run(0.7f);
		Assert.Equal(0.35f, hood.transform.position.y, 2);
		Engine.Run(2.1f);
		Assert.Equal("Caged", Application.loadedLevelName);
	}

	[Fact]
	public void DeathComesOnlyFromWeaponsCloseTorturersAndTheFirstVoice()
	{
		Game.Start("Parking");
		Game.Player.gameObject.AddComponent<KillOnTouch>();
		Game.Zone(20, 20);
		var torturer = new GameObject("Torturer");
		torturer.transform.position = new Vector3(0, 1.4f, 1.5f);
		torturer.AddComponent<TorturerWeapon>();
		var axe = new GameObject("Axe") { tag = "Weapon" };
		axe.AddComponent<BoxCollider>().isTrigger = true;
		axe.transform.position = new Vector3(-20, 1, -20);
		Engine.Frame();
		// Walking in and out of a plain zone, with the torturer at distance 1.5, kills nobody.
		Walk(20, 20);
		Walk(0, 0);
		Assert.Null(Game.Find("Capucha(Clone)"));
		// With the torturer moved to 1.0 and the axe touching too, only one hood exists, so two
		// death sources do not stack.
		torturer.transform.position = new Vector3(0, 1.4f, 1.0f);
		Engine.Frame();
		axe.transform.position = Game.Player.position;
		Engine.Frame();
		Assert.Equal(1, Game.Count("Capucha(Clone)"));

		Game.Start("Parking");
		// Two voice zones each get an AudioSource; entering both gives one monster face and one
		// hood.
		for (int i = 0; i < 2; i++) Game.Zone(20 + 10 * i, 20).AddComponent<VoiceAproach>().gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		Walk(20, 20); Walk(30, 20);
		Assert.Equal(1, Game.Count("MonsterFace(Clone)"));
		Assert.Equal(1, Game.Count("Capucha(Clone)"));
	}

	[Fact]
	public void CagedPlaysTheBadEndingThenMenu()
	{
		Game.Map("Caged");
		// The black fade appears between 7.9 and 8.1 s into the scene.
		Engine.Run(7.9f);
		Assert.Null(Game.Find("VignetteBlack(Clone)"));
		Engine.Run(0.2f);
		Assert.NotNull(Game.Find("VignetteBlack(Clone)"));
		List<string> pictures;
		// Watch runs up to 200 s and stops at the frame that loads Menu.
		var texts = Watch(200, out pictures);
		Assert.Contains("The tick tock of the clock continued its march,\nwithout stopping, ", texts);
		Assert.Contains("THE END", texts);
		Assert.Contains("GUI/Ending/Scene1B", pictures);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HangingEndsWellThenCredits()
	{
		Game.Start("Parking");
		var rope = new GameObject("Rope") { tag = "Examinable" };
		rope.AddComponent<MeshRenderer>();
		var hang = rope.AddComponent<HangAnim>();
		// Seven textures named pic0 to pic6 so their display order can be matched.
		hang.pics = Enumerable.Range(0, 7).Select(i => new Texture2D { name = "pic" + i }).ToArray();
		Engine.Frame();
		// Using the rope swaps in CameraDead and removes the Player object at once.
		Game.Use(hang);
		Assert.Equal("CameraDead(Clone)", Camera.main.name);
		Assert.Null(Game.Find("Player"));
		List<string> pictures;
		var texts = Watch(10, out pictures);
		Assert.Contains(TextList.GetText(130), texts);
		Assert.Equal(hang.pics.Select(p => p.name), pictures.Where(p => p.StartsWith("pic")));
		Assert.Equal("GoodEnding", Application.loadedLevelName);
		// One frame inside GoodEnding is enough to store EndedGame as 1.
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("EndedGame"));
		texts = Watch(200, out pictures);
		// Range(2, 7) gives Scene2 to Scene8, which must appear in that order.
		Assert.Equal(Enumerable.Range(2, 7).Select(i => "GUI/Ending/Scene" + i), pictures.Where(p => p.StartsWith("GUI/Ending/")));
		Assert.Contains("Thanks for playing!", texts);
		Assert.Equal("Credits", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EndingsSpeakTheLanguageAndOnlyTheBadOneHonoursEscape()
	{
		Game.Start("Caged", "jp");
		Engine.Run(16);
		Assert.StartsWith("それは", Menus.Holder[0].guiText.text);
		// Escape skips the bad ending to Menu, while in GoodEnding it changes nothing and the
		// credits line still appears before Credits loads.
		Engine.Press(KeyCode.Escape);
		Engine.Run(2.1f);
		Assert.Equal("Menu", Application.loadedLevelName);

		Game.Start("GoodEnding", "jp");
		Engine.Run(1);
		Engine.Press(KeyCode.Escape);
		Engine.Run(3);
		Assert.Equal("GoodEnding", Application.loadedLevelName);
		List<string> pictures;
		Assert.Contains("最後までプレイしてくださってありがとうございました!", Watch(250, out pictures));
		Assert.Equal("Credits", Application.loadedLevelName);
	}
}
