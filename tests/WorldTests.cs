/*
 * Covers language setup, shadow encounters, relay targets, atmosphere effects and GUI helpers,
 * each by building a scene and checking results after measured runs. The language test loops over
 * two languages, clearing TextList state before each pass so that the menu's first frame must
 * refill it, then compares which text slots were filled. Shadow tests read the shared
 * ShadowTrigger.shadowObj, and several tests move Game.Player into zones to fire entry triggers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void LanguageSetsTextsSpeedsAndPictures()
	{
		var filled = new List<int[]>();
		foreach (var (lang, newGame, remote, speeds) in new[] {
			("en", "New Game", "TV Remote", new[] { 0.02f, 0.05f, 1.2f }), ("jp", "ニューゲーム", "テレビのリモコン", new[] { 0.05f, 0.1f, 3f }) })
		{
			Game.Start("Menu", lang);
			// Wiping the texts, speeds and sign name forces the first frame to set them again for
			// this language.
			TextList.langs = new string[999]; TextList.textSpeed = 0; TextList.creditsSpeed = new float[2]; TextList.cartelBosqueName = null;
			Engine.Frame();
			Assert.Equal(newGame, Game.Find("New Game").guiText.text);
			Assert.Equal(speeds, new[] { TextList.textSpeed, TextList.creditsSpeed[0], TextList.creditsSpeed[1] });
			// Records which of the 999 slots were filled. The final assert requires both languages
			// to fill the same set.
			filled.Add(Enumerable.Range(0, 999).Where(i => TextList.langs[i] != null).ToArray());
			Engine.LoadLevel("Parking");
			var pic = new GameObject("GameControls");
			pic.AddComponent<GUITexture>(); pic.AddComponent<ControlsPic>();
			var sign = new GameObject("Sign");
			sign.AddComponent<MeshRenderer>(); sign.AddComponent<CartelBosque>();
			Engine.Frame();
			Assert.Equal(remote, LISTAS.ItemNames[15]);
			// Picture and sign textures take the upper-cased language code as a suffix, for
			// example GameControlsEN.
			Assert.Equal("GUI/KeyConfPics/GameControls" + lang.ToUpper(), pic.guiTexture.texture.name);
			Assert.Equal("Textures/HouseSignals" + lang.ToUpper(), sign.renderer.material.mainTexture.name);
			Assert.Empty(Engine.Errors);
		}
		Assert.Equal(filled[0], filled[1]);
	}

	[Fact]
	public void AnotherLanguageCodeKeepsTheLastTexts()
	{
		Game.Start();
		// An unknown code leaves the texts set last, here the English ones.
		GlobalVariables.lang = "fr";
		TextList.SetText();
		Assert.Equal("New Game", TextList.GetText(1));
		Assert.Equal("HouseSignalsEN", TextList.cartelBosqueName);
	}

	[Fact]
	public void ShadowComesWithTensionChasesAndGoes()
	{
		Game.Start("Parking");
		var spawn = Game.Zone(5, 0).AddComponent<ShadowTrigger>();
		spawn.delay = 1; spawn.posicion = new Vector3(20, 1, 0);
		var door = new GameObject("PrisonDoor");
		door.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("sounds/doorTry");
		door.AddComponent<ShadowHitingPrisionDoor>();
		Engine.Frame();
		// Entering the zone with delay 1 gives no shadow at 0.9 s and a shadow by 1.1 s.
		Game.Player.position = new Vector3(5, 1, 0);
		Engine.Run(0.9f);
		Assert.True(ShadowTrigger.shadowObj == null);
		Engine.Run(0.2f);
		var shadow = ShadowTrigger.shadowObj;
		Assert.NotNull(shadow.GetComponent<NavPathInit>());
		// Over the next second the shadow closes in by more than 3 units. The tension music is not
		// heard yet, but it is after 2.1 s more.
		float far = Vector3.Distance(shadow.transform.position, Camera.main.transform.position);
		Engine.Run(1);
		Assert.True(far - Vector3.Distance(shadow.transform.position, Camera.main.transform.position) > 3);
		Assert.DoesNotContain("sounds/M-Tension", Engine.SoundsPlayed);
		Engine.Run(2.1f);
		Assert.Equal("sounds/M-Tension", MapMusic.musicObj.audio.clip.name);
		Assert.Contains("sounds/M-Tension", Engine.SoundsPlayed);

		var lever = Game.Spot<ShadowTrigger>();
		// A use-triggered Despawn with a 0.5 s delay leaves the shadow at 0.4 s and removes it by
		// 0.6 s.
		lever.trigger = elTrigger.OnUse; lever.accion = accionA.Despawn; lever.delay = 0.5f;
		Engine.Frame();
		Engine.Press(KeyCode.E);
		Engine.Run(0.4f);
		Assert.True(shadow);
		Engine.Run(0.2f);
		Assert.True(shadow == null);

		float top = 0;
		// Over 300 frames the prison door knocks and rises to at most z 0.025. After Wake it adds
		// no knocks in 6 s.
		for (int i = 0; i < 300; i++) { Engine.Frame(); top = System.Math.Max(top, door.transform.position.z); }
		int knocks = door.audio.played.Count;
		Assert.True(knocks > 0);
		Assert.Equal(0.025f, top, 4);
		door.SendMessage("Wake");
		Engine.Run(6);
		Assert.Equal(knocks, door.audio.played.Count);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShadowTriggerAnswersOnlyItsOwnWayAndOnce()
	{
		Game.Start("Parking");
		// A default trigger in sight must ignore E, and the OnUse trigger must ignore the player
		// entering its zone.
		Game.InSight<ShadowTrigger>(Game.Zone(0, 0)).tag = "Examinable";
		var onUse = Game.Zone(5, 0).AddComponent<ShadowTrigger>();
		onUse.trigger = elTrigger.OnUse;
		Engine.Frame();
		Game.Key(KeyCode.E);
		Game.Player.position = new Vector3(5, 1, 0);
		Engine.Run(0.1f);
		Assert.Null(Game.Find("SHADOW(Clone)"));
		onUse.tag = "Examinable";
		onUse.transform.position = new Vector3(5, 1.8f, 1.5f);
		// Three uses, 0.1 s apart, spawn only one shadow.
		for (int i = 0; i < 3; i++) { Engine.Press(KeyCode.E); Engine.Run(0.1f); }
		Assert.Equal(1, Game.Count("SHADOW(Clone)"));
	}

	[Fact]
	public void RelaysWakeAndActivateTheirTargets()
	{
		Game.Start("Parking");
		var relay = new GameObject("Relay");
		relay.AddComponent<OnWakeCall>().destroyObj = true;
		var alarm = new GameObject("Alarm");
		alarm.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("sounds/Alarm");
		alarm.AddComponent<PlayOnActivate>();
		var turbine = new GameObject("Turbine");
		turbine.AddComponent<AudioSource>(); turbine.AddComponent<Turbinas>();
		var stopper = new GameObject("Stopper");
		stopper.AddComponent<StopTurbine>().turbineObj = turbine;
		var door = new GameObject("SubDoor");
		door.AddComponent<SubDoors>();
		var padlock = new GameObject("Padlock");
		padlock.AddComponent<SubDoors>().objeto = tipo.Candado;
		var floor = new GameObject("Floor");
		var mat = new Material();
		floor.AddComponent<cy>().elmat = mat;
		var tile = new GameObject("Tile");
		tile.AddComponent<MeshRenderer>(); tile.transform.parent = floor.transform;
		var gate = Game.Gate();
		// The first three children of Game.Gate are watched. After activation the first turns to
		// 90, the second to 270 and the third is destroyed while the gate remains.
		var parts = new[] { 0, 1, 2 }.Select(i => gate.transform.GetChild(i).gameObject).ToArray();
		var lever = Game.Spot<WakeObject>();
		// A lever use with a 0.5 s delay wakes the relay, which destroys itself.
		lever.trigger = elTrigger.OnUse; lever.delay = 0.5f; lever.targetObj = relay;
		Engine.Frame();
		Engine.Press(KeyCode.E);
		Engine.Run(0.4f);
		Assert.True(relay);
		Engine.Run(0.2f);
		Assert.True(relay == null);

		// One use reaches six targets of different kinds in a single activation.
		var button = Game.Spot<masiveActivate>("Examinable", 0.8f);
		button.objects2Activate = new[] { alarm, stopper, door, padlock, floor, gate };
		Engine.Frame();
		float spin = turbine.transform.localEulerAngles.y;
		Engine.Press(KeyCode.E);
		Engine.Run(0.4f);
		Assert.NotEqual(spin, turbine.transform.localEulerAngles.y);
		Assert.Contains("sounds/Alarm", Engine.SoundsPlayed);
		Assert.Equal(0.8f, door.transform.localPosition.x, 3);
		Assert.True(padlock == null);
		Assert.Same(mat, tile.renderer.material);
		// One of the activations leaves an ItemRemote clone whose PickItem carries itemId 15.
		Assert.Equal(15, Game.Find("ItemRemote(Clone)").GetComponent<PickItem>().itemId);
		Assert.Equal(90, parts[0].transform.localEulerAngles.y, 3);
		Assert.Equal(270, parts[1].transform.localEulerAngles.y, 3);
		Assert.True(parts[2] == null && gate);
		// After 2 s the turbine has stopped turning and its volume sits between 0.03 and 0.05.
		spin = turbine.transform.localEulerAngles.y;
		Engine.Run(2);
		Assert.Equal(spin, turbine.transform.localEulerAngles.y);
		Assert.InRange(turbine.audio.volume, 0.03f, 0.05f);
		// Activating the SubDoor again brings it back from x 0.8 to 0.
		door.SendMessage("Activate");
		Engine.Run(0.4f);
		Assert.Equal(0, door.transform.localPosition.x, 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AtmosphereFollowsThePlayer()
	{
		Game.Start("Parking");
		var zone = Game.Zone(5, 0);
		var fog = zone.AddComponent<ChangeFog>();
		fog.once = true; fog.newFog = 0.05f;
		zone.AddComponent<ChangeCamBack>().newColor = Color.red;
		var soul = Game.Zone(5, 0);
		soul.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		var pics = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		soul.AddComponent<LostSoul>().pics = pics;
		var boat = new GameObject("Boat");
		boat.AddComponent<BoatMoving>();
		var face = new GameObject("Face");
		face.transform.position = new Vector3(0, 1.8f, 5);
		face.AddComponent<SpriteFace>();
		var look = new GameObject("Look");
		look.AddComponent<SpriteLook>();
		var hall = new GameObject("Corridor");
		hall.AddComponent<Corridor>();
		// Culling sets layer 9 to distance 200. SpriteFace turns toward the camera, and SpriteLook
		// takes the player's yaw of 30 but not the camera's pitch of 20.
		Camera.main.gameObject.AddComponent<Culling>();
		Game.Player.localEulerAngles = new Vector3(0, 30, 0);
		Camera.main.transform.localEulerAngles = new Vector3(20, 0, 0);
		Engine.Frame();
		Assert.Equal(200, Camera.main.layerCullDistances[9]);
		var toCam = (Camera.main.transform.position - face.transform.position).normalized;
		Assert.True(Vector3.Distance(toCam, face.transform.forward) < 0.001f);
		Assert.Equal(0, look.transform.eulerAngles.x, 2);
		Assert.Equal(30, look.transform.eulerAngles.y, 2);

		Game.Player.position = new Vector3(5, 1, 0);
		Engine.Run(0.1f);
		Assert.Equal(0.05f, RenderSettings.fogDensity);
		Assert.Equal(Color.red, Camera.main.backgroundColor);
		// Entry fades the soul in, drops its collider, gives it one of the pics and a SpriteLook.
		// 3 s later it is gone and a piano hit has played.
		Assert.True(soul.renderer.material.color.a > 0 && soul.collider == null);
		Assert.Contains(soul.renderer.material.mainTexture, pics);
		Assert.NotNull(soul.GetComponent<SpriteLook>());
		Engine.Run(3);
		Assert.True(soul == null);
		Assert.Contains("sounds/PianoHit", Engine.SoundsPlayed);
		Game.Player.position = Vector3.zero;
		Engine.Frame();
		// With once set, re-entering after leaving keeps the manual fog of 0.01.
		RenderSettings.fogDensity = 0.01f;
		Game.Player.position = new Vector3(5, 1, 0);
		Engine.Run(0.1f);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		// The boat's x tracks -0.15 times Engine.frameCount.
		Assert.Equal(-0.15f * Engine.frameCount, boat.transform.position.x, 2);

		// At x 303.3677 the corridor pitches to 13.1 degrees.
		Game.Player.position = new Vector3(303.3677f, 1, 0);
		Engine.Frame();
		Assert.Equal(13.1f, hall.transform.localEulerAngles.x, 2);
		// Scare widens the field of view to 76.8 at 0.24 s, settles at 60.3 after 3.5 s more and
		// removes its vignette.
		Camera.main.GetComponent<Examine>().StartCoroutine(Menus.Scare());
		var vignette = Game.Find("Vignette(Clone)");
		Engine.Run(0.24f);
		Assert.Equal(76.8f, Camera.main.fieldOfView, 3);
		Engine.Run(3.5f);
		Assert.Equal(60.3f, Camera.main.fieldOfView, 3);
		Assert.True(vignette == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TiltAndSpiritsIgnoreWhatIsNotThePlayer()
	{
		Game.Start("Parking");
		var hall = new GameObject("Corridor");
		hall.AddComponent<Corridor>();
		var soul = Game.Zone(5, 0);
		soul.AddComponent<MeshRenderer>();
		soul.AddComponent<LostSoul>().pics = new[] { new Texture2D() };
		var crate = new GameObject("Crate");
		crate.AddComponent<BoxCollider>();
		Engine.Frame();
		// A crate in the soul's zone and the player at x 350 must leave the soul's collider and
		// the corridor's tilt untouched.
		crate.transform.position = new Vector3(5, 1, 0);
		Game.Player.position = new Vector3(350, 1, 0);
		Engine.Run(0.5f);
		Assert.True(soul.collider);
		Assert.Equal(0, hall.transform.localEulerAngles.x);
		// With isPlayerDead set, standing at the tilt point no longer tilts the corridor.
		GlobalVariables.isPlayerDead = true;
		Game.Player.position = new Vector3(303.3677f, 1, 0);
		Engine.Frame();
		Assert.Equal(0, hall.transform.localEulerAngles.x);
	}

	[Fact]
	public void GuiHelpers()
	{
		Game.Start("Parking");
		var test = new GameObject("TESTLock");
		test.AddComponent<GUIText>(); test.AddComponent<TESTLock>().lala = true;
		var box = Game.Spot<BoxCollider>();
		Engine.Run(0.1f);
		// TESTLock shows the lockInv flag. A collider in sight shows one ActionCursor, which is
		// removed once the collider moves away.
		Assert.Equal("lockInv = True", test.guiText.text);
		Assert.Equal(1, Game.Count("ActionCursor(Clone)"));
		box.transform.position = new Vector3(0, 50, 0);
		Engine.Frame();
		Assert.Null(Game.Find("ActionCursor(Clone)"));

		var slot = new GameObject("InvSlotCombine");
		slot.AddComponent<GUITexture>();
		Menus.Holder[22] = slot;
		// The slot in Holder[22] fades to alpha 0.25 by 0.1 s and is removed by 0.2 s.
		Menus.ResetSelector(10, new Color(0, 1, 0, 0.5f));
		Engine.Run(0.1f);
		Assert.Equal(0.25f, slot.guiTexture.color.a, 3);
		Engine.Run(0.1f);
		Assert.True(slot == null);

		var cam = Camera.main.GetComponent<Examine>();
		// Fade(2, true) plays Fade2Black at speed 0.5, that is 1 / 2. DesFade(1) plays it backward
		// from its end at speed -1. Each clone goes when its run ends, the 1 s one first.
		cam.StartCoroutine(Msc.Fade(2, true));
		var fade = Game.Find("VignetteBlack(Clone)").animation;
		cam.StartCoroutine(Msc.DesFade(1));
		var clear = Game.Find("VignetteBlack(Clone)").animation;
		Assert.True(fade.isPlaying && clear.isPlaying);
		Assert.Equal(0.5f, fade["Fade2Black"].speed);
		Assert.Equal(-1, clear["Fade2Black"].speed);
		Assert.Equal(clear["Fade2Black"].length, clear["Fade2Black"].time);
		Engine.Run(1.1f);
		Assert.True(clear == null && fade);
		Engine.Run(1);
		Assert.True(fade == null);

		// Loading Prison clears the death, teleport and escape flags, empties the 8-slot inventory
		// and locks it.
		GlobalVariables.isPlayerDead = GlobalVariables.isTeleporting = EscapePress.block = true;
		Menus.Inventory[0] = 5; Menus.lockInv = false;
		Engine.LoadLevel("Prison");
		Engine.Frame();
		Assert.False(GlobalVariables.isPlayerDead || GlobalVariables.isTeleporting || EscapePress.block);
		Assert.Equal(new int[8], Menus.Inventory);
		Assert.True(Menus.lockInv);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FadesKeepOrDropTheirPictureAsAsked()
	{
		Game.Map();
		var slot = new GameObject("Slot");
		slot.AddComponent<GUITexture>();
		// FadeKill's Fade(0) removes its slot, while a Fade with false keeps its VignetteBlack
		// after 2 s.
		slot.AddComponent<FadeKill>().Fade(0);
		Camera.main.GetComponent<Examine>().StartCoroutine(Msc.Fade(1, false));
		var fade = Game.Find("VignetteBlack(Clone)");
		Engine.Run(2);
		Assert.True(slot == null);
		Assert.True(fade);
	}
}
