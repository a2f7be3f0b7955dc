/*
 * Holds one static GameObject reference that any script can read or replace.
 */
using UnityEngine;

public class MapVars : MonoBehaviour {
[System.NonSerialized]
public static GameObject tvObj;

}
