/*
 * Handles the player's per-frame interaction. Escape opens the exit prompt, and a second press
 * while the prompt is up returns to the menu. While the game is not paused, rays cast straight
 * ahead from this object drive the action hint and the use and apply keys, which reach 2 units and
 * need Menus.lockInv. A 10-unit ray fires one-time "MiniTense" triggers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Examine : MonoBehaviour {

	private RaycastHit hit;
	
	public virtual void Update () {
		// Escape is ignored while teleporting or saving.
		if(Input.GetKeyDown(KeyCode.Escape) && !GlobalVariables.isTeleporting && !SaveGame.isSaving)
		{
			
			if(!EscapePress.isWaitting)
			{
				EscapePress.ShowExit();
			}else {
				
				EscapePress.End();
				StartCoroutine(Tomenu());
				}
			
		}
	
		if(!GlobalVariables.isGamePaused)
		{
		
		if(Menus.lockInv == true)
		 if( Physics.Raycast (transform.position, transform.forward, out hit, 2 )) 
			{if(hit.collider.tag == "Examinable" || hit.collider.tag == "Item" || hit.collider.tag == "Door")
			Msc.ShowAction(true);

			else Msc.ShowAction(false);
		}
		else Msc.ShowAction(false);
	
	
		if( Physics.Raycast (transform.position, transform.forward, out hit, 10)) 
		{if(hit.collider.tag == "MiniTense")
		{
			// Only the collider is destroyed, so the ray stops hitting it and the sound plays once
			// per trigger.
			Destroy(hit.collider);
			
			Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/MiniTense" , typeof(AudioClip)));
		}
		}
		
		// Examinable and Door receive Use(0), while Item receives Use with no argument. The return
		// skips the Q/Fire2 handling for this frame.
		if(Input.GetKeyDown(GlobalVariables.inputE) || Input.GetButtonDown("Fire1"))
		 {if(Menus.lockInv == true)
					{
					 if( Physics.Raycast (transform.position, transform.forward, out hit, 2 )) 
					{if(hit.collider.tag == "Examinable" || hit.collider.tag == "Door")
						{
							
							hit.collider.SendMessage("Use" , 0);
						}
					else if(hit.collider.tag == "Item"){hit.collider.SendMessage("Use");}
	
					} return;}
				}
		
		if(Input.GetKeyDown(GlobalVariables.inputQ) || Input.GetButtonDown("Fire2"))
		 if(Menus.lockInv == true)
					{
				if( Physics.Raycast (transform.position, transform.forward, out hit, 2 )) 
				{if(hit.collider.tag == "Examinable" || hit.collider.tag == "Door")
					{
				
						// When Menus.Holder[20] is set, Menus.curID is passed to the target's Use.
						// Otherwise one of three lines is said, using two independent draws: entry
						// 40 about 67% of the time, 74 about 22% and 73 about 11%.
						if(Menus.Holder[20] != null)
						{hit.collider.SendMessage("Use" , Menus.curID);}else
						if(Random.value >= 0.33f)
						Menus.Say(new string[]{TextList.GetText(40)});
						 else if(Random.value >= 0.33f)
						 Menus.Say(new string[]{TextList.GetText(74)});
						else Menus.Say(new string[]{TextList.GetText(73)});
						
					}
				
				}}
		}
	}

	public virtual IEnumerator Tomenu(){
		
		// Disables look and movement and runs Msc.Fade over the same 3 seconds that pass before
		// the Menu scene loads.
		MapMusic.Atenuar();
			StartCoroutine(Msc.Fade(3 , false));
		Msc.EnableMouseLook(false);
		Msc.EnableMovement(false);
		yield return new WaitForSeconds(3);
		
			Application.LoadLevel("Menu");	
	}
	
}
