/*
 * Activate sends a "Stop" message to every script on turbineObj.
 */
using UnityEngine;

[System.Serializable]
public class StopTurbine : MonoBehaviour {

	public GameObject turbineObj;

	public void Activate () {
		turbineObj.SendMessage("Stop");
	}
}
