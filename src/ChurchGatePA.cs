/*
 * Wake and Activate both broadcast Open and then CallKill to this object and its children, so
 * either message runs the same sequence.
 */
using UnityEngine;

[System.Serializable]
public class ChurchGatePA : MonoBehaviour {
	
	public virtual void Wake () {
		
		BroadcastMessage("Open", null);
		BroadcastMessage("CallKill", null);
		
	}
	public virtual void Activate(){
		
		BroadcastMessage("Open", null);
		BroadcastMessage("CallKill", null);
		
	}
}
