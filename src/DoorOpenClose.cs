/*
 * Wake swings this object's parent open and then back shut, with a sound, and the collider stays
 * off for the whole swing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DoorOpenClose : MonoBehaviour
{
	public virtual void Wake()
	{
		StartCoroutine(Move());
	}

	public virtual IEnumerator Move()
	{
		Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/PianoHit", typeof(AudioClip)));
		collider.enabled = false;
		var x = 0;
		// 30 fixed steps of 3 degrees turn the parent 90 degrees about y. The second loop turns it
		// back by the same amount.
		while (x < 30)
		{
			yield return new WaitForFixedUpdate();
			{
				var angles = transform.parent.localEulerAngles;
				angles.y = transform.parent.localEulerAngles.y + 3;
				transform.parent.localEulerAngles = angles;
			}
			x++;
		}
		yield return new WaitForSeconds(0.5f);
		x = 0;
		while (x < 30)
		{
			yield return new WaitForFixedUpdate();
			{
				var angles = transform.parent.localEulerAngles;
				angles.y = transform.parent.localEulerAngles.y - 3;
				transform.parent.localEulerAngles = angles;
			}
			x++;
		}
		collider.enabled = true;
	}
}
