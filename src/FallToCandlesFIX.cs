/*
 * Checks the camera rig's height every frame. Once the rig drops below -654.2735, it fades out and
 * either loads targetMap or moves the rig to objetive and fades back in.
 * GlobalVariables.isTeleporting stays set for the whole sequence, so Update starts fix only once
 * per fall.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FallToCandlesFIX : MonoBehaviour
{
    public AudioClip sound;
    public GameObject objetive;
    public bool changeBackGround;
    public Color newBackground;
    public string targetMap = ""; // If it's not empty, it will load the level instead
    public int fadeTime;
    public bool freezeCam = true;
    public bool freezeMove = true;

    public virtual void Update()
    {
        if (!(Camera.main.transform.parent.position.y >= -654.2735f) && !GlobalVariables.isTeleporting)
        {
            StartCoroutine(fix());
        }
    }

    public virtual IEnumerator fix()
    {
        GlobalVariables.isTeleporting = true;
        if (sound != null)
        {
            Camera.main.audio.PlayOneShot(sound);
        }
        // A non-empty targetMap also fades out the map music, because the level is about to
        // change.
        if (targetMap != "")
        {
            StartCoroutine(Msc.Fade(fadeTime, false));
            MapMusic.Atenuar();
        }
        else
        {
            StartCoroutine(Msc.Fade(fadeTime, true));
        }
        if (freezeCam)
            Msc.EnableMouseLook(false);
        if (freezeMove)
            Msc.EnableMovement(false);
        // Waiting for fadeTime lets the fade finish before the background, level or position
        // changes.
        yield return new WaitForSeconds(fadeTime);
        if (changeBackGround)
        {
            Camera.main.backgroundColor = newBackground;
        }
        if (targetMap != "")
        {
            // The flag is static, so it is cleared here before loading or the Update check would
            // stay blocked in the next level.
            GlobalVariables.isTeleporting = false;
            Application.LoadLevel(targetMap);
        }
        else
        {
            Camera.main.transform.parent.position = objetive.transform.position + new Vector3(0f, 0.8f, 0f);
            StartCoroutine(Msc.DesFade(fadeTime));
            yield return new WaitForSeconds(1);
            // Control returns one second after the fade-in starts, whatever fadeTime is.
            Msc.EnableMouseLook(true);
            Msc.EnableMovement(true);
            GlobalVariables.isTeleporting = false;
        }
    }
}
