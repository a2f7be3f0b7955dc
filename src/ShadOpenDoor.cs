/*
 * Every physics step, casts a two-unit forward ray and asks any Door-tagged collider it hits to
 * run OpenOnly.
 */
using UnityEngine;

[System.Serializable]
public class ShadOpenDoor : MonoBehaviour {
	public RaycastHit ray;
	
	public void FixedUpdate() {
		if (Physics.Raycast(transform.position, transform.forward, out ray, 2f)) {
			if (ray.collider.tag == "Door") {
				ray.collider.SendMessage("OpenOnly", null);
			}
		}
	}
}
