/*
 * While the player is alive, each physics step tilts this object about its local x axis in
 * proportion to how far the camera's parent has moved along world x inside a fixed band.
 */
using UnityEngine;

[System.Serializable]
public class Corridor : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	public virtual void FixedUpdate () {
		
	if(GlobalVariables.isPlayerDead==false){
		// Outside the band the angle is not touched, so the object keeps the last tilt it was
		// given.
		if(Camera.main.transform.parent.position.x > 293.3677f){
			if(Camera.main.transform.parent.position.x < 343f){
				
				Vector3 angles = transform.localEulerAngles;
				// With the camera parent at x = 318.3677 the tilt is 25 * 1.31 = 32.75 degrees.
				// Across the band up to 343 it grows from 0 to about 65 degrees.
				angles.x = (Camera.main.transform.parent.position.x - 293.3677f) * 1.31f;
				transform.localEulerAngles = angles;
				
			}
		}
		
	}
}
}
