/*
 * At start, replaces this object's renderer texture with a Texture2D loaded from Resources under
 * Textures/ plus TextList.cartelBosqueName.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CartelBosque : MonoBehaviour
{
    public virtual void Start()
    {
        renderer.material.mainTexture = (Texture2D)Resources.Load(RuntimeServices.op_Addition("Textures/", TextList.cartelBosqueName), typeof(Texture2D));
    }
}
