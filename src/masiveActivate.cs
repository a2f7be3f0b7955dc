/*
 * Acts as a one-shot trigger. Using requiredItem removes it and sends Activate to every object in
 * objects2Activate. After that, @lock makes every further Use call do nothing. Item 0 gives the
 * examine line when an item is required, and any other item gives the wrong-item line.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class masiveActivate : MonoBehaviour
{
    public int requiredItem;

    public string descriptionOnExamine;

    public int descriptionIndexOnExamine;

    public string descriptionOnSucces;

    public int descriptionIndexOnSucces;

    public string descriptionOnWrongItem;

    public int descriptionIndexOnWrongItem;

    public GameObject[] objects2Activate;

    public bool destroyCollider;

    public AudioClip soundOnExamine;

    public AudioClip soundOnSuccess;

    private bool @lock;

    public virtual void Use(int item)
    {
        if (!@lock)
        {
            // If requiredItem is 0, item 0 skips this branch and matches below, so examining alone
            // fires the activation.
            if (item == 0 && this.requiredItem != 0)
            {
                Menus.Say(new string[] { TextList.GetText(this.descriptionIndexOnExamine) });
                if (this.soundOnExamine)
                {
                    audio.PlayOneShot(this.soundOnExamine);
                }
                return;
            }
            if (item == this.requiredItem)
            {
                // Set before the effects, so any later Use call returns at the top check.
                @lock = true;
                Menus.Say(new string[] { TextList.GetText(this.descriptionIndexOnSucces) });
                Menus.RemoveItem(this.requiredItem);
                int num = 0;
                // Each entry must be a non-null GameObject, because SendMessage is called on every
                // one in order.
                while (num < this.objects2Activate.Length)
                {
                    this.objects2Activate[num].SendMessage("Activate", null);
                    num++;
                }
                if (this.destroyCollider)
                {
                    // Only disables the collider; the component and object stay.
                    collider.enabled = false;
                }
                if (this.soundOnSuccess)
                {
                    audio.PlayOneShot(this.soundOnSuccess);
                }
                return;
            }
            Menus.Say(new string[] { TextList.GetText(this.descriptionIndexOnWrongItem) });
        }
    }
}
