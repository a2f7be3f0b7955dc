/*
 * Shows message text 89 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class MEtroLimit : MonoBehaviour {

	public virtual void OnTriggerEnter (Collider other) {
		
		if(other.tag == "Player"){
			
			Menus.Say(TextList.GetText(89));
			
		}
		
		
		
	}
}
