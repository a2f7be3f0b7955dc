/*
 * Recolours the main camera's background to newColor when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCamBack : MonoBehaviour {

	public Color newColor;

	public virtual void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "Player") {
			
			Camera.main.backgroundColor = newColor;
			
		}
		
	}
}
