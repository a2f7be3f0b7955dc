/*
 * Culls objects on layer 9 beyond 200 units; the other layers' zero entries leave them at the
 * camera's far plane.
 */
using UnityEngine;

[System.Serializable]
public class Culling: MonoBehaviour {

	public virtual void Start () {
		float[] distances = new float[32];
		
		distances[9] = 200;
		
		camera.layerCullDistances = distances;


	}	
	
}
