/*
 * Runs the same fade-and-move teleport as Teleport, but starts when any collider enters the
 * trigger and needs no item; while a teleport is running, entries are ignored silently.
 */
using UnityEngine;
using System.Collections;

public class TeleportOnTrigger : MonoBehaviour {
	public AudioClip sound;
	public GameObject objetive;
	public bool changeBackGround;
	public Color newBackground;
	public string targetMap = string.Empty;
	public int fadeTime;
	public bool freezeCam = true, freezeMove = true;
		
	public IEnumerator OnTriggerEnter(Collider other){
		if(!GlobalVariables.isTeleporting){
			GlobalVariables.isTeleporting = true;
			if(sound != null)
				Camera.main.audio.PlayOneShot(sound);
			// Non-empty targetMap means a level load with the music faded; empty means a jump
			// inside this level.
			if(targetMap != string.Empty){
				StartCoroutine_Auto(Msc.Fade(fadeTime, false));
				MapMusic.Atenuar();
			}else
				StartCoroutine_Auto(Msc.Fade(fadeTime, true));
			if(freezeCam)
				Msc.EnableMouseLook(false);
			if(freezeMove)
				Msc.EnableMovement(false);
			// fadeTime is whole seconds, and the changes below wait the full fade.
			yield return new WaitForSeconds(fadeTime);
			if(changeBackGround)
				Camera.main.backgroundColor = newBackground;
			if(targetMap != string.Empty){
				GlobalVariables.isTeleporting = false;
				Application.LoadLevel(targetMap);
			}else{
				// objetive must be set for jumps inside the level; the moved rig is the main
				// camera's parent.
				Camera.main.transform.parent.position = objetive.transform.position + new Vector3(0, 0.8f, 0);
				StartCoroutine_Auto(Msc.DesFade(fadeTime));
				yield return new WaitForSeconds(1);
				Msc.EnableMouseLook(true);
				Msc.EnableMovement(true);
				GlobalVariables.isTeleporting = false;
			}
		}
	}

}
