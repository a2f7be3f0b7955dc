/*
 * Runs a three-stage interaction held in estado, which only moves forward. Using item 14 in stage
 * 0 moves it to stage 1, and using item 16 in stage 1 moves it to stage 2. Each step calls
 * Menus.RemoveItem on the item used. Stage 1 also swaps the first child's texture to mTexture.
 * Stage 2 starts a looping fire sound, spawns a fire object, destroys eliminate and sets the fog
 * density. All other inputs only show a text line chosen by stage.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class HangedManikin : MonoBehaviour
{
    public Texture2D mTexture;

    public GameObject eliminate;

    private int estado;

    public virtual void Use(int item)
    {
        if (estado == 0)
        {
            if (item == 0)
            {
                Menus.Say(new string[] { TextList.GetText(134) });
                return;
            }
            if (item == 14)
            {
                Menus.Say(new string[] { TextList.GetText(136), TextList.GetText(137) });
                estado = 1;
                transform.GetChild(0).renderer.material.mainTexture = mTexture;
                Menus.RemoveItem(14);
                return;
            }
            // Item 16 is kept in stage 0, so 14 must be used before 16 can take effect.
            if (item == 16)
            {
                Menus.Say(new string[] { TextList.GetText(135) });
                return;
            }
            Menus.Say(new string[] { TextList.GetText(106) });
            return;
        }
        if (estado == 1)
        {
            if (item == 0)
            {
                Menus.Say(new string[] { TextList.GetText(117), TextList.GetText(137) });
                return;
            }
            if (item == 16)
            {
                Menus.Say(new string[] { TextList.GetText(138) });
                audio.clip = (AudioClip)Resources.Load("sounds/FireLoop", typeof(AudioClip));
                audio.loop = true;
                audio.Play();
                // The fire spawns 3.5 units below this object, shifted 0.05 on x and z.
                UnityEngine.Object.Instantiate(Resources.Load("Objects/FIRE", typeof(GameObject)), transform.position + new Vector3(0.05f, -3.5f, 0.05f), Quaternion.identity);
                Menus.RemoveItem(16);
                estado = 2;
                UnityEngine.Object.Destroy(eliminate.gameObject);
                RenderSettings.fogDensity = 0.15f;
                return;
            }
            Menus.Say(new string[] { TextList.GetText(118) });
            return;
        }
        // Stage 2 is final: every item gives the same line.
        if (estado == 2)
        {
            Menus.Say(new string[] { TextList.GetText(139) });
        }
    }
}
