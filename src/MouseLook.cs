using UnityEngine;

/// <summary>
/// The camera's mouse look: Mouse X turns the player (the camera's parent) about y and Mouse Y
/// tilts the camera about x, at most 60° up or down. Msc.EnableMouseLook sends Freeze and
/// InvertYFix sends SetInvertY.
/// </summary>
[System.Serializable]
public class MouseLook : MonoBehaviour {

	public float sensitivityX = 15;
	public float sensitivityY = 15;
	private bool frozen = false;
	private int invertY = 1;

	public virtual void Update () {
		if(frozen) return;
		Vector3 turn = transform.parent.localEulerAngles;
		turn.y = turn.y + Input.GetAxis("Mouse X") * sensitivityX;
		transform.parent.localEulerAngles = turn;
		Vector3 tilt = transform.localEulerAngles;
		if(tilt.x > 180) tilt.x = tilt.x - 360;
		tilt.x = Mathf.Clamp(tilt.x - Input.GetAxis("Mouse Y") * sensitivityY * invertY, -60, 60);
		transform.localEulerAngles = tilt;
	}

	public virtual void Freeze (bool freeze) {
		frozen = freeze;
	}

	public virtual void SetInvertY (int invert) {
		invertY = invert;
	}
}
