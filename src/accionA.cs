/*
 * Serializable enum with two actions, Spawn and Despawn, for selecting behaviour.
 */
using UnityEngine;

[System.Serializable]
public enum accionA {
	Spawn,
	Despawn
}
