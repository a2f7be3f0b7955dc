/*
 * At start, sets the GUI texture to a controls picture for the language in GlobalVariables.lang,
 * loaded from Resources.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlsPic : MonoBehaviour
{
    public virtual void Start()
    {
        string text = GlobalVariables.lang;
        if (text == "en")
        {
            guiTexture.texture = (Texture2D)Resources.Load("GUI/KeyConfPics/GameControlsEN", typeof(Texture2D));
            return;
        }
        // Any language other than en or jp leaves the texture as it was.
        if (!(text == "jp"))
        {
            return;
        }
        guiTexture.texture = (Texture2D)Resources.Load("GUI/KeyConfPics/GameControlsJP", typeof(Texture2D));
    }
}
