/*
 * Every frame, moves a GUI texture sideways to mark the selected inventory slot at x = slot × 32,
 * so slot 3 sits at 96.
 */
using System;
using UnityEngine;

[Serializable]
public class InventorySelectIcon : MonoBehaviour
{
	public virtual void Update()
	{
		int offset = Menus.curInvSlot * 32;
		Rect pixelInset = guiTexture.pixelInset;
		pixelInset.x = offset;
		guiTexture.pixelInset = pixelInset;
	}
}
