/*
 * Answers the sewer buttons' broadcasts: a room whose fila or columna matches the number turns 90
 * degrees about y, as ten 9-degree steps, one per physics step.
 */
using UnityEngine;
using System.Collections;

public class SewerRoom : MonoBehaviour {
	public int fila;
	public int columna;
	public bool isSolidRoom;
	
	public IEnumerator RotateFilas(int cual){
		if(fila == cual){
			
			// Example: 10 steps times 9 degrees gives a quarter turn, so four presses of the same
			// button bring the room back to where it began.
			for(int i = 0; i < 10; i++){
				yield return new WaitForFixedUpdate();	
				// Ordinary rooms turn in their parent's frame; solid rooms turn in world space.
				if(!isSolidRoom){
					transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, ( transform.localEulerAngles.y + 9), transform.localEulerAngles.z);
				}else{
					transform.eulerAngles = new Vector3(transform.eulerAngles.x, ( transform.eulerAngles.y + 9), transform.eulerAngles.z);	
				}
			}
			
		}
			

	}
	
	public IEnumerator RotateColumnas(int cual){
		if(columna == cual){
			
			for(int i = 0; i < 10; i++){
				yield return new WaitForFixedUpdate();	
				if(!isSolidRoom){
					transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, ( transform.localEulerAngles.y + 9), transform.localEulerAngles.z);
				}else{
					transform.eulerAngles = new Vector3(transform.eulerAngles.x, ( transform.eulerAngles.y + 9), transform.eulerAngles.z);	
				}		
			}
			
		}
			

	}	
}
