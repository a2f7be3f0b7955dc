/*
 * On wake, sends the main camera a vertical-look sign: 1 only when the setting is exactly "false",
 * and -1 for any other value.
 */
using System;
using UnityEngine;

[Serializable]
public class InvertYFix : MonoBehaviour
{
	public virtual void Awake()
	{
		if (GlobalVariables.inputInvertY == "false")
		{
			Camera.main.SendMessage("SetInvertY", 1);
		}
		else
		{
			Camera.main.SendMessage("SetInvertY", -1);
		}
	}
}
