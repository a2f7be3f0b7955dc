/*
 * Any Use call, whatever the item, shows TextList line messageIndex and plays sound once if set;
 * message is never read.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class InteractSimple : MonoBehaviour
{
    public string message;

    public int messageIndex;

    public AudioClip sound;

    public virtual void Use(int item)
    {
        Menus.Say(new string[] { TextList.GetText(this.messageIndex) });
        if (this.sound != null)
        {
            audio.PlayOneShot(this.sound);
        }
    }
}
