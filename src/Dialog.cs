/*
 * Shows dialog pages on a GUIText, typing one character at a time and clearing between pages, then
 * fades and destroys the object. A shadow instance mirrors its parent's text and alpha. The static
 * fadingObj holds the last dialog that finished typing, so the next Write removes it first and an
 * older line never overlaps the new one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Dialog : MonoBehaviour {

	private bool isFading = false ;
	public bool isShadow = false ;
	
	[System.NonSerialized]
	public static GameObject fadingObj ;
	
	public virtual void Update () {
	
		if(isShadow == true)
		{
			guiText.text = transform.parent.guiText.text;
			var alpha = transform.parent.guiText.material.color.a;
			var tempColor = guiText.material.color ;
			tempColor.a = alpha;
			guiText.material.color = tempColor;
		}
	}
	
	public virtual IEnumerator Write(string[] info){
	
		if(fadingObj != null)Destroy(fadingObj.gameObject);
			
		guiText.text = "";
		Debug.Log(info.Length);
		yield return new WaitForSeconds(0.02f);
		
		for (var i=0; i<info.Length; i++) { 
		string data ;
		for(var h=0 ; h < info[i].Length ; h++)
		{
		data = info[i];
		guiText.text += data[h];
		yield return new WaitForSeconds(TextList.textSpeed);
		}
		// Each page replaces the previous one: it stays for one second, then is cleared. The last
		// page is not cleared here and fades out instead.
		if(i+1 < info.Length)
		{
		yield return new WaitForSeconds(1);
		guiText.text = "";
		}
		}
		
		// Set only after typing finishes, so a dialog that is still typing is not removed by a
		// later Write.
		fadingObj = gameObject;
		yield return new WaitForSeconds(1);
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
				// Same 20-step fade as the credits: alpha goes from 1.0 to 0.05 in about 1.4 s.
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
				op.a = i*0.1f;
				guiText.material.color = op;
			}
			Destroy(gameObject);
		}
		
	}
	
}
