/*
 * Lets the player pick a language, fills a shared text table for it and puts menu strings into
 * GUIText objects. A LanguageSelector click writes its language into GlobalVariables.lang, locks
 * every selector through the static @lock, waits three seconds while a fade runs and loads the
 * Menu scene. A LoadLanguage object fills TextList in Awake, which Unity runs before Start on
 * objects loaded with it, so each MenuStuffLanguage can read its string by index in Start.
 * TextList keeps the strings and per-language settings in static fields, so one SetText call
 * serves every later lookup until it runs again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LanguageSelector : MonoBehaviour
{
	/// <summary>
	/// True makes this instance a jittering decoration that ignores the mouse; false makes it a
	/// clickable button.
	/// </summary>
	public bool isShadow;
	/// <summary>
	/// Copied into GlobalVariables.lang on click; SetText only acts on "en" and "jp".
	/// </summary>
	public string language;
	[System.NonSerialized]
	public static bool @lock;

	public void Start()
	{
		if(isShadow)
		StartCoroutine(MoveRand());
		else
		guiText.color = new Color(1,1,1,0.8f);
		
	}
	public IEnumerator MoveRand()
	{
		// The start offset is kept so the jitter stays centred on it instead of drifting: x moves
		// within ±20 and y within ±10 of it, e.g. Random.value 0.75 adds 10 to x.
		float[] init = new float[] { guiText.pixelOffset.x, guiText.pixelOffset.y };
		while(!@lock)
		{
		Vector2 offsetX = guiText.pixelOffset;
		offsetX.x = init[0] + (Random.value-0.5f)*40;
		guiText.pixelOffset = offsetX;
		Vector2 offsetY = guiText.pixelOffset;
		offsetY.y = init[1] + (Random.value-0.5f)*20;
		guiText.pixelOffset = offsetY;
		// The offset is applied before the first wait, so the shadow moves in the same frame its
		// Start runs.
		yield return new WaitForFixedUpdate();
		}
		// Reached once @lock turns true, so all shadows vanish within a fixed step of a language
		// being chosen.
		Destroy(gameObject);
	}
	public void OnMouseEnter()
	{
		if(!isShadow && !@lock)
		{
		// Hover grows the button from 60 to 72 at full opacity; after the lock this is skipped, so
		// the chosen button keeps size 84.
		guiText.fontSize = 72;
		guiText.color = Color.white;
		}
	}
	public void OnMouseExit()
	{
		if(!isShadow && !@lock)
		{
			guiText.fontSize = 60;
			guiText.color = new Color(1,1,1,0.8f);
		}
	}
	/// <summary>
	/// Unity runs this mouse message as a coroutine. The lock is set first, so further clicks
	/// during the three-second wait do nothing. The wait matches the 3 given to Msc.Fade, and the
	/// scene loads only after it. Camera.main needs an AudioSource for the Play call.
	/// </summary>
	public IEnumerator OnMouseDown()
	{
		if(!@lock && !isShadow)
		{
			@lock = true;
			guiText.fontSize = 84;
			GlobalVariables.lang = language;
			Camera.main.audio.Play();
			StartCoroutine(Msc.Fade(3,false));
			yield return new WaitForSeconds(3);
			Application.LoadLevel("Menu");
		}
	}
}



[System.Serializable]
public class LoadLanguage : MonoBehaviour
{
	/// <summary>
	/// Awake is used so the table is filled before any Start that reads it, such as
	/// MenuStuffLanguage.Start.
	/// </summary>
	public void Awake()
	{
	TextList.SetText();
	}
}

//as you can see, the language settings will get automatically set (switch statement)
//I have separated this in various customised scripts just in case the
//text has different properties

[System.Serializable]
public class MenuStuffLanguage : MonoBehaviour
{
	/// <summary>
	/// Slot in TextList.langs; must lie in 0..998, and a slot never filled gives null. For example,
	/// 4 shows "Credits" in English.
	/// </summary>
	public int langIndex;
	public void Start()
	{
		// Reads the table in Start, after the Awake in which LoadLanguage fills it.
		guiText.text = TextList.GetText(langIndex);
	}
}

//This script contains the full text array and the setting function
[System.Serializable]
public class TextList : MonoBehaviour
{
	[System.NonSerialized]
	public static string[] langs = new string[999];
	[System.NonSerialized]
	public static float textSpeed;
	[System.NonSerialized]
	public static float[] creditsSpeed = new float[2];
	[System.NonSerialized]
	public static string cartelBosqueName;
	public static void SetText()
	{
	// Any other value, null included, matches no case, so the table and settings keep whatever
	// they held before.
	switch(GlobalVariables.lang)
	{
		case "en":
		English();
		textSpeed = 0.02f;
		creditsSpeed = new float[] {0.05f,1.2f};
		cartelBosqueName = "HouseSignalsEN";
		break;
		case "jp":
		Japanese();
		textSpeed = 0.05f;
		creditsSpeed = new float[] {0.1f,3};
		cartelBosqueName = "HouseSignalsJP";
		break;
	}
	}
	public static string GetText (int id)
	{
		// No bounds check: an unfilled slot gives null and an id outside 0..998 throws
		// IndexOutOfRangeException.
		return langs[id];
	}
	
	//overload
	public static string[] GetText (int[] id)
	{
		// The result keeps the order and length of id, e.g. {1,5} gives {"New Game","Quit"} in
		// English; duplicates simply repeat, and a null array throws.
		string[] result = new string[id.Length];
		for(int x = 0; x< result.Length; x++)
		result[x] = langs[id[x]];
		return result;
	}
	
	/// <summary>
	/// Writes each slot it owns, leaving 18-39 and 140-249 untouched, and sets slot 0 to an empty
	/// string.
	/// </summary>
	public static void English()
	{
		// empty lines
		langs[0] = "";
		//main menu
		langs[1] = "New Game";
		langs[2] = "Continue";
		langs[3] = "Key Config";
		langs[4] = "Credits";
		langs[5] = "Quit";
		langs[6] = "Extra: About The Game";
		langs[7] = " A GAME BY ALEX MORGAN |  COPYRIGHT 2014. ALL RIGHTS RESERVED. v1.3[JP][EN]";
		// misc menu
		langs[8] = "OK";
		langs[9] = "Quality Level";
		langs[10] = "Low";
		langs[11] = "Medium";
		langs[12] = "High";
		langs[13] = "About The Game:";
		// story
		
		langs[14] = "<size=72>Into The Gloom</size> \n \t                                           <size=36>イントゥ・ザ・グルーム</size> \n   <size=24>A game by Alex Morgan</size>";
		
		// dialogs
		langs[15] = "Saving Progress";
		langs[16] = "Press ESC again to exit!";
		langs[17] = "Combination Failed!";
		
		langs[40] = "I need to select an item first!";
		langs[41] = "Where am I?";
		langs[42] = "I have not seen anyone for a while...";
		// Primer sector - principio
		langs[43] = "The lock is broken";
		langs[44] = "It will not open";
		langs[45] = "it's jammed";
		langs[46] = "It's stuck!";
		langs[47] = "There's nothing of use in this can";
		langs[48] = "A hanging corpse! who did this?";
		langs[49] = "My arms can't get through the gate";
		langs[50] = "I need something to reach that key";
		langs[51] = "I found a pipe";
		langs[52] = "Yes! I got it";
		
		langs[53] = "It appears to be locked";
		langs[54] = "the door is now unlocked";
		langs[55] = "A rusty valve";
		langs[56] = "It's locked! I need a key.";
		langs[57] = "Really?";
		langs[58] = "This door... needs an access card";
		langs[59] = "Is some kind of polisher";
		langs[60] = "there's a hole in this pipe";
		langs[61] = "looks like it's missing a piece";
		langs[62] = "Done";
		langs[63] = "That doesn't need to be polished";
		langs[64] = "The valve it too rusty to fit in.";
		langs[65] = "The water is flowing";
		langs[66] = "What's the point with doing that again?";
		langs[67] = "I found an access card";
		langs[68] = "By the gods,.. who is doing this";
		langs[69] = "Perfect!";
		langs[70] = "A red flagged key";
		langs[71] = "it's unlocked";
		langs[72] = "It's not working";
		
		langs[73] = "I don't have any objects in my hand";
		langs[74] = "I can't do that without an item";
		
		langs[75] = "The power box is screwed";
		langs[76] = "Is open";
		langs[77] = "Looks like the power is back";
		langs[78] = "Nothing happened";
		langs[79] = "That was close, thank you box!";
		
		langs[80] = "It's locked";
		langs[81] = "That wire is blocking the handle";
		langs[82] = "It's strongly entangled";
		// The escaped newline splits the status onto two lines; 83 is the closed state and 84 the
		// open one.
		langs[83] = "CELL STATUS:\n CLOSED";
		langs[84] = "CELL STATUS:\n OPEN";
		langs[85] = "I found the pliers!";
		langs[86] = "The wire is gone";
		
		langs[87] = "The vending machine is not responding";
		langs[88] = "The vending machine is broken";

		langs[89] = "I will not go any further, it's dangerous";
		langs[90] = "I must keep going";
		langs[91] = "The mechanism is stuck";
		langs[92] = "I found a fire extinguisher";
		langs[93] = "The newspaper reads:'a rumour says the serial killer survived the lethal injection'         ";
		langs[94] = "The authorities negated such incident and delivered the body to his family.         ";
		langs[95] = "The fire is down now";
		langs[96] = "The lid is locked";
		langs[97] = "Weird... and elevator with no buttons";
		langs[98] = "I'm not going back with that thing";
		langs[99] = "I'm not going back";
		langs[100] = "I found a rope";
		langs[101] = "A tools locked, it's locked";
		langs[102] = "Uhm.. maybe a key?";
		langs[103] = "I found some matches";
		langs[104] = "The gates are locked";
		langs[105] = "I don't think it will open this way";
		langs[106] = "How is that supposed to work?";
		langs[107] = "The TV is plugged, but the power button is not working";
		langs[108] = "I found a small key, I wonder what is it for";
		langs[109] = "A wishing well, it's too dark in there...";
		langs[110] = "is there something in the bottom?";
		langs[111] = "A TV remote control";
		langs[112] = "so it was the locker's key after all.";
		langs[113] = "Is some kind of hook";
		langs[114] = "Wake up!";
		langs[115] = "I'll....... be.... free!";
		langs[116] = "It was the door key after all.";
		langs[117] = "The manikin is in the rope...";
		langs[118] = "That's definitely not going to work!";
		langs[119] = "I should investigate that sound.";
		langs[120] = "Why?";
		langs[121] = "There's no need to turn power off";
		langs[122] = "Damn! there's a gas escape in the pipes.";
		langs[123] = "Going through the flames would kill me for sure.";
		langs[124] = "There's nothing more to see here...";
		langs[125] = "It's a key, says... Pipe Room";
		langs[126] = "I found a screwdriver!";
		langs[127] = "Yes!";
		langs[128] = ".....I'll............";
		langs[129] = "...... . .    .. .....be    ........ ";
		langs[130] = "...... ..free!... ....";
		langs[131] = "I found some kind of manikin.";
		langs[132] = "Where's that sound coming from?";
		langs[133] = "I don't need the TV remote any more.";
		langs[134] = "Is this for something?";
		langs[135] = "What is the point with burning the rope?";
		langs[136] = "There you go buddy";
		langs[137] = "and now what?";
		langs[138] = "Burn! you wicked thing";
		langs[139] = "The manikin is burning, ... and that's all?";
		
		//names
		langs[250] = "LLaves de la casa.";
		langs[251] = "Screwdriver";
		langs[252] = "Pipe Room Key";
		langs[253] = "Access card";
		langs[254] = "Rusty Valve";
		langs[255] = "Polished Valve";
		langs[256] = "Metal Polisher";
		langs[257] = "Slim Pipe";
		langs[258] = "Maintenance Key";
		langs[259] = "Small Key";
		langs[260] = "Small Key";
		langs[261] = "Bloody Hook";
		langs[262] = "Rope";
		langs[263] = "Rope & Hook";
		langs[264] = "Wooden Manikin";
		langs[265] = "TV Remote";
		langs[266] = "Matches";
		langs[267] = "Pliers";
		langs[268] = "Fire Extinguisher";
	}
	/// <summary>
	/// Fills the same slots as English, except that slot 0 holds the title text rather than an
	/// empty string.
	/// </summary>
	public static void Japanese()
	{
		langs[0] = "イントゥ・ザ・グルーム";
		//main menu
		langs[1] = "ニューゲーム";
		langs[2] = "コンティニュー";
		langs[3] = "キー操作";
		langs[4] = "クレジット";
		langs[5] = "終了";
		langs[6] = "エキストラ: このゲームについて";
		langs[7] = " ALEX MORGAN 作  |  COPYRIGHT 2014. ALL RIGHTS RESERVED.  バージョン 1.3[JP][EN]";
		// misc menu
		langs[8] = "適応";
		langs[9] = "画質レベル";
		langs[10] = "高速";
		langs[11] = "普通";
		langs[12] = "高画質";
		langs[13] = "このゲームについて:";
		// story
		
		langs[14] = "<size=72>Into The Gloom</size> \n \t                                           <size=36>イントゥ・ザ・グルーム</size> \n   <size=24>Alex Morgan 作</size>";
		
		// dialogs
		langs[15] = "セーブを実行中";
		langs[16] = "ESCキーをもう一度押してゲームを中止します";
		langs[17] = "その組み合わせはできません!";
		
		langs[40] = "まずはアイテムを選択しなくちゃな!";
		langs[41] = "俺はどこにいる?";
		langs[42] = "長い間誰にも会ってないな";
		// Primer sector - principio
		langs[43] = "鍵が破損しているようだ";
		langs[44] = "開かない";
		langs[45] = "開いてくれないな";
		langs[46] = "動かないな...";
		langs[47] = "何も使えそうな物は入ってないな";
		langs[48] = "首つり死体だ! 誰がこんな事を?";
		langs[49] = "鉄格子のせいで腕が入らない";
		langs[50] = "あの鍵に届くような物が必要だ";
		langs[51] = "パイプを発見した";
		langs[52] = "よし!手に入れたぞ";
		
		langs[53] = "鍵が掛かっているようだ";
		langs[54] = "扉の鍵を解除した";
		langs[55] = "錆びたバルブ";
		langs[56] = "鍵が掛かっている! 鍵があるといいんだが";
		langs[57] = "まじかよ?";
		langs[58] = "この扉...キーカードが必要みたいだ";
		langs[59] = "何かを磨くヤスリを見つけた";
		langs[60] = "このパイプに穴が開いている";
		langs[61] = "何かが足りないようだ";
		langs[62] = "よし";
		langs[63] = "これを磨く必要はないな";
		langs[64] = "バルブが錆びついているせいで入らない";
		langs[65] = "水位が上昇している";
		langs[66] = "これをまたやるのに何の意味があるってんだ?";
		langs[67] = "アクセスカードを発見した";
		langs[68] = "冗談抜きで誰がこんな事やってんだ";
		langs[69] = "よしきた!";
		langs[70] = "小さな赤い鍵だ";
		langs[71] = "解除した";
		langs[72] = "作動しない";
		
		langs[73] = "何のアイテムも持っていない";
		langs[74] = "アイテムなしではそれはできない";
		
		langs[75] = "ネジが閉まってて開けられない";
		langs[76] = "開いた";
		langs[77] = "電源が戻ったようだ";
		langs[78] = "何も起きなかった";
		langs[79] = "危なかった、こいつのおかげで助かったぜ!";
		
		langs[80] = "鍵が掛かっている";
		langs[81] = "ワイヤーがハンドルを邪魔している";
		langs[82] = "めちゃくちゃにもつれている";
		langs[83] = "部屋の扉:\n施錠済み";
		langs[84] = "部屋の扉:\n開錠済み";
		langs[85] = "ニッパーを発見した!";
		langs[86] = "ワイヤーを取り去った";
		
		langs[87] = "反応しない";
		langs[88] = "壊れているようだ";

		langs[89] = "もうこれ以上は行かないぞ、危険すぎる";
		langs[90] = "突き進まなければ";
		langs[91] = "装置が動かない";
		langs[92] = "消火器を発見した";
		langs[93] = "新聞にはこう書いてある:'連続殺人事件の犯人が極刑を生き延びた                  ";
		langs[94] = "当局はそのような事件を否定しており、その体を彼の家族へ引き渡しました'         ";
		langs[95] = "火を消し止めた";
		langs[96] = "ふたが開かない";
		langs[97] = "変だな...エレベーターにボタンが無いなんて";
		langs[98] = "あいつから逃げなくては";
		langs[99] = "戻らないぞ";
		langs[100] = "ロープを発見した";
		langs[101] = "ロッカーだ、鍵が掛かっている";
		langs[102] = "えっと.. 鍵が必要なのか?";
		langs[103] = "マッチを見つけた";
		langs[104] = "門は固く閉ざされている";
		langs[105] = "この方法で開くとは思えないな";
		langs[106] = "これはどうしたらいいんだ?";
		langs[107] = "テレビの電源は繋がっているが、電源ボタンが動かない";
		langs[108] = "小さい鍵を見つけたけど、何に使うんだろう";
		langs[109] = "とても暗いけど、大丈夫かな...";
		langs[110] = "下に何かあるのか?";
		langs[111] = "テレビのリモコンだ";
		langs[112] = "結局これがロッカーの鍵だったわけか";
		langs[113] = "これはフックみたいだ";
		langs[114] = "目を覚ませ!";
		langs[115] = "俺は....... 自由に.... なるんだ!";
		langs[116] = "結局これがこの鍵のドアだったわけだ";
		langs[117] = "ロープにマネキンが取り付けられているな...";
		langs[118] = "それは絶対にないだろ!";
		langs[119] = "あの音を調べる必要があるな";
		langs[120] = "どうして?";
		langs[121] = "電源を切る必要はないな";
		langs[122] = "くそ! ガスがパイプから漏れ出してる";
		langs[123] = "さすがにこの火を進むわけにはいかないな";
		langs[124] = "もうここは調べなくていいだろう...";
		langs[125] = "鍵だ、パイプ室と書いてある";
		langs[126] = "ねじ回しを発見した";
		langs[127] = "よし!";
		langs[128] = ".....俺は............";
		langs[129] = "...... . .    .. .....自由に    ........ ";
		langs[130] = "...... ...なるんだ!... ....";
		langs[131] = "どうやら人形を見つけたようだ";
		langs[132] = "あの音はどこから来てる?";
		langs[133] = "テレビのリモコンはもう必要ない";
		langs[134] = "...これに意味はあるのか?";
		langs[135] = "ロープを燃やすことに意味などあるのか?";
		langs[136] = "またか";
		langs[137] = "それでどうする?";
		langs[138] = "燃えちまえ! 邪悪なやつめ";
		langs[139] = "人形が焼けてるな...これで全ておしまいだな?";
		
		//names
		langs[250] = "LLaves de la casa.";
		langs[251] = "ドライバー";
		langs[252] = "パイプ室の鍵";
		langs[253] = "カードキー";
		langs[254] = "錆びたバルブ";
		langs[255] = "磨かれたバルブ";
		langs[256] = "鉄ヤスリ";
		langs[257] = "細いパイプ";
		langs[258] = "メンテナンス用の鍵";
		langs[259] = "小さな鍵";
		langs[260] = "小さな鍵";
		langs[261] = "血の付いたフック";
		langs[262] = "ロープ";
		langs[263] = "ロープとフック";
		langs[264] = "木製のマネキン";
		langs[265] = "テレビのリモコン";
		langs[266] = "マッチ";
		langs[267] = "ニッパー";
		langs[268] = "消火器";
	}
}
