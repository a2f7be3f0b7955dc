/*
 * Keeps a selected map index in a static field shared with the arrow buttons, which step it with
 * wraparound and fetch the previous, current and next display names; clicking this object loads
 * the scene for that index.
 */
using UnityEngine;

public class GoToMap : MonoBehaviour {

[System.NonSerialized]
public static int selected = 0;
[System.NonSerialized]
public static string[] Maplist = new string[12];

	
	/// <summary>
	/// These names must be filled before ReturnLocalList runs, or it hands back nulls.
	/// </summary>
	public void Awake () {
		Maplist[0] = "Hospital";
		Maplist[1] = "The Maze";
		Maplist[2] = "Apartments";
		Maplist[3] = "Parking Zone";
		Maplist[4] = "Prison";
		Maplist[5] = "Metro Station";
		Maplist[6] = "The Bridge";
		Maplist[7] = "The Village";
		Maplist[8] = "The Void";
		Maplist[9] = "The Void 2";
		Maplist[10] = "Bad Ending";
		Maplist[11] = "Good Ending";
	}

	public static string[] ReturnLocalList (){

		// Indices 0 and 11 wrap to the other end: selected 0 gives Good Ending, Hospital, The
		// Maze.
		if (selected == 0){
			return new string[] {Maplist[11], Maplist[0], Maplist[1]};
		}else if (selected == 11){
			return new string[] {Maplist[10], Maplist[11], Maplist[0]};			
		}else{
			return new string[] {Maplist[selected-1], Maplist[selected], Maplist[selected+1]};
		}
	}

	public static void SetupIndex (int add){
		// Wraps only when the sum lands exactly on -1 or 12, so steps of 1 cycle: 0 minus 1
		// becomes 11, 11 plus 1 becomes 0.
		if (selected + add == -1){
			selected = 11;
		}else if (selected + add  == 12){
			selected = 0;
		}else{
			selected += add;
		}
	}

	public void OnMouseEnter () {
		// Hover makes the text fully opaque white; exit drops it back to 80% alpha.
		guiText.color = Color.white;
	}
	
	public void OnMouseExit () {
		guiText.color = new Color (1f, 1f, 1f, 0.8f);
	}
	
	public void OnMouseDown () {
		StartCoroutine (Msc.Fade (3, false));
		// Scene names differ from the Maplist display names; the two match by index alone.
		switch (selected){
		case 0:
			Application.LoadLevel("School");
			break;
		case 1:
			Application.LoadLevel("Sewers");
			break;								
		case 2:
			Application.LoadLevel("City");
			break;
		case 3:
			Application.LoadLevel("Parking");
			break;
		case 4:
			Application.LoadLevel("Prison");
			break;
		case 5:
			Application.LoadLevel("Metro");
			break;
		case 6:
			Application.LoadLevel("Bridge");
			break;
		case 7:
			Application.LoadLevel("Nightmare");
			break;						
		case 8:
			Application.LoadLevel("FinalPassage");
			break;
		case 9:
			Application.LoadLevel("FinalPassage2");
			break;
		case 10:
			Application.LoadLevel("Caged");
			break;
		case 11:
			Application.LoadLevel("GoodEnding");
			break;
		default:
			break;	
		}
	}

}
