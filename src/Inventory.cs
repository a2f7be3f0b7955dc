/*
 * Sets up play: it resets the combine selection, plays the black vignette in reverse, hides and
 * locks the cursor, spawns the eye GUI and counts seconds played. While the game is not paused,
 * each frame handles inventory input through the static state in Menus: opening the inventory,
 * starting a combination, and cycling curInvSlot through eight slots, where a zero entry counts as
 * empty.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Inventory : MonoBehaviour {

	public virtual void Start () {
	
		// -1 means no first item has been picked for combining; Update checks toCombine[0] to
		// choose between showing the inventory and completing a combination.
		Menus.toCombine[0] = -1;
		Menus.toCombine[1] = -1;
		
		GameObject vig = (GameObject)Instantiate(Resources.Load("GUI/VignetteBlack" , typeof(GameObject)) , new Vector3(0.5f,0.5f,-10) , Quaternion.identity);
		// Starting at the clip's end with speed -1 plays Fade2Black backwards, fading in from
		// black.
		vig.animation["Fade2Black"].time = vig.animation["Fade2Black"].length;
		vig.animation["Fade2Black"].speed = -1;
		vig.animation.Play("Fade2Black");
		
		Screen.showCursor = false;
		Screen.lockCursor = true;
		
		Instantiate(Resources.Load("GUI/eye" , typeof(GameObject)) , new Vector3(0.5f,0.5f,8) , Quaternion.identity);
		StartCoroutine(Contar());
		
	
	}
	
	[System.NonSerialized]
	public static int contadorTemporal = 0 ;
	/// <summary>
	/// contadorTemporal goes up once per second for as long as this object lives. It is static, so
	/// a new Inventory does not reset it.
	/// </summary>
	public virtual IEnumerator Contar (){
		while(true)
		{
		yield return new WaitForSeconds(1);
		contadorTemporal +=1;
		Debug.Log("TIEMPO JUGADO: " + contadorTemporal);
		
		}
	}
	// Update is called once per frame
	public virtual void Update () {
	
		if(!GlobalVariables.isGamePaused)
		{
		
		// When lockInv is not true, the use key shows the inventory only if no combination is
		// pending.
		if(Menus.lockInv != true)
		if(Input.GetKeyDown(GlobalVariables.inputE) || Input.GetButtonDown("Fire1"))
		
		if(Menus.toCombine[0] == -1 ){StartCoroutine(Menus.ShowInv(false));}
		if(Menus.Inventory[0] != 0){
				// The combine key always opens the combinator; the use key opens it only after a
				// first item has been chosen.
				if(Menus.lockInv != true && Menus.superLock != true)
			 if(Input.GetKeyDown(GlobalVariables.inputC) || Input.GetKeyDown(KeyCode.Mouse2))Menus.CreateCombinator();
			 else if(Input.GetKeyDown(GlobalVariables.inputE) || Input.GetButtonDown("Fire1"))
			 if(Menus.toCombine[0] != -1)Menus.CreateCombinator();
			 
			 // This blocks cycling while Menus.superLock is set and lockInv is not.
			 if(Menus.superLock == true && Menus.lockInv != true)
			 {return;}
			 
		// Moving forward goes to the next filled slot, and wraps to 0 at slot 7 or when the next
		// slot is empty. For example, with slots 0–2 filled and the current slot at 2, slot 3 is
		// empty, so the selection goes to 0.
		if(Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKeyDown("right") || Input.GetKeyDown(GlobalVariables.inputX))
 	 	{
  		StartCoroutine(Menus.ShowInv(true));

   		 if(Menus.curInvSlot < 7 && Menus.Inventory[Menus.curInvSlot +1] != 0)Menus.curInvSlot ++;  
   		 else if(Menus.curInvSlot == 7 && Menus.Inventory[0] != 0)Menus.curInvSlot =0;
   		 else if(Menus.curInvSlot < 7 && Menus.Inventory[Menus.curInvSlot +1] == 0) Menus.curInvSlot = 0;
  		}else  if(Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKeyDown("left")|| Input.GetKeyDown(GlobalVariables.inputZ))
  		{
  		StartCoroutine(Menus.ShowInv(true));
  		 // Moving back from slot 0 goes to 7 if it is filled; otherwise it searches down for the
  		 // highest filled slot. For example, with slots 0–2 filled, 7 through 3 are empty, so it
  		 // stops at 2. If only slot 0 is filled, nothing is found and the selection stays at 0.
  		 if(Menus.curInvSlot > 0 && Menus.Inventory[Menus.curInvSlot -1] != 0)Menus.curInvSlot --;  
   		 else if(Menus.curInvSlot == 0 && Menus.Inventory[7] != 0)Menus.curInvSlot =7;
   		 else if(Menus.curInvSlot == 0) 
   		 {
   		 	
   		 	for(var i = 7 ; i > 0 ; i--)
   		 	{ if(Menus.Inventory[i] != 0)
   		 	{Menus.curInvSlot = i;
   		 	 break;}
   		 	}
   		 }
  		}
  		}
  		}
	}
}
