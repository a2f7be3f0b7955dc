/*
 * Drives the puzzle scripts through a scripted game rig. Each test builds a map, places objects,
 * steps frames or seconds, then checks spoken lines, played sounds, inventory and transforms.
 * Expected lines come from TextList by index through T, and inventory checks go through Has. Door
 * swings are read as the yaw of the door's parent, which MakeDoor creates as a hinge at the door's
 * own position. Every test ends by requiring Engine.Errors to be empty, so anything recorded there
 * fails it.
 */
using System;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	/// <summary>
	/// Expected text is looked up by index, so assertions compare against whatever the active text
	/// table holds rather than literal strings.
	/// </summary>
	static string T(int i) { return TextList.GetText(i); }
	/// <summary>
	/// Wraps one item id in an array for Menus.CheckAvailable. The tests use it after an item use
	/// to tell a consumed item from a kept one.
	/// </summary>
	static bool Has(int item) { return Menus.CheckAvailable(new[] { item }); }

	/// <summary>
	/// Shifts an object 50 units along x so an earlier fixture no longer competes with the next one
	/// placed on the same map.
	/// </summary>
	static void Away(GameObject go) { go.transform.position += new Vector3(50, 0, 0); }

	/// <summary>A door in sight, on a hinge at its own place.</summary>
	static Door MakeDoor(int requiredItem = 0, bool removeItem = false)
	{
		var door = Game.Spot<Door>("Door");
		// Message index 44 is the locked line that Door_KeyedLockRules expects when a keyed door
		// is used without its key.
		door.requiredItem = requiredItem; door.removeItem = removeItem; door.messageIndexIfLocked = 44;
		// Reparenting under a fresh Hinge at the door's position gives Yaw a parent to read. The
		// hinge starts unrotated, which is why a shut door reads 0.
		door.transform.parent = new GameObject("Hinge") { transform = { position = door.transform.position } }.transform;
		return door;
	}

	/// <summary>
	/// Records what arrives by message: Use stores the item id it was sent, and Activate counts its
	/// calls. item starts at -1 so an untouched recorder differs from one sent item 0.
	/// </summary>
	public class Got : MonoBehaviour { public int item = -1, activated; void Use(int i) { item = i; } void Activate() { activated++; } }

	/// <summary>
	/// Rounds the parent's local yaw to a whole degree and reduces it mod 360. For example 359.6
	/// rounds to 360 and becomes 0, while 270 stays 270, which absorbs float drift at the end of a
	/// swing. The component must have a parent.
	/// </summary>
	static int Yaw(Component c) { return (int)Math.Round(c.transform.parent.localEulerAngles.y) % 360; }

	[Fact]
	public void EmptyHandDoorSwingsOpenAndBack()
	{
		Game.Map();
		var door = MakeDoor();
		// A frame passes before the first key press, so the door has run at least once before it
		// is used.
		Engine.Frame();
		Game.Key(KeyCode.E);
		// 0.3 s is enough for the swing to finish. The open pose is a yaw of 270.
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));
		Assert.Contains("sounds/DoorOpen", Engine.SoundsPlayed);
		// A second E on the open door swings it back to 0 and plays the close sound.
		Game.Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Assert.Contains("sounds/DoorClose", Engine.SoundsPlayed);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StartOpenOpenOnlyAndShadowOpenDoors()
	{
		Game.Map();
		// startOpen is set after MakeDoor but before any frame runs, and the door is still
		// expected to be open after the run.
		var open = MakeDoor(); open.startOpen = true;
		// The shut door is moved away with its hinge, so the OpenOnly sent later reaches a door
		// that is not in sight.
		var shut = MakeDoor(); Away(shut.transform.parent.gameObject);
		var shaded = MakeDoor(); shaded.transform.parent.position = new Vector3(0, -30, 0);
		// The ShadOpenDoor sits 1.5 units before the lowered door along z and opens it with no
		// player action.
		new GameObject("Shadow") { transform = { position = new Vector3(0, -30, -1.5f) } }.AddComponent<ShadOpenDoor>();
		Engine.Run(0.3f);
		Assert.Equal(new[] { 270, 0, 270 }, new[] { Yaw(open), Yaw(shut), Yaw(shaded) });
		// OpenOnly opens a shut door and leaves an open one open, so both end at 270 and nothing
		// is closed.
		open.SendMessage("OpenOnly"); shut.SendMessage("OpenOnly");
		Engine.Run(0.3f);
		Assert.Equal(new[] { 270, 270, 270 }, new[] { Yaw(open), Yaw(shut), Yaw(shaded) });
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ChasingShadowOpensTheDoorAheadOfIt()
	{
		Game.Map();
		var door = MakeDoor();
		// The door sits at z 6 and the shadow spawns at z 12, with the door on its path.
		door.transform.parent.position = new Vector3(0, 1.8f, 6);
		var spawn = Game.Spot<ShadowTrigger>();
		spawn.trigger = elTrigger.OnUse; spawn.posicion = new Vector3(0, 1.8f, 12);
		Engine.Frame();
		Game.Use(spawn);
		Engine.Run(1.4f);
		// The shadow's z is compared with 6.5, just past the door on the spawn side, and the door
		// is expected open.
		Assert.True(ShadowTrigger.shadowObj.transform.position.z > 6.5f);
		Assert.Equal(270, Yaw(door));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SimpleMassActivateNewspaperAndMetroLimit()
	{
		Game.Map();
		var simple = Game.Spot<InteractSimple>();
		simple.messageIndex = 60; simple.sound = (AudioClip)Resources.Load("sounds/Lever");
		Engine.Frame();
		// InteractSimple answers the item use with its own message and its lever sound.
		Game.UseItem(5);
		Assert.Equal(T(60), Game.Said());
		Assert.Contains("sounds/Lever", Engine.SoundsPlayed);
		Away(simple.gameObject);
		var mass = Game.Spot<masiveActivate>();
		// Examine, wrong item and right item each have their own line: 61, 72 and 62. The required
		// item is 5.
		mass.requiredItem = 5; mass.descriptionIndexOnExamine = 61; mass.descriptionIndexOnWrongItem = 72; mass.descriptionIndexOnSucces = 62;
		Got a = new GameObject("A").AddComponent<Got>(), b = new GameObject("B").AddComponent<Got>();
		mass.objects2Activate = new[] { a.gameObject, b.gameObject };
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(T(61), Game.Said());
		Game.UseItem(6);
		Assert.Equal(T(72), Game.Said());
		Game.UseItem(5);
		Assert.Equal(T(62), Game.Said());
		// The right item is consumed, and each of the two targets receives Activate exactly once.
		Assert.False(Has(5));
		Assert.Equal(new[] { 1, 1 }, new[] { a.activated, b.activated });
		// After 3 s another use of item 5 says nothing and activates nothing further, so the
		// activation does not repeat.
		Engine.Run(3);
		Game.UseItem(5);
		Assert.Null(Game.Said());
		Assert.True(Has(5));
		Assert.Equal(new[] { 1, 1 }, new[] { a.activated, b.activated });
		Away(mass.gameObject);
		Game.Spot<NeswPaper>();
		Engine.Frame();
		Game.Key(KeyCode.E);
		// The newspaper yields two lines, 93 and then 94. They are read in order, with the waits
		// passed to Said.
		Assert.Equal(T(93), Game.Said(2.5f));
		Assert.Equal(T(94), Game.Said(2.7f));
		var limit = Game.Zone(30, 0).AddComponent<MEtroLimit>();
		Engine.Frame();
		Game.Player.position = limit.transform.position;
		Assert.Equal(T(89), Game.Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InteractExaminesUnlocksWithOneItemThenSaysAfterText()
	{
		Game.Map();
		var hinge = new GameObject("Hinge");
		var gate = new GameObject("Gate");
		gate.AddComponent<BoxCollider>();
		gate.AddComponent<DoorOpenClose>();
		// The gate carries a collider and DoorOpenClose and hangs under a hinge, so Yaw can read
		// its swing.
		gate.transform.parent = hinge.transform;
		var it = Game.Spot<Interact>();
		// Each description pairs an empty string with a text index. The test expects the indexed
		// TextList line to be spoken.
		it.descriptionOnExamine = new[] { "" }; it.descriptionIndexOnExamine = new[] { 60 };
		// Two items are listed, but holding 3 and using 4 unlocks. Only item 4 is removed and item
		// 3 stays.
		it.requiredItemstoActivate = new[] { 3, 4 };
		it.descriptionOnUseSucces = new[] { "" }; it.descriptionIndexOnUseSucces = new[] { 62 };
		it.descriptionAfter = new[] { "" }; it.descriptionIndexAfter = new[] { 66 };
		it.idToUnlock = 8; it.objToWake = gate;
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(T(60), Game.Said());
		Menus.AddItem(3);
		Game.UseItem(4);
		Assert.Equal(T(62), Game.Said(0.2f));
		// idToUnlock records the unlock as eventsDone[8] = 1.
		Assert.Equal(1, GlobalVariables.eventsDone[8]);
		Assert.False(Has(4));
		Assert.True(Has(3));
		// The woken gate reaches 90 within 0.5 s and is back at 0 after 1.2 s more.
		Engine.Run(0.5f);
		Assert.Equal(90, Yaw(gate.transform));
		Engine.Run(1.2f);
		Assert.Equal(0, Yaw(gate.transform));
		Game.Key(KeyCode.E);
		Assert.Equal(T(66), Game.Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ValveFitsWithItem17ThenTurnsOnceAndLiftsTheBridge()
	{
		Game.Map();
		var put = Game.Spot<ValvePut>();
		var valve = new GameObject("Valve") { tag = "Examinable" };
		valve.AddComponent<AudioSource>();
		var turn = Game.InSight<ValveGirar>(valve);
		valve.transform.position += new Vector3(0, -5, 0);
		put.valveObj = valve;
		turn.bridgeObj = new GameObject("Bridge");
		turn.barricadeObj = new GameObject("Barricade");
		Engine.Frame();
		Game.UseItem(17);
		Assert.Equal(T(62), Game.Said());
		Assert.False(Has(17));
		Assert.True(put == null);
		Game.Key(KeyCode.E);
		Assert.Equal(T(65), Game.Said());
		Engine.Run(1.4f);
		Assert.Equal(1, valve.transform.forward.z, 3);
		Assert.Equal(6, turn.bridgeObj.transform.position.y, 3);
		Assert.True(turn.barricadeObj == null);
		Game.Key(KeyCode.E);
		Assert.Equal(T(66), Game.Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LeverBringsPowerBackOnceAndItem19PutsTheFireOut()
	{
		Game.Map();
		var lever = Game.Spot<Lever>();
		lever.gameObject.AddComponent<AudioSource>();
		lever.obj2destroy = new GameObject("Obstacle");
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(T(77), Game.Said());
		Assert.Contains("sounds/Lever", Engine.SoundsPlayed);
		Assert.Equal(-0.105, lever.transform.forward.y, 3);
		Assert.True(lever.obj2destroy == null);
		Game.Key(KeyCode.E);
		Assert.Equal(T(121), Game.Said());
		Away(lever.gameObject);
		var lift = Game.Spot<Elevator>();
		var cabin = new GameObject("Cabin") { transform = { position = lift.transform.position } };
		cabin.AddComponent<AudioSource>();
		// The Elevator is a child of the cabin, and the cabin's height is what gets checked.
		lift.transform.parent = cabin.transform;
		float y = cabin.transform.position.y;
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(Color.black, Camera.main.backgroundColor);
		Engine.Run(3.2f);
		// After the key press and a direct Use with item 0, each followed by 3.2 s, the cabin is
		// expected 5 units below its start.
		lift.SendMessage("Use", 0);
		Engine.Run(3.2f);
		Assert.Equal(y - 5, cabin.transform.position.y, 3);
		var fire = Game.Spot<FireOff>();
		fire.gameObject.AddComponent<ParticleEmitter>();
		Engine.Frame();
		Game.UseItem(19);
		Assert.Equal(T(95), Game.Said());
		Assert.False(fire.particleEmitter.emit);
		Assert.False(Has(19));
		Away(fire.gameObject);
		var button = Game.Spot<CellOpenButton>();
		button.gameObject.AddComponent<AudioSource>();
		var console = button.consoleTextRef = new GameObject("Console");
		console.AddComponent<MeshRenderer>();
		var text = console.AddComponent<TextMesh>();
		button.cellDoorsPa = new GameObject("Cells");
		button.nShadowRef = new GameObject("Shadow");
		var gates = new[] { new GameObject("Gate"), new GameObject("Gate") };
		// Both gates start at y -40 under cellDoorsPa, which the button finds as their parent.
		foreach (var g in gates) { g.AddComponent<BoxCollider>(); g.transform.parent = button.cellDoorsPa.transform; g.transform.position = new Vector3(0, -40, 0); }
		Engine.Frame();
		Assert.Equal(T(83), text.text);
		Assert.Equal(Color.red, console.renderer.material.color);
		Game.Key(KeyCode.E);
		Engine.Run(0.2f);
		Assert.Contains("sounds/Alarm", Engine.SoundsPlayed);
		Assert.Equal(T(84), text.text);
		Assert.Equal(Color.green, console.renderer.material.color);
		Assert.All(gates, g => Assert.True(g.transform.position.x == -1.5f && g.collider == null));
		Assert.True(button.nShadowRef == null);
		Game.Key(KeyCode.E);
		Assert.Equal(T(66), Game.Said());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ManikinBurnsAfterItems14Then16()
	{
		Game.Map();
		var man = Game.Spot<HangedManikin>();
		man.gameObject.AddComponent<AudioSource>();
		var body = new GameObject("Body");
		body.AddComponent<MeshRenderer>();
		body.transform.parent = man.transform;
		// mTexture is the texture the body's renderer should carry after item 14.
		man.mTexture = new Texture2D();
		man.eliminate = new GameObject("Rope");
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(T(134), Game.Said());
		Menus.AddItem(16);
		Game.UseItem(14);
		Assert.Equal(T(136), Game.Said(0.5f));
		Assert.Same(man.mTexture, body.renderer.material.mainTexture);
		Assert.False(Has(14));
		// Item 16 then starts the fire: looping audio, fog density 0.15, the rope destroyed and an
		// object whose name starts with FIRE in the scene.
		Game.UseItem(16);
		Assert.Equal(T(138), Game.Said());
		Assert.True(man.audio.loop);
		Assert.Equal(0.15f, RenderSettings.fogDensity);
		Assert.True(man.eliminate == null);
		Assert.Contains(Engine.SceneObjects, g => g.name.StartsWith("FIRE"));
		Game.Key(KeyCode.E);
		Assert.Equal(T(139), Game.Said());
		Away(man.gameObject);
		var rope = Game.Spot<FinalRopeFix>();
		// The knot is a child of the rope fix. Examining the fix is expected to send it Use with
		// item 99, which Got records.
		var knot = new GameObject("Knot").AddComponent<Got>();
		knot.transform.parent = rope.transform;
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(99, knot.item);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KeypadCodeOpensTheGrandparentAndLocks()
	{
		Game.Map();
		var gate = new GameObject("Gate");
		gate.transform.position = new Vector3(-10, 0, 0);
		gate.AddComponent<BoxCollider>();
		gate.AddComponent<AudioSource>();
		// The door keys on requiredItem -10. Each button hangs under Pad, which hangs under this
		// gate, so the gate is every button's grandparent.
		gate.AddComponent<Door>().requiredItem = -10;
		gate.transform.parent = new GameObject("Hinge") { transform = { position = gate.transform.position } }.transform;
		var pad = new GameObject("Pad");
		pad.AddComponent<AudioSource>();
		pad.transform.parent = gate.transform;
		// Builds a tagged button under the pad, named by type and number and placed at x 10 + n, y
		// -20. Game.Use reaches each one directly.
		Func<KeyPadType, int, KeyPad> button = (type, n) =>
		{
			var b = new GameObject(type + "" + n) { tag = "Examinable" };
			b.transform.parent = pad.transform;
			b.transform.position = new Vector3(10 + n, -20, 0);
			var k = b.AddComponent<KeyPad>(); k.ThisIsA = type; k.numero = n;
			return k;
		};
		// The T3D entry is the display, and its TextMesh shows the slots.
		var display = button(KeyPadType.T3D, 0);
		display.gameObject.AddComponent<TextMesh>();
		KeyPad b3 = button(KeyPadType.BNumber, 3), b7 = button(KeyPadType.BNumber, 7), b2 = button(KeyPadType.BNumber, 2);
		KeyPad del = button(KeyPadType.BDel, 20), enter = button(KeyPadType.BEnter, 21);
		Engine.Frame();
		string Shown() { return display.GetComponent<TextMesh>().text; }
		Game.Use(b3); Game.Use(b7);
		// Three slots, each a digit or a dash followed by a space. After 3 and 7 the display reads
		// "3 7 - ".
		Assert.Equal("3 7 - ", Shown());
		// Delete clears only the last digit entered.
		Game.Use(del);
		Assert.Equal("3 - - ", Shown());
		// Enter on an incomplete code clears every slot.
		Game.Use(enter);
		Assert.Equal("- - - ", Shown());
		// The code 3 7 2 turns the gate to 270 and plays the RodarReja sound.
		Game.Use(b3); Game.Use(b7); Game.Use(b2); Game.Use(enter);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(gate.transform));
		Assert.Contains("sounds/RodarReja", Engine.SoundsPlayed);
		// Once open, a further press only says the door is already open and leaves "3 7 2 " on the
		// display.
		Game.Use(b2);
		Assert.Equal("The door is already open...", Game.Said());
		Assert.Equal("3 7 2 ", Shown());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Door_EmptyHandOnlyAndNoSecondSwing()
	{
		Game.Map();
		var door = MakeDoor();
		Engine.Frame();
		// An item used on an unlocked door does nothing: the door stays at 0 and Holder[0] stays
		// null.
		Game.UseItem(5);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Assert.Null(Menus.Holder[0]);
		// E starts the swing. A Use sent one frame later must not start a second swing back, so
		// the door ends at 270.
		Game.Key(KeyCode.E);
		Engine.Frame();
		door.SendMessage("Use", 0);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Door_KeyedLockRules()
	{
		Game.Map();
		var door = MakeDoor(5);
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal(T(44), Game.Said());
		Assert.Contains("sounds/doorTry", Engine.SoundsPlayed);
		Menus.AddItem(5);
		Game.UseItem(6);
		Assert.Equal(T(72), Game.Said());
		Assert.Equal(0, Yaw(door));
		Game.UseItem(5);
		Assert.Contains(Game.Said(), new[] { T(54), T(116), T(69) });
		Assert.Contains("sounds/doorUnlock", Engine.SoundsPlayed);
		Assert.Equal(270, Yaw(door));
		Assert.True(Has(5) && Has(6));
		// Once unlocked, any item or E toggles the door: item 6 shuts it and E opens it again.
		Game.UseItem(6);
		Engine.Run(0.3f);
		Assert.Equal(0, Yaw(door));
		Game.Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(270, Yaw(door));

		Away(door.transform.parent.gameObject);
		// With removeItem true, key 7 is consumed by the unlock.
		var consuming = MakeDoor(7, true);
		Engine.Frame();
		Game.UseItem(7);
		Engine.Run(0.3f);
		Assert.False(Has(7));
		Assert.Equal(270, Yaw(consuming));

		Away(consuming.transform.parent.gameObject);
		var jammed = MakeDoor(-2);
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Contains(Game.Said(), new[] { T(43), T(44), T(45), T(46) });
		Assert.Equal(0, Yaw(jammed));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_LockedUntilRequiredEventThenWrongItemFails()
	{
		Game.Map();
		var it = Game.Spot<Interact>();
		it.requiredID = 7; it.idToUnlock = 8;
		it.descriptionIfLocked = new[] { "" }; it.descriptionIndexIfLocked = new[] { 44 };
		it.descriptionOnExamine = new[] { "" }; it.descriptionIndexOnExamine = new[] { 60 };
		it.descriptionOnUseFailed = new[] { "" }; it.descriptionIndexOnUseFailed = new[] { 72 };
		it.requiredItemstoActivate = new[] { 5 };
		Engine.Frame();
		Game.UseItem(5);
		Assert.Equal(T(44), Game.Said());
		Assert.True(Has(5));
		Assert.Equal(0, GlobalVariables.eventsDone[8]);
		// Setting the event directly unlocks it.
		GlobalVariables.eventsDone[7] = 1;
		Game.Key(KeyCode.E);
		Assert.Equal(T(60), Game.Said());
		Game.UseItem(6);
		Assert.Equal(T(72), Game.Said());
		Assert.True(Has(6));
		Assert.Equal(0, GlobalVariables.eventsDone[8]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_AllItemsUnlockRemovesOnlyMarkedOnes()
	{
		Game.Map();
		var it = Game.Spot<Interact>();
		it.AllOrSingle = true; it.idToUnlock = 9;
		// With AllOrSingle true, items 11 and 12 are both needed. itemsToRemove pairs by position:
		// 1 removes item 11 and 0 keeps item 12.
		it.requiredItemstoActivate = new[] { 11, 12 }; it.itemsToRemove = new[] { 1, 0 };
		it.descriptionOnUseSucces = new[] { "" }; it.descriptionIndexOnUseSucces = new[] { 69 };
		Engine.Frame();
		Menus.AddItem(12);
		Game.UseItem(11);
		Assert.Equal(T(69), Game.Said());
		Assert.False(Has(11));
		Assert.True(Has(12));
		Assert.Equal(1, GlobalVariables.eventsDone[9]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Interact_UnlockEffects()
	{
		Game.Map();
		var it = Game.Spot<Interact>();
		it.requiredItemstoActivate = new[] { 5 };
		// The unlock returns item 9, plays the Open clip, drops the collider and the Examinable
		// tag, yet the object itself survives.
		it.itemToReturn = 9; it.animationToPlay = "Open"; it.destroyCollider = true; it.destroyTrigger = true;
		var anim = it.gameObject.AddComponent<Animation>();
		anim.clip = new AnimationClip { name = "Idle", length = 1 };
		anim.clip = new AnimationClip { name = "Open", length = 1 };
		Engine.Frame();
		Game.UseItem(5);
		Assert.False(Has(5));
		Assert.True(Has(9));
		Assert.Contains("sounds/PickUp", Engine.SoundsPlayed);
		Assert.Equal("Open", anim.playing);
		Assert.True(it.collider == null);
		Assert.Equal("Untagged", it.tag);
		Assert.True(it != null);

		var gone = Game.Spot<Interact>();
		// destroyAfter removes the whole object once the item is used.
		gone.requiredItemstoActivate = new[] { 6 }; gone.destroyAfter = true;
		Engine.Frame();
		Game.UseItem(6);
		Assert.True(gone == null);
		Assert.False(Has(6));
		Assert.Empty(Engine.Errors);
	}
}
