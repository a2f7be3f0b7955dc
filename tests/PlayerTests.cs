/*
 * Covers the player-side systems: typed dialogue from Menus.Say and CreditsSay, the School intro
 * freeze, movement, mouse look and footsteps, the inventory bar with combining, using and picking
 * up items, and Msc.MRandom. Tests usually start a map with Game.Map, which can seed inventory
 * ids, drive keys and axes, then read Menus.Holder slots (0 for the spoken line, 18 the bar
 * cursor, 19 the item name, 21 the hand icon) and Menus.Inventory, an eight-slot array packed to
 * the front with zeros after the last item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Records each id passed to Use: 0 for a plain E use, the item id when an item is used on it.
	/// </summary>
	public class UseProbe : MonoBehaviour
	{
		public List<int> ids = new List<int>();
		public void Use(int id) { ids.Add(id); }
	}

	static void Move(KeyCode key, int slot) { Game.Key(key); Assert.Equal(slot, Menus.curInvSlot); }

	static string Text(int holder) { return Menus.Holder[holder].guiText.text; }

	[Fact]
	public void SayTypesReplacesFadesAndCreditsSayAppends()
	{
		Game.Map();
		// At 0.1 s per character the first letter shows at once and the second by 0.12 s; the next
		// line starts between 1.0 and 1.24 s.
		TextList.textSpeed = 0.1f;
		Menus.Say("ab", "cd");
		var line = Menus.Holder[0];
		Assert.Equal("a", Game.Said(0.02f));
		Assert.Equal("a", Game.Said(0.08f));
		Assert.Equal("ab", Game.Said(0.02f));
		Assert.Equal("ab", Game.Said(0.88f));
		Assert.Equal("c", Game.Said(0.24f));
		Assert.Equal("cd", Game.Said(0.1f));
		// The finished line stays fully opaque for about a second, is fading by 1.6 s and is
		// destroyed by 2.8 s.
		Engine.Run(1);
		Assert.Equal(1, line.guiText.material.color.a, 3);
		Engine.Run(0.6f);
		Assert.True(line.guiText.material.color.a < 1);
		Engine.Run(1.2f);
		Assert.True(line == null);

		Menus.Say("one");
		var old = Menus.Holder[0];
		Engine.Run(0.1f);
		// A new Say replaces the running line and destroys the old holder.
		Menus.Say("two");
		Assert.Equal("two", Game.Said(0.3f));
		Assert.True(old == null);

		// CreditsSay appends lines with a newline and types faster: "a" at 0.04 s, "ab" at 0.1 s,
		// "ab\nc" at 0.16 s.
		Menus.CreditsSay(new[] { "ab", "c" });
		var credits = Menus.Holder[0];
		Assert.Equal("a", Game.Said(0.04f));
		Assert.Equal("ab", Game.Said(0.06f));
		Assert.Equal("ab\nc", Game.Said(0.06f));
		Engine.Run(1.2f);
		Assert.Equal(1, credits.guiText.material.color.a, 3);
		Engine.Run(1.8f);
		Assert.True(credits == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntroFreezesSaysTwoLinesThenFrees()
	{
		Game.Map("School");
		var motor = Game.Player.GetComponent<CharacterMotor>();
		Assert.False(motor.canControl);
		// The player stays frozen through both intro lines and regains control within 0.2 s after
		// the second.
		Assert.Equal("Where am I?", Game.Said(1.5f));
		Assert.Equal("I have not seen anyone for a while...", Game.Said(3.4f));
		Assert.False(motor.canControl);
		Engine.Run(0.2f);
		Assert.True(motor.canControl);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KeysMoveMouseTurnsFreezesInvertAnimAndFootsteps()
	{
		Game.Start("Parking");
		GlobalVariables.inputInvertY = "true";
		Engine.Frame();
		var cam = Camera.main.transform;
		var player = Game.Player;
		var animator = cam.GetComponent<Animator>();
		Engine.Hold(KeyCode.W, 0.5f);
		Engine.Run(0.5f);
		Assert.True(player.position.z > 1);
		// The camera animator's Speed is 3 while moving and back to 0 once the key is released.
		Assert.Equal(3, animator.GetFloat("Speed"), 3);
		Engine.Run(0.1f);
		Assert.Equal(0, animator.GetFloat("Speed"), 3);

		// After rebinding forward to UpArrow, W no longer moves the player; EnableMovement(false)
		// then stops the arrow too.
		GlobalVariables.inputW = KeyCode.UpArrow;
		float z = player.position.z;
		Engine.Hold(KeyCode.W, 0.2f);
		Engine.Run(0.2f);
		Assert.Equal(z, player.position.z, 4);
		Engine.Hold(KeyCode.UpArrow, 0.2f);
		Engine.Run(0.2f);
		Assert.True(player.position.z > z + 0.3f);
		z = player.position.z;
		Msc.EnableMovement(false);
		Engine.Hold(KeyCode.UpArrow, 0.2f);
		Engine.Run(0.2f);
		Assert.Equal(z, player.position.z, 4);

		// Each unit of mouse input turns 15 degrees: X of 2 gives yaw 30 and Y of 1 gives pitch 15
		// with inversion on; pitch is held within ±60, so 8 units stop at 60 and -16 at 300.
		Engine.Axis("Mouse X", 2);
		Engine.Frame();
		Assert.Equal(30, player.localEulerAngles.y, 3);
		Engine.Axis("Mouse Y", 1);
		Engine.Frame();
		Assert.Equal(15, cam.localEulerAngles.x, 3);
		Engine.Axis("Mouse Y", 8);
		Engine.Frame();
		Assert.Equal(60, cam.localEulerAngles.x, 3);
		Engine.Axis("Mouse Y", -16);
		Engine.Frame();
		Assert.Equal(300, cam.localEulerAngles.x, 3);
		Msc.EnableMouseLook(false);
		Engine.Axis("Mouse X", 2);
		Engine.Frame();
		Assert.Equal(30, player.localEulerAngles.y, 3);

		var floor = Game.Find("Floor");
		// The footstep clip follows the floor texture: concrete by default, metal once Rejilla is
		// applied.
		Camera.main.SendMessage("Foot");
		floor.renderer.material.mainTexture = (Texture)Resources.Load("Rejilla");
		Camera.main.SendMessage("Foot");
		Assert.Equal(new[] { "sounds/Foot-Concrete", "sounds/Foot-metal" }, Camera.main.audio.played.Select(c => c.name));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BarOpensMovesShowsNameAndEPutsItemInHand()
	{
		// Slots sit 32 pixels apart; with items 11, 12, 5 the names show that 12 is Rope, 5 Rusty
		// Valve and 11 Bloody Hook, and scrolling up from the last slot wraps to slot 0.
		Game.Map("Parking", 11, 12, 5);
		Game.Key(KeyCode.X);
		Engine.Frame();
		Assert.Equal("Rope", Text(19));
		Assert.Equal(32, Menus.Holder[18].guiTexture.pixelInset.x);
		Game.Key(KeyCode.RightArrow);
		Engine.Frame();
		Assert.Equal("Rusty Valve", Text(19));
		Assert.Equal(64, Menus.Holder[18].guiTexture.pixelInset.x);
		Engine.Axis("Mouse ScrollWheel", 1);
		Engine.Run(0.04f);
		Assert.Equal("Bloody Hook", Text(19));
		Assert.Equal(0, Menus.Holder[18].guiTexture.pixelInset.x);
		// E puts Bloody Hook in hand: curID becomes 11, the hand icon loads Icon11 and the
		// inventory locks.
		Game.Key(KeyCode.E);
		Engine.Run(0.3f);
		Assert.True(Menus.Holder[1] == null);
		Assert.Equal(11, Menus.curID);
		Assert.True(Menus.Holder[20] != null);
		Assert.Same(Resources.Load("GUI/Icons/Icon11"), Menus.Holder[21].guiTexture.texture);
		Assert.True(Menus.lockInv);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CombineTwoRecipesAndFailOtherPair()
	{
		Game.Map("Parking", 11, 12, 5, 6, 3);
		Game.Key(KeyCode.X);
		Game.Key(KeyCode.Z);
		Game.Key(KeyCode.C);
		Game.Key(KeyCode.X);
		Engine.SoundsPlayed.Clear();
		Game.Key(KeyCode.C);
		// The first combine removes 11 and 12 and appends 13, with the remaining items packed
		// forward; the second removes 5 and 6 and appends 17, and each plays PickUp once.
		Assert.Equal(new[] { 5, 6, 3, 13, 0, 0, 0, 0 }, Menus.Inventory);
		Assert.Equal(new[] { "sounds/PickUp" }, Engine.SoundsPlayed);
		Game.Key(KeyCode.C);
		Game.Key(KeyCode.X);
		Game.Key(KeyCode.E);
		Assert.Equal(new[] { 3, 13, 17, 0, 0, 0, 0, 0 }, Menus.Inventory);
		Assert.Equal(2, Engine.SoundsPlayed.Count(s => s == "sounds/PickUp"));

		Game.Key(KeyCode.C);
		Game.Key(KeyCode.X);
		Game.Key(KeyCode.C);
		// A pair with no recipe leaves the inventory unchanged and shows a red failure line, which
		// after 0.6 s turns back to the white name of the selected item.
		Assert.Equal("Combination Failed!", Text(19));
		Assert.Equal(Color.red, Menus.Holder[19].guiText.color);
		Assert.Equal(new[] { 3, 13, 17, 0, 0, 0, 0, 0 }, Menus.Inventory);
		Engine.Run(0.6f);
		Assert.Equal(Color.white, Menus.Holder[19].guiText.color);
		Assert.Equal("Rope & Hook", Text(19));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LookShowsCursorEUsesQUsesHandItemAndMiniTenseOnce()
	{
		Game.Map();
		var cam = Camera.main.transform;
		Game.Spot<BoxCollider>("MiniTense", 6);
		Engine.Run(0.1f);
		// The MiniTense zone plays its sound once.
		Assert.Equal(1, Engine.SoundsPlayed.Count(s => s == "sounds/MiniTense"));

		var probe = Game.Spot<UseProbe>("Examinable", 3);
		Engine.Frame();
		// The action indicator appears only once the probe sits 1.5 units straight ahead of the
		// camera.
		Assert.True(Msc.actionIndicator == null);
		probe.transform.position = cam.position + cam.forward * 1.5f;
		Engine.Frame();
		Assert.True(Msc.actionIndicator != null);
		Game.Key(KeyCode.E);
		Assert.Equal(new[] { 0 }, probe.ids);
		Game.Key(KeyCode.Q);
		Assert.Contains(Game.Said(1), new[] { 40, 73, 74 }.Select(TextList.GetText));
		Game.UseItem(7);
		Assert.Equal(new[] { 0, 7 }, probe.ids);

		probe.transform.position = new Vector3(50, 0, 0);
		Game.Spot<PickItem>("Item").itemId = 4;
		Game.Key(KeyCode.E);
		// Picking up item 4 with the probe moved away puts it in slot 1, after the item already
		// there.
		Assert.Equal(4, Menus.Inventory[1]);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PickItemAddsSaysSoundsActivatesAndMovesAway()
	{
		Game.Map();
		var bell = new GameObject("Bell");
		var bellAudio = bell.AddComponent<AudioSource>();
		bellAudio.clip = (AudioClip)Resources.Load("sounds/Alarm");
		bell.AddComponent<PlayOnActivate>();
		// The remote prefab stores id 15; picking it up says its line, plays PickUp, starts the
		// linked object's audio and moves the prop above y 1e7.
		var remote = Game.InSight<PickItem>((GameObject)Object.Instantiate(Resources.Load("Objects/ItemRemote")));
		remote.triggerObj = bell;
		Engine.Frame();
		Game.Key(KeyCode.E);
		Assert.Equal("A TV remote control", Game.Said(1));
		Assert.Equal(15, Menus.Inventory[0]);
		Assert.Contains("sounds/PickUp", Engine.SoundsPlayed);
		Assert.True(bellAudio.isPlaying);
		Assert.True(remote.transform.position.y > 1e7);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InventoryWrapsRightAndLeftAcrossFilledAndEmptySlots()
	{
		Game.Map();
		// The bar does not open with an empty inventory, and with one item both directions stay at
		// slot 0.
		Game.Key(KeyCode.X);
		Assert.True(Menus.Holder[1] == null);
		Menus.AddItem(4);
		Move(KeyCode.X, 0);
		Move(KeyCode.Z, 0);
		Menus.AddItem(5);
		Menus.AddItem(6);
		// With three items right wraps 2 to 0 and left wraps 0 to 2; LeftArrow acts like Z and
		// scrolling down moves from 1 to 0.
		Move(KeyCode.X, 1);
		Move(KeyCode.X, 2);
		Move(KeyCode.X, 0);
		Move(KeyCode.Z, 2);
		Move(KeyCode.LeftArrow, 1);
		Engine.Axis("Mouse ScrollWheel", -1);
		Engine.Frame();
		Assert.Equal(0, Menus.curInvSlot);
		for (int id = 7; id <= 11; id++) Menus.AddItem(id);
		// With all eight slots full, left from 0 wraps to 7.
		Move(KeyCode.Z, 7);
		Move(KeyCode.X, 0);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RemoveItemPacksResetsHandAndCheckAvailableNeedsEveryId()
	{
		Game.Map("Parking", 3, 5, 7);
		Game.Hold(5);
		Assert.Equal(5, Menus.curID);
		var hand = Menus.Holder[21];
		// Removing the held item packs the rest forward, destroys the hand icon and resets the
		// selection to 0; an id not present changes nothing.
		Menus.RemoveItem(5);
		Engine.Frame();
		Assert.Equal(new[] { 3, 7, 0, 0, 0, 0, 0, 0 }, Menus.Inventory);
		Assert.True(hand == null);
		Assert.Equal(0, Menus.curInvSlot);
		Menus.RemoveItem(9);
		Assert.Equal(new[] { 3, 7, 0, 0, 0, 0, 0, 0 }, Menus.Inventory);
		// CheckAvailable needs every id present, in any order, and is true for an empty list.
		Assert.True(Menus.CheckAvailable(new[] { 7, 3 }));
		Assert.False(Menus.CheckAvailable(new[] { 3, 5 }));
		Assert.True(Menus.CheckAvailable(new int[0]));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MRandomIncludesBothBounds()
	{
		Game.Start();
		var seen = new HashSet<int>();
		// 300 draws over 0..2 must hit all three values, so the upper bound is included; equal
		// bounds return that value.
		for (int i = 0; i < 300; i++) seen.Add(Msc.MRandom(0, 2));
		Assert.Equal(new[] { 0, 1, 2 }, seen.OrderBy(v => v));
		Assert.Equal(5, Msc.MRandom(5, 5));
	}
}
