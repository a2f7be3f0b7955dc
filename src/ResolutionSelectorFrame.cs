/*
 * Hovering a close-flagged frame shuts the resolution menu by clearing its open flag and
 * destroying the parent.
 */
using UnityEngine;

[System.Serializable]
public class ResolutionSelectorFrame : MonoBehaviour {

	public bool isCloseFrame;
	
	public virtual void OnMouseEnter() {
		if(isCloseFrame) {
			ResolutionSelector.ResSelectorOpen = false;
			Destroy(transform.parent.gameObject);
		}
	}
}
