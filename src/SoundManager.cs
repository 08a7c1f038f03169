/*
 * Keeps one looping music source and three fixed pools of sound-effect sources (8 short, 6 long, 2
 * other), all created in Awake. Clips are picked by index from arrays set in the inspector. Each
 * play call hands its clip to the first idle source in its pool. SetVolume maps a 0–10 setting
 * onto every source. Awake must have run before any play, stop or volume call, because the sources
 * do not exist until then.
 */
using UnityEngine;

[System.Serializable]
public class SoundVolume
{
    public float BGM = 1;
    public float Voice = 1;
    public float SE = 1;

    public bool bgmMute;
    public bool seMute;

    /// <summary>
    /// Restores every setting to full volume with nothing muted.
    /// </summary>
    public void Init()
    {
        BGM = 1;
        Voice = 1;
        SE = 1;
        bgmMute = false;
        seMute = false;
    }
}

public class SoundManager : MonoBehaviour {
    public static class BGMList { public const int Title_BGM = 1; } // 0はマップのBGM
    protected static SoundManager instance;

    public SoundVolume volume = new SoundVolume();

    AudioSource BGMsource;
    public AudioClip[] BGM;
    AudioSource[] SEsources = new AudioSource[8];
    public AudioClip[] SE;
    AudioSource[] LongSEsources = new AudioSource[6];
    public AudioClip[] LongSE;
    AudioSource[] OtherSEsources = new AudioSource[2];
    public AudioClip[] OtherSE;

    public int nowBGMNumber;

    //インスタンスの取得
    public static SoundManager Instance
    {
        // Finds the first SoundManager in the scene on first access and caches it; if there is
        // none, it logs an error and returns null, and it searches again on the next access.
        get
        {
            if (instance == null)
            {
                instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
                if (instance == null)
                {
                    Debug.LogError("SoundManager Instance Error");
                }
            }
            return instance;
        }
    }

    void Awake()
    {
        //自分以外の同じオブジェクトがあったら削除
        GameObject[] obj = GameObject.FindGameObjectsWithTag("SoundManager");
        // More than one object tagged SoundManager means one already survives from an earlier
        // scene, so this copy is removed and the first one keeps playing across scene loads.
        if (obj.Length > 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }

        //Sourceの初期化
        BGMsource = this.gameObject.AddComponent<AudioSource>();
        // Looping keeps the track repeating until StopBGM or a different PlayBGM call replaces it.
        BGMsource.loop = true;
        // The pool sizes are fixed by the array lengths in the field declarations; each slot
        // becomes its own AudioSource on this object.
        for(int i=0; i<SEsources.Length; i++)
        {
            SEsources[i] = this.gameObject.AddComponent<AudioSource>();
        }

        for (int i = 0; i < LongSEsources.Length; i++)
        {
            LongSEsources[i] = this.gameObject.AddComponent<AudioSource>();
        }

        for (int i = 0; i < OtherSEsources.Length; i++)
        {
            OtherSEsources[i] = this.gameObject.AddComponent<AudioSource>();
        }
    }

    //Volume変更
    public void SetVolume(int bgmVolume, int seVolume)
    {
        //BGM
        if(bgmVolume == 0)
        {
            // Zero mutes the source and leaves its stored volume unchanged; any other value is
            // divided by ten, so 7 gives 0.7.
            BGMsource.mute = true;
        }
        else
        {
            BGMsource.mute = false;
            BGMsource.volume = bgmVolume / 10.0f;
        }

        //SE
        foreach(var source in SEsources)
        {
            // The one SE setting drives all three effect pools in the same way.
            if (seVolume == 0)
            {
                source.mute = true;
            }
            else 
            {
                source.mute = false;
                source.volume = seVolume / 10.0f;
            }
        }
        foreach (var source in LongSEsources)
        {
            if (seVolume == 0)
            {
                source.mute = true;
            }
            else
            {
                source.mute = false;
                source.volume = seVolume / 10.0f;
            }
        }
        foreach (var source in OtherSEsources)
        {
            if (seVolume == 0)
            {
                source.mute = true;
            }
            else
            {
                source.mute = false;
                source.volume = seVolume / 10.0f;
            }
        }
    }

    //BGMの再生
    public void PlayBGM(int index)
    {
        // An index outside the clip array is ignored silently.
        if (0 > index || BGM.Length <= index)
        {
            return;
        }
        else if(BGMsource.clip == BGM[index])
        {
            // Asking for the track that is already loaded returns without restarting it, so the
            // music continues from where it is.
            return;
        }
        BGMsource.Stop();
        BGMsource.clip = BGM[index];
        // This is updated only when the track actually changes; StopBGM leaves it as it was.
        nowBGMNumber = index;
        BGMsource.Play();
    }

    public void StopBGM()
    {
        BGMsource.Stop();
        // Clearing the clip lets a later PlayBGM with the same index start again, which the
        // same-clip check would otherwise skip.
        BGMsource.clip = null;
    }

    //SEの再生
    public void PlaySE(int index)
    {
        if (0 > index || SE.Length <= index)
        {
            return;
        }

        // If all 8 sources are busy, the sound is dropped; sounds that are playing are never cut
        // off.
        foreach (var source in SEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = SE[index];
                source.Play();
                return;
            }
        }
    }

    public void PlayLongSE(int index)
    {
        if (0 > index || LongSE.Length <= index)
        {
            return;
        }

        // The same first-idle rule applies here with 6 sources.
        foreach (var source in LongSEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = LongSE[index];
                source.Play();
                return;
            }
        }
    }

    public void PlayOtherSE(int index)
    {
        if (0 > index || OtherSE.Length <= index)
        {
            return;
        }

        // With only 2 sources, a third overlapping request is dropped.
        foreach (var source in OtherSEsources)
        {
            if (!source.isPlaying)
            {
                source.clip = OtherSE[index];
                source.Play();
                return;
            }
        }
    }

    public void StopSE()
    {
        foreach (var source in SEsources)
        {
            // Stopping affects only this pool; the long and other pools have their own stop
            // methods.
            source.Stop();
            source.clip = null;
        }
    }

    public void StopLongSE()
    {
        foreach (var source in LongSEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    public void StopOtherSE()
    {
        foreach (var source in OtherSEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }
}
