/*
 * Types a block of credit lines onto a GUIText one character at a time, then fades it out and
 * destroys its GameObject. A shadow instance types nothing and instead mirrors its parent's text
 * and alpha every frame. Write starts Fade by itself once typing ends, and isFading lets only the
 * first of Fade or FastFade run, so that one fade owns the destruction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreditsDialog : MonoBehaviour {
	
	private bool isFading = false ;
	public bool isShadow = false ;
	
	public virtual void Update () {
	
		if(isShadow == true)
		{
			// The shadow copies the parent's text but only its alpha, keeping its own RGB, so a
			// dark shadow follows the parent's fade.
			guiText.text = transform.parent.guiText.text;
			var alpha = transform.parent.guiText.material.color.a;
			var tempColor = guiText.material.color ;
			tempColor.a = alpha;
			guiText.material.color = tempColor;
		}
	}
	
	public virtual IEnumerator Write(string[] info){
		guiText.text = "";
		Debug.Log(info.Length);
		yield return new WaitForSeconds(0.04f);
		
		// Lines are joined with newlines, with none after the last. Each character waits
		// creditsSpeed[0] seconds, and the finished block stays for creditsSpeed[1] seconds before
		// fading.
		for (var i=0; i<info.Length; i++) { 
		string data ;
		for(var h=0 ; h < info[i].Length ; h++)
		{
		data = info[i];
		guiText.text += data[h];
		yield return new WaitForSeconds(TextList.creditsSpeed[0]);
		}
		if(i+1 < info.Length)
		guiText.text += "\n";
		}
		
		yield return new WaitForSeconds(TextList.creditsSpeed[1]);
		StartCoroutine(Fade());
	}
	
	public virtual IEnumerator Fade(){
		if(!isFading)
		{
			isFading = true;
			
			for(var i = 20 ; i > 0 ;i --)
			{
				yield return new WaitForSeconds(0.07f);
				var op = guiText.material.color;
				// i runs from 20 down to 1, so alpha goes 1.0, 0.95 … 0.05 over about 1.4 s, then
				// the object is destroyed.
				op.a = i*0.05f;
				guiText.material.color = op;
			}
			Destroy(gameObject);
		}
		
	}
	
	public virtual IEnumerator FastFade(){
		if(!isFading)
		{
			isFading = true;
			
			for(var i = 10 ; i > 0 ;i --)
			{
				yield return new WaitForSeconds(0.01f);
				var op = guiText.material.color;
				// Ten 0.01 s steps take alpha from 1.0 down to 0.1 before destruction.
				op.a = i*0.1f;
				guiText.material.color = op;
			}
			Destroy(gameObject);
		}
		
	}
	
}
