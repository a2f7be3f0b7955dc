/*
 * Makes a door look struck from behind: after a random wait of 0.5 to 4.5 seconds it plays its
 * sound, shifts 0.025 along world z for three physics steps, then shifts back, forever.
 */
using UnityEngine;
using System.Collections;

public class ShadowHitingPrisionDoor : MonoBehaviour {
	
	/// <summary>
	/// Removing the component also stops the Loop coroutine it started.
	/// </summary>
	public void Activate(){
		Destroy(this);
	}
	
	public void Wake(){
		Destroy(this);
	}
	
	public void Start(){
		StartCoroutine_Auto(Loop());
	}
	
	public IEnumerator Loop(){
		while(true){
			yield return new WaitForSeconds(0.5f + Random.value*4);
			audio.Play();
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z +0.025f);
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z -0.025f);
		}
	}
}
