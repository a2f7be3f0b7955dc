/*
 * Destroys its own game object on CallKill; Unity removes it after the current frame's update.
 */
using UnityEngine;

[System.Serializable]
public class cz : MonoBehaviour {
	public void CallKill() {
		Object.Destroy(gameObject);
	}
}
