/*
 * Using any item on this object shows the pair of texts 93 and 94.
 */
using UnityEngine;

[System.Serializable]
public class NeswPaper : MonoBehaviour {

	public virtual void Use (int item) {
		
		Menus.Say(TextList.GetText(93), TextList.GetText(94) );
		
	}
}
