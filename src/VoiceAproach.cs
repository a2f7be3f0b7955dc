/*
 * Plays its voice after a random 0 to 4 seconds; the first entry into any such trigger shows a
 * monster face, plays a hit and kills the player.
 */
using UnityEngine;
using System.Collections;

public class VoiceAproach : MonoBehaviour {
	/// <summary>
	/// Static, so only one instance kills; each Start resets it.
	/// </summary>
	[System.NonSerialized]
	static public bool triggered;
	
	public IEnumerator Start(){
		triggered = false;
		yield return new WaitForSeconds(Random.value * 4);
		audio.Play();
		
	}	
	
	public void OnTriggerEnter(){
		if(!triggered){
			triggered = true;
			Instantiate(Resources.Load("GUI/MonsterFace", typeof(GameObject)), new Vector3( .5f, .5f, 9), Quaternion.identity);
			Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/PianoHit", typeof(AudioClip)));
			Msc.KillPlayer();
		}
	}
}
