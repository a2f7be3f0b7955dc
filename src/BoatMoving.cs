/*
 * Moves this object 0.15 units toward negative x every fixed physics step.
 */
using UnityEngine;

[System.Serializable]
public class BoatMoving : MonoBehaviour {
	public void FixedUpdate() {
		Vector3 position = transform.position;
		position.x = position.x - 0.15f;
		transform.position = position;
	}
}
