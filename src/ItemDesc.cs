/*
 * Each frame, writes the current inventory item's name, or "first + current" while a combine pair
 * is being picked, into this GUIText. While the static failDelay is set, it shows a red failure
 * message instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ItemDesc : MonoBehaviour {

	public GameObject thisObj;

	[System.NonSerialized]
	public static bool failDelay=false;
	private bool hold=false;

	public virtual void  Update (){
		if(!failDelay){
			if(Menus.toCombine[0]==-1)
		    	guiText.text=LISTAS.ItemNames[Menus.Inventory[Menus.curInvSlot]].ToString();
			else if(Menus.toCombine[1]==-1)
				guiText.text="<b>"+(LISTAS.ItemNames[Menus.Inventory[Menus.toCombine[0]]].ToString())+"</b> <color=red>+</color> "+(LISTAS.ItemNames[Menus.Inventory[Menus.curInvSlot]].ToString());
	    }else
			StartCoroutine (ShowFailed());

	}

	public virtual IEnumerator  ShowFailed (){
		// Update starts this every frame while failDelay is set; hold lets only one run, and that
		// run clears failDelay after 0.5 s.
		if(hold==true)	yield break;
		hold=true;
		guiText.color=Color.red;
		guiText.text=TextList.GetText(17);
		yield return new WaitForSeconds(0.5f);
		guiText.color=Color.white;
		failDelay=false;
		hold=false;
	}
}
