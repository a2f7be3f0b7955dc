using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerBegin : MonoBehaviour {

	/// <summary>
	/// Movement stays off for 5 s: 1 s, first line, 3 s, second line, 1 s.
	/// </summary>
	public virtual IEnumerator Start (){
		Msc.EnableMovement(false);
		yield return new WaitForSeconds(1);
		Menus.Say(new string[]{TextList.GetText(41)});
		yield return new WaitForSeconds(3);
		Menus.Say(new string[]{TextList.GetText(42)});
		yield return new WaitForSeconds(1);
		Msc.EnableMovement(true);
	}
}
