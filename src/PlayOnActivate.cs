/*
 * Starts this object's audio source playing when it receives the Activate message.
 */
using UnityEngine;

[System.Serializable]
public class PlayOnActivate : MonoBehaviour {

	public virtual void Activate () {
		
		audio.Play();
		
	}
}
