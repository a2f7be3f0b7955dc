/*
 * Drives the menu-side scenes: each test loads a scene, clicks or hovers named GUI objects through
 * Engine, advances time, then checks colours, alphas, PlayerPrefs, GlobalVariables and the loaded
 * level. Menu() loads the Menu scene and waits 2.1 s before any click, and OpenKeys builds on it
 * to open the key-config panel. The quality and resolution tests change global settings and set
 * them back at the end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screens and menus played through the example's scenes.</summary>
public class MenuTests
{
	/// <summary>
	/// The fade overlay clone, or null once it has finished and been removed.
	/// </summary>
	static GameObject Vignette() { return Game.Find("VignetteBlack(Clone)"); }

	static void Menu()
	{
		Game.Start("Menu");
		// Every test that starts with Menu() waits these 2.1 s before its first click.
		Engine.Run(2.1f);
	}

	[Fact]
	public void LanguageChoiceSetsTheLanguageAndLoadsTheMenu()
	{
		// The language screen's shadow offset moves every frame; hovering an option raises it to
		// size 72 and full alpha.
		Game.Map(Scenes.First);
		var jp = Game.Find("日本語");
		var shadow = Game.Find("日本語 shadow").guiText;
		var offset = shadow.pixelOffset;
		Engine.Frame();
		Assert.NotEqual(offset, shadow.pixelOffset);
		Engine.Hover(jp);
		Assert.Equal(72, jp.guiText.fontSize);
		Assert.Equal(1, jp.guiText.color.a);
		// Clicking sets the language to jp, plays Select, destroys the shadow on the next frame
		// and starts a fade; Menu loads between 2.9 and 3.1 s later.
		Engine.Click(jp);
		Assert.Equal("jp", GlobalVariables.lang);
		Assert.Contains("Select", Engine.SoundsPlayed);
		Engine.Frame();
		Assert.False(shadow);
		Assert.NotNull(Vignette());
		Engine.Run(2.9f);
		Assert.Equal(Scenes.First, Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NewGameFadesAndLoadsSchoolWhileOtherButtonsAreLocked()
	{
		Menu();
		var play = Game.Find("New Game");
		// The shadow copy of the New Game label.
		var shadow = Game.Find("New Game(Clone)").guiText;
		var offset = shadow.pixelOffset;
		Engine.Frame();
		Assert.NotEqual(offset, shadow.pixelOffset);
		Engine.Hover(play);
		Assert.Equal(1, play.guiText.color.a);
		var music = MapMusic.musicObj.audio;
		Assert.InRange(music.volume, 0.5f, 0.52f);
		// After the click the label drops to size 45, and Quit and the Credits hover are ignored:
		// Credits stays at alpha 0.5 and no quit is requested.
		Engine.Click(play);
		Assert.Equal(45, play.guiText.fontSize);
		Engine.Click(Game.Find("Quit"));
		Engine.Hover(Game.Find("Credits"));
		Assert.Equal(0.5f, Game.Find("Credits").guiText.color.a);
		Engine.Run(1);
		Assert.True(music.volume < 0.05f);
		// A speed of 1/3 on Fade2Black slows the clip to a third; School loads between 2.9 and 3.1
		// s after the click.
		Assert.Equal(1f / 3, Vignette().animation["Fade2Black"].speed, 3);
		Engine.Run(1.9f);
		Assert.False(Engine.QuitRequested);
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("School", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueIsGreyWithoutASaveAndLoadsTheSavedMap()
	{
		Menu();
		var resume = Game.Find("Continue");
		// Without a saved map Continue is greyed (red 0.3) and clicking it does nothing for 3.5 s.
		Assert.Equal(0.3f, resume.guiText.color.r, 3);
		Engine.Click(resume);
		Engine.Run(3.5f);
		Assert.Equal("Menu", Application.loadedLevelName);

		// Saving CurrentMap and reloading Menu gives Continue the normal half-alpha white, and a
		// click loads that map within 3.1 s.
		PlayerPrefs.SetString("CurrentMap", "Parking");
		Engine.LoadLevel("Menu");
		Engine.Frame();
		resume = Game.Find("Continue");
		Assert.Equal(new Color(1, 1, 1, 0.5f), resume.guiText.color);
		Engine.Click(resume);
		Engine.Run(3.1f);
		Assert.Equal("Parking", Application.loadedLevelName);
	}

	[Fact]
	public void KeyConfigOpensTheControlsAndClosesByTheButtonOrOk()
	{
		Menu();
		var button = Game.Find("Key Config");
		// The first pass closes the panel with the Key Config button again and the second with OK,
		// whose buttonType is OutControls; each time exactly one Key Config(Clone) remains.
		for (int i = 0; i < 2; i++)
		{
			Engine.Click(button);
			Engine.Frame();
			Assert.NotNull(Game.Find("GameControls(Clone)"));
			var ok = Game.Find("OK");
			Assert.Equal(menuButtons.OutControls, ok.GetComponent<MenuTextShadow>().buttonType);
			Engine.Click(i == 0 ? button : ok);
			Engine.Frame();
			Assert.Null(Game.Find("GameControls(Clone)"));
			Assert.Null(Game.Find("OK"));
			Assert.Single(Engine.SceneObjects, g => g.name.StartsWith("Key Config(Clone)"));
		}
		Assert.Empty(Engine.Errors);
	}

	static GameObject OpenKeys()
	{
		Menu();
		Engine.Click(Game.Find("Key Config"));
		Engine.Frame();
		return Game.Find("GameControls(Clone)");
	}

	[Fact]
	public void ClickAnEntryAndPressAKeyToBindIt()
	{
		OpenKeys();
		// Clicking an entry then pressing a key stores the KeyCode in GlobalVariables and its name
		// in PlayerPrefs; UpArrow displays as an arrow glyph.
		Engine.Click(Game.Find("W"));
		Game.Key(KeyCode.UpArrow);
		Assert.Equal(KeyCode.UpArrow, GlobalVariables.inputW);
		Assert.Equal("UpArrow", PlayerPrefs.GetString("inputW"));
		Assert.NotNull(Game.Find("↑"));
		// InvertY is kept as the strings "true" and "false" and shows the Adds/cb2 texture when
		// on.
		var invert = Game.Find("InvertY");
		Engine.Click(invert);
		Assert.Equal("true", PlayerPrefs.GetString("inputInvertY"));
		Assert.Equal("Adds/cb2", invert.guiTexture.texture.name);
		Engine.Click(invert);
		Assert.Equal("false", GlobalVariables.inputInvertY);
		Assert.Equal("false", PlayerPrefs.GetString("inputInvertY"));
	}

	[Fact]
	public void KeyConfigRefusesUsedAndReservedKeysAndKeepsTheOldOne()
	{
		OpenKeys();
		var entry = Game.Find("A").guiText;
		// Each of these keys is refused: the entry flashes red, still reads A, the binding stays
		// A, and 0.12 s later its alpha is 0.8.
		foreach (var key in new[] { KeyCode.D, KeyCode.F1, KeyCode.Escape, KeyCode.Alpha1, KeyCode.Space })
		{
			Engine.Click(entry.gameObject);
			Game.Key(key);
			Assert.Equal(Color.red, entry.color);
			Assert.Equal("A", entry.text);
			Assert.Equal(KeyCode.A, GlobalVariables.inputA);
			Engine.Run(0.12f);
			Assert.Equal(0.8f, entry.color.a, 3);
		}
		// Pressing K without clicking the entry first changes neither the binding nor the saved
		// pref.
		Game.Key(KeyCode.K);
		Assert.Equal(KeyCode.A, GlobalVariables.inputA);
		Assert.Equal("A", PlayerPrefs.GetString("inputA"));
	}

	[Fact]
	public void SaveYLoadInputStartLoadsTheSavedKeys()
	{
		// Prefs are written before Menu loads; the saved Space for Q is not applied, so Q keeps
		// its default, while W, E and InvertY take the saved values and the panel shows them.
		Game.Start();
		PlayerPrefs.SetString("inputW", "UpArrow");
		PlayerPrefs.SetString("inputE", "F");
		PlayerPrefs.SetString("inputQ", "Space");
		PlayerPrefs.SetString("inputInvertY", "true");
		Engine.LoadLevel("Menu");
		Engine.Run(2.1f);
		Assert.Equal(KeyCode.UpArrow, GlobalVariables.inputW);
		Assert.Equal(KeyCode.F, GlobalVariables.inputE);
		Assert.Equal(KeyCode.Q, GlobalVariables.inputQ);
		Assert.Equal("true", GlobalVariables.inputInvertY);
		Engine.Click(Game.Find("Key Config"));
		Engine.Frame();
		Assert.NotNull(Game.Find("F"));
		Assert.Equal("Adds/cb2", Game.Find("InvertY").guiTexture.texture.name);
		Assert.Equal("↑", Game.Find("KeyW").guiText.text);
	}

	[Fact]
	public void CreditsScrollAndReturnToTheMenuOnAKeyOrAtTheEnd()
	{
		Menu();
		Engine.Click(Game.Find("Credits"));
		Engine.Run(2.1f);
		Assert.Equal("Credits", Application.loadedLevelName);
		var header = Game.Find("CreditsHeader").guiText;
		var credits = Game.Find("Credits").guiText;
		Assert.Equal(TextList.GetText(14), header.text);
		Assert.StartsWith("<size=36>Main Concept</size>", credits.text);
		Engine.Run(4.8f);
		Assert.Equal(1, header.color.a);
		Engine.Run(0.3f);
		Assert.True(header.color.a < 1);
		Assert.True(credits.pixelOffset.y > 100);
		// Return leaves the credits within 3.1 s; left alone they end between 103 and 109 s.
		Engine.Press(KeyCode.Return);
		Engine.Run(3.1f);
		Assert.Equal("Menu", Application.loadedLevelName);

		Engine.LoadLevel("Credits");
		Engine.Run(103);
		Assert.Equal("Credits", Application.loadedLevelName);
		Engine.Run(6);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void QuitFadesThenQuits()
	{
		Menu();
		Engine.Click(Game.Find("Quit"));
		// Quit waits for the fade: nothing is requested at 0.9 s, the quit is requested by 1.1 s.
		Engine.Run(0.9f);
		Assert.NotNull(Vignette());
		Assert.False(Engine.QuitRequested);
		Engine.Run(0.2f);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void QualitySelectorShowsAndSetsTheLevel()
	{
		// Level 1 is shown as Medium; the selected label has alpha 1 and the rest 0.5.
		QualitySettings.SetQualityLevel(1, true);
		Menu();
		GUIText low = Game.Find("Low").guiText, medium = Game.Find("Medium").guiText;
		Assert.Equal(1, medium.color.a);
		Assert.Equal(0.5f, low.color.a);
		Engine.Click(low.gameObject);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(1, low.color.a);
		Assert.Equal(0.5f, medium.color.a);
		Assert.Equal(0.5f, Game.Find("High").guiText.color.a);
		QualitySettings.SetQualityLevel(1, true);
	}

	[Fact]
	public void ResolutionPickerOpensOnceSetsAnotherResolutionAndCloses()
	{
		// Two clicks open a single picker; the current resolution is highlighted at 0.9 and the
		// others sit at 0.5.
		Screen.SetResolution(1920, 1080, true);
		Menu();
		var button = Game.Find("Resolution");
		Engine.Click(button);
		Engine.Click(button);
		Engine.Frame();
		Assert.Equal(1, Game.Count("ResSelectorBase(Clone)"));
		Assert.Equal(0.9f, Game.Find("1920x1080").guiText.color.a);
		Assert.Equal(0.5f, Game.Find("800x600").guiText.color.a);
		// Choosing the current resolution and hovering CloseFrame closes the picker without a
		// reload, and the Resolution button survives.
		Engine.Click(Game.Find("1920x1080"));
		Engine.Hover(Game.Find("CloseFrame"));
		Engine.Frame();
		Assert.Null(Game.Find("ResSelectorBase(Clone)"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(button);
		Engine.Click(button);
		Engine.Frame();
		// Picking a different resolution applies it and the Resolution button object is destroyed,
		// which Assert.False checks through Unity's object truth test; the level stays Menu.
		Engine.Click(Game.Find("1280x720"));
		Engine.Frame();
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
		Assert.False(button);
		Assert.Equal("Menu", Application.loadedLevelName);
		Screen.SetResolution(1920, 1080, true);
	}

	[Fact]
	public void ArrowsStepTheChaptersWithWrapAndAClickLoadsOne()
	{
		Menu();
		var shown = new[] { "Chapter0", "Chapter1", "Chapter2" }.Select(n => Game.Find(n).guiText).ToArray();
		Assert.Equal(new[] { "Good Ending", "Hospital", "The Maze" }, shown.Select(t => t.text));
		// Three visible slots over an ordered list; "<" shifts one back, and three ">" presses
		// from there show The Maze, Apartments and Parking Zone.
		Engine.Click(Game.Find("<"));
		Assert.Equal(new[] { "Bad Ending", "Good Ending", "Hospital" }, shown.Select(t => t.text));
		Engine.Click(Game.Find(">"));
		Engine.Click(Game.Find(">"));
		Engine.Click(Game.Find(">"));
		Assert.Equal(new[] { "The Maze", "Apartments", "Parking Zone" }, shown.Select(t => t.text));
		// Clicking the middle slot, Apartments, loads City.
		Engine.Click(shown[1].gameObject);
		Engine.Frame();
		Assert.Equal("City", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAmbienceAndMusic()
	{
		Game.Start("Menu");
		// The cursor lock set here is cleared on the first frame.
		Screen.lockCursor = true;
		var spirit = new GameObject("Spirit");
		spirit.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		var pics = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		spirit.AddComponent<LostSoulMenu>().pics = pics;
		new GameObject("Fader").AddComponent<FadeOut>();
		Engine.Frame();
		Assert.False(Screen.lockCursor);
		Assert.Equal(0.03f, Camera.main.animation["MainMenuCam"].speed, 3);
		// Both fades play Fade2Black with negative speed, that is backwards.
		Assert.Equal(2, Engine.SceneObjects.Count(g => g.name == "VignetteBlack(Clone)" && g.animation["Fade2Black"].speed < 0));
		var music = MapMusic.musicObj.audio;
		float most = 0;
		// Over 300 frames the spirit's alpha must rise above 0.05 and its texture must always be
		// one of the three supplied.
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame();
			most = System.Math.Max(most, spirit.renderer.material.color.a);
			Assert.Contains(spirit.renderer.material.mainTexture, pics);
		}
		Assert.True(most > 0.05f);
		Assert.InRange(music.volume, 0.5f, 0.52f);
		Assert.Null(Vignette());
		// Atenuar brings the music to 0 within 1.1 s; after Persecution, M-Tension starts between
		// 2.9 and 5 s later at a volume above 0.9.
		MapMusic.Atenuar();
		Engine.Run(1.1f);
		Assert.True(music.volume <= 0);
		MapMusic.Persecution();
		Engine.Run(2.9f);
		Assert.DoesNotContain("sounds/M-Tension", Engine.SoundsPlayed);
		Engine.Run(2.1f);
		Assert.Equal("sounds/M-Tension", music.clip.name);
		Assert.Contains("sounds/M-Tension", Engine.SoundsPlayed);
		Assert.True(music.volume > 0.9f);
		Assert.Empty(Engine.Errors);
	}
}
