/*
 * Serializable enum of three fit modes: screen, horizontal and vertical.
 */
using UnityEngine;

[System.Serializable]
public enum relation {
	FitScreen,
	FitHorizontal,
	FitVertical
}
