/*
 * A one-shot switch for cell doors. Start shows the console text in red. The first Use turns the
 * text green, opens the gates, dips the button and destroys the shadow object. Later uses only
 * show a message, and every use plays the button sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CellOpenButton : MonoBehaviour
{
		public GameObject consoleTextRef;
		public GameObject cellDoorsPa;
		public GameObject nShadowRef;
		
		/// <summary>
		/// Set on the first Use and never cleared, so the unlock sequence runs only once.
		/// </summary>
		private bool used;
		// Use this for initialization
		public virtual void Start (){
				consoleTextRef.renderer.material.color = Color.red;
				((TextMesh)consoleTextRef.GetComponent(typeof(TextMesh))).text = TextList.GetText(83);
		}
		public virtual IEnumerator Use(int item)
		{
				if(!used){
						used = true;
						Camera.main.audio.PlayOneShot(Resources.Load("sounds/Alarm",typeof(AudioClip)) as AudioClip);
						consoleTextRef.renderer.material.color = Color.green;
						((TextMesh)consoleTextRef.GetComponent(typeof(TextMesh))).text = TextList.GetText(84);
						UnlockGates();
						// The button sinks 0.02 units for 0.1 s to look pressed, so the button
						// sound below plays only after this wait.
						Vector3 pos = transform.position;
						pos.y-=0.02f;
						transform.position = pos;
						yield return new WaitForSeconds(0.1f);
						pos = transform.position;
						pos.y+=0.02f;
						transform.position = pos;
						Destroy(nShadowRef.gameObject);
				}
				else
						Menus.Say(new string[]{TextList.GetText(66)});
				audio.PlayOneShot(Resources.Load("sounds/ElevatorButton",typeof(AudioClip)) as AudioClip);
		}
		public virtual void UnlockGates ()
		{
				// This also picks up colliders on cellDoorsPa itself. Each collider slides its
				// object 1.5 units along local left and is then removed, so an object with two
				// colliders moves 3 units.
				Component[] gates = cellDoorsPa.GetComponentsInChildren(typeof(Collider));
				foreach(Collider gate in gates){
						gate.gameObject.transform.Translate(Vector3.left * 1.5f);
						Destroy(gate);
				}
		}
		// Update is called once per frame
		public virtual void Update (){
		
		}
}
