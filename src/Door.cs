/*
 * Drives a hinged door that the player uses, optionally with an item. Use picks an outcome from
 * requiredItem and the unlock state. Every opening or closing goes through the Move coroutine,
 * which swings the parent transform 90 degrees in ten steps. isLocked stays set for the length of
 * a swing, so the Use paths that check it cannot start a second Move, and isOpen flips only when a
 * swing finishes. Start and OpenOnly reuse these same paths, with OpenOnly acting as an
 * empty-handed Use.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Door : MonoBehaviour
{
    /// <summary>
    /// 0 means the door opens empty-handed, -2 means it never opens and only rattles, and any other
    /// value is the item id that unlocks it.
    /// </summary>
    public int            requiredItem;

    public string         messageIfLocked;

    /// <summary>
    /// TextList index that is spoken when the still-locked door is used with no item.
    /// </summary>
    public int            messageIndexIfLocked;

    /// <summary>
    /// When true, Menus.RemoveItem takes the matching item out of the inventory on unlock.
    /// </summary>
    public bool           removeItem;

    /// <summary>
    /// Move flips this only after a swing completes, and its value chooses the direction of the
    /// next swing.
    /// </summary>
    private bool          isOpen;

    /// <summary>
    /// True while Move is rotating the door, so it marks a swing in progress rather than a lock.
    /// </summary>
    private bool          isLocked;

    /// <summary>
    /// Set once the right item is used, or on the first empty-handed use of an item-free door. It
    /// is never reset, so later uses open and close the door without the item.
    /// </summary>
    private bool          isUnlocked;

    /// <summary>
    /// Only suppresses the doorUnlock sound; the unlock itself runs the same way.
    /// </summary>
    public bool           isTheKeycardDoor;

    /// <summary>
    /// Swaps the sign of the 9-degree steps so the door opens the other way.
    /// </summary>
    public bool           reverse;

    /// <summary>
    /// Start runs one Move from the closed state, so the door visibly swings open at scene start
    /// instead of being placed open.
    /// </summary>
    public bool           startOpen;

    public virtual void Use(int item)
    {
        // Item-free door: only an empty hand opens or closes it, and only when no swing is
        // running. Any held item is ignored.
        if (requiredItem == 0)
        {
            if (item == 0 && !isLocked)
            {
                isUnlocked = true;
                StartCoroutine_Auto(Move());
            }
        }
        else
        {
            if (requiredItem == -2)
            {
                // Four rattle lines. MRandom(0, 3) returns 0 to 3 inclusive, so every entry can be
                // picked.
                string[] tryMessages = new string[4]
                {
                    TextList.GetText(43),
                    TextList.GetText(44),
                    TextList.GetText(45),
                    TextList.GetText(46)
                };
                Menus.Say(new string[1] { tryMessages[Msc.MRandom(0, tryMessages.Length - 1)] });
                // The audio shortcut needs an AudioSource on the object, so one is added on first
                // use. The same check repeats before each sound.
                if (!GetComponent(typeof(AudioSource)))
                {
                    gameObject.AddComponent(typeof(AudioSource));
                }
                audio.PlayOneShot(
                    (AudioClip)Resources.Load("sounds/doorTry"));
            }
            else
            {
                // Once the door is unlocked, item is no longer checked and each use toggles the
                // door between open and closed.
                if (isUnlocked)
                {
                    if (!isLocked)
                    {
                        StartCoroutine_Auto(Move());
                    }
                }
                else
                {
                    if (item == 0)
                    {
                        Menus.Say(new string[1] { TextList.GetText(messageIndexIfLocked) });
                        if (!GetComponent(typeof(AudioSource)))
                        {
                            gameObject.AddComponent(typeof(AudioSource));
                        }
                        audio.PlayOneShot((AudioClip)Resources.Load("sounds/doorTry"));
                    }
                    else
                    {
                        // Right item: the door is marked unlocked before Move starts, so the next
                        // use skips this branch.
                        if (item == requiredItem)
                        {
                            isUnlocked = true;
                            string[] unlockedMessages = new string[3]
                            {
                                TextList.GetText(54),
                                TextList.GetText(116),
                                TextList.GetText(69)
                            };
                            // MRandom(0, 2) gives 0, 1 or 2, one index for each of the three
                            // lines.
                            Menus.Say(new string[1] { unlockedMessages[Msc.MRandom(0, 2)] });
                            if (removeItem)
                            {
                                Menus.RemoveItem(requiredItem);
                            }
                            StartCoroutine_Auto(Move());
                            if (!GetComponent(typeof(AudioSource)))
                            {
                                gameObject.AddComponent(typeof(AudioSource));
                            }
                            if (!isTheKeycardDoor)
                            {
                                audio.PlayOneShot(
                                    (AudioClip)Resources.Load("sounds/doorUnlock"));
                            }
                        }
                        else
                        {
                            // Wrong item: only text 72 is shown, with no sound and no state
                            // change.
                            Menus.Say(new string[1] { TextList.GetText(72) });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toggles the door: an open door turns back by the opposite sign, and a closed one opens. Each
    /// of the ten steps waits one physics step and adds or subtracts 9 degrees on the parent's
    /// local Y, 90 degrees in total.
    /// </summary>
    public virtual IEnumerator Move()
    {
        isLocked = true;
        // With the collider off, the door neither collides nor receives raycast hits until the
        // swing ends.
        collider.enabled = false;
        if (isOpen)
        {
            if (!GetComponent(typeof(AudioSource)))
            {
                gameObject.AddComponent(typeof(AudioSource));
            }
            audio.PlayOneShot((AudioClip)Resources.Load("sounds/DoorClose"));
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForFixedUpdate();
                if (!reverse)
                {
                    Vector3 angles = transform.parent.localEulerAngles;
                    // Closing without reverse adds 9 per step: a parent left at 270 after opening
                    // steps through 279, 288 and so on back to 360, which undoes the opening
                    // swing.
                    angles.y = transform.parent.localEulerAngles.y + 9;
                    transform.parent.localEulerAngles = angles;
                }
                else
                {
                    Vector3 angles = transform.parent.localEulerAngles;
                    angles.y = transform.parent.localEulerAngles.y - 9;
                    transform.parent.localEulerAngles = angles;
                }
            }
            isOpen = false;
        }
        else
        {
            if (!GetComponent(typeof(AudioSource)))
            {
                gameObject.AddComponent(typeof(AudioSource));
            }
            audio.PlayOneShot(
                (AudioClip)Resources.Load("sounds/DoorOpen"));
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForFixedUpdate();
                if (!reverse)
                {
                    Vector3 angles = transform.parent.localEulerAngles;
                    angles.y = transform.parent.localEulerAngles.y - 9;
                    transform.parent.localEulerAngles = angles;
                }
                else
                {
                    Vector3 angles = transform.parent.localEulerAngles;
                    angles.y = transform.parent.localEulerAngles.y + 9;
                    transform.parent.localEulerAngles = angles;
                }
            }
            isOpen = true;
        }
        // Cleared only after the last step, so any Use call during the swing that checks isLocked
        // is ignored.
        isLocked = false;
        collider.enabled = true;
    }

    public virtual void Start()
    {
        if (startOpen)
        {
            StartCoroutine_Auto(Move());
        }
    }

    public virtual void OpenOnly()
    {
        // An open door is left alone. A closed one gets an empty-handed Use, which opens an
        // item-free or already unlocked door and makes a locked one say its locked message.
        if (!isOpen)
        {
            Use(0);
        }
    }
}
