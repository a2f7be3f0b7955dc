/*
 * Serializable enum of eight menu buttons, with None as the last.
 */
using UnityEngine;

[System.Serializable]
public enum menuButtons {
	Play, 
	Continue, 
	How2Play, 
	Credits, 
	Quit, 
	OutControls, 
	Extra,
	None

}
