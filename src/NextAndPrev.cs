/*
 * Arrow button that steps the shared GoToMap index by add when clicked, then rewrites three label
 * objects with the previous, current and next map names.
 */
using UnityEngine;

public class NextAndPrev : MonoBehaviour {
	public int add;
	public GameObject[] maps;
	
	
	public void Start () {
		string[] local = GoToMap.ReturnLocalList();
		// maps needs at least three entries with a GUIText each.
		maps[0].guiText.text = local[0];
		maps[1].guiText.text = local[1];
		maps[2].guiText.text = local[2];
	}
	
	public void OnMouseEnter () {
		guiText.color = Color.white;
	}
	
	public void OnMouseExit () {
		guiText.color = new Color (1f, 1f, 1f, 0.8f);
	}
	
	public void OnMouseDown () {
		GoToMap.SetupIndex(add);
		string[] local = GoToMap.ReturnLocalList();
		maps[0].guiText.text = local[0];
		maps[1].guiText.text = local[1];
		maps[2].guiText.text = local[2];
	}
	
}
