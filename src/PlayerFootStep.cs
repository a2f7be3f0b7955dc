/*
 * Plays a footstep sound chosen by the texture of the surface below the parent object.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFootStep : MonoBehaviour
{
	private RaycastHit ray;

	public virtual void Foot()
	{
		// Casts straight down from the parent for up to 2 units; if nothing is hit, no sound
		// plays.
		if (Physics.Raycast(transform.parent.position, transform.parent.up * -1f, out ray, 2f))
		{
			// Only surfaces textured with the "Rejilla" resource sound like metal, and every other
			// hit sounds like concrete.
			if (ray.collider.gameObject.renderer.material.mainTexture == Resources.Load("Rejilla", typeof(Texture2D)))
			{
				audio.PlayOneShot((AudioClip)Resources.Load("sounds/Foot-metal"));
			}
			else
			{
				audio.PlayOneShot((AudioClip)Resources.Load("sounds/Foot-Concrete"));
			}
		}
	}
}
