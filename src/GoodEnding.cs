/*
 * Marks the game as ended in PlayerPrefs, then spawns the final-scenes prefab and triggers its
 * good ending.
 */
using UnityEngine;

[System.Serializable]
public class GoodEnding : MonoBehaviour
{
	
	public virtual void Start ()
	{
		PlayerPrefs.SetInt("EndedGame",1);
		// Writes the flag to disk right away.
		PlayerPrefs.Save();
		
		StartCoroutine(Msc.DesFade(3));
		GameObject endControl = (GameObject)Instantiate(Resources.Load("GUI/FinalScenes", typeof(GameObject)),new Vector3(0.5f,0.5f,8),Quaternion.identity);
		endControl.AddComponent(typeof(Endings));
		(endControl.GetComponent("Endings") as Endings).Good();
		
	}
	
}
