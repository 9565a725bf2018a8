using UnityEngine;

/// <summary>
/// Background music and effects through one AudioSource: the music is its looping clip, effects
/// are one-shots over it. Silent while DEF.SETTING_SOUND is 1. The host GameObject is created
/// lazily on first use, like MyAndroidPlugin.
/// </summary>
public class MySound : MonoBehaviour
{
    public enum BGM
    {
        INTRO,
        INFOMATION,
        FIELD
    }

    private static MySound _instance;
    private AudioSource m_Source;

    public static MySound GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("MySound").AddComponent<MySound>();
            _instance.Init();
        }

        return _instance;
    }

    void Init()
    {
        m_Source = gameObject.AddComponent<AudioSource>();
        m_Source.loop = true;
    }

    /// <summary>
    /// The music already playing is not started again.
    /// </summary>
    public void PlayBGM(BGM nBGM)
    {
        if (DEF.SETTING_SOUND == 1) return;

        AudioClip tClip = Resources.Load<AudioClip>("Sound/bgm_" + nBGM.ToString().ToLower());
        if (tClip == null) return;
        if (m_Source.isPlaying && m_Source.clip != null && m_Source.clip.name == tClip.name) return;

        m_Source.clip = tClip;
        m_Source.Play();
    }

    public void StopBGM()
    {
        m_Source.Stop();
    }

    public void Play(string nName)
    {
        if (DEF.SETTING_SOUND == 1) return;

        AudioClip tClip = Resources.Load<AudioClip>("Sound/" + nName);
        if (tClip != null) m_Source.PlayOneShot(tClip);
    }
}
