/*
 * Locks the cursor at start. On the Windows player, each frame it sets the lock true then false
 * when Msc.cameraFix is set, and false otherwise.
 */
using UnityEngine;

[System.Serializable]
public class LockCursorAlways : MonoBehaviour {

	public virtual void  Start (){
		Screen.lockCursor=true;
	}

	public virtual void  Update (){
		if(Application.platform==RuntimePlatform.WindowsPlayer){
		if(Msc.cameraFix){
			Screen.lockCursor=true;
			Screen.lockCursor=false;
		}else
			Screen.lockCursor=false;
		}
	}
}
