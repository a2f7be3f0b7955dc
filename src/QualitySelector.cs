/*
 * Turns a GUIText into a button for one quality level: alpha 1 marks the active level, 0.5 the
 * others, 0.9 a hovered one. Clicking applies the level and tells sibling selectors to refresh.
 */
using UnityEngine;

[System.Serializable]
public class QualitySelector : MonoBehaviour {

	public int qualityIndex;
	
	public virtual void Start() {
		Color color = guiText.color;
		if (QualitySettings.GetQualityLevel() == qualityIndex)
		{
			color.a = 1;
		}
		else
		{
			color.a = 0.5f;
		}
		guiText.color = color;
	}
	
	public virtual void OnMouseEnter() {
		if (QualitySettings.GetQualityLevel() != qualityIndex)
		{
			Color color = guiText.color;
			color.a = 0.9f;
			guiText.color = color;
		}
	}
	
	public virtual void OnMouseExit() {
		if (QualitySettings.GetQualityLevel() != qualityIndex)
		{
			Color color = guiText.color;
			color.a = 0.5f;
			guiText.color = color;
		}
	}
	
	public virtual void OnMouseDown() {
		if (QualitySettings.GetQualityLevel() != qualityIndex)
		{
			Color color = guiText.color;
			color.a = 0.5f;
			guiText.color = color;
			QualitySettings.SetQualityLevel(qualityIndex, true);
			// The broadcast reaches every selector under the parent, this one included, so the
			// chosen one rises to alpha 1 and the rest drop to 0.5.
			transform.parent.BroadcastMessage("UpdateSelection");
		}
	}
	
	public virtual void UpdateSelection() {
		Color color = guiText.color;
		if (QualitySettings.GetQualityLevel() == qualityIndex)
		{
			color.a = 1.0f;
		}
		else
		{
			color.a = 0.5f;
		}
		guiText.color = color;
	}
}
