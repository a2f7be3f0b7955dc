/*
 * Shows the game's credits as scrolling GUIText and then returns to the "Menu" scene. Start picks
 * the credit text by GlobalVariables.lang and launches the Scroll coroutine. Scroll moves the text
 * up one pixel every two fixed updates. When the scroll finishes, or when the player presses a
 * skip key in Update, the End coroutine runs. The shared @lock flag means only the first End call
 * does anything, so the scene changes once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Credits : MonoBehaviour
{

	/// <summary>
	/// Set by the first End call and never cleared, so any later End call (another key press, or
	/// Scroll finishing) returns at once and does not repeat the fade or scene load.
	/// </summary>
	private bool @lock;

	public void Start()
	{
		// StartCoroutine runs Scroll right away up to its first yield, so the scroll loop is
		// already running when the text is assigned below. Assigning the text later in the same
		// call does not hold the scroll back.
		StartCoroutine_Auto(Scroll());
		Screen.showCursor = false;

		// The only values matched are "en" and "jp". For any other value, including null, neither
		// branch runs and the GUIText keeps the text it already had.
		if (GlobalVariables.lang == "en")
		{
			guiText.text = "<size=36>Main Concept</size> \n\n     <size=24>Daniel Whitfield</size> \n\n\n\n" + "<size=36>Narrative</size> \n\n     <size=24>Endings Writer - Victor Whitfield</size> \n     <size=24>Endings Translator(ENG) - Oscar Whitfield</size> \n     <size=24>Game Translator(Japanese) - Kenta Mori (森 健太)</size>\n\n\n\n" + "<size=36>Graphics</size> \n\n     <size=24>Digital 2D Artist - Daniel Whitfield using GIMP</size> \n     <size=24>Ending Hand Drawings - Felix Whitfield</size> \n     <size=24>3D Modelling - Daniel Whitfield using Blender</size>  \n     <size=24>Text Font(Munro) - Paul Hartley </size>  \n     <size=24>Text Font(Jackey) -  Aoi Takeda</size> \n\n\n\n" + "<size=36>Programming</size> \n\n     <size=24>Engine - Unity 3D</size> \n     <size=24>Scripting - Daniel Whitfield</size> \n\n\n\n" + "<size=36>Audio</size> \n" + "\n     <size=24>All the sounds are Licensed under Creative Commons: By Attribution 3.0</size>" + "\n     <size=24>http://creativecommons.org/licenses/by/3.0/</size>" + "\n" + "\n     <size=24>'Music for Manatees' Kevin MacLeod (incompetech.com)</size>" + "\n" + "\n     <size=24>The other sounds from freesound.org</size>" + "\n" + "\n     <size=24>R K - [Door-Handle-Open-01.wav]</size>" + "\n     <size=24>QuietHarbor - [door close 2.wav]</size>" + "\n     <size=24>TM - [Door 18.wav]</size>" + "\n     <size=24>NorthPineFX - [Door_open_inside03.aiff]</size>" + "\n     <size=24>CrumbStudio - [SUV Door Slam(Close).mp3]</size>" + "\n     <size=24>OakHollow - [Ladder.wav]</size>" + "\n     <size=24>Velmora - [Light Metal Gate Close]</size>" + "\n     <size=24>Tarlow - [footstep-metall.wav]</size>" + "\n     <size=24>Tarlow - [footstep-concrete.wav]</size>" + "\n     <size=24>Brinkvale - [sfx nebelhorn.mp3]</size>" + "\n     <size=24>PotHammer - [scary_laugh]</size>" + "\n     <size=24>Jstrand - [Ghostly Pad.wav 53264.wav]</size>" + "\n     <size=24>Wenlo - [ghost_whispering01b-backward.flac]</size>" + "\n     <size=24>EmberKit - [fire_medium_loop.wav]</size>" + "\n     <size=24>R K - [Door-Handle-Jiggle-05.wav]</size>" + "\n     <size=24>R K - [Door-Lock-Turn-01.wav]</size>" + "\n     <size=24>Rolfie - [wind turbine (binaural)]</size>" + "\n     <size=24>SamuelOrtwin - [Calm Background Organ]</size>" + "\n     <size=24>Lucas_verne - [Elevator]</size>" + "\n     <size=24>Tgrisby - [elevator button press 2.aiff]</size>" + "\n     <size=24>CurvedLime - [metalbox.wav]</size>" + "\n     <size=24>Andresvk - [Noise of a fountain lever]</size>" + "\n     <size=24>Mark Feldholt - [Dark church bell.wav]</size>" + "\n     <size=24>Velmora - [Car Gear Shift/Change/Up/Down Sound]</size>" + "\n     <size=24>ninamerlo - [Locker_open.wav]</size>" + "\n     <size=24>basvanlint - [Dropping stone in well 2]</size>" + "\n     <size=24>Henri Castellan - [Creepy Dungeon Ambience]</size>" + "\n     <size=24>Robin2Day - [tense_shepard_moment_B1.flac]</size>" + "\n     <size=24>brennsko - [FMJ2.wav]</size>" + "\n     <size=24>tovi rondel - [piano_hit.mp3]</size>" + "\n     <size=24>Marvesh - [Upright Noodle.wav](This Song)</size>"  + "\n     <size=24>Lantern_K - [bhleesznddlp.wav] </size>" + "\n     <size=24>soundmapper - [horror ambience 16.wav] </size>" + "\n" + "\n\n     <size=24>Audio Links in AudioCredits.txt</size>" + "\n\n\n\n" + "<size=36>Beta Testing</size> \n\n     <size=24>Oscar Whitfield</size> \n     <size=24>Felix Whitfield</size> \n     <size=24>Chris Adler (vorne T)</size> \n     <size=24>Ben Harrow (BenH_7)</size> \n     <size=24>Eric Lindqvist (ericl88)</size> \n     <size=24>Tom Varga (GreyTomas)</size> \n     <size=24>Leon Brandt (Brandt Studio)</size> \n\n\n\n" + "<size=36>Japanese Version Testers</size> \n     <size=24>Kenta Mori (森 健太)</size> \n     <size=24>Shota Ueda (上田 翔太)</size>  \n\n\n\n" + "<size=36>Special Thanks Goes To:</size> \n\n     <size=20>My parents for their support and patience</size> \n     <size=20>My brothers for their cooperation</size> \n     <size=20>The Blender Foundation</size> \n     <size=20>The GIMP!</size> \n     <size=20>The Unity 3D community</size> \n     <size=20>Audacity</size> \n     <size=20>Freesound.org</size> \n     <size=20>YOU! for playing this game.</size> \n\n\n\n" + "\n\n\n\n\n\n<size=24>VISIT US AT www.ourgame.example </size>\n" + "<size=22>Help this game on Greenlight! and make the New Game+ Mode Possible!</size> \n" + "\n\n     Into The Gloom | A game by Daniel Whitfield | Copyright © 2014. All rights reserved";
		}
		else if (GlobalVariables.lang == "jp")
		{
			// Same sections and layout as the English branch, so both texts scroll the same way
			// through Scroll.
			guiText.text = "<size=36>監督</size> \n\n     <size=24>Daniel Whitfield</size> \n\n\n\n" + "<size=36>スクリプト</size> \n\n     <size=24>エンディング 作者 - Victor Whitfield</size> \n     <size=24>エンディング 翻訳者(英語) - Oscar Whitfield</size>\n     <size=24>翻訳者(日本語) - Kenta Mori (森 健太)</size>\n\n\n\n" + "<size=36>グラフィック</size> \n\n     <size=24>デジタル2D アーティスト - Daniel Whitfield (GIMPを使用)</size> \n     <size=24>エンディング絵画 - Felix Whitfield</size> \n     <size=24>3D モデリング - Daniel Whitfield  (Blenderを使用)</size>  \n     <size=24>フォント(Munro) - Paul Hartley </size>  \n     <size=24>フォント(Jackey) -  Aoi Takeda(武田 あおい)</size> \n\n\n\n" + "<size=36>プログラム</size> \n\n     <size=24>開発環境 - Unity 3D</size> \n     <size=24>ストーリー - Daniel Whitfield</size> \n\n\n\n" + "<size=36>音声</size> \n" + "\n     <size=24>全ての音源はクリエイティブ・コモンズ 3.0によりライセンスが付加されています。</size>" + "\n     <size=24>http://creativecommons.org/licenses/by/3.0/</size>" + "\n" + "\n     <size=24>'Music for Manatees' Kevin MacLeod (incompetech.com)</size>" + "\n" + "\n     <size=24>他の音源: freesound.org</size>" + "\n" + "\n     <size=24>R K - [Door-Handle-Open-01.wav]</size>" + "\n     <size=24>QuietHarbor - [door close 2.wav]</size>" + "\n     <size=24>TM - [Door 18.wav]</size>" + "\n     <size=24>NorthPineFX - [Door_open_inside03.aiff]</size>" + "\n     <size=24>CrumbStudio - [SUV Door Slam(Close).mp3]</size>" + "\n     <size=24>OakHollow - [Ladder.wav]</size>" + "\n     <size=24>Velmora - [Light Metal Gate Close]</size>" + "\n     <size=24>Tarlow - [footstep-metall.wav]</size>" + "\n     <size=24>Tarlow - [footstep-concrete.wav]</size>" + "\n     <size=24>Brinkvale - [sfx nebelhorn.mp3]</size>" + "\n     <size=24>PotHammer - [scary_laugh]</size>" + "\n     <size=24>Jstrand - [Ghostly Pad.wav 53264.wav]</size>" + "\n     <size=24>Wenlo - [ghost_whispering01b-backward.flac]</size>" + "\n     <size=24>EmberKit - [fire_medium_loop.wav]</size>" + "\n     <size=24>R K - [Door-Handle-Jiggle-05.wav]</size>" + "\n     <size=24>R K - [Door-Lock-Turn-01.wav]</size>" + "\n     <size=24>Rolfie - [wind turbine (binaural)]</size>" + "\n     <size=24>SamuelOrtwin - [Calm Background Organ]</size>" + "\n     <size=24>Lucas_verne - [Elevator]</size>" + "\n     <size=24>Tgrisby - [elevator button press 2.aiff]</size>" + "\n     <size=24>CurvedLime - [metalbox.wav]</size>" + "\n     <size=24>Andresvk - [Noise of a fountain lever]</size>" + "\n     <size=24>Mark Feldholt - [Dark church bell.wav]</size>" + "\n     <size=24>Velmora - [Car Gear Shift/Change/Up/Down Sound]</size>" + "\n     <size=24>ninamerlo - [Locker_open.wav]</size>" + "\n     <size=24>basvanlint - [Dropping stone in well 2]</size>" + "\n     <size=24>Henri Castellan - [Creepy Dungeon Ambience]</size>" + "\n     <size=24>Robin2Day - [tense_shepard_moment_B1.flac]</size>" + "\n     <size=24>brennsko - [FMJ2.wav]</size>" + "\n     <size=24>tovi rondel - [piano_hit.mp3]</size>" + "\n     <size=24>Marvesh - [Upright Noodle.wav](This Song)</size>" + "\n     <size=24>Lantern_K - [bhleesznddlp.wav] </size>" + "\n     <size=24>soundmapper - [horror ambience 16.wav] </size>" + "\n" + "\n\n     <size=24>使用音源のサイトについては AudioCredits.txt をご覧ください。</size>" + "\n\n\n\n" + "<size=36>ベータテスト参加者</size> \n\n     <size=24>Oscar Whitfield</size> \n     <size=24>Felix Whitfield</size> \n     <size=24>Chris Adler (vorne T)</size> \n     <size=24>Ben Harrow (BenH_7)</size> \n     <size=24>Eric Lindqvist (ericl88)</size> \n     <size=24>Tom Varga (GreyTomas)</size> \n     <size=24>Leon Brandt (Brandt Studio)</size> \n\n\n\n" + "<size=36>日本語版ベータテスト参加者</size> \n     <size=24>Kenta Mori (森 健太)</size> \n     <size=24>Shota Ueda (上田 翔太)</size> \n\n\n\n" + "<size=36>感謝を表明します:</size> \n\n     <size=20>根気強さとサポートを提供してくれた両親へ</size> \n     <size=20>開発の協力をしてくれた兄弟へ</size> \n     <size=20>The Blender サイト</size> \n     <size=20>The GIMP!</size> \n     <size=20>The Unity 3D コミュニティ-</size> \n     <size=20>Audacity</size> \n     <size=20>Freesound.org</size> \n     <size=20>そして、このゲームをプレイしてくれたあなたです!</size> \n\n\n\n" + "\n\n\n\n\n\n<size=24>www.ourgame.example へぜひお越しください </size> \n" + "<size=22>SteamのGreenlightでこのゲームへ投票してください。今後の開発も支援しましょう！</size> \n" + "\n\n Into The Gloom |　Daniel Whitfield 作| Copyright © 2014. All rights reserved";
		}
	}

	/// <summary>
	/// The loop continues while pixelOffset.y is below 2500 and raises the text one pixel per pass.
	/// For example, starting at y = 0 it takes 2500 passes, or 5000 fixed-update waits, to reach
	/// 2500. If the offset already starts at 2500 or more, the loop is skipped and the 5-second
	/// hold begins at once.
	/// </summary>
	public IEnumerator Scroll()
	{
		while (guiText.pixelOffset.y < 2500)
		{
			// Two fixed-update waits per pixel set the scroll speed; removing one would double it.
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();
			// Vector2 is rebuilt with x kept as is, so the text moves only vertically.
			guiText.pixelOffset = new Vector2(guiText.pixelOffset.x, guiText.pixelOffset.y + 1);
		}
		// Leaves the finished credits on screen for 5 seconds before returning to the menu.
		yield return new WaitForSeconds(5);
		// If a skip key already started End, @lock is set and this call ends at once.
		StartCoroutine_Auto(End());
	}

	public void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so holding a key starts End once
		// per press. Repeated presses are absorbed by @lock.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown("q") || Input.GetKeyDown("e") || Input.GetKeyDown(KeyCode.Return))
		{
			StartCoroutine_Auto(End());
		}
	}

	public IEnumerator End()
	{
		// Checked and set before the first yield, so two End coroutines started in the same frame
		// cannot both get through.
		if (!@lock)
		{
			@lock = true;
			// The music calls come before the 3-second wait, so the audio fades while the scene is
			// still shown. The wait length matches the 3 passed to Msc.Fade.
			MapMusic.Atenuar();
			StartCoroutine_Auto(Msc.Fade(3, false));
			yield return new WaitForSeconds(3);
			// Runs only after the wait, so leaving the scene does not cut the fade short.
			Application.LoadLevel("Menu");
		}
	}
}
