using UnityEngine;

/// <summary>
/// Sits on the "SoundHandler" object beside its AudioSource. PlaySound plays the clip named by the
/// caller, unless sound is off: the "SetSound" pref is 0 or the settings toggles have disabled the
/// AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioClip UserEnterSound, ChipEnterSound, GameStartSound, CardDistributeSound, TimerSound,
        ChipWinnerSound, WinSound, MadeHandRankSound, MyTurnSound, ButtonSound;

    void OnEnable()
    {
        Instance = this;
    }

    public void PlaySound(string soundName)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("SetSound", 1) == 0 || source == null || !source.enabled)
        {
            return;
        }
        AudioClip[] clips = { UserEnterSound, ChipEnterSound, GameStartSound, CardDistributeSound, TimerSound,
            ChipWinnerSound, WinSound, MadeHandRankSound, MyTurnSound, ButtonSound };
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] != null && clips[i].name == soundName)
            {
                Debug.Log("PlaySound : " + soundName);
                source.PlayOneShot(clips[i]);
                return;
            }
        }
        Debug.Log("Sound not found : " + soundName);
    }
}
