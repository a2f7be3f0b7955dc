/*
 * Slides a door 0.8 along local x, in 16 physics steps of 0.05, each time it is activated, going
 * the other way on the next call; a padlock is simply destroyed.
 */
using UnityEngine;
using System.Collections;

public class SubDoors : MonoBehaviour {
	public tipo objeto;
	
	public IEnumerator Activate(){
		switch(objeto){
			case tipo.DoorLeft:
				for( int i = 0; i <16 ; i++){
					yield return new WaitForFixedUpdate();
					transform.localPosition = new Vector3(transform.localPosition.x + 0.05f, transform.localPosition.y, transform.localPosition.z);
				}
				// Flipping the type makes the next activation slide the door back.
				objeto = tipo.DoorRight;
				
				break;
				
			case tipo.DoorRight:
				for( int i = 0; i <16 ; i++){
					yield return new WaitForFixedUpdate();
					transform.localPosition = new Vector3(transform.localPosition.x - 0.05f, transform.localPosition.y, transform.localPosition.z);
				}
				objeto = tipo.DoorLeft;
				
				break;	
				
			// Destroys the whole game object, not only this component.
			case tipo.Candado:
				Destroy(gameObject);

				break;				
		}

	}
}
