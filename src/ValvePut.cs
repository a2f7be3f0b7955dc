/*
 * Answers item use with dialogue chosen by item id. Item 17 also lifts valveObj, takes the item
 * away and removes this object.
 */
using UnityEngine;

[System.Serializable]
public class ValvePut : MonoBehaviour {

	public GameObject valveObj;

	public void Use ( int item  ){
		// Any item id other than 0, 5, 6 or 17 gets no response.
		switch(item){
		case 0:
			Menus.Say(new string[]{TextList.GetText(60), TextList.GetText(61)});
			break;
		case 5:
			
			Menus.Say(new string[]{TextList.GetText(64)});
			break;
		case 6:
			Menus.Say(new string[]{TextList.GetText(63)});
			break;
		case 17:
			Menus.Say(new string[]{TextList.GetText(62)});
			// Only y changes, rising by five units.
			valveObj.transform.position = new Vector3(valveObj.transform.position.x,(valveObj.transform.position.y + 5),valveObj.transform.position.z);
			Menus.RemoveItem(17);
			// Destroying this object means item 17 can only be used here once.
			Destroy(gameObject);
			break;
		}
	}
}
