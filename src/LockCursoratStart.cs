/*
 * Applies the inspector's cursor-lock setting to the screen once, on start.
 */
using UnityEngine;

[System.Serializable]
public class LockCursoratStart : MonoBehaviour
{
    public bool lockCursor;

	public virtual void Start ()
	{
		Screen.lockCursor = lockCursor;
	}
	
}
