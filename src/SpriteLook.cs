using UnityEngine;

[System.Serializable]
public class SpriteLook : MonoBehaviour {

	public bool tipoGui = false;

	public void Update () {

		// Copies the camera rotation every frame so the sprite faces the view.
		transform.rotation = Camera.main.transform.rotation;
	}

	/// <summary>
	/// Runs after Update and clears x and z tilt, so non-GUI sprites only turn about y.
	/// </summary>
	public void LateUpdate () {
		if(tipoGui == false){
			var x = 0;
			var tmpRot = transform.rotation;
			var tmpY = tmpRot.eulerAngles;
			tmpY.x = x;
			tmpRot.eulerAngles = tmpY;
			transform.rotation = tmpRot;
			
			var z = 0;
			var tmpRot2 = transform.rotation;
			var tmpY2 = tmpRot2.eulerAngles;
			tmpY2.z = z;
			tmpRot2.eulerAngles = tmpY2;
			transform.rotation = tmpRot2;
		}
	}

	
}
