/*
 * Plays the game's sound effects by clip name through one persistent AudioSource, the way
 * MusicController plays the music. Clips are loaded from Resources/Sound by name and kept. The
 * on/off state is DataManager.SoundSwitch, saved as "SoundSwitch" (0 on, 1 off) together with the
 * music switch. iSonudLv is the combo level of the current move: PassLevel sets it back to 1, and
 * each pass that removes pieces plays the next step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundController : MonoBehaviour
{
	public static SoundController Sound = null;

	public AudioSource audiosource;

	/// <summary>
	/// 连消等级
	/// </summary>
	public static int iSonudLv = 1;

	/// <summary>
	/// Highest combo step that has its own clip (combo_1 .. combo_8).
	/// </summary>
	private const int iSonudLvMax = 8;

	private Dictionary<string, AudioClip> dClips = new Dictionary<string, AudioClip>();
	/// <summary>
	/// Time.time at which each clip last started, for play's minimum interval.
	/// </summary>
	private Dictionary<string, float> dLastPlay = new Dictionary<string, float>();

	void Awake()
	{
		if (Sound == null)
		{
			DontDestroyOnLoad(gameObject);
			Sound = this;
		}
		else if (Sound != this)
		{
			Destroy(gameObject);
			return;
		}
		Init_Sound();
	}

	public void SoundON()
	{
		Singleton<DataManager>.Instance.SoundSwitch = true;
		audiosource.mute = false;
		Singleton<DataManager>.Instance.SaveSoundSetting(Singleton<DataManager>.Instance.MusicSwitch, Singleton<DataManager>.Instance.SoundSwitch);
	}

	public void SoundOFF()
	{
		Singleton<DataManager>.Instance.SoundSwitch = false;
		audiosource.mute = true;
		Singleton<DataManager>.Instance.SaveSoundSetting(Singleton<DataManager>.Instance.MusicSwitch, Singleton<DataManager>.Instance.SoundSwitch);
	}

	/// <summary>
	/// Loading场景禁止播放声音: mutes without touching the saved setting; Init_Sound undoes it.
	/// </summary>
	public void LoadingOFF()
	{
		audiosource.mute = true;
	}

	public void Init_Sound()
	{
		Singleton<DataManager>.Instance.loadSoundSetting();
		if (Singleton<DataManager>.Instance.SoundSwitch == false)
		{
			SoundOFF();
		}
		else
		{
			SoundON();
		}
	}

	AudioClip GetClip(string clip)
	{
		AudioClip c;
		if (!dClips.TryGetValue(clip, out c))
		{
			c = (AudioClip)Resources.Load("Sound/" + clip, typeof(AudioClip));
			dClips[clip] = c;
		}
		return c;
	}

	/// <summary>
	/// 立即播放: nothing while sound is off or muted, or for an empty name.
	/// </summary>
	public void playNow(string clip)
	{
		if (string.IsNullOrEmpty(clip) || !Singleton<DataManager>.Instance.SoundSwitch || audiosource.mute)
		{
			return;
		}
		AudioClip c = GetClip(clip);
		if (c == null)
		{
			return;
		}
		audiosource.clip = c;
		audiosource.Play();
		dLastPlay[clip] = Time.time;
	}

	/// <summary>
	/// 播放, but not again within ms milliseconds of the same clip's last start.
	/// </summary>
	public void play(string clip, int ms)
	{
		float last;
		if (dLastPlay.TryGetValue(clip, out last) && Time.time - last < ms / 1000f)
		{
			return;
		}
		playNow(clip);
	}

	public IEnumerator DelayedPlay(string clip, float delay)
	{
		yield return new WaitForSeconds(delay);
		playNow(clip);
	}

	public void Delayed_Play(string clip, float delay)
	{
		StartCoroutine(DelayedPlay(clip, delay));
	}

	/// <summary>
	/// 消除音效: a pass that removed pieces plays the current combo step and raises it.
	/// </summary>
	public void playRemove(bool bRemove)
	{
		if (!bRemove)
		{
			return;
		}
		play("combo_" + Mathf.Min(iSonudLv, iSonudLvMax), 100);
		iSonudLv++;
	}

	/// <summary>
	/// 连消加倍: a growth step after a removal plays the combo step reached again.
	/// </summary>
	public void PlayDoubleSonudLv()
	{
		if (iSonudLv > 1)
		{
			play("combo_" + Mathf.Min(iSonudLv - 1, iSonudLvMax), 100);
		}
	}
}
