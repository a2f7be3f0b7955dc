using System;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	static void Map() { Game.Start("Parking"); Engine.Frame(); }

	static void Key(KeyCode key) { Engine.Press(key); Engine.Frame(); }

	/// <summary>Opens the bar, steps to the item and closes it with E, as the player puts an item in hand.</summary>
	static void Hold(int item)
	{
		if (!Menus.CheckAvailable(new[] { item })) Menus.AddItem(item);
		Key(KeyCode.X);
		while (Menus.Inventory[Menus.curInvSlot] != item) Key(KeyCode.X);
		Key(KeyCode.E);
		Engine.Run(0.3f);
	}

	/// <summary>The line the dialog shows once it has typed.</summary>
	static string Said(float seconds = 1.2f)
	{
		Engine.Run(seconds);
		return Menus.Holder[0] ? Menus.Holder[0].guiText.text : null;
	}

	static string T(int i) { return TextList.GetText(i); }
	static bool Has(int item) { return Menus.CheckAvailable(new[] { item }); }

	static T Spot<T>(string tag) where T : Component { return Game.InSight<T>(new GameObject(typeof(T).Name) { tag = tag }); }

	static void Away(GameObject go) { go.transform.position += new Vector3(50, 0, 0); }

	/// <summary>A door in sight, on a hinge at its own place.</summary>
	static Door MakeDoor(int requiredItem = 0, bool removeItem = false)
	{
		var door = Spot<Door>("Door");
		door.requiredItem = requiredItem; door.removeItem = removeItem; door.messageIndexIfLocked = 44;
		door.transform.parent = new GameObject("Hinge") { transform = { position = door.transform.position } }.transform;
		return door;
	}

	static Interact MakeInteract() { return Spot<Interact>("Examinable"); }

	public class Got : MonoBehaviour { public int item = -1, activated; void Use(int i) { item = i; } void Activate() { activated++; } }

	static int Yaw(Component c) { return (int)Math.Round(c.transform.parent.localEulerAngles.y) % 360; }

	[Fact]
	public void J21_EmptyHandDoorSwingsOpenAndBack()
	{
		Map();
		var door = MakeDoor();
		Engine.Frame();
		Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));
		Assert.Contains("sounds/DoorOpen", Engine.SoundsPlayed);
		Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Assert.Contains("sounds/DoorClose", Engine.SoundsPlayed);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J21_StartOpenOpenOnlyAndShadowOpenDoors()
	{
		Map();
		var open = MakeDoor(); open.startOpen = true;
		var shut = MakeDoor(); Away(shut.transform.parent.gameObject);
		var shaded = MakeDoor(); shaded.transform.parent.position = new Vector3(0, -30, 0);
		new GameObject("Shadow") { transform = { position = new Vector3(0, -30, -1.5f) } }.AddComponent<ShadOpenDoor>();
		Engine.Run(0.3f);
		Assert.Equal(new[] { 270, 0, 270 }, new[] { Yaw(open), Yaw(shut), Yaw(shaded) });
		open.SendMessage("OpenOnly"); shut.SendMessage("OpenOnly");
		Engine.Run(0.3f);
		Assert.Equal(new[] { 270, 270, 270 }, new[] { Yaw(open), Yaw(shut), Yaw(shaded) });
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J22_SimpleMassActivateNewspaperAndMetroLimit()
	{
		Map();
		var simple = Spot<InteractSimple>("Examinable");
		simple.messageIndex = 60; simple.sound = (AudioClip)Resources.Load("sounds/Lever");
		Engine.Frame();
		Hold(5);
		Key(KeyCode.Q);
		Assert.Equal(T(60), Said());
		Assert.Contains("sounds/Lever", Engine.SoundsPlayed);
		Away(simple.gameObject);
		var mass = Spot<masiveActivate>("Examinable");
		mass.requiredItem = 5; mass.descriptionIndexOnExamine = 61; mass.descriptionIndexOnWrongItem = 72; mass.descriptionIndexOnSucces = 62;
		Got a = new GameObject("A").AddComponent<Got>(), b = new GameObject("B").AddComponent<Got>();
		mass.objects2Activate = new[] { a.gameObject, b.gameObject };
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(61), Said());
		Hold(6);
		Key(KeyCode.Q);
		Assert.Equal(T(72), Said());
		Hold(5);
		Key(KeyCode.Q);
		Assert.Equal(T(62), Said());
		Assert.False(Has(5));
		Assert.Equal(new[] { 1, 1 }, new[] { a.activated, b.activated });
		Engine.Run(3);
		Hold(5);
		Key(KeyCode.Q);
		Assert.Null(Said());
		Assert.True(Has(5));
		Assert.Equal(new[] { 1, 1 }, new[] { a.activated, b.activated });
		Away(mass.gameObject);
		Spot<NeswPaper>("Examinable");
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(93), Said(2.5f));
		Assert.Equal(T(94), Said(2.7f));
		var player = Camera.main.transform.parent;
		var limit = new GameObject("Limit") { transform = { position = player.position + new Vector3(30, 0, 0) } };
		limit.AddComponent<BoxCollider>().isTrigger = true;
		limit.AddComponent<MEtroLimit>();
		Engine.Frame();
		player.position = limit.transform.position;
		Assert.Equal(T(89), Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J22_InteractExaminesUnlocksWithOneItemThenSaysAfterText()
	{
		Map();
		var hinge = new GameObject("Hinge");
		var gate = new GameObject("Gate");
		gate.AddComponent<BoxCollider>();
		gate.AddComponent<DoorOpenClose>();
		gate.transform.parent = hinge.transform;
		var it = MakeInteract();
		it.descriptionOnExamine = new[] { "" }; it.descriptionIndexOnExamine = new[] { 60 };
		it.requiredItemstoActivate = new[] { 3, 4 };
		it.descriptionOnUseSucces = new[] { "" }; it.descriptionIndexOnUseSucces = new[] { 62 };
		it.descriptionAfter = new[] { "" }; it.descriptionIndexAfter = new[] { 66 };
		it.idToUnlock = 8; it.objToWake = gate;
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(60), Said());
		Menus.AddItem(3);
		Hold(4);
		Key(KeyCode.Q);
		Assert.Equal(T(62), Said(0.2f));
		Assert.Equal(1, GlobalVariables.eventsDone[8]);
		Assert.False(Has(4));
		Assert.True(Has(3));
		Engine.Run(0.5f);
		Assert.Equal(90, Yaw(gate.transform));
		Engine.Run(1.2f);
		Assert.Equal(0, Yaw(gate.transform));
		Key(KeyCode.E);
		Assert.Equal(T(66), Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J23_ValveFitsWithItem17ThenTurnsOnceAndLiftsTheBridge()
	{
		Map();
		var put = Spot<ValvePut>("Examinable");
		var valve = new GameObject("Valve") { tag = "Examinable" };
		valve.AddComponent<AudioSource>();
		var turn = Game.InSight<ValveGirar>(valve);
		valve.transform.position += new Vector3(0, -5, 0);
		put.valveObj = valve;
		turn.bridgeObj = new GameObject("Bridge");
		turn.barricadeObj = new GameObject("Barricade");
		Engine.Frame();
		Hold(17);
		Key(KeyCode.Q);
		Assert.Equal(T(62), Said());
		Assert.False(Has(17));
		Assert.True(put == null);
		Key(KeyCode.E);
		Assert.Equal(T(65), Said());
		Engine.Run(1.4f);
		Assert.Equal(6, turn.bridgeObj.transform.position.y, 3);
		Assert.True(turn.barricadeObj == null);
		Key(KeyCode.E);
		Assert.Equal(T(66), Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J24_LeverBringsPowerBackOnceAndItem19PutsTheFireOut()
	{
		Map();
		var lever = Spot<Lever>("Examinable");
		lever.gameObject.AddComponent<AudioSource>();
		lever.obj2destroy = new GameObject("Obstacle");
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(77), Said());
		Assert.Contains("sounds/Lever", Engine.SoundsPlayed);
		Assert.Equal(174, lever.transform.localEulerAngles.x, 3);
		Assert.True(lever.obj2destroy == null);
		Key(KeyCode.E);
		Assert.Equal(T(121), Said());
		Away(lever.gameObject);
		var lift = Spot<Elevator>("Examinable");
		var cabin = new GameObject("Cabin") { transform = { position = lift.transform.position } };
		cabin.AddComponent<AudioSource>();
		lift.transform.parent = cabin.transform;
		float y = cabin.transform.position.y;
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(Color.black, Camera.main.backgroundColor);
		Engine.Run(3.2f);
		lift.SendMessage("Use", 0);
		Engine.Run(3.2f);
		Assert.Equal(y - 5, cabin.transform.position.y, 3);
		var fire = Spot<FireOff>("Examinable");
		fire.gameObject.AddComponent<ParticleEmitter>();
		Engine.Frame();
		Hold(19);
		Key(KeyCode.Q);
		Assert.Equal(T(95), Said());
		Assert.False(fire.particleEmitter.emit);
		Assert.False(Has(19));
		Away(fire.gameObject);
		var button = Spot<CellOpenButton>("Examinable");
		button.gameObject.AddComponent<AudioSource>();
		var console = button.consoleTextRef = new GameObject("Console");
		console.AddComponent<MeshRenderer>();
		var text = console.AddComponent<TextMesh>();
		button.cellDoorsPa = new GameObject("Cells");
		button.nShadowRef = new GameObject("Shadow");
		var gates = new[] { new GameObject("Gate"), new GameObject("Gate") };
		foreach (var g in gates) { g.AddComponent<BoxCollider>(); g.transform.parent = button.cellDoorsPa.transform; g.transform.position = new Vector3(0, -40, 0); }
		Engine.Frame();
		Assert.Equal(T(83), text.text);
		Assert.Equal(Color.red, console.renderer.material.color);
		Key(KeyCode.E);
		Engine.Run(0.2f);
		Assert.Contains("sounds/Alarm", Engine.SoundsPlayed);
		Assert.Equal(T(84), text.text);
		Assert.Equal(Color.green, console.renderer.material.color);
		Assert.All(gates, g => Assert.True(g.transform.position.x == -1.5f && g.collider == null));
		Assert.True(button.nShadowRef == null);
		Key(KeyCode.E);
		Assert.Equal(T(66), Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J25_ManikinBurnsAfterItems14Then16()
	{
		Map();
		var man = Spot<HangedManikin>("Examinable");
		man.gameObject.AddComponent<AudioSource>();
		var body = new GameObject("Body");
		body.AddComponent<MeshRenderer>();
		body.transform.parent = man.transform;
		man.mTexture = new Texture2D();
		man.eliminate = new GameObject("Rope");
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(134), Said());
		Menus.AddItem(16);
		Hold(14);
		Key(KeyCode.Q);
		Assert.Equal(T(136), Said(0.5f));
		Assert.Same(man.mTexture, body.renderer.material.mainTexture);
		Assert.False(Has(14));
		Hold(16);
		Key(KeyCode.Q);
		Assert.Equal(T(138), Said());
		Assert.True(man.audio.loop);
		Assert.Equal(0.15f, RenderSettings.fogDensity);
		Assert.True(man.eliminate == null);
		Assert.Contains(Engine.SceneObjects, g => g.name.StartsWith("FIRE"));
		Key(KeyCode.E);
		Assert.Equal(T(139), Said());
		Away(man.gameObject);
		var rope = Spot<FinalRopeFix>("Examinable");
		var knot = new GameObject("Knot").AddComponent<Got>();
		knot.transform.parent = rope.transform;
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(99, knot.item);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J26_KeypadCodeOpensTheGrandparentAndLocks()
	{
		Map();
		var gate = new GameObject("Gate");
		gate.transform.position = new Vector3(-10, 0, 0);
		gate.AddComponent<BoxCollider>();
		gate.AddComponent<AudioSource>();
		gate.AddComponent<Door>().requiredItem = -10;
		gate.transform.parent = new GameObject("Hinge") { transform = { position = gate.transform.position } }.transform;
		var pad = new GameObject("Pad");
		pad.AddComponent<AudioSource>();
		pad.transform.parent = gate.transform;
		Func<KeyPadType, int, GameObject> button = (type, n) =>
		{
			var b = new GameObject(type + "" + n) { tag = "Examinable" };
			b.transform.parent = pad.transform;
			b.transform.position = new Vector3(10 + n, -20, 0);
			var k = b.AddComponent<KeyPad>(); k.ThisIsA = type; k.numero = n;
			return b;
		};
		var display = button(KeyPadType.T3D, 0);
		display.AddComponent<TextMesh>();
		GameObject b3 = button(KeyPadType.BNumber, 3), b7 = button(KeyPadType.BNumber, 7), b2 = button(KeyPadType.BNumber, 2);
		GameObject del = button(KeyPadType.BDel, 20), enter = button(KeyPadType.BEnter, 21);
		Action<GameObject> tap = b =>
		{
			var p = b.transform.position;
			Game.InSight<KeyPad>(b);
			Key(KeyCode.E);
			b.transform.position = p;
		};
		Engine.Frame();
		string Shown() { return display.GetComponent<TextMesh>().text; }
		tap(b3); tap(b7);
		Assert.Equal("3 7 - ", Shown());
		tap(del);
		Assert.Equal("3 - - ", Shown());
		tap(enter);
		Assert.Equal("- - - ", Shown());
		tap(b3); tap(b7); tap(b2); tap(enter);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(gate.transform));
		Assert.Contains("sounds/RodarReja", Engine.SoundsPlayed);
		tap(b2);
		Assert.Equal("The door is already open...", Said());
		Assert.Equal("3 7 2 ", Shown());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Door_EmptyHandOnlyAndNoSecondSwing()
	{
		Map();
		var door = MakeDoor();
		Engine.Frame();
		Hold(5);
		Key(KeyCode.Q);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Assert.Null(Menus.Holder[0]);
		Key(KeyCode.E);
		Engine.Frame();
		door.SendMessage("Use", 0);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Door_KeyedLockRules()
	{
		Map();
		var door = MakeDoor(5);
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Equal(T(44), Said());
		Assert.Contains("sounds/doorTry", Engine.SoundsPlayed);
		Menus.AddItem(5);
		Hold(6);
		Key(KeyCode.Q);
		Assert.Equal(T(72), Said());
		Assert.Equal(0, Yaw(door));
		Hold(5);
		Key(KeyCode.Q);
		Assert.Contains(Said(), new[] { T(54), T(116), T(69) });
		Assert.Contains("sounds/doorUnlock", Engine.SoundsPlayed);
		Assert.Equal(270, Yaw(door));
		Assert.True(Has(5) && Has(6));
		Hold(6);
		Key(KeyCode.Q);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));

		Away(door.transform.parent.gameObject);
		var consuming = MakeDoor(7, true);
		Engine.Frame();
		Hold(7);
		Key(KeyCode.Q);
		Engine.Run(0.3f);
		Assert.False(Has(7));
		Assert.Equal(270, Yaw(consuming));

		Away(consuming.transform.parent.gameObject);
		var jammed = MakeDoor(-2);
		Engine.Frame();
		Key(KeyCode.E);
		Assert.Contains(Said(), new[] { T(43), T(44), T(45), T(46) });
		Assert.Equal(0, Yaw(jammed));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_LockedUntilRequiredEventThenWrongItemFails()
	{
		Map();
		var it = MakeInteract();
		it.requiredID = 7; it.idToUnlock = 8;
		it.descriptionIfLocked = new[] { "" }; it.descriptionIndexIfLocked = new[] { 44 };
		it.descriptionOnExamine = new[] { "" }; it.descriptionIndexOnExamine = new[] { 60 };
		it.descriptionOnUseFailed = new[] { "" }; it.descriptionIndexOnUseFailed = new[] { 72 };
		it.requiredItemstoActivate = new[] { 5 };
		Engine.Frame();
		Hold(5);
		Key(KeyCode.Q);
		Assert.Equal(T(44), Said());
		Assert.True(Has(5));
		Assert.Equal(0, GlobalVariables.eventsDone[8]);
		GlobalVariables.eventsDone[7] = 1;
		Key(KeyCode.E);
		Assert.Equal(T(60), Said());
		Hold(6);
		Key(KeyCode.Q);
		Assert.Equal(T(72), Said());
		Assert.True(Has(6));
		Assert.Equal(0, GlobalVariables.eventsDone[8]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_AllItemsUnlockRemovesOnlyMarkedOnes()
	{
		Map();
		var it = MakeInteract();
		it.AllOrSingle = true; it.idToUnlock = 9;
		it.requiredItemstoActivate = new[] { 11, 12 }; it.itemsToRemove = new[] { 1, 0 };
		it.descriptionOnUseSucces = new[] { "" }; it.descriptionIndexOnUseSucces = new[] { 69 };
		Engine.Frame();
		Menus.AddItem(12);
		Hold(11);
		Key(KeyCode.Q);
		Assert.Equal(T(69), Said());
		Assert.False(Has(11));
		Assert.True(Has(12));
		Assert.Equal(1, GlobalVariables.eventsDone[9]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_UnlockEffects()
	{
		Map();
		var it = MakeInteract();
		it.requiredItemstoActivate = new[] { 5 };
		it.itemToReturn = 9; it.animationToPlay = "Open"; it.destroyCollider = true; it.destroyTrigger = true;
		var anim = it.gameObject.AddComponent<Animation>();
		anim.clip = new AnimationClip { name = "Idle", length = 1 };
		anim.clip = new AnimationClip { name = "Open", length = 1 };
		Engine.Frame();
		Hold(5);
		Key(KeyCode.Q);
		Assert.False(Has(5));
		Assert.True(Has(9));
		Assert.Contains("sounds/PickUp", Engine.SoundsPlayed);
		Assert.Equal("Open", anim.playing);
		Assert.True(it.collider == null);
		Assert.Equal("Untagged", it.tag);
		Assert.True(it != null);

		var gone = MakeInteract();
		gone.requiredItemstoActivate = new[] { 6 }; gone.destroyAfter = true;
		Engine.Frame();
		Hold(6);
		Key(KeyCode.Q);
		Assert.True(gone == null);
		Assert.False(Has(6));
		Assert.Empty(Engine.Errors);
	}
}
