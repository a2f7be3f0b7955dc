/*
 * Handles an interaction set up in the inspector. Use sends the item id through a lock check, an
 * examine check and an item check, all against the shared GlobalVariables.eventsDone flags. When
 * the item check passes, Unlock applies every configured effect. Once eventsDone[idToUnlock] is
 * nonzero, Use only plays the after sound and line. Each description string array only switches
 * its line on or off by being non-empty. The text itself comes from the matching index array
 * through TextList.GetText.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class Interact : MonoBehaviour
{
    /// <summary>
    /// Event flag that must already be nonzero before anything but the lock reaction happens; 0
    /// means no prerequisite.
    /// </summary>
    public int requiredID;

    public string[] descriptionIfLocked;

    public int[] descriptionIndexIfLocked;

    public string[] descriptionOnExamine;

    public int[] descriptionIndexOnExamine;

    public int[] requiredItemstoActivate;

    /// <summary>
    /// False: any one listed item unlocks, and only that item is removed. True: all listed items
    /// must pass Menus.CheckAvailable, and itemsToRemove picks which ones are removed.
    /// </summary>
    public bool AllOrSingle;

    public AudioClip requiredIDSound;

    public AudioClip examineSound;

    public AudioClip failedSound;

    public AudioClip succesSound;

    public AudioClip soundAfterUse;

    public string[] descriptionOnUseSucces;

    public int[] descriptionIndexOnUseSucces;

    public string[] descriptionOnUseFailed;

    public int[] descriptionIndexOnUseFailed;

    public string[] descriptionOnUseMissingItem;

    public int[] descriptionIndexOnUseMissingItem;

    public int idToUnlock;

    public GameObject objToWake;

    /// <summary>
    /// When nonzero, Unlock adds this item and plays the pickup sound on the main camera.
    /// </summary>
    public int itemToReturn;

    /// <summary>
    /// Read by the same index as requiredItemstoActivate in All mode, so it must be at least as
    /// long. A 1 at index x removes requiredItemstoActivate[x].
    /// </summary>
    public int[] itemsToRemove;

    public string animationToPlay;

    public bool destroyCollider;

    public bool destroyTrigger;

    public string[] descriptionAfter;

    public int[] descriptionIndexAfter;

    public string[] SpecialEffect = new string[3];

    public bool destroyAfter;

    /// <summary>
    /// Loop index kept as a field; each loop resets it to 0 first.
    /// </summary>
    private int x;

    public virtual void Start()
    {
    }

    public virtual void Use(int item)
    {
        UnityEngine.Debug.Log(RuntimeServices.op_Addition("Se uso el item ", item));
        // With idToUnlock 0, Unlock sets no flag, so this keeps reading eventsDone[0] and the
        // object can be unlocked again unless it is destroyed.
        if (GlobalVariables.eventsDone[this.idToUnlock] == 0)
        {
            if (this.requiredID != 0 && GlobalVariables.eventsDone[this.requiredID] == 0)
            {
                if (this.requiredIDSound != null)
                {
                    audio.PlayOneShot(this.requiredIDSound);
                }
                if (Extensions.get_length(this.descriptionIfLocked) > 0)
                {
                    Menus.Say(TextList.GetText(this.descriptionIndexIfLocked));
                }
                return;
            }
            // Item 0 gets the examine reaction. Negative items match no branch and do nothing.
            if (item == 0)
            {
                if (this.examineSound != null)
                {
                    audio.PlayOneShot(this.examineSound);
                }
                if (Extensions.get_length(this.descriptionOnExamine) > 0)
                {
                    Menus.Say(TextList.GetText(this.descriptionIndexOnExamine));
                }
                return;
            }
            if (item > 0)
            {
                if (!this.AllOrSingle)
                {
                    // Example: with requiredItemstoActivate {3,7} and item 7, the match at x=1
                    // removes 7 and unlocks. Item 5 plays the failed sound and line instead.
                    x = 0;
                    while (x < Extensions.get_length(this.requiredItemstoActivate))
                    {
                        if (item == this.requiredItemstoActivate[x])
                        {
                            Menus.RemoveItem(item);
                            this.Unlock();
                            return;
                        }
                        x++;
                    }
                    if (this.failedSound != null)
                    {
                        audio.PlayOneShot(this.failedSound);
                    }
                    if (Extensions.get_length(this.descriptionOnUseFailed) > 0)
                    {
                        Menus.Say(TextList.GetText(this.descriptionIndexOnUseFailed));
                    }
                    return;
                }
                // All mode: every listed item must be in the inventory. If any is missing, the
                // missing-item line is said.
                if (this.AllOrSingle && Menus.CheckAvailable(this.requiredItemstoActivate))
                {
                    x = 0;
                    while (x < Extensions.get_length(this.requiredItemstoActivate))
                    {
                        if (this.itemsToRemove[x] == 1)
                        {
                            Menus.RemoveItem(this.requiredItemstoActivate[x]);
                        }
                        x++;
                    }
                    this.Unlock();
                    return;
                }
                // Unlike a failure in single mode, this failure plays no sound.
                if (Extensions.get_length(this.descriptionOnUseMissingItem) > 0)
                {
                    Menus.Say(TextList.GetText(this.descriptionIndexOnUseMissingItem));
                }
            }
        }
        else
        {
            if (this.soundAfterUse != null)
            {
                audio.PlayOneShot(this.soundAfterUse);
            }
            if (Extensions.get_length(this.descriptionAfter) > 0)
            {
                Menus.Say(TextList.GetText(this.descriptionIndexAfter));
            }
        }
    }

    public virtual void Unlock()
    {
        if (this.succesSound != null)
        {
            audio.PlayOneShot(this.succesSound);
        }
        if (Extensions.get_length(this.descriptionOnUseSucces) > 0)
        {
            Menus.Say(TextList.GetText(this.descriptionIndexOnUseSucces));
        }
        // Setting the flag sends later Use calls to the after branch.
        if (this.idToUnlock != 0)
        {
            GlobalVariables.eventsDone[this.idToUnlock] = 1;
        }
        if (this.objToWake)
        {
            this.objToWake.SendMessage("Wake", null);
        }
        if (this.itemToReturn != 0)
        {
            Menus.AddItem(this.itemToReturn);
            Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/PickUp"));
        }
        if (this.animationToPlay != null && this.animationToPlay != String.Empty)
        {
            animation.Play(this.animationToPlay);
            UnityEngine.Debug.Log("Animo");
        }
        if (this.destroyCollider)
        {
            UnityEngine.Object.Destroy(collider);
        }
        // Only clears the tag; the collider and this component remain.
        if (this.destroyTrigger)
        {
            tag = "Untagged";
        }
        // Unity destroys the object at the end of the frame, so the log below still runs.
        if (this.destroyAfter)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        UnityEngine.Debug.Log("Se unlock");
    }
}
