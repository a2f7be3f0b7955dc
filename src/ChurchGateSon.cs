/*
 * Open adds 90 degrees to the local y angle when aorB is set and subtracts 90 degrees otherwise.
 * Calls add up, so a second Open turns the object another 90 degrees the same way.
 */
using UnityEngine;

[System.Serializable]
public class ChurchGateSon : MonoBehaviour {

	public bool aorB;
	
	public virtual void Open () {
		
		if (aorB == true) {
		    Vector3 angles = transform.localEulerAngles;
		    angles.y = angles.y + 90;
		    transform.localEulerAngles = angles;
		} else {
			Vector3 angles = transform.localEulerAngles;
			angles.y = angles.y - 90;
			transform.localEulerAngles = angles;
		}
		
	}
}
