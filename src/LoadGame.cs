/*
 * On start, immediately loads the scene named "Parking".
 */
using System;
using UnityEngine;

[Serializable]
public class LoadGame : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("Parking");
	}
}
