/*
 * Plays background music through one persistent AudioSource, choosing clips from MusicClips by
 * fixed index. BGLogin uses 7, BG_menu 1, BG_play 6 and then 0 or 5, wolf levels 3, BG_Win_play 2,
 * and BG_Lose 4. The mute state is loaded from and saved to DataManager. Each scene method swaps
 * the clip and the loop flag, and most of them also set DataManager.bChange_BG_Music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MusicController : MonoBehaviour
{

    /// <summary>
    /// One instance lives across scene loads; any later copies destroy themselves.
    /// </summary>
    public static MusicController Music = null;

    public AudioClip[] MusicClips;
    public AudioSource audiosource;
    /// <summary>
    /// The level track index, chosen in _IEBG_play (0 or 5) and reused by ReturnLevelMusic.
    /// </summary>
    public static int LevelNowMusicIndex;
    void Awake()
    {
        if (Music == null)
        {
            DontDestroyOnLoad(gameObject);
            Music = this;
        }
        else if (Music != this)
        {
            // Destroy only takes effect at the end of the frame, so the duplicate returns here
            // instead of running Init_Music and BGLogin below.
            Destroy(gameObject);
            return;
        }

        Init_Music();
        Debug.Log("MusicController Awake");
        BGLogin();
    }

    public void MusicON()
    {
        Singleton<DataManager>.Instance.MusicSwitch = true;
        audiosource.mute = false;
        // Saves the music switch together with the current sound switch.
        Singleton<DataManager>.Instance.SaveSoundSetting(Singleton<DataManager>.Instance.MusicSwitch, Singleton<DataManager>.Instance.SoundSwitch);
    }

    public void MusicOFF()
    {
        Singleton<DataManager>.Instance.MusicSwitch = false;
        audiosource.mute = true;
        Singleton<DataManager>.Instance.SaveSoundSetting(Singleton<DataManager>.Instance.MusicSwitch, Singleton<DataManager>.Instance.SoundSwitch);
    }
    /// <summary>
    /// Loading场景禁止播放声音
    /// </summary>
    public void LoadingOFF()
    {
        // Mutes without touching DataManager, so the saved setting stays as it was; MusicON or
        // Init_Music unmute again.
        audiosource.mute = true;
    }
    public void Init_Music()
    {
        Singleton<DataManager>.Instance.loadSoundSetting();
        // MusicON and MusicOFF save the setting that was just loaded back again.
        if (Singleton<DataManager>.Instance.MusicSwitch == false)
        {
            MusicOFF();
        }
        else
        {
            MusicON();
        }
    }
    public void BG_menu()
    {
        // Only a null array is caught here; MusicClips needs at least eight entries because index
        // 7 is used.
        if (MusicClips == null)
            return;
        audiosource.clip = MusicClips[1];
        audiosource.Play();
        audiosource.loop = true;
    }
    public void BGLogin()
    {
        if (MusicClips == null)
            return;
        audiosource.clip = MusicClips[7];
        audiosource.Play();
        audiosource.loop = true;
    }

    public void ReturnLevelMusic()
    {
        Debug.Log("MusicController ReturnLevelMusic");

        if (MusicClips != null)
        {
            // Wolf levels always use clip 3, whatever LevelNowMusicIndex holds.
            if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
            {
                audiosource.clip = MusicClips[3];

            }
            else {
                audiosource.clip = MusicClips[LevelNowMusicIndex];
            }

            audiosource.Play();
            audiosource.loop = true;
        }

    }
    public void BG_play()
    {
        if (MusicClips == null)
            return;
        Debug.Log("MusicController BG_play");
        // The intro plays once, and _IEBG_play replaces it with a looping level track 2.8 seconds
        // later, unless another clip has been set by then.
        audiosource.clip = MusicClips[6];
        audiosource.Play();
        audiosource.loop = false;
        DataManager.bChange_BG_Music = true;
        StartCoroutine(_IEBG_play());
    }
    public IEnumerator _IEBG_play()
    {
        yield return new WaitForSeconds(2.8f);
        if (MusicClips != null)
        {
            // Random.Range with int arguments returns 0 to 99, so irad <= 50 picks clip 0 in 51 of
            // 100 cases and clip 5 in the other 49.
            if (audiosource.clip != MusicClips[6])
                yield break;
            int irad = Random.Range(0, 100);

            if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
            {
                // Wolf levels leave LevelNowMusicIndex unchanged.
                audiosource.clip = MusicClips[3];

            }
            else
            if (irad <= 50)
            {
                LevelNowMusicIndex = 0;
                audiosource.clip = MusicClips[0];
            }
            else
            {
                LevelNowMusicIndex = 5;
                audiosource.clip = MusicClips[5];
            }
           

            audiosource.Play();
            audiosource.loop = true;
        }
    }
    public void BG_Win_play()
    {
        if (MusicClips == null)
            return;
        audiosource.clip = MusicClips[2];
        audiosource.Play();
        audiosource.loop = true;
        DataManager.bChange_BG_Music = true;
    }
    public void BG_Boss_for_wolf()
    {
        if (MusicClips == null)
            return;
        audiosource.clip = MusicClips[3];
        audiosource.Play();
        audiosource.loop = true;
        DataManager.bChange_BG_Music = true;
    }
    public void BG_Lose(){
        if (MusicClips == null)
            return;
        audiosource.clip = MusicClips[4];
        audiosource.Play();
        audiosource.loop = false;
        DataManager.bChange_BG_Music = true;
    }
    public void BG_Stop()
    {
        if (MusicClips == null)
            return;
        // Loads clip 4 without playing it, so a later Play would start that clip.
        audiosource.clip = MusicClips[4];
        audiosource.Stop();
        audiosource.loop = false;
        DataManager.bChange_BG_Music = true;
    }

   
}
