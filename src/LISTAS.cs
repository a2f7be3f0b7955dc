/*
 * Fills static item-name and recipe tables in Start; names come from TextList text ids 251 to 268,
 * except entry 1, which is a literal string.
 */
using UnityEngine;

public class LISTAS : MonoBehaviour {
[System.NonSerialized]	
public static string[] ItemNames = new string[90];
	
[System.NonSerialized]	
public static int[,] recipes = new int[10, 3];

	public void Start () {
		
ItemNames[1] = "LLaves de la casa.";
		
ItemNames[2] = TextList.GetText(251);
		
		
ItemNames[3] = TextList.GetText(252);
		
ItemNames[4] = TextList.GetText(253);
		
ItemNames[5] = TextList.GetText(254);
		
// Index 17 is set between 5 and 6 with text 255, so item indices and text ids do not run in step.
ItemNames[17] = TextList.GetText(255);
		
ItemNames[6] = TextList.GetText(256);
		
ItemNames[7] = TextList.GetText(257);
		
ItemNames[8] = TextList.GetText(258);

ItemNames[9] = TextList.GetText(259);
		

ItemNames[10] = TextList.GetText(260);
		

ItemNames[11] = TextList.GetText(261);
		

ItemNames[12] = TextList.GetText(262);
		

ItemNames[13] = TextList.GetText(263);
		

ItemNames[14] = TextList.GetText(264);
		

ItemNames[15] = TextList.GetText(265);
		

ItemNames[16] = TextList.GetText(266);
		
ItemNames[18] = TextList.GetText(267);
		
ItemNames[19] = TextList.GetText(268);		


// Only rows 0 and 1 of the ten are set; the other rows stay all zero.
recipes[0,0] = 11;
recipes[0,1] = 12;
recipes[0,2] = 13;

recipes[1,0] = 05;
recipes[1,1] = 06;
recipes[1,2] = 17;

	}

}
