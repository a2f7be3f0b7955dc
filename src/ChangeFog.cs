/*
 * Sets the global fog density to newFog when a Player-tagged collider enters this trigger and
 * accion is OnTrigger. With once set, later entries are ignored after the first change.
 */
using UnityEngine;

[System.Serializable]
public class ChangeFog : MonoBehaviour {

	public acciones accion;
	
	public bool once;
	public float newFog;
	// Lock object.
	private bool _lock = false;

	public virtual void OnTriggerEnter (Collider other) {
		
		if (!_lock && accion == acciones.OnTrigger  && other.collider.tag == "Player") {
			
			RenderSettings.fogDensity = newFog;
			
			if(once) {
				// Later entries fail the _lock check, so the fog keeps this value.
				_lock = true;	
			}

			
		}

	}
}
