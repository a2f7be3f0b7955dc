/*
 * On start, runs a Msc coroutine and sets the MainMenuCam animation to 3% of normal speed.
 */
using UnityEngine;

[System.Serializable]
public class MenuCAm : MonoBehaviour
{	
	public virtual void Start(){
		
		StartCoroutine(Msc.DesFade(2));
		animation["MainMenuCam"].speed = 0.03f;

	}
	
}
