/*
 * Saves when an object tagged Player enters this trigger: stores mapName under CurrentMap and
 * shows a pulsing two-layer label. When the animation ends, it destroys its own object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SaveGameCP : MonoBehaviour {

	public Font font;
	private GameObject[] objs=new GameObject[2];
	public string mapName;
	[System.NonSerialized]
	public static bool isSaving=false;

	public virtual void  OnTriggerEnter ( Collider other  ){
		// The static isSaving is shared by every instance of this class and blocks a second save
		// while a label is still animating.
		if(!isSaving && other.collider.tag=="Player"){
			isSaving=true;
			EscapePress.font=font;
			PlayerPrefs.SetString("CurrentMap",mapName);
			PlayerPrefs.Save();
			GameObject plantilla=new GameObject();
			// Viewport position (1,0) with a LowerRight anchor puts the label in the screen's
			// bottom-right corner.
			objs[0]=(GameObject)Instantiate(plantilla,new Vector3(1,0,10),Quaternion.identity);
			objs[1]=(GameObject)Instantiate(plantilla,new Vector3(1,0,9),Quaternion.identity);
			Destroy(plantilla);
			objs[0].AddComponent(typeof(GUIText));
			objs[1].AddComponent(typeof(GUIText));
			objs[0].guiText.text=TextList.GetText(15);
			objs[1].guiText.text=TextList.GetText(15);
			objs[0].guiText.anchor=TextAnchor.LowerRight;
			objs[1].guiText.anchor=TextAnchor.LowerRight;
			objs[0].guiText.font=font;
			objs[1].guiText.font=font;
			objs[0].guiText.fontSize=16;
			objs[1].guiText.fontSize=16;
			objs[0].guiText.color=Color.white;
			objs[1].guiText.color=Color.black;
			// Shifts the black copy 1 pixel left and 1 pixel up so it reads as a shadow.
			objs[1].guiText.pixelOffset=new Vector2(objs[1].guiText.pixelOffset.x-1,objs[1].guiText.pixelOffset.y);
			objs[1].guiText.pixelOffset=new Vector2(objs[1].guiText.pixelOffset.x,objs[1].guiText.pixelOffset.y+1);
			StartCoroutine(Animate());
		}
	}

	public virtual IEnumerator  Animate (){
		for (int y=0; y<=2; y++)
		{
			for (int x=0; x<=19; x++){
				yield return new WaitForFixedUpdate();
				// Brightness steps from 1.0 down to 0.525, then from 0.5 up to 0.975, three times:
				// 120 fixed updates in all.
				float factor=1-x*0.025f;
				objs[0].guiText.color=new Color(factor,factor,factor,1);
			}
			for (int x=0; x<=19; x++){
				yield return new WaitForFixedUpdate();
				float factor=0.5f+x*0.025f;
				objs[0].guiText.color=new Color(factor,factor,factor,1);
			}
		}
		Destroy(objs[0].gameObject);
		Destroy(objs[1].gameObject);
		isSaving=false;
		// Destroying the trigger object means each checkpoint saves only once.
		Destroy(gameObject);
	}
}
