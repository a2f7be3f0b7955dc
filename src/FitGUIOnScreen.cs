/*
 * Resizes the GUITexture once in Awake to fill the screen, or to span one screen dimension with
 * the other side scaled by the same factor; negative half offsets keep it centred on the object.
 */
using UnityEngine;

public class FitGUIOnScreen : MonoBehaviour {
	
	public enum relation {FitScreen, FitHorizontal, FitVertical}
	public relation aspect;
	
	public void Awake () {
		if (aspect == relation.FitScreen){
				guiTexture.pixelInset = new Rect (Screen.width * -0.5f, Screen.height * -0.5f, Screen.width, Screen.height);					
		}else if (aspect == relation.FitHorizontal){
			// Example: a 512x256 inset on a 1024-wide screen gives hor 2, so the result is
			// 1024x512 placed at (-512,-256).
			float hor = Screen.width/guiTexture.pixelInset.width;
			guiTexture.pixelInset = new Rect (Screen.width * -0.5f, hor * guiTexture.pixelInset.height * -0.5f, Screen.width, hor * guiTexture.pixelInset.height);		
		}else if (aspect == relation.FitVertical){
			float vert = Screen.height/guiTexture.pixelInset.height;
			guiTexture.pixelInset = new Rect (vert * guiTexture.pixelInset.width * -0.5f, Screen.height * -0.5f, vert * guiTexture.pixelInset.width , Screen.height);		
		}
	}

}
