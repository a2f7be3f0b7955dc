/*
 * When Use is called, plays a death sequence as a coroutine. It flags the player dead, swaps the
 * main camera rig for a CameraDead prefab at a fixed pose, and shows dialogue. It then flips this
 * renderer's texture through pics, fades out and loads the GoodEnding scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HangAnim : MonoBehaviour {

	public Texture2D[] pics;

	public virtual void  Use ( int item  ){
		// The item argument is ignored, so any use starts the sequence.
		StartCoroutine(AcceptHang());
	}

	public virtual IEnumerator  AcceptHang (){
		GlobalVariables.isPlayerDead=true;
		// Removes the whole parent of the main camera before the dead camera is spawned.
		Destroy(Camera.main.transform.parent.gameObject);
		GameObject cam=(GameObject)Instantiate(Resources.Load("CameraDead",typeof(GameObject)),new Vector3(27.65028f,102.0266f,-363.8152f),Quaternion.identity);
		cam.transform.localEulerAngles=new Vector3(6.182312f,67.46718f,0);
		Msc.ShowAction(false);
		Menus.Say(new string[]{TextList.GetText(128),TextList.GetText(129),TextList.GetText(130),".......... ............. .. .   ."});
		// Frames read pics[0] to pics[6], so the array needs at least seven textures; the frame
		// waits add up to 3.5 s before the fade begins.
		renderer.material.mainTexture=pics[0];
		yield return new WaitForSeconds(0.5f);
		renderer.material.mainTexture=pics[1];
		yield return new WaitForSeconds(0.5f);
		renderer.material.mainTexture=pics[2];
		yield return new WaitForSeconds(0.3f);
		renderer.material.mainTexture=pics[3];
		yield return new WaitForSeconds(0.3f);
		renderer.material.mainTexture=pics[2];
		yield return new WaitForSeconds(0.3f);
		renderer.material.mainTexture=pics[3];
		yield return new WaitForSeconds(0.3f);
		renderer.material.mainTexture=pics[4];
		yield return new WaitForSeconds(0.5f);
		renderer.material.mainTexture=pics[5];
		yield return new WaitForSeconds(0.5f);
		renderer.material.mainTexture=pics[6];
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(Msc.Fade(3,false));
		MapMusic.Atenuar();
		yield return new WaitForSeconds(3);
		Application.LoadLevel("GoodEnding");
	}
}
