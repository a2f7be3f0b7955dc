/*
 * Makes a menu ghost appear and vanish forever. Start runs the picture flicker and an endless fade
 * cycle side by side.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LostSoulMenu : MonoBehaviour
{
		[System.NonSerialized]
		public static GameObject[] spirits = new GameObject[100];
		public Texture2D[] pics;

		public virtual void Start (){
				StartCoroutine(Fade());
				StartCoroutine(Pic());
		}
		/// <summary>
		/// Picks a texture from pics at random every 0.1 s, and never stops.
		/// </summary>
		public virtual IEnumerator Pic (){
				while(true){
						this.renderer.material.mainTexture = pics[Msc.MRandom(0,2)];
						yield return new WaitForSeconds(0.1f);
				}
		}
		public virtual IEnumerator Fade (){
				Color c;
				// Each cycle waits 0 to 5 s, then raises alpha by 0.01 every two fixed steps for
				// ten steps, takes 25 random ±0.05 steps, lowers alpha by 0.01 per fixed step
				// until it is zero or below, and waits 0 to 5 s again.
				while(true){
						yield return new WaitForSeconds(Random.value*5);
						for(var i=0;i<10;i++){
								c = this.renderer.material.color;
								c.a+=0.01f;
								this.renderer.material.color = c;
								yield return new WaitForFixedUpdate();
								yield return new WaitForFixedUpdate();
						}
						for(var i=0;i<25;i++){
								c = this.renderer.material.color;
								if(Random.value<0.5f)
										c.a+=0.05f;
								else
										c.a-=0.05f;
								this.renderer.material.color = c;
								yield return new WaitForFixedUpdate();
								yield return new WaitForFixedUpdate();
						}
						while(this.renderer.material.color.a>0){
								c = this.renderer.material.color;
								c.a-=0.01f;
								this.renderer.material.color = c;
								yield return new WaitForFixedUpdate();
						}
						yield return new WaitForSeconds(Random.value*5);
				}
		}
}
