/*
 * Serializable enum of three kinds: DoorLeft, DoorRight and Candado.
 */
using UnityEngine;

[System.Serializable]
public enum tipo {
	DoorLeft,
	DoorRight,
	Candado
}
