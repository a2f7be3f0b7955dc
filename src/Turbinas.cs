/*
 * Spins the object 25 degrees about local y each physics step until Stop halts it and lowers its
 * volume 0.01 per step to 0.05.
 */
using UnityEngine;
using System.Collections;

public class Turbinas : MonoBehaviour {
	
	bool stop = false;
	
	public void FixedUpdate(){
		if(!stop)
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, ( transform.localEulerAngles.y + 25), transform.localEulerAngles.z);
	}
	
	
	public IEnumerator Stop(){
		stop = true;
		while(audio.volume > 0.05f){
			yield return new WaitForFixedUpdate();
			audio.volume -= 0.01f;	
		}
	}
}
