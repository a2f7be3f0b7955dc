/*
 * At start, runs Msc.DesFade(1) once as a coroutine on this component.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeOut : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine(Msc.DesFade(1));
    }
}
