/*
 * Hides the cursor, starts Msc.DesFade(2), sets the header to entry 14 of TextList, and fades it
 * out after 5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CreditsHeader : MonoBehaviour
{

	public void Start()
	{
		Screen.showCursor = false;
		StartCoroutine_Auto(Msc.DesFade(2));
		StartCoroutine_Auto(Fade());
		guiText.text = TextList.GetText(14);
	}

	public IEnumerator Fade()
	{
		yield return new WaitForSeconds(5);
		// Alpha drops 0.01 per fixed update, so from 1 it takes about 100 steps to reach zero.
		while (guiText.color.a > 0)
		{
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, guiText.color.a - 0.01f);
			yield return new WaitForFixedUpdate();
		}
	}
}
