/*
 * A one-shot lever: the first Use swings it and destroys obj2destroy, and later uses only show a
 * message.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lever : MonoBehaviour
{
		bool activated;
		public GameObject obj2destroy;
		
		public virtual void Use (int item){
				if(!activated){
						// The flag is set before the swing starts, so uses during the animation
						// also get the repeat message.
						activated=true;
						StartCoroutine(Move());
						Menus.Say(new string[]{TextList.GetText(77)});
						audio.PlayOneShot(Resources.Load("sounds/Lever") as AudioClip);
				}
				else
						Menus.Say(new string[]{TextList.GetText(121)});
		}
		public virtual IEnumerator Move (){
				// The collider stays off during the swing. Since i runs from 0 to 29, the last
				// angle is 174 degrees.
				collider.enabled = false;
				for(int i=0;i<30;i++){
						yield return new WaitForFixedUpdate();
						transform.localEulerAngles = new Vector3((i*6),0,0);
				}
				collider.enabled = true;
				Destroy(obj2destroy.gameObject);
		}
}
