/*
 * Controls four rotatable rooms through shared static tables. Each room has a solid object and a
 * panel, which Awake registers at index 1 to 4 according to tipo. Next and Prev buttons move
 * currentRoom through 1 to 4 with wrap-around and colour the chosen panel red. ToRight and ToLeft
 * turn both objects of the current room by 5 degrees about local y. A RandomAngleSelector instance
 * gives each room a random starting angle in Start, which reads the tables that Awake filled.
 */
using UnityEngine;

[System.Serializable]
public class RotaRoomsButtom : MonoBehaviour {

	public RotaRooms tipo;
	
	[System.NonSerialized]
	public static GameObject[] RoomsSolid = new GameObject[5];
	[System.NonSerialized]
	public static GameObject[] RoomsRef = new GameObject[5];
	
	[System.NonSerialized]
	public static int currentRoom = 1;
	
	
	public virtual void Use (int item) {
		
		switch(tipo){
			case RotaRooms.Next:
			Camera.main.audio.PlayOneShot(Resources.Load("sounds/ElevatorButton", typeof(AudioClip)) as AudioClip);
			Select("Next");
			break;
			
			case RotaRooms.Prev:
			Camera.main.audio.PlayOneShot(Resources.Load("sounds/ElevatorButton", typeof(AudioClip)) as AudioClip);
			Select("Prev");
			break;
			
			case RotaRooms.ToRight:
			Camera.main.audio.PlayOneShot(Resources.Load("sounds/ElevatorButton", typeof(AudioClip)) as AudioClip);
			// The solid and the panel get the same change, so the angle between them stays fixed.
			Vector3 rightSolid = RoomsSolid[currentRoom].transform.localEulerAngles;
			rightSolid.y = rightSolid.y + 5;
			RoomsSolid[currentRoom].transform.localEulerAngles = rightSolid;
			Vector3 rightRef = RoomsRef[currentRoom].transform.localEulerAngles;
			rightRef.y = rightRef.y + 5;
			RoomsRef[currentRoom].transform.localEulerAngles = rightRef;
			break;
			
			case RotaRooms.ToLeft:
			Camera.main.audio.PlayOneShot(Resources.Load("sounds/ElevatorButton", typeof(AudioClip)) as AudioClip);
			Vector3 leftSolid = RoomsSolid[currentRoom].transform.localEulerAngles;
			leftSolid.y = leftSolid.y - 5;
			RoomsSolid[currentRoom].transform.localEulerAngles = leftSolid;
			Vector3 leftRef = RoomsRef[currentRoom].transform.localEulerAngles;
			leftRef.y = leftRef.y - 5;
			RoomsRef[currentRoom].transform.localEulerAngles = leftRef;
			break;
			
		}
		  
		
	}
	
		// Use this for initialization
	public virtual void Awake () {
		
		switch(tipo){
			

			case RotaRooms.RoomPanel1:

			RoomsRef[1] = gameObject;
			
			break;
			
			case RotaRooms.RoomPanel2:
			
			RoomsRef[2] = gameObject;
			
			break;
			
			case RotaRooms.RoomPanel3:

			RoomsRef[3] = gameObject;
			break;
			
			case RotaRooms.RoomPanel4:

			RoomsRef[4] = gameObject;
			break;
			
			case RotaRooms.RoomSolid1:
			
			RoomsSolid[1] = gameObject;
			break;
			
			case RotaRooms.RoomSolid2:
			
			RoomsSolid[2] = gameObject;
			break;
			
			case RotaRooms.RoomSolid3:
			
			RoomsSolid[3] = gameObject;
			break;
			
			case RotaRooms.RoomSolid4:
			
			RoomsSolid[4] = gameObject;
			break;
			
			
		}
	}
	
	
	public virtual void Start () {
		
		// Every instance resets the selection to room 1 when it starts.
		currentRoom = 1;
		
		if (tipo == RotaRooms.RandomAngleSelector) {
		
		for (int i=0;i<4;i++) {

		
			// Random.value lies in [0,1], so Floor(value * 72) is 0 to 71 and the offset is a
			// multiple of 5 from 0 to 355, matching the button step. A value of exactly 1 gives
			// 360, a full turn.
			int randomI = (int) (Mathf.Floor(Random.value * 72)*5);
		
			Vector3 solidAngles = RoomsSolid[i+1].transform.localEulerAngles;
			solidAngles.y = solidAngles.y + randomI;
			RoomsSolid[i+1].transform.localEulerAngles = solidAngles;
			Vector3 refAngles = RoomsRef[i+1].transform.localEulerAngles;
			refAngles.y = refAngles.y + randomI;
			RoomsRef[i+1].transform.localEulerAngles = refAngles;
			
  		}
  	
	  }
	
	}
	
	public virtual void Select (string what) {
		
		// Any string other than "Next" is treated as Prev.
		if(what == "Next"){
			
			
			if(currentRoom < 4){
				
				currentRoom++;

				// The previous panel turns white and the new one red.
				RoomsRef[currentRoom-1].renderer.material.color = Color.white;
				RoomsRef[currentRoom].renderer.material.color = Color.red;
				
			}else{
				
				// From room 4, Next wraps to room 1, turning panel 4 white and panel 1 red.
				currentRoom = 1;
				
				RoomsRef[4].renderer.material.color = Color.white;
				RoomsRef[1].renderer.material.color = Color.red;
				
			}
			
		}else{
			
			if(currentRoom > 1){
				
				currentRoom--;
				
				RoomsRef[currentRoom+1].renderer.material.color = Color.white;
				RoomsRef[currentRoom].renderer.material.color = Color.red;
				
			}else{
				
				// Prev from room 1 wraps to room 4, turning panel 1 white and panel 4 red.
				currentRoom = 4;
				
				RoomsRef[1].renderer.material.color = Color.white;
				RoomsRef[4].renderer.material.color = Color.red;
				
			}
			
		}
		
	}
}
