/*
 * When used with any item, shows message, shifts the main camera's parent by relation, and adds
 * varyFog to the fog density.
 */
using UnityEngine;

[System.Serializable]
public class TeleportRelative : MonoBehaviour {

	public string message;
	public AudioClip sound;
	public Vector3 relation;
	public float varyFog;

	
	public void Use ( int item  ){
		Menus.Say(new string[]{message});
		// The camera's parent, not the camera itself, is moved.
		Camera.main.transform.parent.position = Camera.main.transform.parent.position + relation;
		
		RenderSettings.fogDensity = RenderSettings.fogDensity + varyFog;
	}
}
