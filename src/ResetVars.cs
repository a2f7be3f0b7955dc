/*
 * At scene start, clears the death and teleport flags, empties the eight-slot inventory, locks it
 * and unblocks escape handling.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetVars : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables.isPlayerDead = false;
		GlobalVariables.isTeleporting = false;
		Menus.Inventory = new int[8];
		Menus.lockInv = true;
		EscapePress.block = false;
	}

	public virtual void Update()
	{
	}
}
