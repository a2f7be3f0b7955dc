/*
 * Turns the object to face the main camera. Update copies the camera's rotation each frame, then
 * LateUpdate flattens it to yaw only unless tipoGui is true.
 */
using UnityEngine;

[System.Serializable]
public class SpriteLook : MonoBehaviour {

	public bool tipoGui = false;

	public void Update () {

		transform.rotation = Camera.main.transform.rotation;
	}

	public void LateUpdate () {
		// X and Z are cleared in separate passes, each re-reading rotation after the previous
		// write.
		if(tipoGui == false){
			var tmpRot = transform.rotation;
			var tmpAngles = tmpRot.eulerAngles;
			tmpAngles.x = 0;
			tmpRot.eulerAngles = tmpAngles;
			transform.rotation = tmpRot;
			
			var tmpRot2 = transform.rotation;
			var tmpAngles2 = tmpRot2.eulerAngles;
			tmpAngles2.z = 0;
			tmpRot2.eulerAngles = tmpAngles2;
			transform.rotation = tmpRot2;
		}
	}

	
}
