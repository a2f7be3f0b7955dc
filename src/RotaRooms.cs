/*
 * Serializable enum of thirteen values, from Next and Prev through RandomAngleSelector.
 */
using UnityEngine;

[System.Serializable]
public enum RotaRooms {
	Next,
	Prev,
	ToRight,
	ToLeft,
	RoomPanel1,
	RoomPanel2,
	RoomPanel3,
	RoomPanel4,
	RoomSolid1,
	RoomSolid2,
	RoomSolid3,
	RoomSolid4,
	RandomAngleSelector
}
