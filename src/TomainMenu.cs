/*
 * Escape, E, Q or Return starts a 2-second fade of Msc and the map music, then loads the Menu
 * scene. lockVar is set as OUT begins, so presses during the fade don't start it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TomainMenu: MonoBehaviour {
	
	private bool lockVar ;
	// Update is called once per frame
	public virtual void Update (){
		
		if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown("e")||Input.GetKeyDown("q")||Input.GetKeyDown(KeyCode.Return))
				{if(lockVar == false){StartCoroutine(OUT());}}

	}
	
	public virtual IEnumerator OUT (){
		
		lockVar = true;
		StartCoroutine(Msc.Fade(2, false));
		MapMusic.Atenuar();
		yield return new WaitForSeconds(2);
		Application.LoadLevel("Menu");
	}
	
}
