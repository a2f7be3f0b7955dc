/*
 * Drives a three-digit keypad made of buttons that each carry one KeyPad component. All instances
 * share the static guessed flag, the selected digits and the TextMesh used as the display. Number
 * buttons fill the first empty slot, and Delete clears the last filled one. Enter checks the
 * digits against 3-7-2: a match sets guessed and sends Use(-10) to the grandparent, while a miss
 * clears every slot. The T3D instance registers itself as the display in Start, and UpdateText
 * writes to it.
 */
using UnityEngine;

[System.Serializable]
public class KeyPad : MonoBehaviour {

	public int numero;
	public KeyPadType ThisIsA;
	
	[System.NonSerialized]
	public static bool guessed = false;
	[System.NonSerialized]
	public static int[] selected = new int[3] ;
	
	[System.NonSerialized]
	public static GameObject textReference;
	
	// Use this for initialization
	public virtual void Start () {
		// Start runs on every instance, so each one resets the shared state. -1 marks an empty
		// slot.
		guessed = false;
		
		for(int i=0;i<3;i++){
			selected[i] = -1;	
		}
		
		if(ThisIsA == KeyPadType.T3D){
			textReference = gameObject;
		}
		
		
	}
	
	public virtual void Use (int item) {
		
		// Once the code has been guessed, every button only reports that the door is open.
		if(guessed == false){
			
		transform.parent.audio.PlayOneShot(Resources.Load("sounds/ElevatorButton") as AudioClip);
		
		switch(ThisIsA){
			
			case KeyPadType.BNumber:
			   AsignarNumero(numero);
			
			break;
			
			case KeyPadType.BEnter:
			   
			// Pressing Enter with fewer than three digits also fails, because the empty slots
			// still hold -1.
			if(selected[0] == 3 && selected[1] == 7 && selected[2] == 2){
				guessed = true;
				transform.parent.parent.SendMessage("Use",-10);
				transform.parent.parent.audio.PlayOneShot(Resources.Load("sounds/RodarReja") as AudioClip);
				
			}else{
				
				selected[0] = -1;
				selected[1] = -1;
				selected[2] = -1;
				UpdateText();
			}
			
			break;
			
			case KeyPadType.BDel:
			   DelNum();
			
			break;
			
			
		}
		
		}else{
			
			Menus.Say("The door is already open...");
			
		}
		
		
	}
	
	public virtual void AsignarNumero (int cual) {
		
		// Slots fill from left to right. A digit pressed while all three slots are full is
		// ignored.
		if(selected[0] == -1){
			Debug.Log("este es el numero 1");
			selected[0] = cual;
			UpdateText();
		}else if(selected[1] == -1){
			Debug.Log("este es el numero 2");
			selected[1] = cual;
			UpdateText();
		}else if(selected[2] == -1){
			
			Debug.Log("este es el numero 3");
			selected[2] = cual;
			UpdateText();
			
		}
	}
	
	public virtual void UpdateText () {
		
		string myString = string.Empty;
		// After entering 3 and 7, the loop builds "3 7 - ".
		for(int i=0;i<3;i++){
			
			if(selected[i] != -1){
				
				myString += selected[i] + " ";
			}else{
				myString += "- ";
			}
			
		}
		
		
		if(selected[0] == -1 && selected[1] == -1 && selected[2] == -1){
			(textReference.GetComponent(typeof(TextMesh)) as TextMesh).text = "- - - ";
		}else{
		(textReference.GetComponent(typeof(TextMesh)) as TextMesh).text = myString;
		}
	}
	
	public virtual void DelNum () {

		// Slots clear from the right, so Delete removes the most recent digit. When all slots are
		// empty it only refreshes the display.
		if(selected[2] != -1){
			
			selected[2] = -1;
			
		}else if(selected[1] != -1){
			
			
			selected[1] = -1;
			
		}else if(selected[0] != -1){
			
			selected[0] = -1;
			
		}
		
		UpdateText();
		
	}
}
