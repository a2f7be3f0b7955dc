/*
 * Drives the sewer rotation puzzle: using a button plays a sound on its parent and broadcasts a
 * row or column turn with numero to the parent's hierarchy, then sinks the button 0.03 for half a
 * second.
 */
using UnityEngine;
using System.Collections;

public class SewerButton : MonoBehaviour {
	public bool filaOColumna;
	public int numero;
	/// <summary>
	/// Static, so while any button is mid-press every other button ignores use; Start clears it
	/// because a static keeps its value across scene loads.
	/// </summary>
	[System.NonSerialized]
	static public bool @lock;
	
	public void Start(){
		@lock = false;	
	}
	
	public IEnumerator Use(int item){
		
		if(!@lock){
			@lock = true;
			transform.parent.audio.PlayOneShot((AudioClip)Resources.Load("sounds/EngineRotRoom", typeof(AudioClip)));
			// True sends RotateFilas, false sends RotateColumnas.
			if(filaOColumna)
				transform.parent.BroadcastMessage("RotateFilas", numero);
			else
				transform.parent.BroadcastMessage("RotateColumnas", numero);
			transform.localPosition = new Vector3(transform.localPosition.x, ( transform.localPosition.y -0.03f), transform.localPosition.z);
			yield return new WaitForSeconds(0.5f);
			transform.localPosition = new Vector3(transform.localPosition.x, ( transform.localPosition.y + 0.03f), transform.localPosition.z);
			@lock = false;	
		}
		
	}
}
