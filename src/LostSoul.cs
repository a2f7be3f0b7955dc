/*
 * A ghost that enters itself in a shared array. When the player touches it, it flickers between
 * pictures, flashes into view with a piano hit, wobbles, fades out and destroys its GameObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LostSoul : MonoBehaviour
{
		[System.NonSerialized]
		public static GameObject[] spirits = new GameObject[100];
		public Texture2D[] pics;
		
		/// <summary>
		/// Takes the first empty slot of the 100-slot array. Destroyed objects compare equal to
		/// null in Unity, so their slots can be reused. If all slots are full, the soul is not
		/// stored.
		/// </summary>
		public virtual void Awake (){
				for(var i=0;i<100;i++){
						if(spirits[i]==null){
								spirits[i] = this.gameObject;
								break;
						}	
				}
		}
		public virtual void OnTriggerEnter ( Collider other )
		{
				if(other.tag == "Player"){
						// Removing the collider stops the trigger from starting the sequence a
						// second time.
						Destroy(this.gameObject.collider);
						StartCoroutine(Fade());
						StartCoroutine(Pic());
						this.gameObject.AddComponent(typeof(SpriteLook));
				}
		}
		/// <summary>
		/// Loops until the GameObject is destroyed at the end of Fade.
		/// </summary>
		public virtual IEnumerator Pic (){
				while(true){
						this.renderer.material.mainTexture = pics[Msc.MRandom(0,2)];
						yield return new WaitForSeconds(0.1f);
				}
		}
		public virtual IEnumerator Fade (){
				Color c;
				for(var i=0;i<10;i++){
						c = this.renderer.material.color;
						c.a+=0.2f;
						this.renderer.material.color = c;
						yield return new WaitForFixedUpdate();
				}
				Camera.main.audio.PlayOneShot(Resources.Load("sounds/PianoHit",typeof(AudioClip)) as AudioClip);
				for(var i=0;i<10;i++){
						c = this.renderer.material.color;
						if(Random.value<0.5f)
								c.a+=0.05f;
						else
								c.a-=0.05f;
						this.renderer.material.color = c;
						yield return new WaitForFixedUpdate();
						yield return new WaitForFixedUpdate();
				}
				// After ten +0.2 steps and ten random ±0.05 steps, alpha drops 0.05 per fixed step
				// until it reaches zero or below.
				while(this.renderer.material.color.a>0){
						c = this.renderer.material.color;
						c.a-=0.05f;
						this.renderer.material.color = c;
						yield return new WaitForFixedUpdate();
				}
				Destroy(this.gameObject);
		}
}
