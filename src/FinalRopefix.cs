/*
 * Use passes any item other than 99 on to this object and its children as Use(99).
 */
using UnityEngine;

[System.Serializable]
public class FinalRopeFix : MonoBehaviour {

	public virtual void Use (int item) {
		
		// BroadcastMessage also reaches this component, so the 99 check keeps the forwarded call
		// from broadcasting again.
		if(item != 99){
			BroadcastMessage("Use", 99);
		}
		
	}
}
