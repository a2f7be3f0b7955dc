/*
 * Each test builds a small scene in a fresh game, steps the engine in measured amounts and checks
 * state on both sides of a delay or of a later action. A timing or ordering slip therefore shows
 * up as a wrong value. Most tests also require Engine.Errors to stay empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Faults that were mended in the scripts: each test fails without its mend.</summary>
public class RegressionTests
{
	[Fact]
	public void WakeObjectOnEntryWakesItsTargetAfterDelay()
	{
		Game.Start("Parking");
		var target = new GameObject("Target");
		target.AddComponent<OnWakeCall>().destroyObj = true;
		var wake = Game.Zone(0, 5).AddComponent<WakeObject>();
		// Entry trigger with a 1 s delay. The target survives 1.5 s of idling and 0.5 s after
		// entry, and is gone 1.5 s after entry, so the delay counts from entry.
		wake.trigger = elTrigger.OntriggerEnter; wake.delay = 1; wake.targetObj = target;
		wake.transform.position = new Vector3(0, 0.3f, 5);
		Engine.Run(1.5f);
		Assert.True(target);
		Game.Player.position = new Vector3(0, 1, 5);
		Engine.Run(0.5f);
		Assert.True(target);
		Engine.Run(1);
		Assert.False(target);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UnfinishedEntryIsCommittedAfterTheIdleCountdown()
	{
		Game.Start("Parking");
		var tv = Game.InSight<tv>(Game.Tv(out _).gameObject);
		Engine.Frame();
		// Item 15 is used before the remote presses. Power then Button9 shows "900".
		Game.UseItem(15);
		Game.Remote("Power", "Button9");
		Assert.Equal("900", tv.textObj.text);
		// 50 s of idling should pass the countdown. After power off, Q and power on, "900" must
		// still be shown.
		Engine.Run(50);
		Game.Remote("Power");
		Game.Key(KeyCode.Q);
		Game.Remote("Power");
		Assert.Equal("900", tv.textObj.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SecondsPlayedAreCounted()
	{
		Game.Map();
		// 3.5 s of play counts as 3 whole seconds.
		Engine.Run(3.5f);
		Assert.Equal(3, Inventory.contadorTemporal);
	}

	[Fact]
	public void AfterARescueALaterTeleportWorks()
	{
		Game.Start("Parking");
		var fix = new GameObject("Fix").AddComponent<FallToCandlesFIX>();
		fix.objetive = Game.Mark(50, 0); fix.fadeTime = 1;
		Engine.Frame();
		var player = Game.Player;
		// Dropping to y -700 sets off the rescue, which lands the player at the mark (50, 0.8, 0)
		// and leaves isTeleporting false. A later portal is then expected to reach (-50, 0.8, 0).
		player.position = new Vector3(0, -700, 0);
		Engine.Run(3);
		Assert.Equal(new Vector3(50, 0.8f, 0), player.position);
		Assert.False(GlobalVariables.isTeleporting);
		var teleport = Game.Portal(-50, 0);
		Engine.Frame();
		Game.Use(teleport);
		Engine.Run(2.5f);
		Assert.Equal(new Vector3(-50, 0.8f, 0), player.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FitKeepsThePicturesAspect()
	{
		Game.Start();
		// On 1920x1080 the 960x540 picture fits horizontally to 1920x1080 at offset -960,-540. The
		// 400x300 picture fits vertically to height 1080, width 1080 * 4 / 3 = 1440, centred at
		// -720.
		Screen.SetResolution(1920, 1080, true);
		var wide = new GameObject("Wide").AddComponent<GUITexture>();
		wide.pixelInset = new Rect(0, 0, 960, 540);
		wide.gameObject.AddComponent<FitGUIOnScreen>().aspect = FitGUIOnScreen.relation.FitHorizontal;
		var tall = new GameObject("Tall").AddComponent<GUITexture>();
		tall.pixelInset = new Rect(0, 0, 400, 300);
		tall.gameObject.AddComponent<FitGUIOnScreen>().aspect = FitGUIOnScreen.relation.FitVertical;
		Engine.Frame();
		Assert.Equal(new Rect(-960, -540, 1920, 1080), wide.pixelInset);
		Assert.Equal(new Rect(-720, -540, 1440, 1080), tall.pixelInset);
	}

	[Fact]
	public void StoryWithJitteringShadowThenEscapeToMenu()
	{
		Game.Map("AboutTheGame");
		var story = Game.Find("AboutTheGame").guiText;
		Assert.StartsWith("You are trapped in a dimension", story.text);
		var copy = Game.Find("AboutTheGame(Clone)");
		Assert.NotNull(copy);
		var shadow = copy.guiText;
		Assert.Equal(story.text, shadow.text);
		Assert.Equal(Color.black, shadow.color);
		// Five frames of shadow offsets must all stay within x -5 to 5 and y -35 to -25, and must
		// not all be equal.
		var offsets = Enumerable.Range(0, 5).Select(i => { Engine.Frame(); return shadow.pixelOffset; }).ToList();
		Assert.All(offsets, o => { Assert.InRange(o.x, -5, 5); Assert.InRange(o.y, -35, -25); });
		Assert.True(offsets.Distinct().Count() > 1);
		// Escape is expected to load Menu between 1.9 and 2.1 s later.
		Engine.Press(KeyCode.Escape);
		Engine.Run(1.9f);
		Assert.Equal("AboutTheGame", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LostSoulPaKeepsMaxspiritsDistinctSpirits()
	{
		foreach (int seed in new[] { 1, 2, 3, 4, 5, 6 })
		{
			Game.Start();
			// Six seeds vary the random picks, and every time exactly 3 of the 5 parents must
			// survive.
			Random.seed = seed;
			var parents = Enumerable.Range(0, 5).Select(i => new GameObject("Parent" + i)).ToList();
			foreach (var p in parents) new GameObject("Soul").AddComponent<LostSoul>().transform.parent = p.transform;
			new GameObject("Pa").AddComponent<LostSoulPa>().maxspirits = 3;
			Engine.Frame();
			Assert.Equal(3, parents.Count(p => p));
		}
	}

	[Fact]
	public void AllItemsModeSaysTheMissingItemLine()
	{
		Game.Start("Parking");
		var box = Game.Spot<Interact>();
		box.AllOrSingle = true; box.idToUnlock = 40;
		box.requiredItemstoActivate = new[] { 5, 6 }; box.itemsToRemove = new[] { 1, 1 };
		box.descriptionOnUseMissingItem = new[] { "" }; box.descriptionIndexOnUseMissingItem = new[] { 66 };
		Engine.Frame();
		Game.UseItem(5);
		Assert.Equal(TextList.GetText(66), Game.Said());
		Assert.Equal(0, GlobalVariables.eventsDone[40]);
		var said = Menus.Holder[0];
		// With the missing-item lines emptied, Q must leave the same object in Holder[0], so
		// nothing new is shown.
		box.descriptionOnUseMissingItem = new string[0];
		Game.Key(KeyCode.Q);
		Engine.Run(0.5f);
		Assert.Same(said, Menus.Holder[0]);
		Assert.Empty(Engine.Errors);
	}
}
