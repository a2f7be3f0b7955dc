/*
 * Every frame, shows in a GUI text either the inventory lock flag or the super lock flag,
 * depending on lala.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TESTLock : MonoBehaviour
{
	public bool lala;

	public virtual void Update()
	{
		if (lala)
		{
			guiText.text = RuntimeServices.op_Addition("lockInv = ", Menus.lockInv);
		}
		else
		{
			guiText.text = RuntimeServices.op_Addition("superLock = ", Menus.superLock);
		}
	}
}
