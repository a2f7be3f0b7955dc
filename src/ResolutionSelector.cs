/*
 * Menu control with two roles chosen by isOption. The base button (a GUITexture) opens the
 * resolution list by spawning ResSelectorBase, and each option (a GUIText) holds a width and
 * height to switch to. Alpha shows state: 0.5 when idle, 1 on hover, and 0.9 for the option that
 * matches the current screen resolution. The static ResSelectorOpen keeps the base from spawning a
 * second list while one is open.
 */
using UnityEngine;

[System.Serializable]
public class ResolutionSelector : MonoBehaviour {

	[System.NonSerialized]
	public static bool ResSelectorOpen ;
	public bool isOption = false ;
	public int width ;
	public int height ;
	
	
	public virtual void  Start (){
		// The base resets the flag on Start, so a freshly loaded menu can open the list again.
		if(isOption == false){ResSelectorOpen = false;}
		if(isOption == true){
			Color tempColor;
			if(Screen.currentResolution.width == width )
			{if(Screen.currentResolution.height == height)
				{tempColor = guiText.color ; tempColor.a = 0.9f ; guiText.color = tempColor ; return ;}}
			
			tempColor = guiText.color ; tempColor.a = 0.5f ; guiText.color = tempColor ;
			}
	}
	
	public virtual void  OnMouseEnter (){
		Color tempColor;
		if(isOption == false){tempColor = guiTexture.color ; tempColor.a = 1 ; guiTexture.color = tempColor ;}
		else {tempColor = guiText.color ; tempColor.a = 1 ; guiText.color = tempColor ;}
	}
	
	public virtual void  OnMouseExit (){
		Color tempColor;
		if(isOption == false){tempColor = guiTexture.color ; tempColor.a = 0.5f ; guiTexture.color = tempColor ;}
		else{
			if(Screen.currentResolution.width == width )
			{if(Screen.currentResolution.height == height)
				{tempColor = guiText.color ; tempColor.a = 0.9f ; guiText.color = tempColor ; return ;}}
			
			tempColor = guiText.color ; tempColor.a = 0.5f ; guiText.color = tempColor ; 

		}
	}
	
	public virtual void  OnMouseDown (){
		if(isOption == false){
			if(ResSelectorOpen == false)
			{ResSelectorOpen = true;
				Instantiate(Resources.Load("GUI/ResSelectorBase" ,typeof( GameObject)) , new Vector3(1,0,3) , Quaternion.identity);}}
		else{
			// Picking the current resolution does nothing. Any other choice switches to fullscreen
			// at that size and reloads Menu, where the flag is cleared and the options are
			// highlighted against the new resolution.
			if(Screen.currentResolution.width == width )
			{if(Screen.currentResolution.height == height)
				{return ;}}
			ResSelectorOpen = false ;
			Screen.SetResolution(width , height , true);
			Application.LoadLevel("Menu");
		}
	}
	
}
