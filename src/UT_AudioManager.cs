/*
 * Lazily created singleton that records audio state: the current BGM name and whether it plays, a
 * BGM volume clamped to 0–1, a sound volume, and the name of the last sound requested.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：UT_AudioManager
 * 功能说明：背景音乐与音效
//-------------------------------------------*/
public class UT_AudioManager
{
    public enum AudioChannelType
    {
        ACT_DEFAULT,
    }

    private static UT_AudioManager instance;
    public static UT_AudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UT_AudioManager();
            }
            return instance;
        }
    }

    private float _BgmVolume = 1f;

    public float m_SoundVolume = 1f;

    public string m_CurrentBgm = string.Empty;

    public bool m_IsBgmPlaying = false;

    public string m_LastSound = string.Empty;

    public void StopAll()
    {
        m_IsBgmPlaying = false;
        m_LastSound = string.Empty;
    }

    public void PlayBGM(string bgmName)
    {
        m_CurrentBgm = bgmName;
        m_IsBgmPlaying = true;
    }

    /// <summary>
    /// Only the playing flag changes; m_CurrentBgm keeps its name.
    /// </summary>
    public void PauseCurrentBgm()
    {
        m_IsBgmPlaying = false;
    }

    public void Play(AudioChannelType channelType, string soundName, float volume = 1f)
    {
        // A sound is recorded only when the combined volume is above 0: with m_SoundVolume at 0,
        // every request is ignored.
        if (m_SoundVolume * volume > 0f)
        {
            m_LastSound = soundName;
        }
    }

    public void SetBgmVolume(float volume)
    {
        // 1.5 becomes 1 and −0.2 becomes 0.
        _BgmVolume = Mathf.Clamp01(volume);
    }

    public float GetBgmVolume()
    {
        return _BgmVolume;
    }
}
