/*
 * Plays the bad ending: eight seconds in, it fades out for four seconds, fades back in, silences
 * the camera and spawns the final-scene GUI set to Bad.
 */
using UnityEngine;
using System.Collections;

public class ToBadEnding : MonoBehaviour {
	public IEnumerator Start(){
		yield return new WaitForSeconds(8);
		StartCoroutine_Auto(Msc.Fade(4, true));
		yield return new WaitForSeconds(3.99f);
		StartCoroutine_Auto(Msc.DesFade(3));
		Destroy(Camera.main.audio);
		GameObject endcontrol = (GameObject)Instantiate(Resources.Load("GUI/FinalScenes", typeof(GameObject)),new Vector3(.5f,.5f,8), Quaternion.identity);
		((Endings)endcontrol.AddComponent(typeof(Endings))).Bad();
	}	
}
