/*
 * When used, adds the item to the inventory, shows a text line, plays a pickup sound, optionally
 * activates a linked object, then moves itself out of view.
 */
using System;
using UnityEngine;

[Serializable]
public class PickItem : MonoBehaviour
{
	public int itemId;

	public object pickSound;

	public string messageOnPick;

	public int messageIndexOnPick = 0;

	public GameObject triggerObj;

	public virtual void Use()
	{
		Menus.AddItem(itemId);
		Menus.Say(new string[1] { TextList.GetText(messageIndexOnPick) });
		// An AudioSource is added if missing so the one-shot sound has something to play from.
		if (!audio)
		{
			gameObject.AddComponent(typeof(AudioSource));
		}
		audio.PlayOneShot((AudioClip)Resources.Load("sounds/PickUp"));
		if (triggerObj != null)
		{
			triggerObj.SendMessage("Activate", null);
		}
		Vector3 position = transform.position;
		// Raising the object 99,999,999 units hides it without destroying it.
		position.y = transform.position.y + 99999999;
		transform.position = position;
	}
}
