/*
 * Shows the game's backstory in this object's GUIText, in the language held by
 * GlobalVariables.lang, with a black, trembling copy of the text behind it. The first instance
 * hides the cursor, starts Msc.DesFade(2), sets the text for "en" or "jp" and then calls Shad.
 * Shad clones the whole object one unit lower on z and flags the clone as the shadow, so the
 * clone's Start only runs ShadowMove. Any other language value sets no text and makes no shadow.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AboutTheGame : MonoBehaviour
{
/// <summary>
/// False on the first instance; Shad sets it to true on the clone so that the clone's Start jitters
/// instead of cloning again.
/// </summary>
private bool isShad = false;
public void Start () {
if(!isShad)
{
Screen.showCursor = false;
StartCoroutine(Msc.DesFade(2));
	//short story about the game and how the main character ended in that dimension.
	//has shadow behind
	if(GlobalVariables.lang == "en")
	{
	guiText.text= 
	""+
	"You are trapped in a dimension between the dreams and the shadow realm,"+"\n"+
"that is the place where lost souls go, and like in your case, the people"+"\n"+
"who fall in a deep coma. If the body is still alive in the real world"+"\n"+
"the spirit can return like if you were waking up from a nightmare,"+"\n"+
"committing suicide in the realm is an immediate way to achieve that."+"\n"+
"\n"+
"The lost souls learned about the suicide as a path to freedom, they wrote"+"\n"+
 	"that down with blood in the walls, and then they hung themselves to escape"+"\n"+
 	"before the evil shadow capture them."+"\n"+
 	"\n"+
"The evil shadow was a prisoner that survived the lethal injection, this character "+"\n"+
 "fell in coma, his soul went to the shadows realm, at that point he was definitely"+"\n"+
 "executed in the real world, having no physical body to return, he was trapped"+"\n"+
 "in that realm forever. He tried to suicide countless times, but failed, his soul"+"\n"+
 "got corrupted with the pain and rage, condemned to wander eternally in that realm."+"\n"+
 "\n"+
 "As he couldn't keep murdering people, he decided to trap and torture them forever,"+"\n"+
 "in that way they will never wake up from coma."+"\n"+
 "\n"+
 "You end up in a hospital due to a strong tumour in your brain, after the"+"\n"+
 "extraction operation something went wrong and you fall in coma, at that point"+"\n"+
  "you entered the unknown dimension, wandering aimlessly the parallel world"+"\n"+
 "until discovering the truth and killing yourself.";
 
 	Shad();
 	}
	else if(GlobalVariables.lang == "jp")
	{
	guiText.text= 
	""+
	"あなたは昏睡状態に陥った影響で夢と行き場を失った魂が行きつく暗闇の世界の狭間をさまよっています。"+"\n"+
"もし、身体そのものがまだ死んでいないなら、"+"\n"+
"その世界で自殺する事でその魂は夢から起き上がるように元の場所に戻ってくることができます"+"\n"+
"\n"+
"行き場を失った魂たちが自殺する事が自由になる道と知った事を知り、"+"\n"+
 	"壁に血でメッセージを残し、邪悪な暗闇に捕まる前に首つり自殺を行うのです。"+"\n"+
 	"\n"+
"邪悪な暗闇もまた、過去は同じくさまようう魂でした。 "+"\n"+
 "囚人であった彼は極刑を宣告され致死注射を受けました。昏睡状態の中、"+"\n"+
 "魂は生き延びたものの現実の世界で体そのものが死亡しているため、その並行世界で自殺を図っても"+"\n"+
 "元の世界に帰ることができず、一生その魂がさまよい続けています。"+"\n"+
 "それが彼の魂を傷つけ、怒りも与えました。"+"\n"+
 "\n"+
 "その世界でさまようう魂を殺す事に意味はないとわかった邪悪な暗闇は殺すかわりに捕らえ、"+"\n"+
 "苦しめる事にしました。捕まった魂たちは昏睡状態から戻ってくることはできません。"+"\n"+
 "\n"+
 "脳に腫瘍が見つかった事が原因であなたは病院に運ばれました。"+"\n"+
 "摘出手術を行った際、何かしらのミスがあり、昏睡状態に陥りました。"+"\n"+
  "そしてあなたはさまようう魂として並行世界へ向かいます。"+"\n"+
 "果たして、あてもなくさまようあなたは並行世界から無事に帰ることはできるのでしょうか？";
 
 	Shad();
	}
}
else
{
StartCoroutine(ShadowMove());
}
}

public void Shad()
{
GameObject go = (GameObject)Instantiate(gameObject, transform.position + new Vector3(0,0,-1), Quaternion.identity);
			// Unity calls the clone's Start after this call returns, so setting the flag here is
			// in time; without it each copy would spawn another copy forever.
			go.GetComponent<AboutTheGame>().Toggle();
			// The clone gets the same text but drawn in black, so it reads as a dark duplicate.
			go.guiText.color = Color.black;
			go.guiText.text = guiText.text;
}
public void Toggle()
{
	isShad = true;
}

public IEnumerator ShadowMove()
{

while(true)
		{
		yield return new WaitForFixedUpdate();
		
		Vector2 offsetX = guiText.pixelOffset;
		// The offset is replaced on each fixed step rather than added to, so the shadow shakes
		// around one point: x falls in -5..5 and y in -35..-25, e.g. Random.value 0.8 gives x = 3
		// and y = 3 - 30 = -27.
		offsetX.x = (Random.value-0.5f)*10;
		guiText.pixelOffset = offsetX;
		Vector2 offsetY = guiText.pixelOffset;
		offsetY.y = (Random.value-0.5f)*10 - 30;
		guiText.pixelOffset = offsetY;
		}
		
}
}
