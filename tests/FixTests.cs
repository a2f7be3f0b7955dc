using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 6: each test fails before its mend.</summary>
public class FixTests
{
	/// <summary>Puts the item in hand: the bar opens with X, E closes it and shows the item.</summary>
	static void Hold(int item)
	{
		Menus.AddItem(item);
		Engine.Press(KeyCode.X);
		Engine.Run(0.1f);
		Engine.Press(KeyCode.E);
		Engine.Run(0.3f);
	}

	static GameObject Named(string name) { return Engine.SceneObjects.FirstOrDefault(g => g.name == name); }

	[Fact]
	public void J37_WakeObjectOnEntryWakesItsTargetAfterDelay()
	{
		Game.Start("Parking");
		var target = new GameObject("Target");
		target.AddComponent<OnWakeCall>().destroyObj = true;
		var trigger = new GameObject("Trigger");
		trigger.transform.position = new Vector3(0, 1, 5);
		trigger.AddComponent<BoxCollider>().isTrigger = true;
		var wake = trigger.AddComponent<WakeObject>();
		wake.trigger = elTrigger.OntriggerEnter; wake.delay = 1; wake.targetObj = target;
		Engine.Frame();
		Named("Player").transform.position = new Vector3(0, 1, 5);
		Engine.Run(0.5f);
		Assert.True(target);
		Engine.Run(1);
		Assert.False(target);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J27_UnfinishedEntryIsCommittedAfterTheIdleCountdown()
	{
		Game.Start("Parking");
		var set = new GameObject("TV") { tag = "Examinable" };
		set.AddComponent<AudioSource>();
		var tv = Game.InSight<tv>(set);
		tv.screenObj = new GameObject("Screen");
		tv.screenObj.AddComponent<MeshRenderer>();
		tv.textObj = new GameObject("Digits").AddComponent<TextMesh>();
		tv.churchGates = new[] { new GameObject("GateA"), new GameObject("GateB") };
		Engine.Frame();
		Hold(15);
		System.Func<botones, GameObject> button = b => Engine.SceneObjects.First(g => g.GetComponent<tvremote>() && g.GetComponent<tvremote>().button == b);
		Engine.Press(KeyCode.Q);
		Engine.Frame();
		Engine.Click(button(botones.Power));
		Engine.Click(button(botones.nueve));
		Assert.Equal("900", tv.textObj.text);
		Engine.Run(50);
		Engine.Click(button(botones.Power));
		Engine.Frame();
		Engine.Press(KeyCode.Q);
		Engine.Frame();
		Engine.Click(button(botones.Power));
		Assert.Equal("900", tv.textObj.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J17_SecondsPlayedAreCounted()
	{
		Game.Start("Parking");
		Engine.Frame();
		Engine.Run(3.5f);
		Assert.Equal(3, Inventory.contadorTemporal);
	}

	[Fact]
	public void J30_AfterARescueALaterTeleportWorks()
	{
		Game.Start("Parking");
		var candles = new GameObject("Candles");
		candles.transform.position = new Vector3(50, 0, 0);
		var fix = new GameObject("Fix").AddComponent<FallToCandlesFIX>();
		fix.objetive = candles; fix.fadeTime = 1;
		Engine.Frame();
		var player = Named("Player");
		player.transform.position = new Vector3(0, -700, 0);
		Engine.Run(3);
		Assert.Equal(new Vector3(50, 0.8f, 0), player.transform.position);
		Assert.False(GlobalVariables.isTeleporting);
		var there = new GameObject("There");
		there.transform.position = new Vector3(-50, 0, 0);
		var teleport = Game.InSight<Teleport>(new GameObject("Portal") { tag = "Examinable" });
		teleport.objetive = there; teleport.fadeTime = 1;
		Engine.Frame();
		Engine.Press(KeyCode.E);
		Engine.Run(2.5f);
		Assert.Equal(new Vector3(-50, 0.8f, 0), player.transform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J39_FitKeepsThePicturesAspect()
	{
		Game.Start();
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
	public void J9_StoryWithJitteringShadowThenEscapeToMenu()
	{
		Game.Start("AboutTheGame");
		Engine.Frame();
		var story = Named("AboutTheGame").guiText;
		Assert.StartsWith("You are trapped in a dimension", story.text);
		var copy = Named("AboutTheGame(Clone)");
		Assert.NotNull(copy);
		var shadow = copy.guiText;
		Assert.Equal(story.text, shadow.text);
		Assert.Equal(Color.black, shadow.color);
		var offsets = Enumerable.Range(0, 5).Select(i => { Engine.Frame(); return shadow.pixelOffset; }).ToList();
		Assert.All(offsets, o => { Assert.InRange(o.x, -5, 5); Assert.InRange(o.y, -35, -25); });
		Assert.True(offsets.Distinct().Count() > 1);
		Engine.Press(KeyCode.Escape);
		Engine.Run(1.9f);
		Assert.Equal("AboutTheGame", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J38_LostSoulPaKeepsMaxspiritsDistinctSpirits()
	{
		foreach (int seed in new[] { 1, 2, 3, 4, 5, 6 })
		{
			Game.Start();
			Random.seed = seed;
			var parents = Enumerable.Range(0, 5).Select(i => new GameObject("Parent" + i)).ToList();
			foreach (var p in parents) new GameObject("Soul").AddComponent<LostSoul>().transform.parent = p.transform;
			new GameObject("Pa").AddComponent<LostSoulPa>().maxspirits = 3;
			Engine.Frame();
			Assert.Equal(3, parents.Count(p => p));
		}
	}

	[Fact]
	public void J22_AllItemsModeSaysTheMissingItemLine()
	{
		Game.Start("Parking");
		var box = Game.InSight<Interact>(new GameObject("Box") { tag = "Examinable" });
		box.AllOrSingle = true; box.idToUnlock = 40;
		box.requiredItemstoActivate = new[] { 5, 6 }; box.itemsToRemove = new[] { 1, 1 };
		box.descriptionOnUseMissingItem = new[] { "" }; box.descriptionIndexOnUseMissingItem = new[] { 66 };
		Engine.Frame();
		Hold(5);
		Engine.Press(KeyCode.Q);
		Engine.Run(1.2f);
		Assert.Equal(TextList.GetText(66), Menus.Holder[0]?.guiText.text);
		Assert.Equal(0, GlobalVariables.eventsDone[40]);
		var said = Menus.Holder[0];
		box.descriptionOnUseMissingItem = new string[0];
		Engine.Press(KeyCode.Q);
		Engine.Run(0.5f);
		Assert.Same(said, Menus.Holder[0]);
		Assert.Empty(Engine.Errors);
	}
}
