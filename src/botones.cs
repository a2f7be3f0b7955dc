/*
 * Serializable enum of thirteen buttons: Power, Void, ten digits, then nada.
 */
using UnityEngine;

[System.Serializable]
public enum botones {
	Power,
	Void,
	uno,
	dos,
	tres,
	cuatro,
	cinco,
	seis,
	siete,
	ocho,
	nueve,
	cero,
	nada,
}
