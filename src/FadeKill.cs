/*
 * Lowers a GUITexture's alpha by half over a given number of fixed steps, then destroys the
 * object. Fade takes an int and starts the coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeKill : MonoBehaviour {

	public virtual void Fade (int time){StartCoroutine(FadeB(time));}
	
	public virtual IEnumerator FadeB (int time){
	Debug.Log("entro en fade");
	for(var i = 0 ; i < time ; i ++)
		{
			Debug.Log("esta en el ciclo fade");
			yield return new WaitForFixedUpdate();
			// Each step subtracts 0.5/time, so the total drop is 0.5. For example, with time 10
			// and alpha 1, alpha ends at 0.5 just before destruction. With time 0 the loop is
			// skipped and the object is destroyed at once.
			var newAlpha = guiTexture.color.a- (0.5f/time);
			var tempColor = guiTexture.color;
			tempColor.a = newAlpha ;
			guiTexture.color = tempColor;
			
			
		}
	
	Destroy(gameObject);
	}
	
}
