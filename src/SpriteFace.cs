/*
 * Turns this object every frame so its forward axis points at the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteFace : MonoBehaviour
{
	public virtual void Update()
	{
		transform.LookAt(Camera.main.transform);
	}
}
