using UnityEngine;
using System.Collections;

public class ValveGirar : MonoBehaviour {
	public GameObject bridgeObj, barricadeObj;
	private bool used = false;
	
	public void Use(int item){
		// The valve works once; later uses show text 66 instead.
		if(!used){
			used = true;
			StartCoroutine_Auto(Girar());
		}else
			Menus.Say(TextList.GetText(66));
	}
	
	public IEnumerator Girar(){
		audio.PlayOneShot((AudioClip)Resources.Load("sounds/HandleRot"));
		StartCoroutine_Auto(GrowWater());
		// 120 steps of 3 degrees make one full turn. This runs alongside GrowWater. The angle counts
		// from the start, since x read back past 90 degrees comes back folded.
		Vector3 inicio = transform.localEulerAngles;
		for(int i = 0; i < 120; i++){
			yield return new WaitForFixedUpdate();
			transform.localEulerAngles = new Vector3(inicio.x + (i + 1) * 3, inicio.y, inicio.z);	
		}
	}
	
	public IEnumerator GrowWater(){
		Menus.Say(TextList.GetText(65));
		// The bridge rises 120 × 0.05 = 6 units. The barricade goes only after it finishes.
		for(int i = 0; i < 120; i++){
			yield return new WaitForFixedUpdate();
			bridgeObj.transform.position = new Vector3(bridgeObj.transform.position.x, bridgeObj.transform.position.y + 0.05f, bridgeObj.transform.position.z);
		}
		Destroy(barricadeObj.gameObject);
	}
}
