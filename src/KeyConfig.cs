using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeyConfig : MonoBehaviour {
	
	// the currentSelected is only used to change the key binding
	// we don't want to change all of the controls binding - only the one that is currently selected
	[System.NonSerialized]
	public static GameObject currentSelected;
	
	/// <summary>
	/// Static, so it is shared by every entry. Only one entry captures a key at a time, the one in
	/// currentSelected. MenuTextShadow.OnMouseDown clears this to cancel a capture.
	/// </summary>
	[System.NonSerialized]
	public static bool isSelecting;
	public keyconf inputType;
	
	// we're setting things up here
	public virtual void Start () {
		// get the key object to work properly
		// not the invert key - only those keys that create key input bindings
		if(inputType != keyconf.InvertY)
		{
			// 0.6 alpha is the idle look. ResetColors and OnMouseExit restore the same value, so
			// keep them in step.
			guiText.color = new Color(1,1,1,0.6f);
			guiText.fontSize = 20;
			guiText.fontStyle = FontStyle.Bold;
		}
		// we're changing the GUI text to match the keys selected by the player
		
		switch(inputType)
		{
			case keyconf.W:
				guiText.text = string.Empty + GlobalVariables.inputW;
				break;
				
			case keyconf.A:
				guiText.text = string.Empty + GlobalVariables.inputA;
				break;
			
			case keyconf.S:
				guiText.text = string.Empty + GlobalVariables.inputS;
				break;
				
			case keyconf.D:
				guiText.text = string.Empty + GlobalVariables.inputD;
				break;
				
			case keyconf.E:
				guiText.text = string.Empty + GlobalVariables.inputE;
				break;
				
			case keyconf.Q:
				guiText.text = string.Empty + GlobalVariables.inputQ;
				break;
				
			case keyconf.Z:
				guiText.text = string.Empty + GlobalVariables.inputZ;
				break;
				
			case keyconf.X:
				guiText.text = string.Empty + GlobalVariables.inputX;
				break;
				
			case keyconf.C:
				guiText.text = string.Empty + GlobalVariables.inputC;
				break;
				
			case keyconf.InvertY:
				// The setting is stored as a string. Only the exact value "false" shows the empty
				// box; any other value shows the checked one.
				if(GlobalVariables.inputInvertY == "false")
				// we're selecting checkbox 1 or 2 according to the setting
					guiTexture.texture = (Texture2D)Resources.Load("Adds/cb1",typeof(Texture2D));
				else
					guiTexture.texture = (Texture2D)Resources.Load("Adds/cb2",typeof(Texture2D));
				break;
		}
		// once the text holds the key, this updates the symbols that are attached to the keys
		// such as, [UpArrow] -> ↑ 
		if(inputType != keyconf.InvertY)
			UpdateSimbol();
	}
	
	// we're running some checks here
	public virtual void OnGUI () {
		
		// are we currently changing the key binding?
		if(isSelecting && currentSelected == gameObject)
		{
			// do we get the keyboard data from the user?
			Event e = Event.current;
			
			// if we're about to get the data from the user
			if(e.isKey)
			{
				// get the current GUI text displayed on the selected key
				string oldKey = guiText.text;
				// print the keyCode to the console
				Debug.Log("Detected key code: " + e.keyCode);
				// set the GUI text color to normal (will be used to display a 'red flshing' for the selected key)
				// to signal that the input is either invalid or it already exists
				guiText.color = new Color(1,1,1,0.8f);
				// set the GUI text to the keycode
				guiText.text = string.Empty + e.keyCode;
				// check if the button already exists (is in use) and check if the input is valid
				if(CheckIfButtonExists(e.keyCode) || UpdateSimbol() == false)
				{
					// flash the text in red (this touches the GUI letters only - not the background key !)
					StartCoroutine(Blink());
					// tell the program we're done with the binding
					isSelecting = false;
					// return back the old key
					guiText.text = oldKey;
				}
				else // we're good to change the key binding
				{
					// update the key setting in the program
					guiText.text = string.Empty + e.keyCode;
					// tell the program we're done with the binding
					isSelecting = false;
					
					switch(inputType)
						{
							case keyconf.W:
								GlobalVariables.inputW = e.keyCode;
								break;
								
							case keyconf.A:
								GlobalVariables.inputA = e.keyCode;
								break;
							
							case keyconf.S:
								GlobalVariables.inputS = e.keyCode;
								break;
								
							case keyconf.D:
								GlobalVariables.inputD = e.keyCode;
								break;
								
							case keyconf.E:
								GlobalVariables.inputE = e.keyCode;
								break;
								
							case keyconf.Q:
								GlobalVariables.inputQ = e.keyCode;
								break;
								
							case keyconf.Z:
								GlobalVariables.inputZ = e.keyCode;
								break;
								
							case keyconf.X:
								GlobalVariables.inputX = e.keyCode;
								break;
								
							case keyconf.C:
								GlobalVariables.inputC = e.keyCode;
								break;
						}
						
					// This second call runs after the binding is stored, so the save inside
					// UpdateSimbol writes the new key. The call in the check above ran before the
					// store. It also turns an arrow key name into its symbol.
					UpdateSimbol ();
				}
			}
		}
	}
	
	// we take care of the mouse events here
	public virtual void OnMouseDown () {
		// we're not inputting the Invert Y button
		if(inputType != keyconf.InvertY)
		{
			// broadcast a message and tell all the other buttons (GUI text boxes) to change their color back to default
			// (white and low alpha to make them slightly-hidden in the backgorund)
			transform.parent.BroadcastMessage("ResetColors");
			// we're about to change a key - we're selecting a key to change
			isSelecting = true;
			// the current key selected is this one
			currentSelected = gameObject;
			// change the color of the GUI text to show this key is selected
			// the backgorund tile will remain geometric (transparent color of the key)
			guiText.color = Color.white;
		}
		else if(GlobalVariables.inputInvertY == "false") // we have to switch the value inside GlobalVariables - within the static class
		{
			// we change the GUI texture (from checkbox disabled to checkbox enabled)
			guiTexture.texture = (Texture2D)Resources.Load("Adds/cb2",typeof(Texture2D));
			// we're flipping the checkbox to give us the correct value
			GlobalVariables.inputInvertY = "true";
			// we're saving the global variables configuration (the input file)
			SaveYLoadInput.SaveInput();
			return;
		}
		else
		{
			guiTexture.texture = (Texture2D)Resources.Load("Adds/cb1",typeof(Texture2D));
			GlobalVariables.inputInvertY = "false";
			SaveYLoadInput.SaveInput();
			return;
		}
	}
	
	// change the color when the mouse cursor enters the area
	public virtual void OnMouseEnter () {
		// While a key is being captured, hovering changes nothing, so the white highlight of the
		// selected entry stays.
		if(!isSelecting && inputType != keyconf.InvertY)
			// this function is always calling but we just make sure that we're not currently 
			// changing a key at the moment and that the key is not an InvertY checkbox
			// we don't want to do anything in either of these cases
			guiText.color = new Color(1,1,1,0.9f);
	}

	// change the color when the mouse cursor exits the area
	public virtual void OnMouseExit () {
		if(!isSelecting && inputType != keyconf.InvertY)
			// this function is always calling but we just make sure that we're not currently 
			// changing a key at the moment and that the key is not an InvertY checkbox
			// we don't want to do anything in either of these cases
			guiText.color = new Color(1,1,1,0.6f);
	}
	
	// this will reset the keys color to the default one (white and a low alpha to make it blend in the background)
	// this function is called from OnMouseDown() -> transform.parent.BroadcastMessage("ResetColors")
	public virtual void ResetColors () {
		guiText.color = new Color(1,1,1,0.6f);
	}
	
	// this checks to see if the keyCode provided already exists
	public virtual  bool CheckIfButtonExists (KeyCode keycode)  {
		// This entry's own binding is one of the compared values, so pressing the key it already
		// has counts as a duplicate and is rejected.
		return GlobalVariables.inputW == keycode || GlobalVariables.inputA == keycode || 
			GlobalVariables.inputS == keycode || GlobalVariables.inputD == keycode ||
			GlobalVariables.inputE == keycode || GlobalVariables.inputQ == keycode ||
			GlobalVariables.inputZ == keycode || GlobalVariables.inputX == keycode ||
			GlobalVariables.inputC == keycode;
	}

	// we flash the GUI text explaining the key (if it already exists or is not valid)
	// this will work only on the GUI text and not on the background - that's intentional
	// because we don't want the whole config empty - just informing the user the input is invalid
	public virtual IEnumerator Blink () {
		guiText.color = Color.red;
		yield return new WaitForSeconds(0.1f);
		// This 0.8 alpha is the same value OnGUI sets when a key is pressed, so the text ends
		// where a normal capture leaves it.
		guiText.color = new Color(1,1,1,0.8f);
	}
	
	// ----------------------------------
	// this function is the only function that can tell to the program if a new key input 
	// is valid or not
	// it is aware of the computer language keys and what has not been assigned yet 
	// in unity
	// it returns true if the key is valid
	// and false if it's not
	// the bool true-or-false is used after in the OnGUI() function
	//
	// all the checks are unnecesary but it's good to keep them that way
	// in the case something changes in the future in Unity
	// ----------------------------------
	public virtual bool UpdateSimbol () {
		// first we save the key
		SaveYLoadInput.SaveInput();
		// then we get the current GUI text
		string actualText = guiText.text;
		// running a simple switch - similar to a multi IF statement
		
		switch(actualText)
		{
			case "UpArrow":
				// set the correct symbol instead of text
				guiText.text = "↑";
				// return true
				return true;
			case "DownArrow":
				// set the correct symbol instead of text
				guiText.text = "↓";
				// return true
				return true;
			case "LeftArrow":
				// set the correct symbol instead of text
				guiText.text = "←";
				// return true
				return true;
			case "RightArrow":
				// set the correct symbol instead of text
				guiText.text = "→";
				// return true
				return true;
			case "F1":
				return false;
			case "F2":
				return false;
			case "F3":
				return false;
			case "F4":
				return false;
			case "F5":
				return false;
			case "F6":
				return false;
			case "F7":
				return false;
			case "F8":
				return false;
			case "F9":
				return false;
			case "F10":
				return false;
			case "F11":
				return false;
			case "F12":
				return false;
			case "Escape":
				return false;
			case "Backslash":
				return false;
			// The rejected cases match the exact KeyCode name string. Renaming or adding a KeyCode
			// value needs a matching case here, or the key is accepted by default.
			case "Alpha0":
				// etc etc
				// simple checks we don't have to comment especially any more 
				// because this is similar to computer language programming as 
				// you probably know already
				return false;
			case "Alpha1":
				return false;
			case "Alpha2":
				return false;
			case "Alpha3":
				return false;
			case "Alpha4":
				return false;
			case "Alpha5":
				return false;
			case "Alpha6":
				return false;
			case "Alpha7":
				return false;
			case "Alpha8":
				return false;	
			case "Alpha9":
				return false;
			case "LeftBracket":
				return false;
			case "RightBracket":
				return false;
			case "LeftControl":
				return false;
			case "RightControl":
				return false;
			case "Tab":
				return false;
			case "CapsLock":
				return false;
			case "LeftApple":
				return false;
			case "LeftAlt":
				return false;
			case "RightAlt":
				return false;
			case "Space":
				return false;
			case "Menu":
				return false;
			case "Comma":
				return false;
			case "Period":
				return false;
			case "Minus":
				return false;
			case "Quote":
				return false;
			case "BackQuote":
				return false;
			case "Return":
				return false;
			case "Slash":
				return false;
			case "Equals":
				return false;
			case "None":
				return false;
			case "Backspace":
				return false;
			case "Delete":
				return false;
			case "Clear":
				return false;
			case "Pause":
				return false;
			case "Keypad0":
				return false;
			case "Keypad1":
				return false;
			case "Keypad2":
				return false;
			case "Keypad3":
				return false;
			case "Keypad4":
				return false;
			case "Keypad5":
				return false;
			case "Keypad6":
				return false;
			case "Keypad7":
				return false;
			case "Keypad8":
				return false;
			case "Keypad9":
				return false;
			case "KeypadPeriod":
				return false;
			case "KeypadDivide":
				return false;
			case "KeypadMultiply":
				return false;
			case "KeypadMinus":
				return false;
			case "KeypadPlus":
				return false;
			case "KeypadEnter":
				return false;
			case "KeypadEquals":
				return false;
			case "Insert":
				return false;
			case "Home":
				return false;
			case "End":
				return false;
			case "PageUp":
				return false;
			case "PageDown":
				return false;
			case "Exclaim":
				return false;
			case "DoubleQuote":
				return false;
			case "Hash":
				return false;
			case "Dollar":
				return false;
			case "Ampersand":
				return false;
			case "LeftParen":
				return false;
			case "RightParen":
				return false;
			case "Asterisk":
				return false;
			case "Plus":
				return false;
			case "Colon":
				return false;
			case "Semicolon":
				return false;
			case "Less":
				return false;
			case "Greater":
				return false;
			case "Question":
				return false;
			case "At":
				return false;
			case "Caret":
				return false;
			case "Underscore":
				return false;
			case "Numlock":
				return false;
			case "ScrollLock":
				return false;
			case "RightShift":
				return false;
			case "LeftShift":
				return false;
			case "LeftWindows":
				return false;
			case "RightCommand":
				return false;
			case "RightApple":
				return false;
			case "RightWindows":
				return false;
			case "AltGr":
				return false;
			case "Help":
				return false;
			case "Print":
				return false;
			case "SysReq":
				return false;
			case "Break":
				return false;
			// Any key name not listed is accepted, for example "W" or "UpArrow". Text already
			// turned into a symbol such as "↑" also falls through to here and returns true. A
			// false return leaves the text unchanged.
			default:
				return true;
		}
	}
}
