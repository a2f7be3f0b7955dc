/*
 * Static helpers shared by other scripts. They switch mouse look, movement and interaction on or
 * off, spawn prefab overlays from Resources for the death screen, the action cursor and black
 * fades, and draw an inclusive random integer. actionIndicator, canInteract and cameraFix are
 * static, so every caller reads and changes the same state.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Msc : MonoBehaviour
{
    [NonSerialized]
    public static GameObject actionIndicator;

    [NonSerialized]
    public static bool canInteract;

    /// <summary>
    /// Mirrors the last EnableMouseLook argument and stays true until mouse look is first turned
    /// off.
    /// </summary>
    [NonSerialized]
    public static bool cameraFix = true;

    public static void EnableMouseLook(bool enable)
    {
        // The main camera is sent Freeze with the inverted flag, so passing enable false freezes
        // the look.
        Camera.main.SendMessage("Freeze", !enable);
        cameraFix = enable;
    }

    /// <summary>
    /// CharacterMotor is looked up on the main camera's parent, so the camera must sit under the
    /// object that carries the motor.
    /// </summary>
    public static void EnableMovement(bool enable)
    {
        ((CharacterMotor)Camera.main.transform.parent.GetComponent(typeof(CharacterMotor))).canControl = enable;
    }

    public static void KillPlayer()
    {
        UnityEngine.Object.Instantiate(Resources.Load("GUI/Capucha", typeof(GameObject)), new Vector3(0.5f, 0.5f, 10f), Quaternion.identity);
        MapMusic.Atenuar();
    }

    public static void ShowAction(bool show)
    {
        if (show)
        {
            // Only one cursor exists at a time, and repeated show calls keep the existing
            // instance.
            if (actionIndicator == null)
            {
                actionIndicator = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GUI/ActionCursor", typeof(GameObject)), new Vector3(0.5f, 0.5f, 1f), Quaternion.identity);
            }
        }
        else if (actionIndicator != null)
        {
            // Unity's overloaded null check reports the destroyed object as null once destruction
            // takes effect, so a later show spawns a fresh cursor.
            UnityEngine.Object.Destroy(actionIndicator.gameObject);
        }
    }

    public static IEnumerator Fade(int duracion, bool destroy)
    {
        GameObject vig = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GUI/VignetteBlack", typeof(GameObject)), new Vector3(0.5f, 0.5f, 10f), Quaternion.identity);
        // Speed 1/duracion stretches the clip: a 1-second clip with duracion 4 plays at 0.25 speed
        // and lasts 4 seconds, matching the wait below.
        vig.animation["Fade2Black"].speed = 1f / duracion;
        vig.animation.Play();
        yield return new WaitForSeconds(duracion);
        // With destroy false, the black vignette stays on screen after the coroutine ends.
        if (destroy)
        {
            UnityEngine.Object.Destroy(vig);
        }
    }

    public static void EnableInteract(bool enable)
    {
        canInteract = enable;
        // Interaction and the inventory lock move together, so disabling interaction also locks
        // the inventory.
        Menus.lockInv = !enable;
    }

    public static IEnumerator DesFade(int duracion)
    {
        GameObject vig = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GUI/VignetteBlack", typeof(GameObject)), new Vector3(0.5f, 0.5f, 10f), Quaternion.identity);
        // A negative speed, started from the clip's end, plays the fade backwards from black to
        // clear.
        vig.animation["Fade2Black"].speed = 1f / duracion * -1;
        vig.animation["Fade2Black"].time = vig.animation["Fade2Black"].length;
        vig.animation.Play();
        yield return new WaitForSeconds(duracion);
        UnityEngine.Object.Destroy(vig);
    }

    public static int MRandom(int min, int max)
    {
        // Inclusive range: with min 0 and max 2, value times 2.99 floors to 0, 1 or 2, and even
        // value 1.0 gives 2, not 3.
        return (int)(Mathf.Floor(UnityEngine.Random.value * (max - min + 0.99f)) + min);
    }
}
