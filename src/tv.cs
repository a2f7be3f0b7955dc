/*
 * Runs a TV code puzzle. Using the switched-off set with item 15 brings up a remote overlay, and
 * PowerB and ChangeChannel are the entry points for power and digits. actualChannel holds the
 * committed three-digit channel, tempChannel holds the digits typed so far, and clickedTimes
 * counts them. Entering 9, 2, 5 wakes both churchGates, rings a bell and removes item 15.
 * DelayManage commits a partial entry when cancelDelay runs out, and ScreenAnim shows moving
 * static until the channel becomes 925, then loops a two-frame program.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class tv : MonoBehaviour
{
    public GameObject screenObj;
    public TextMesh textObj;
    public GameObject[] churchGates;

    private int[]     actualChannel;

    private int[]     tempChannel;

    /// <summary>
    /// Number of digits of the current entry already stored, 0 to 2. The third digit commits the
    /// entry instead of incrementing this.
    /// </summary>
    private int       clickedTimes;

    /// <summary>
    /// Countdown ticks before a partial entry is committed. -1 means idle, and each digit resets it
    /// to 30.
    /// </summary>
    private float     cancelDelay;

    private bool      isOn;

    private GameObject remoteReference;

    public tv()
    {
        // The set starts on channel 254, which is what the display shows when first powered on.
        actualChannel = new int[3]{2, 5, 4};
        tempChannel = new int[3];
        cancelDelay = 30;
    }

    public virtual void Use(int item)
    {
        // The Boo runtime equality compares the arrays element by element, so this holds only for
        // the exact sequence 9, 2, 5. After that, every use gives text 119.
        if (RuntimeServices.op_Equality(actualChannel, new int[3]{9, 2, 5}))
        {
            Menus.Say(new string[1] { TextList.GetText(119) });
        }
        else
        {
            // The remote opens only when the set is off and no remote exists. Mouse look, movement
            // and interaction are all frozen while it is up.
            if (item == 15 && !isOn && remoteReference == null)
            {
                Screen.showCursor = true;
                remoteReference = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GUI/Remote", typeof(GameObject)), new Vector3(0f, 0f, -1f), Quaternion.identity);
                Msc.EnableMouseLook(false);
                Msc.EnableMovement(false);
                Msc.EnableInteract(false);
            }
            else
            {
                // An empty hand gives text 107 and any other item gives text 106. While a remote
                // is already up, use does nothing.
                if (item == 0 && remoteReference == null)
                {
                    Menus.Say(new string[1] { TextList.GetText(107) });
                }
                else
                {
                    if (remoteReference == null)
                    {
                        Menus.Say(new string[1] { TextList.GetText(106) });
                    }
                }
            }
        }
    }

    public virtual IEnumerator ChangeChannel(int num)
    {
        // Digits are ignored while the set is off.
        if (isOn)
        {
            // Each digit restarts the timeout that DelayManage counts down.
            cancelDelay = 30;
            if (clickedTimes == 0)
            {
                tempChannel[0] = num;
            }
            else
            {
                if (clickedTimes == 1)
                {
                    tempChannel[1] = num;
                }
                else
                {
                    if (clickedTimes == 2)
                    {
                        tempChannel[2] = num;
                        // The full buffer becomes the channel and a new buffer is allocated, so
                        // later digits cannot overwrite the committed array.
                        actualChannel = tempChannel;
                        tempChannel = new int[3];
                        clickedTimes = 0;
                        // Example: digits 9, 2, 5 give actualChannel {9, 2, 5} and the text "925".
                        textObj.text = Convert.ToString(actualChannel[0])
                            + (actualChannel[1])
                            + (actualChannel[2]);
                        if (RuntimeServices.op_Equality(actualChannel, new int[3]{9, 2, 5}))
                        {
                            // Success path: blockControl is set on the remote first. After half a
                            // second the digits are cleared, the overlay is destroyed, and look
                            // and movement return.
                            Screen.showCursor = false;
                            ((tvremote)remoteReference.GetComponent(typeof(tvremote))).blockControl =
                                true;
                            Menus.Say(new string[1] { TextList.GetText(132) });
                            yield return new WaitForSeconds(0.5f);
                            textObj.text = string.Empty;
                            UnityEngine.Object.Destroy(remoteReference.gameObject);
                            Msc.EnableMouseLook(true);
                            Msc.EnableMovement(true);
                            Menus.RemoveItem(15);
                            // Both gates are sent Wake. The looping static is replaced by a single
                            // bell, and text 133 follows two seconds later.
                            churchGates[0].SendMessage("Wake", null);
                            churchGates[1].SendMessage("Wake", null);
                            audio.Stop();
                            audio.loop = false;
                            audio.PlayOneShot(
                                (AudioClip)Resources.Load("sounds/ChurchBell"));
                            yield return new WaitForSeconds(2);
                            Menus.Say(new string[1] { TextList.GetText(133) });
                        }
                        // The third digit ends here, so clickedTimes is not incremented and the
                        // display keeps the committed channel.
                        yield break;
                    }
                }
            }
            clickedTimes++;
            // Shows the buffer with unfilled slots as 0; after a single 7, for example, the text
            // reads "700".
            textObj.text = Convert.ToString(tempChannel[0])
                + (tempChannel[1])
                + (tempChannel[2]);
        }
    }

    /// <summary>
    /// Loops forever. Each pass waits cancelDelay tenths of a second and then counts down, so a
    /// full run from 30 waits 3.0 + 2.9 + ... + 0.1 = 46.5 seconds. A digit entered in between
    /// restarts the count at 30.
    /// </summary>
    public virtual IEnumerator DelayManage()
    {
        while (true)
        {
            if (cancelDelay > 0)
            {
                yield return new WaitForSeconds(cancelDelay * 0.1f);
                cancelDelay--;
                continue;
            }
            // At zero the buffer is committed as it stands, so 9 and 2 followed by silence yield
            // actualChannel {9, 2, 0}. cancelDelay then sits at -1 and the loop only yields each
            // frame until ChangeChannel sets it back to 30. Because the constructor also starts it
            // at 30, one countdown runs after Start even with no input.
            if (cancelDelay == 0)
            {
                actualChannel = tempChannel;
                tempChannel = new int[3];
                clickedTimes = 0;
                cancelDelay = -1;
                if (isOn)
                {
                    // This reads the freshly cleared buffer, so the display shows "000".
                    textObj.text = Convert.ToString(tempChannel[0])
                        + (tempChannel[1])
                        + (tempChannel[2]);
                }
            }
            yield return null;
        }
    }

    public virtual void PowerB()
    {
        // On: the Static clip loops, the screen is shown and the cursor is visible. Off: the sound
        // stops, Power(false) runs and the cursor is hidden.
        if (isOn)
        {
            audio.Stop();
            Power(false);
            Screen.showCursor = false;
        }
        else
        {
            audio.clip = (AudioClip)Resources.Load("sounds/Static", typeof(AudioClip));
            audio.loop = true;
            audio.Play();
            Power(true);
            Screen.showCursor = true;
        }
    }

    public virtual void Power(bool on)
    {
        if (on)
        {
            isOn = true;
            screenObj.renderer.enabled = true;
            textObj.text = Convert.ToString(actualChannel[0])
                + (actualChannel[1])
                + (actualChannel[2]);
        }
        else
        {
            isOn = false;
            screenObj.renderer.enabled = false;
            textObj.text = string.Empty;
            // Turning off also closes any remote overlay and gives back mouse look and movement.
            if (remoteReference != null)
            {
                UnityEngine.Object.Destroy(remoteReference.gameObject);
            }
            Msc.EnableMouseLook(true);
            Msc.EnableMovement(true);
        }
    }

    /// <summary>
    /// Phase one moves the texture offset to random values every 0.1 s while the screen renders,
    /// checking each tick for 925. Phase two resets scale and offset and alternates TvProgA and
    /// TvProgB every 0.1 s, never exiting on its own.
    /// </summary>
    public virtual IEnumerator ScreenAnim()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (screenObj.renderer.enabled)
            {
                screenObj.renderer.material.mainTextureOffset =
                    new Vector2(UnityEngine.Random.value, UnityEngine.Random.value);
            }
            if (RuntimeServices.op_Equality(actualChannel, new int[3]{9, 2, 5}))
            {
                break;
            }
        }
        screenObj.renderer.material.mainTextureScale = new Vector2(1f, 1f);
        screenObj.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            screenObj.renderer.material.mainTexture =
                (Texture2D)Resources.Load("Objects/TvProgA", typeof(Texture2D));
            yield return new WaitForSeconds(0.1f);
            screenObj.renderer.material.mainTexture =
                (Texture2D)Resources.Load("Objects/TvProgB", typeof(Texture2D));
        }
    }

    /// <summary>
    /// The ScreenAnim and DelayManage loops start first, then Power(false) leaves the screen hidden
    /// and the text blank until the set is switched on.
    /// </summary>
    public virtual void Start()
    {
        MapVars.tvObj = gameObject;
        StartCoroutine_Auto(ScreenAnim());
        StartCoroutine_Auto(DelayManage());
        Power(false);
    }
}
