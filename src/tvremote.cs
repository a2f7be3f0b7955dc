/*
 * Turns a mouse click on this object into a command for the shared TV object in MapVars.tvObj. The
 * Power button sends PowerB with no argument. Each digit button sends ChangeChannel with its
 * digit, and Void only logs. Setting blockControl to true makes clicks do nothing. Each remote
 * button is its own object, and its button field picks its role.
 */
using System;
using UnityEngine;

[Serializable]
public class tvremote : MonoBehaviour
{
    /// <summary>
    /// Picks what a click on this object sends; set per button object.
    /// </summary>
    public botones button;

    public bool blockControl;

    public virtual void OnMouseDown()
    {
        if (!this.blockControl)
        {
            if (this.button != botones.Power)
            {
                // A botones value with no case here falls through with no effect.
                switch (this.button)
                {
                case botones.Void:
                    Debug.Log("No hizo nada");
                    break;
                // Digit buttons pass their digit as the channel, e.g. siete sends ChangeChannel(7)
                // and cero sends 0.
                case botones.uno:
                    Debug.Log("1");
                    MapVars.tvObj.SendMessage("ChangeChannel", 1);
                    break;
                case botones.dos:
                    Debug.Log("2");
                    MapVars.tvObj.SendMessage("ChangeChannel", 2);
                    break;
                case botones.tres:
                    Debug.Log("3");
                    MapVars.tvObj.SendMessage("ChangeChannel", 3);
                    break;
                case botones.cuatro:
                    Debug.Log("4");
                    MapVars.tvObj.SendMessage("ChangeChannel", 4);
                    break;
                case botones.cinco:
                    Debug.Log("5");
                    MapVars.tvObj.SendMessage("ChangeChannel", 5);
                    break;
                case botones.seis:
                    Debug.Log("6");
                    MapVars.tvObj.SendMessage("ChangeChannel", 6);
                    break;
                case botones.siete:
                    Debug.Log("7");
                    MapVars.tvObj.SendMessage("ChangeChannel", 7);
                    break;
                case botones.ocho:
                    Debug.Log("8");
                    MapVars.tvObj.SendMessage("ChangeChannel", 8);
                    break;
                case botones.nueve:
                    Debug.Log("9");
                    MapVars.tvObj.SendMessage("ChangeChannel", 9);
                    break;
                case botones.cero:
                    Debug.Log("0");
                    MapVars.tvObj.SendMessage("ChangeChannel", 0);
                    break;
                }
            }
            else
            {
                // Power is handled outside the switch and sends PowerB with no argument.
                MapVars.tvObj.SendMessage("PowerB");
            }
        }
    }
}
