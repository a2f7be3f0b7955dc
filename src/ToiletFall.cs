using UnityEngine;
using System.Collections;

public class ToiletFall : MonoBehaviour {
	public GameObject reference;
	public float amt;
	public int cuantasVeces;
	
	private bool toggle = false;
	
	public IEnumerator OnTriggerEnter(Collider other){
		if(toggle) yield break;
		toggle = true;
		Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/PianoHit", typeof(AudioClip)));
		// Example: amt -0.1 with cuantasVeces 20 lowers reference by 2 units over 20 physics
		// steps.
		for(int i = 0; i < cuantasVeces; i++){
			yield return new WaitForFixedUpdate();
			reference.transform.position = new Vector3(reference.transform.position.x, reference.transform.position.y + amt, reference.transform.position.z);
		}
		// Destroying the trigger makes it fire once; toggle ignores entries during the loop.
		Destroy(gameObject);
	}
}
