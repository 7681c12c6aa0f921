using UnityEngine;

/// <summary>
/// Music and sound effects. Kept across scene loads; a second copy, made when the garage scene
/// loads again, destroys itself. Nothing plays while the setting is muted.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource bgmSource;
    public AudioSource effectSource;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        bgmSource.loop = true;
        bgmSource.volume = SetManager.Instance.BgmVolume;
        PlayBGM();
    }

    public bool isBGMPlaying
    {
        get { return bgmSource.isPlaying; }
    }

    /// <summary>
    /// The music's volume, saved as the setting's BgmVolume.
    /// </summary>
    public float BGMVolume
    {
        get { return bgmSource.volume; }
        set
        {
            bgmSource.volume = value;
            SetManager.Instance.BgmVolume = value;
        }
    }

    /// <summary>
    /// Plays the clip "Audio/" + name once, as an effect.
    /// </summary>
    public void PlayAudio(string name)
    {
        if (SetManager.Instance.Mute)
        {
            return;
        }
        effectSource.clip = ResManager.Instance.LoadPrefab("Audio/" + name) as AudioClip;
        effectSource.Play();
    }

    /// <summary>
    /// Makes "Audio/" + name the music and starts it looping.
    /// </summary>
    public void PlayBGM(string name)
    {
        bgmSource.clip = ResManager.Instance.LoadPrefab("Audio/" + name) as AudioClip;
        bgmSource.Stop();
        PlayBGM();
    }

    /// <summary>
    /// Starts or stops the current music to follow the mute setting.
    /// </summary>
    public void PlayBGM()
    {
        if (SetManager.Instance.Mute)
        {
            bgmSource.Stop();
        }
        else if (!bgmSource.isPlaying)
        {
            bgmSource.Play();
        }
    }
}
