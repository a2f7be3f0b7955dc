/*
 * Shows a temporary prompt (TextList entry 16) in the lower-right corner with a black one-pixel
 * shadow, pulses its brightness three times, then removes it. ShowExit builds the text objects and
 * a holder carrying this component, which runs Animate. isWaitting stays true while the prompt is
 * up, so a caller can treat a second press as confirmation. End tears everything down early and
 * sets block, which makes later ShowExit calls return at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscapePress : MonoBehaviour {

	[System.NonSerialized]
	public static Font font ;
	[System.NonSerialized]
	public static bool isWaitting ;
	[System.NonSerialized]
	public static bool block ;
	
	[System.NonSerialized]
	public static GameObject thisObj ;
	
	[System.NonSerialized]
	public static GameObject[] objs = new GameObject[2];
	
	public static void ShowExit(){
		if(block)return;
		
		// A bare template object; the holder and both text objects are cloned from it, and the
		// template is destroyed afterwards.
		GameObject plantilla = new GameObject();
		thisObj = (GameObject)Instantiate(plantilla , Vector3.zero , Quaternion.identity);
		thisObj.AddComponent(typeof(EscapePress));
		
		
		isWaitting = true;
		// Viewport x=1, y=0 with a LowerRight anchor pins the text to the bottom-right corner. The
		// differing z values give the two texts a fixed draw order.
		objs[0] = (GameObject)Instantiate(plantilla , new Vector3(1,0,10) , Quaternion.identity);
		objs[1] = (GameObject)Instantiate(plantilla , new Vector3(1,0,9) , Quaternion.identity);
		Destroy(plantilla);
		
		objs[0].AddComponent(typeof(GUIText));
		objs[1].AddComponent(typeof(GUIText));
		
		
		objs[0].guiText.text = TextList.GetText(16);
		objs[1].guiText.text = TextList.GetText(16);
		
		objs[0].guiText.anchor = TextAnchor.LowerRight;
		objs[1].guiText.anchor = TextAnchor.LowerRight;
		
		objs[0].guiText.font = font;
		objs[1].guiText.font = font;
		
		objs[0].guiText.fontSize = 16;
		objs[1].guiText.fontSize = 16;
		
		objs[0].guiText.color = Color.white;
		objs[1].guiText.color = Color.black;
		
		// Moves the shadow one pixel left and one pixel up.
		Vector2 offset = objs[1].guiText.pixelOffset;
		offset.x -=1 ;
		objs[1].guiText.pixelOffset = offset;
		offset = objs[1].guiText.pixelOffset;
		offset.y +=1 ;
		objs[1].guiText.pixelOffset = offset;
		
		// Runs Animate on the holder's own EscapePress, since this static method has no instance
		// of its own.
		thisObj.SendMessage("Animate");
	}
	
	public virtual IEnumerator Animate (){
		
		
		for( var cnt = 0 ; cnt < 3 ; cnt ++)
		{
		for( var i = 0 ; i < 20 ; i ++)
		{
			
			yield return new WaitForFixedUpdate();
			// Each cycle ramps brightness from 1.0 down to 0.525 over 20 fixed steps, then from
			// 0.5 up to 0.975. After three cycles (120 steps), the prompt is removed and
			// isWaitting is cleared.
			var factor = 1-(i*0.025f);
			objs[0].guiText.color = new Color(factor , factor , factor , 1);
		
		}
			for( var j = 0 ; j < 20 ; j ++)
		{
			
		yield return new WaitForFixedUpdate();
			var factor2 = 0.5f+(j*0.025f);
			objs[0].guiText.color = new Color(factor2 , factor2 , factor2 , 1);
			
		}
		
		}
		
		
		
		Destroy(objs[0].gameObject);
		Destroy(objs[1].gameObject);
		Destroy(gameObject);
		isWaitting = false;
	}
	
	public static void End(){
		
		
		// Set before the teardown so no further prompt can be created.
		block = true;
		
		Destroy(objs[0].gameObject);
		Destroy(objs[1].gameObject);
		Destroy(thisObj);
		isWaitting = false;
	}
	
}
