/*
 * Using item 19 here shows a message, stops the particle emitter, takes item 19 from the inventory
 * and destroys this object's collider. Any other item shows a different pair of texts.
 */
using UnityEngine;

[System.Serializable]
public class FireOff : MonoBehaviour {

	public virtual void Use (int item) {
		
		if(item == 19){
			
			Menus.Say(TextList.GetText(95));
			particleEmitter.emit = false;
			Menus.RemoveItem(19);
			Destroy(collider);
			
		}else{
		
			Menus.Say(TextList.GetText(122), TextList.GetText(123));
		}
	}
}
