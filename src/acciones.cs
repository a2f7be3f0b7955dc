/*
 * Serializable enum holding a single value, OnTrigger, as its only option.
 */
using UnityEngine;

[System.Serializable]
public enum acciones {
	OnTrigger
}
