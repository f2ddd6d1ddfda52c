/*
 * Runs the loading-screen overlay. It toggles the children named "Loading_img" and "LOADINGTEXT",
 * picks a new tip picture and its localized caption on each show or hide, and turns music and
 * sound off while loading. A flagged instance keeps itself across scene loads as the static action
 * and removes later copies. On hide, the background track is chosen from
 * DataManager.ChangeSceneType before music and sound are re-initialised.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LoadingSceneUI : BaseUI
{
	public Text DebugText;

	public Text LOADINGTEXT;

	public Text LOADINGTEXT_X;

	public GameObject explain_ImgObj;

	public static LoadingSceneUI action;

	public bool isForEver;

	public Sprite[] LLoadingImg;

	private int iLastR;

	private string logStr = string.Empty;

	private void Awake()
	{
		// A persistent instance claims the static slot and survives scene loads. A second
		// persistent copy destroys itself, but Destroy takes effect only at the end of the frame,
		// so the child lookups below still run on it.
		if (this.isForEver)
		{
			if (LoadingSceneUI.action == null)
			{
				UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
				LoadingSceneUI.action = this;
			}
			else if (LoadingSceneUI.action != this)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		base.gameObject.transform.FindChild("Loading_img").gameObject.SetActive(false);
		base.gameObject.transform.FindChild("LOADINGTEXT").gameObject.SetActive(false);
	}

	public void Wlog(string slog)
	{
		this.logStr = this.logStr + "\r\n" + slog;
	}

	public override EnumUIType GetUIType()
	{
		return EnumUIType.LoadingSceneUI;
	}

	private void Start()
	{
		// Unity objects compare false once destroyed, so a destroyed holder lets this instance
		// take over. When Awake already claimed the slot, action is this and the method returns
		// before any picture is picked.
		if (LoadingSceneUI.action)
		{
			return;
		}
		LoadingSceneUI.action = this;
		this.RandImg();
		if (MusicController.Music)
		{
			MusicController.Music.LoadingOFF();
		}
		if (SoundController.Sound)
		{
			SoundController.Sound.LoadingOFF();
		}
	}

	public void ShowLoadingSceneUI()
	{
		this.RandImg();
		base.gameObject.transform.FindChild("Loading_img").gameObject.SetActive(true);
		base.gameObject.transform.FindChild("LOADINGTEXT").gameObject.SetActive(true);
		if (MusicController.Music)
		{
			MusicController.Music.LoadingOFF();
		}
		if (SoundController.Sound)
		{
			SoundController.Sound.LoadingOFF();
		}
	}

	public void HideLoadingSceneUI()
	{
		// Rerolls while hiding so the next show already has a different picture.
		this.RandImg();
		base.gameObject.transform.FindChild("Loading_img").gameObject.SetActive(false);
		base.gameObject.transform.FindChild("LOADINGTEXT").gameObject.SetActive(false);
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
		{
			if (MusicController.Music)
			{
				MusicController.Music.BG_play();
			}
		}
		else if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LevelScene)
		{
			if (MusicController.Music)
			{
				MusicController.Music.BG_menu();
			}
		}
		else if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.MainScene)
		{
			if (MusicController.Music)
			{
				MusicController.Music.BGLogin();
			}
		}
		if (MusicController.Music)
		{
			MusicController.Music.Init_Music();
		}
		if (SoundController.Sound)
		{
			SoundController.Sound.Init_Sound();
		}
	}

	public void RandImg()
	{
		Singleton<DataManager>.Instance.SetLanguageFont(this.LOADINGTEXT, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[0], 0f, "LOADINGTEXT", "Public");
		// Integer Range excludes the upper bound, so num is 0 to 4 and LLoadingImg needs at least
		// five sprites. The loop rerolls until the pick differs from the last one; because iLastR
		// starts at 0, the first pick is 1 to 4.
		int num = UnityEngine.Random.Range(0, 5);
		while (this.iLastR == num)
		{
			num = UnityEngine.Random.Range(0, 5);
		}
		this.iLastR = num;
		DataManager.LoadingSceneImageIndex = num;
		this.explain_ImgObj.gameObject.GetComponent<Image>().sprite = this.LLoadingImg[num];
		// Caption keys are 1-based: picture index 2 uses "LOADINGTEXT3".
		Singleton<DataManager>.Instance.SetLanguageFont(this.LOADINGTEXT_X, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0.16f, "LOADINGTEXT" + (num + 1), "Public");
	}

	private void Update()
	{
	}
}
