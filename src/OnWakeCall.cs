/*
 * On the Wake message, destroys this game object when destroyObj is set and otherwise does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class OnWakeCall : MonoBehaviour {

	
	public bool destroyObj;
	public virtual void Wake () {
		
		if(destroyObj){
			
			Destroy(gameObject);
			
		}
		
	}
}
