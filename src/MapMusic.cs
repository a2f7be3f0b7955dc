/*
 * Keeps one static reference to the music object and changes its AudioSource volume through
 * coroutines started with SendMessage. Start fades the map music in, Atenuar fades it out, and
 * Persecution switches to a tension clip after three seconds and fades it up. The static methods
 * need some Start to have run first, because musicObj is set only there. Each fade step is 0.01
 * per fixed update.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class MapMusic : MonoBehaviour
{
    public float mapMusicVolume;
    [System.NonSerialized]
    public static GameObject musicObj;

    public virtual void Start()
    {
        musicObj = gameObject;
        musicObj.SendMessage("FixC", null);
    }

    public static void Atenuar()
    {
        musicObj.SendMessage("Fix", null);
    }

    public static void Persecution()
    {
        musicObj.SendMessage("FixB", null);
    }

    public virtual IEnumerator FixB()
    {
        yield return new WaitForSeconds(3);
        musicObj.audio.clip = (AudioClip)Resources.Load("sounds/M-Tension", typeof(AudioClip));
        musicObj.audio.Play();
        while (true)
        {
            yield return new WaitForFixedUpdate();
            // From volume 0 this climb takes about 95 fixed updates to pass 0.95.
            if (musicObj.audio.volume < 0.95f)
            {
                musicObj.audio.volume = musicObj.audio.volume + 0.01f;
            }
            else
            {
                break;
            }
        }
    }

    public virtual IEnumerator FixC()
    {
        // The volume starts at 0 so the clip fades in up to the mapMusicVolume set in the
        // inspector.
        musicObj.audio.volume = 0f;
        audio.Play();
        while (true)
        {
            yield return new WaitForFixedUpdate();
            if (musicObj.audio.volume < mapMusicVolume)
            {
                musicObj.audio.volume = musicObj.audio.volume + 0.01f;
            }
            else
            {
                break;
            }
        }
    }

    public virtual IEnumerator Fix()
    {
        Debug.Log("Empezo a atenuar");
        while (true)
        {
            yield return new WaitForFixedUpdate();
            // From full volume the fade-out takes about 100 fixed updates.
            if (musicObj.audio.volume > 0)
            {
                musicObj.audio.volume = musicObj.audio.volume - 0.01f;
            }
            else
            {
                break;
            }
        }
        Debug.Log("Termino de atenuar");
    }
}
