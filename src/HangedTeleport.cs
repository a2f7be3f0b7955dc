/*
 * On a Player-tagged entry into this trigger, moves the reference object back along world z by
 * magnitude. It then plays a piano-hit clip through the main camera's audio source and destroys
 * this object, so it fires only once.
 */
using UnityEngine;

[System.Serializable]
public class HangedTeleport : MonoBehaviour {

	public GameObject reference;
	public float magnitude;
	
	public virtual void OnTriggerEnter (Collider other) {
		
		if(other.tag == "Player"){
			
			Vector3 position = reference.transform.position;
			// With the reference at z = 10 and magnitude 3, the object ends at z = 7. A negative
			// magnitude moves it the other way.
			position.z = position.z - magnitude;
			reference.transform.position = position;
			
			Camera.main.audio.PlayOneShot(Resources.Load("sounds/PianoHit", typeof(AudioClip)) as AudioClip);
			Destroy(gameObject);
			
		}
		
		
		
	}
}
