/*
 * Sends Wake to targetObj after delay seconds, triggered either by entering the trigger or by
 * being used, depending on trigger.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WakeObject : MonoBehaviour
{
    public GameObject targetObj;

    public elTrigger trigger;

    public float      delay;

    /// <summary>
    /// Unity runs this message as a coroutine, so the delay does not block. It does nothing when
    /// trigger is OnUse.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter()
    {
        if (trigger == elTrigger.OntriggerEnter)
        {
            yield return new WaitForSeconds(delay);
            targetObj.SendMessage("Wake", null);
        }
    }

    public virtual IEnumerator Use(int item)
    {
        if (trigger == elTrigger.OnUse)
        {
            yield return new WaitForSeconds(delay);
            targetObj.SendMessage("Wake", null);
        }
    }
}
