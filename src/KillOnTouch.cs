/*
 * Kills the player when a collider tagged "Weapon" enters this trigger, unless the player is
 * already dead.
 */
using System;
using UnityEngine;

[Serializable]
public class KillOnTouch : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Weapon" && !GlobalVariables.isPlayerDead)
		{
			Msc.KillPlayer();
			// Setting the flag after the kill stops later weapon contacts from killing the player
			// again.
			GlobalVariables.isPlayerDead = true;
		}
	}
}
