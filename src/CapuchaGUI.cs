/*
 * Slides this object vertically in a coroutine chosen by reverse. The forward path drops it from y
 * 2, fades the screen and loads the "Caged" level. The reverse path raises it from y 0.4 and then
 * destroys it. Each step waits for a fixed update, so the speed follows the physics rate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CapuchaGUI : MonoBehaviour
{
    public bool reverse;

    public virtual void Start()
    {
        if (!reverse)
            StartCoroutine(Anim());
        else
            StartCoroutine(AnimRev());
    }

    public virtual IEnumerator Anim()
    {
        {
            var position = transform.position;
            position.y = 2;
            transform.position = position;
        }
        var x = 0;
        // 33 steps of 0.05 lower it by 1.65, ending near y 0.35.
        while (x < 33)
        {
            yield return new WaitForFixedUpdate();
            {
                var position = transform.position;
                position.y = transform.position.y - 0.05f;
                transform.position = position;
            }
            x++;
        }
        StartCoroutine(Msc.Fade(2, false));
        yield return new WaitForSeconds(2);
        // VoiceAproach.triggered is static, so it is cleared before the level changes.
        VoiceAproach.triggered = false;
        Application.LoadLevel("Caged");
    }

    public virtual IEnumerator AnimRev()
    {
        {
            var position = transform.position;
            position.y = 0.4f;
            transform.position = position;
        }
        yield return new WaitForSeconds(0.5f);
        var x = 0;
        while (x < 33)
        {
            yield return new WaitForFixedUpdate();
            {
                var position = transform.position;
                position.y = transform.position.y + 0.05f;
                transform.position = position;
            }
            x++;
        }
        Destroy(gameObject);
    }
}
