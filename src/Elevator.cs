/*
 * Lowers the parent object once, like an elevator ride: after a sound and a one-second wait, it
 * drops 0.05 units per fixed step for 100 steps, 5 units in all.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Elevator : MonoBehaviour
{
		bool _lock;
		
		public virtual IEnumerator Use( int item){
				if(!_lock){
						_lock = true;
						transform.parent.audio.PlayOneShot(Resources.Load("sounds/Elevator") as AudioClip);
						Camera.main.backgroundColor = Color.black;
						yield return new WaitForSeconds(1);
						for(int i=0;i<100;i++){
								yield return new WaitForFixedUpdate();
								Vector3 pos = transform.parent.position;
								pos.y-=0.05f;
								transform.parent.position = pos;
						}
				}
		}
}
