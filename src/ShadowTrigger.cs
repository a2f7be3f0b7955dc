/*
 * Spawns or removes the chasing shadow, on trigger entry or on use as trigger selects; after delay
 * it instantiates SHADOW at posicion and switches the music to the chase, or destroys the last
 * shadow spawned, then removes itself.
 */
using UnityEngine;
using System.Collections;

public class ShadowTrigger : MonoBehaviour {
	public elTrigger trigger;
	public accionA accion;
	public Vector3 posicion;
	public float delay;
	/// <summary>
	/// Static, so a despawn trigger can remove a shadow that a different trigger spawned.
	/// </summary>
	[System.NonSerialized]
	static public GameObject shadowObj;

	public IEnumerator OnTriggerEnter(Collider other){
		Debug.Log("ENTRO EL TRIGGER");
		// Any collider entering counts; when set to OnUse this event does nothing and the
		// component stays.
		if(trigger == elTrigger.OntriggerEnter){
			if(accion == accionA.Spawn){
				yield return new WaitForSeconds(delay);
				shadowObj = (GameObject)Instantiate(Resources.Load("SHADOW", typeof(GameObject)), posicion, Quaternion.identity);
				MapMusic.Atenuar();
				MapMusic.Persecution();
			}else if(accion == accionA.Despawn){
				yield return new WaitForSeconds(delay);
				Destroy(ShadowTrigger.shadowObj);				
			}
			// Removing the component makes each trigger act once.
			Destroy(this);
			
		}		
	}
	
	public IEnumerator Use(int item){
		if(trigger == elTrigger.OnUse){
			if(accion == accionA.Spawn){
				yield return new WaitForSeconds(delay);
				ShadowTrigger.shadowObj = (GameObject)Instantiate(Resources.Load("SHADOW", typeof(GameObject)), posicion, Quaternion.identity);
				MapMusic.Atenuar();
				MapMusic.Persecution();
			}else if(accion == accionA.Despawn){
				yield return new WaitForSeconds(delay);
				Destroy(shadowObj);				
			}
			Destroy(this);
			
		}		

	}	
}
