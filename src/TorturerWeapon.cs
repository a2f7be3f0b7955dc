/*
 * Kills the player when the point 0.4 units below this object is within 1.1 units of the main
 * camera's parent, unless the player is dead or teleporting.
 */
using System;
using UnityEngine;

[Serializable]
public class TorturerWeapon : MonoBehaviour
{
	public virtual void Update()
	{
		// Logs that distance every frame.
		Debug.Log(Vector3.Distance(transform.position + new Vector3(0f, -0.4f, 0f), Camera.main.transform.parent.position));
		// Because the test is a negated >=, a distance of exactly 1.1 does not kill but 1.09 does.
		if (!GlobalVariables.isPlayerDead && !GlobalVariables.isTeleporting && !(Vector3.Distance(transform.position + new Vector3(0f, -0.4f, 0f), Camera.main.transform.parent.position) >= 1.1f))
		{
			Msc.KillPlayer();
			GlobalVariables.isPlayerDead = true;
		}
	}
}
