using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuTextShadow : MonoBehaviour
{
	// we don't serialize the following because we don't want to choose it by the editor
	// we simply clone the original new GameObject from the script
	// it then become a shadow text - offset slightly
	// from the original text
	private GameObject shadowRef;
	[System.NonSerialized]
	// we don't want to serialize this public variable in the MenuTextShadow.js class
	// because this value is 'global' to all the class usage - will not 
	// change from one object to another (we want to have the same value globally for this class)
	public static bool menuLock;
	
	public menuButtons buttonType;
	
	[System.NonSerialized]
	public static GameObject[] controlObj = new GameObject[2];

	private int[] offsets;
	
	public MenuTextShadow() {
		this.offsets = new int[2];
	}
	
	public virtual void Start ()
	{	
		// ------- extra button
		
		// remove it while the game has not been finished yet
		if(buttonType == menuButtons.Extra && PlayerPrefs.GetInt("EndedGame",0) == 0)
		{
			// The Extra button exists only after the "EndedGame" key is set, and it is removed
			// before any shadow is made.
			Destroy(this.gameObject);
			return;
		}
		
		if(buttonType == menuButtons.None)
		{
			// Only None buttons keep their own pixel offset as the jitter centre. For other types
			// offsets stay zero.
			offsets[0] = (int)guiText.pixelOffset.x;
			offsets[1] = (int)guiText.pixelOffset.y;
		}
		// ------
		
		menuLock = false;
		guiText.color = new Color(1,1,1,0.5f);
		// we're taking care of the shadow of the text
		// first we clone the object into a new one (a text shadow of the original)
		shadowRef = (GameObject)Instantiate(this.gameObject, transform.position + new Vector3(0,0,-1), Quaternion.identity);
		// we're removing the script attach because it's useless - we just need a copy of the original text
		Destroy(shadowRef.GetComponent(typeof(MenuTextShadow)));
		// we're changing it to black color
		shadowRef.guiText.color = Color.black;
		// we're moving the shadow - looks good like that
		StartCoroutine(MoveRand());
		
		// Fading buttons hide the cursor before loading a scene, so the menu shows it again on
		// start.
		Screen.showCursor = true;
		
		// we run this check now (after) because otherwise we're setting the text to 100% white - we need it to be gray
		if(CanClick() == false) {
			// None buttons are never clickable. Returning here keeps their 0.5 white instead of
			// the disabled gray.
			if(buttonType == menuButtons.None) return; // this will exit the function
			guiText.color = new Color(0.3f,0.3f,0.3f,0.7f); // make it 30% gray opacity 70%
		}
	}
	
	// we're using this (http://docs.unity3d.com/Documentation/ScriptReference/Random.Range.html) to change the shadows a little 
	public virtual IEnumerator MoveRand () {
		// The loop ends once menuLock is set, so every shadow stops moving during a fade.
		while (menuLock == false) {
			// we're trying to find out if the text (and the shadow) is the exit button - and it need a little higher offset
			// because of the alignment looongg texts
			int factor = 0;
			// OutControls copies are moved to y = -256 when created, so their shadow needs the
			// same shift to stay under them.
			if(buttonType == menuButtons.OutControls)
				factor = -256;
			Vector2 shadowOffset = shadowRef.guiText.pixelOffset;
			// Random.value - 0.5 lies in [-0.5, 0.5], so the shadow moves up to a quarter of the
			// font size each way. For fontSize 40 that is ±10 pixels.
			shadowOffset.x = offsets[0] + (Random.value - 0.5f) * guiText.fontSize * 0.5f;
			shadowRef.guiText.pixelOffset = shadowOffset;
			shadowOffset.y = offsets[1] + (Random.value - 0.5f) * guiText.fontSize * 0.5f + factor;
			shadowRef.guiText.pixelOffset = shadowOffset;
			// we're waiting for the next fixed update to move the shadow around
			yield return new WaitForFixedUpdate();
		}
	}
	
	// change the color of the text when the menu cursor enters in the area
	public virtual void OnMouseEnter () {	
		// we do this check only to make sure we're not having a brighter text when 
		// we're in a forbidden state (such as not having any previous saved games or running another run)
		if(CanClick() != false)
			guiText.color = Color.white;
	}



	public virtual void OnMouseExit () {
		// we do this check only to make sure we're not having a brighter text when 
		// we're in a forbidden state (such as not having any previous saved games or running another run)
		if(CanClick() != false)
			guiText.color = new Color(1,1,1,0.5f);
	}
	
	// we use the same function CanClick() because it's important to understans we
	// cannot click on this because of the same restrains we've obtained in the OnMouseEnter()
	// and OnMouseExit() functions
	public virtual IEnumerator OnMouseDown () {
		// reset the global bool for KeyConfig (this stops the key binding selection)
		KeyConfig.isSelecting = false;
		// checking we don't restart the game because it's not designed to begin a new game over
		// the odl game
		if(menuLock == true) yield break; // we exit the function
		
		// the following are simple if statements
		switch (buttonType)
		{
			case menuButtons.Play:
			// we're saving that we're currently on the fade - so we cannot click other buttons during this fade
			menuLock = true;
			// now attenuate the music
			MapMusic.Atenuar(); // the name of the class is funny - but it'll live for a while
			// simple styling - we're adding more fontSize to the text if we click on it - so looks like it's a dynamic text
			guiText.fontSize = guiText.fontSize + 5;
			// active the fade script to build a correct animation
			StartCoroutine(Msc.Fade(3,false));
			// we're hiding the mouse pointer
			Screen.showCursor = false;
			// we're waiting a good 3 seconds for te fade to complete and music to fade off
			yield return new WaitForSeconds(3);
			// then we're loading a new map
			Application.LoadLevel("School");
			break;
			
			
			// the load (continue old game) button
			case menuButtons.Continue:
				if(CanClick() == false) yield break; // we cannot click on this button
				// all the other stuff is pretty much identical as the New Game button
				// the diference is that instead of loading the School we load the Map that the game was saved in
				// which is below this comment , we grab the CurrentMap string
				menuLock = true;
				string loadMap = PlayerPrefs.GetString("CurrentMap","NoMap");
				MapMusic.Atenuar(); 
				StartCoroutine(Msc.Fade(3,false));
				Screen.showCursor = false;
				yield return new WaitForSeconds(3);
				// "NoMap" is the default when nothing was saved. CanClick already blocks that
				// case, so this branch is only a fallback.
				if(loadMap == "NoMap")
					Application.LoadLevel("School"); // fallback - if there's an error with the player's file
				else
					Application.LoadLevel(loadMap);
			break;
			
			// we enter in the controls menu
			case menuButtons.How2Play:
			// The How2Play button works as a toggle: the first click builds the controls view, the
			// next one removes it. Once destroyed, the stored objects compare equal to null, so a
			// later click builds the view again.
			if(controlObj[0] == null)
			{
				// we're generating a prefab that is loaded from the engine (tutorial quad) 
				controlObj[0] = (GameObject)Instantiate(Resources.Load("GameControls",typeof(GameObject)),new Vector3(0.6f,0.5f,8),Quaternion.identity);
				// just generate a copy of this text a bit behind the first quad (the tutorial image)
				controlObj[1] = (GameObject)Instantiate(gameObject,new Vector3(0.6f,0.5f,101),Quaternion.identity);
				controlObj[1].guiText.text = TextList.GetText(8);
				// we set the language text index
				((MenuStuffLanguage)controlObj[1].GetComponent(typeof(MenuStuffLanguage))).langIndex = 8;
				// we change the buttonType of the text (to make it a normal 'exit' button - instead of a normal 'play' button type)
				// still a copy of the original - but a bit offset to the original bounds (see below) that
				// has to do with the aligment impration
				((MenuTextShadow)controlObj[1].GetComponent(typeof(MenuTextShadow))).buttonType = menuButtons.OutControls;
				// reposition the text a bit on the y-axis (up-down)
				Vector2 controlOffset = controlObj[1].guiText.pixelOffset;
				controlOffset.y = -256;
				controlObj[1].guiText.pixelOffset = controlOffset;
				// change the alignment of the text (left-right) to center the text because
				// at the moment it's not on the y-axis center for an unknown reason
				controlOffset.x = -50;
				controlObj[1].guiText.pixelOffset = controlOffset;
				// we're changing the alignment attribute to center the text
				controlObj[1].guiText.alignment = TextAlignment.Center;
				// we're changing the actual string value
				controlObj[1].guiText.text = "適応";
			}
			else
			{
				// while the key configuration section is visible, this can be thown away back to exit
				Destroy(controlObj[0].gameObject);
				// we fast-destroy the shadow-texts that are under the original text
				controlObj[1].SendMessage("KillShadow");
				// we destroy the exit text object
				Destroy(controlObj[1].gameObject);
			}
			break;
			
			// this pretty much destroys the KeyConfiguration object(s) and exits and goes back
			case menuButtons.OutControls:
				// we destroy the controls object
				Destroy(controlObj[0].gameObject);
				// we fast-destroy the shadow-texts that are under the original text
				controlObj[1].SendMessage("KillShadow");
				// we destroy the exit text object
				Destroy(controlObj[1].gameObject);
			break;

			// the credits is quite simple too:
			case menuButtons.Credits:
				menuLock = true;
				MapMusic.Atenuar();
				guiText.fontSize = guiText.fontSize + 5;
				StartCoroutine(Msc.Fade(2,false));
				Screen.showCursor = false;
				yield return new WaitForSeconds(2);
				Application.LoadLevel("Credits");
			break;
			
			// exit the app
			case menuButtons.Quit:
				menuLock = true;
				MapMusic.Atenuar();
				guiText.fontSize = guiText.fontSize + 5;
				StartCoroutine(Msc.Fade(1,false));
				Screen.showCursor = false;
				// we don't need that much power as above at '3' we're only waiting for the music to fade out
				yield return new WaitForSeconds(1);
				Application.Quit(); // close the game
			break;
			
			case menuButtons.Extra:
				menuLock = true;
				MapMusic.Atenuar();
				guiText.fontSize = guiText.fontSize + 5;
				StartCoroutine(Msc.Fade(3,false));
				Screen.showCursor = false;
				yield return new WaitForSeconds(3);
				Application.LoadLevel("AboutTheGame");
			break;
		}
	}
	
	// simple check to see if we're currently in the fate section or that we can load an old game
	public virtual bool CanClick () {
		if(menuLock == true)
			return false;
		if(buttonType == menuButtons.Continue)
		{
			// we get the string from the player just to make sure we have an old game to click on
			string loadMap = PlayerPrefs.GetString("CurrentMap","NoMap");
			// if it's the defaul - we cannot click on it
			if(loadMap == "NoMap")
				return false;
			else
				return true;
		}
		else if(buttonType == menuButtons.None)
			return false;
		else
			return true;
	}
	
	public virtual void KillShadow () {
		Destroy(shadowRef.gameObject);
	}
}
