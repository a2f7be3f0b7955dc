/*
 * Plays a scripted ending cutscene as a timed sequence of captions, background images and audio
 * calls, then loads another scene. Bad or Good picks an English or Japanese coroutine by the exact
 * value of GlobalVariables.lang. Each coroutine waits between Menus.CreditsSay captions to give
 * reading time, changes the image on this object's guiTexture, and starts Msc.Fade and
 * MapMusic.Atenuar near its end. Update lets Escape jump to the Menu scene through Out. It shares
 * the isGoodEnding and @lock flags with the coroutines, so a good ending cannot be skipped and Out
 * runs at most once.
 */
using UnityEngine;

[System.Serializable]
public class Endings : MonoBehaviour
{
    /// <summary>
    /// Spliced into the English captions only; the Japanese coroutines never read it.
    /// </summary>
    public string playerName = "Ethan";
    /// <summary>
    /// Set by either good-ending coroutine and never cleared here, so Escape stays disabled for the
    /// rest of this object's life.
    /// </summary>
    private bool isGoodEnding;
    /// <summary>
    /// Set before Out starts and never cleared, so repeated Escape presses cannot queue several
    /// fades and scene loads.
    /// </summary>
    private bool @lock;
    /// <summary>
    /// Loads a Texture2D from Resources at "GUI/Ending/" + pic, so "Scene2" becomes
    /// "GUI/Ending/Scene2", and puts it on the GUITexture of this same GameObject. A missing asset
    /// makes Resources.Load return null, which leaves the texture null.
    /// </summary>
    public virtual void ChangeFrame(string pic)
    {
        guiTexture.texture = (Texture2D)Resources.Load("GUI/Ending/" + pic, typeof(Texture2D));
    }

    public virtual void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape fires once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // This also fires before any ending has started, or after a language mismatch, because
            // isGoodEnding is still false then.
            if (@lock == false && isGoodEnding == false)
            {
                @lock = true;
                StartCoroutine(Out());
            }
        }
    }

    /// <summary>
    /// The comparisons are exact and case-sensitive, so any value other than "en" or "jp" starts
    /// nothing.
    /// </summary>
    public virtual void Bad()
    {
        if (GlobalVariables.lang == "en")
        {
            StartCoroutine(BadEndingEN());
        }
        else
        {
            if (GlobalVariables.lang == "jp")
            {
                StartCoroutine(BadEndingJP());
            }
        }
    }

    /// <summary>
    /// If no branch matches, isGoodEnding stays false and Escape remains active.
    /// </summary>
    public virtual void Good()
    {
        if (GlobalVariables.lang == "en")
        {
            StartCoroutine(GoodEndingEN());
        }
        else
        {
            if (GlobalVariables.lang == "jp")
            {
                StartCoroutine(GoodEndingJP());
            }
        }
    }

    /// <summary>
    /// Leaves the cutscene early: it starts the fade, calls Atenuar, waits two seconds, then loads
    /// Menu. An ending coroutine that is already running is not stopped and keeps going until the
    /// scene load ends it.
    /// </summary>
    public virtual System.Collections.IEnumerator Out()
    {
        // Started as its own coroutine, so it runs during the two-second wait below instead of
        // delaying it.
        StartCoroutine(Msc.Fade(2, true));
        MapMusic.Atenuar();
        yield return new WaitForSeconds(2);
        // Loads the scene by name, so a scene named "Menu" has to be in the build.
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// The total scripted time is about 120 seconds: 51 s of captions, a 2 s image fade, then 67 s
    /// of waits, ending with a load of Menu. Escape can cut it short at any point.
    /// </summary>
    public virtual System.Collections.IEnumerator BadEndingEN()
    {
        Debug.Log("Entro en bad");
        yield return new WaitForSeconds(3);
        Menus.CreditsSay(new string[]{"The tick tock of the clock continued its march,", "without stopping, "});
        yield return new WaitForSeconds(8);
        Menus.CreditsSay(new string[]{"at a relentless pace that showed the inexorable power of time ", "on the face of the people."});
        yield return new WaitForSeconds(8);
        Menus.CreditsSay(new string[]{"Many events happened and " + playerName + " family savings decreased", "paying the expensive hospital fees", "until it became untenable,"});
        yield return new WaitForSeconds(11);
        Menus.CreditsSay(new string[]{"..." + playerName + " continued stuck in his world of darkness,", "suffering the torment of the parallel life he had,"});
        yield return new WaitForSeconds(10);
        Menus.CreditsSay(new string[]{"while in our present his body lay inert,", " to the stimuli that continually tried to reanimate him,", " keeping alive the hope of waking him up,"});
        yield return new WaitForSeconds(11);
        Menus.CreditsSay(new string[]{"only the medical equipment kept him tied to life, however,", "when his brain stopped showing activity, and with all family’s savings depleted,", "the doctors recommended disconnecting him, ending his suffering..."});
        // Creates a second GUI object from the "GUI/FinalScenes" prefab at the viewport centre and
        // gives it the Scene1B image. This object's own image then fades out so the new one shows.
        GameObject tempWhite = (GameObject)Instantiate(Resources.Load("GUI/FinalScenes", typeof(GameObject)), new Vector3(0.5f, 0.5f, 7), Quaternion.identity);
        tempWhite.guiTexture.texture = (Texture2D)Resources.Load("GUI/Ending/Scene1B", typeof(Texture2D));
        // Twenty steps of 0.05 lower alpha by 1.0 over about two seconds. From 1.0, alpha is 0.5
        // after ten steps and 0 after twenty; from any lower start it ends at zero or below.
        for (int it = 0; it < 20; ++it)
        {
            // Color is a struct, so it is copied, changed and assigned back; writing to
            // guiTexture.color.a directly would not compile.
            Color faded = guiTexture.color;
            faded.a = faded.a - 0.05f;
            guiTexture.color = faded;
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(14);
        Menus.CreditsSay(new string[]{"The results were as expected, " + playerName + "'s vital functions ceased", " shattering all the hope, and ending his mother's agony."});
        yield return new WaitForSeconds(11);
        Menus.CreditsSay(new string[]{"On the other hand, his friends eventually forgot him", "... and never heard of him again."});
        yield return new WaitForSeconds(9);
        Menus.CreditsSay(new string[]{"His funeral was lonely as only his mother and some relatives attended", " believing his soul was finally free on this world,"});
        // This fade starts in the middle of the captions and runs beside them. Its flag is false,
        // the opposite of the one passed at every exit.
        StartCoroutine(Msc.Fade(4, false));
        yield return new WaitForSeconds(11);
        Menus.CreditsSay(new string[]{"the world we can see, the physical world we all know about..", "but what happened on " + playerName + "'s gloomy world?"});
        yield return new WaitForSeconds(9);
        Menus.CreditsSay(new string[]{"Has it really ended or is he still suffering there?", "We will never know... until its our turn to go there....."});
        yield return new WaitForSeconds(9);
        // After the last caption there is 1 s, then Atenuar, then 3 s more before Menu loads,
        // which gives the audio time to fade.
        Menus.CreditsSay(new string[]{"THE END"});
        yield return new WaitForSeconds(1);
        MapMusic.Atenuar();
        yield return new WaitForSeconds(3);
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Same structure and image swap as the English bad ending, but with longer waits between
    /// captions. The hero's name is written into the strings, not taken from playerName.
    /// </summary>
    public virtual System.Collections.IEnumerator BadEndingJP()
    {
        Debug.Log("Entro en bad");
        yield return new WaitForSeconds(3);
        Menus.CreditsSay(new string[]{"それはある3月の事、時計の音が鳴りやまない部屋で "});
        yield return new WaitForSeconds(9.8f);
        Menus.CreditsSay(new string[]{"時間というどうしようもない力に容赦なく押しつぶられそうになっている一人の少年がいた。"});
        yield return new WaitForSeconds(9.8f);
        Menus.CreditsSay(new string[]{"説明できないほど多くの事が起き、", "高額な医療費の支払いによってイーサンの家族の貯金も底を尽きようとしていた。"});
        yield return new WaitForSeconds(14);
        Menus.CreditsSay(new string[]{"...イーサンはいまだ暗闇に満たされた世界に閉じ込められて、", "その並行世界の戦いに苦しんでいた。"});
        yield return new WaitForSeconds(12.6f);
        Menus.CreditsSay(new string[]{"その体に取り付けられた装置が彼の体を刺激していた。", "植物状態から、彼がまた起きあがれる事を祈っていた。"});
        yield return new WaitForSeconds(10);
        Menus.CreditsSay(new string[]{"その生命維持装置だけが、彼が唯一帰ってこれる助けだった。しかし、", "彼を苦しみから解放させるためにも装置を取り外すよう勧めていた。"});
        // Same centred overlay and Scene1B image as the English version; the loop below fades this
        // object's own image.
        GameObject tempWhite = (GameObject)Instantiate(Resources.Load("GUI/FinalScenes", typeof(GameObject)), new Vector3(0.5f, 0.5f, 7), Quaternion.identity);
        tempWhite.guiTexture.texture = (Texture2D)Resources.Load("GUI/Ending/Scene1B", typeof(Texture2D));
        for (int it = 0; it < 20; ++it)
        {
            Color faded = guiTexture.color;
            faded.a = faded.a - 0.05f;
            guiTexture.color = faded;
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(18.2f);
        Menus.CreditsSay(new string[]{"結果は予想していた通り、イーサンの生命反応が停止し、望みが打ち砕かれ、", " 彼の母親の苦しみもそこで止まった。"});
        yield return new WaitForSeconds(14);
        Menus.CreditsSay(new string[]{"彼の友達もやがてイーサンを忘れてしまうだろう...", "そして彼の噂も聞くこともなくなるだろう。"});
        yield return new WaitForSeconds(11.2f);
        Menus.CreditsSay(new string[]{"イーサンの葬式は彼の母親とその親族の少数が参加し、", " 彼の魂が天国へ行ってくれることを願った。"});
        StartCoroutine(Msc.Fade(4, false));
        yield return new WaitForSeconds(14);
        Menus.CreditsSay(new string[]{"イーサンは静かに死を告げた。しかし、", "イーサンの並行世界ではなにが起こったのだろうか?"});
        yield return new WaitForSeconds(11.2f);
        Menus.CreditsSay(new string[]{"本当にそこで終わったのか、それともまだ苦しみ続けているのか?私達は知る由もないだろう...", " その世界に行くときになるまで....."});
        yield return new WaitForSeconds(12.6f);
        Menus.CreditsSay(new string[]{"FIN"});
        yield return new WaitForSeconds(1);
        MapMusic.Atenuar();
        yield return new WaitForSeconds(3);
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Japanese good ending. ChangeFrame steps the background through Scene2 to Scene8 as the story
    /// goes on, and the sequence ends by loading Credits instead of Menu.
    /// </summary>
    public virtual System.Collections.IEnumerator GoodEndingJP()
    {
        // StartCoroutine runs the body up to its first yield at once, so the flag is already true
        // when Good returns and Escape never gets a window.
        isGoodEnding = true;
        yield return new WaitForSeconds(3);
        Menus.CreditsSay(new string[]{"それはある3月の事、時計の音が鳴りやまない部屋で "});
        yield return new WaitForSeconds(9);
        Menus.CreditsSay(new string[]{"時間というどうしようもない力に容赦なく押しつぶられそうになっている一人の少年がいた。"});
        yield return new WaitForSeconds(10);
        Menus.CreditsSay(new string[]{"説明できないほど多くの事が起き、", "高額な医療費の支払いによってイーサンの家族の貯金も底を尽きようとしていた。"});
        yield return new WaitForSeconds(14);
        ChangeFrame("Scene2");
        Menus.CreditsSay(new string[]{"...イーサンはいまだ暗闇に満たされた世界に閉じ込められて、", "その並行世界の戦いに苦しんでいた。"});
        yield return new WaitForSeconds(13);
        Menus.CreditsSay(new string[]{"その体に取り付けられた装置が彼の体を刺激していた。", "植物状態から、彼がまた起きあがれる事を祈っていた。"});
        yield return new WaitForSeconds(15);
        Menus.CreditsSay(new string[]{"その生命維持装置だけが、彼が唯一帰ってこれる助けだった。しかし、", "医者は彼の脳反応がなくなった場合は望みがないとして、", "彼を苦しみから解放させるためにも装置を取り外すよう勧めていた。"});
        yield return new WaitForSeconds(20);
        Menus.CreditsSay(new string[]{"つんざくような悲しみがイーサンの母親の胸の奥深くから、", "流れ出した。"});
        yield return new WaitForSeconds(9.8f);
        ChangeFrame("Scene3");
        Menus.CreditsSay(new string[]{"その悲しみはとてつもなく、", "二つの世界を隔てる壁をも打ちこわし、生命維持装置を外す寸前にイーサンの元に奇跡的に届いた。"});
        yield return new WaitForSeconds(16);
        Menus.CreditsSay(new string[]{"イーサンの指がかすかに動き、それと同時に彼の脳からわずかな反応が装置を見て取れた。", "イーサンは生き返ったのだ。"});
        yield return new WaitForSeconds(8);
        ChangeFrame("Scene4");
        Menus.CreditsSay(new string[]{"彼の母親はそれに気づき医師に告げ、", "最終的にイーサンが起き上がった。"});
        yield return new WaitForSeconds(10);
        ChangeFrame("Scene5");
        Menus.CreditsSay(new string[]{"彼の表情はうつろで、なにも覚えていなかった。"});
        yield return new WaitForSeconds(8);
        ChangeFrame("Scene6");
        Menus.CreditsSay(new string[]{"しばらくして、", "数えきれないほどの不鮮明だが耐えきれない追憶が彼に戻って来た。"});
        yield return new WaitForSeconds(12);
        Menus.CreditsSay(new string[]{"しかしながら、それは今とは関係のないことだ。"});
        yield return new WaitForSeconds(7);
        // This frame appears two seconds before its caption; the English version waits three.
        ChangeFrame("Scene7");
        yield return new WaitForSeconds(2);
        Menus.CreditsSay(new string[]{"ただ、深くそしてやつれた顔の母親が彼を起こし、説明できないほどの幸福と自信が、", "彼をまた新しいハジマリへ連れていく。"});
        yield return new WaitForSeconds(16);
        ChangeFrame("Scene8");
        Menus.CreditsSay(new string[]{"希望の光で満ち溢れた、イーサンが知っている世界でまた、", "新しい生活を始めるのであった。"});
        yield return new WaitForSeconds(12);
        Menus.CreditsSay(new string[]{"最後までプレイしてくださってありがとうございました!"});
        yield return new WaitForSeconds(4);
        // Same flag as Out, followed by Atenuar, so the good ending closes its audio the same way
        // the skip path does.
        StartCoroutine(Msc.Fade(4, true));
        MapMusic.Atenuar();
        yield return new WaitForSeconds(4);
        // Destroys only the GUITexture component; the GameObject and this script stay alive, so
        // the coroutine goes on. ChangeFrame would fail after this point, which is why it is the
        // last image step.
        Object.Destroy(guiTexture);
        yield return new WaitForSeconds(4);
        // The good endings are the only path here that leads to the Credits scene.
        Application.LoadLevel("Credits");
    }

    /// <summary>
    /// English good ending. It uses the same frame order and exit as the Japanese one, and
    /// playerName is spliced into several captions. Scene2 appears at 33 s, after three captions.
    /// </summary>
    public virtual System.Collections.IEnumerator GoodEndingEN()
    {
        isGoodEnding = true;
        yield return new WaitForSeconds(3);
        Menus.CreditsSay(new string[]{"The tick tock of the clock continued its march,", "without stopping, "});
        yield return new WaitForSeconds(8);
        Menus.CreditsSay(new string[]{"at a relentless pace that showed the inexorable power of time ", "on the face of the people."});
        yield return new WaitForSeconds(8);
        Menus.CreditsSay(new string[]{"Many events happened and " + playerName + " family savings decreased", "paying the expensive hospital fees", "until it became untenable,"});
        yield return new WaitForSeconds(11);
        ChangeFrame("Scene2");
        Menus.CreditsSay(new string[]{"..." + playerName + " continued stuck in his world of darkness,", "suffering the torment of the parallel life he had,"});
        yield return new WaitForSeconds(10);
        Menus.CreditsSay(new string[]{"while in our present his body lay inert,", " to the stimuli that continually tried to reanimate him,", " keeping alive the hope of waking him up,"});
        yield return new WaitForSeconds(11);
        Menus.CreditsSay(new string[]{"only the medical equipment kept him tied to life, however,", "when his brain stopped showing activity, and with all family’s savings depleted,", "the doctors recommended disconnecting him, ending his suffering..."});
        yield return new WaitForSeconds(16);
        Menus.CreditsSay(new string[]{"A heartbreaking cry full of distress came from the deepest", "of his mother’s entrails,"});
        yield return new WaitForSeconds(8);
        ChangeFrame("Scene3");
        Menus.CreditsSay(new string[]{"a cry so deep that it transcended the barriers of dimensions, reaching " + playerName, "miraculously, in the last second,", "before disconnecting the machines that kept him tied to this world,"});
        yield return new WaitForSeconds(14);
        Menus.CreditsSay(new string[]{ playerName + " reacted, and with a weak impulse from his brain", "followed by a faint and sloppy movement of his fingers,"});
        yield return new WaitForSeconds(9);
        ChangeFrame("Scene4");
        Menus.CreditsSay(new string[]{"his tired mother noticed and told the doctors,", "and they could finally wake him up."});
        yield return new WaitForSeconds(8);
        ChangeFrame("Scene5");
        Menus.CreditsSay(new string[]{"His mind came back hollow and lost,", "he couldn’t recognize or remember anything, "});
        yield return new WaitForSeconds(9);
        ChangeFrame("Scene6");
        Menus.CreditsSay(new string[]{"many blurry and painful images came to his mind,", "however, there was no relation with the present, "});
        yield return new WaitForSeconds(9);
        Menus.CreditsSay(new string[]{"no familiar faces, there were no friends or relatives,... "});
        yield return new WaitForSeconds(7);
        ChangeFrame("Scene7");
        // The pause lets Scene7 show on its own before its caption appears.
        yield return new WaitForSeconds(3);
        Menus.CreditsSay(new string[]{"Only the deep and emaciated face of his mother woke on him", "an unexplainable joy and confidence, helping him on his new beginning,... "});
        yield return new WaitForSeconds(13);
        ChangeFrame("Scene8");
        Menus.CreditsSay(new string[]{"...on his awakening to a world full of light and,", "a world where " + playerName + " knew, he would have to start again."});
        yield return new WaitForSeconds(13);
        Menus.CreditsSay(new string[]{"Thanks for playing!"});
        yield return new WaitForSeconds(3);
        StartCoroutine(Msc.Fade(4, true));
        MapMusic.Atenuar();
        yield return new WaitForSeconds(4);
        // Only the component is removed, leaving the object for the remaining wait and the scene
        // load.
        Object.Destroy(guiTexture);
        yield return new WaitForSeconds(4);
        Application.LoadLevel("Credits");
    }
}
