/*
 * Serializable enum of ten settings: nine letter keys plus InvertY.
 */
using UnityEngine;

[System.Serializable]
public enum keyconf {
	W, 
	A, 
	S, 
	D, 
	E, 
	Q, 
	Z, 
	X, 
	C,
	InvertY

}
