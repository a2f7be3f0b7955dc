/*
 * Serializable enum of two trigger modes, OntriggerEnter and OnUse, for selection.
 */
using UnityEngine;

[System.Serializable]
public enum elTrigger {
	OntriggerEnter,
	OnUse
}
