/*
 * Serializable enum of four keypad types, BNumber, BEnter, BDel and T3D.
 */
using UnityEngine;

[System.Serializable]
public enum KeyPadType {
	BNumber,
	BEnter,
	BDel,
	T3D
}
