/*
 * Plays the tweened UI and board effects the game asks for, from one lazily created component that
 * also runs their coroutines. Scale and alpha animations go back to the first value each
 * GameObject or Image had, which two caches keep, so a repeated pop or fade ends at that value and
 * not at a half-tweened one. Timed follow-ups wait with WaitForSeconds for the tween's length.
 * They then update DataManager.bClick, LevelSceneUI.Opening or the scene objects LevelSceneUI,
 * CandyShuffleParent and PassLevel, and they check each scene object before using it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面动画: 按钮按下/出现, 奖励弹出(ShowProp), 技能黑底, 洗牌, 收集飞行, 金币/体力飞行, 胜利星星.
/// 第一次用到时在当前场景里生成(跟场景一起销毁, flyCount 等状态不会带到下一关).
/// </summary>
public class BaseUIAnimation : MonoBehaviour
{
	private static BaseUIAnimation _action;

	/// <summary>
	/// Unity's null check also reports a destroyed instance, so the first read after a scene change
	/// builds a fresh component on a new root GameObject.
	/// </summary>
	public static BaseUIAnimation action
	{
		get
		{
			if (_action == null)
			{
				_action = new GameObject("BaseUIAnimation").AddComponent<BaseUIAnimation>();
			}
			return _action;
		}
	}

	/// <summary>
	/// 正在飞的收集动画个数.
	/// </summary>
	public int flyCount = 0;

	/// <summary>
	/// Holds the first-seen localScale of each GameObject. Entries are never removed, so they last
	/// as long as this component.
	/// </summary>
	private Dictionary<GameObject, Vector3> baseScale = new Dictionary<GameObject, Vector3>();

	private Dictionary<Image, float> baseAlpha = new Dictionary<Image, float>();

	private void OnDestroy()
	{
		// 按钮动画中途切场景时, 不让按钮一直锁住
		DataManager.bClick = true;
	}

	private Vector3 BaseScale(GameObject go)
	{
		if (!baseScale.ContainsKey(go))
		{
			// The value is recorded only on first sight, so it must be read before any tween has
			// changed the scale.
			baseScale[go] = go.transform.localScale;
		}
		return baseScale[go];
	}

	private float BaseAlpha(Image img)
	{
		if (!baseAlpha.ContainsKey(img))
		{
			baseAlpha[img] = img.color.a;
		}
		return baseAlpha[img];
	}

	/// <summary>
	/// Starts from fully transparent and fades to the cached alpha in 0.2 s. The first call records
	/// whatever alpha the Image has at that moment.
	/// </summary>
	private void FadeIn(GameObject go)
	{
		Image img = go.GetComponent<Image>();
		if (img == null)
		{
			return;
		}
		float alpha = BaseAlpha(img);
		Color color = img.color;
		color.a = 0f;
		img.color = color;
		img.DOFade(alpha, 0.2f);
	}

	private void FadeOut(GameObject go)
	{
		Image img = go.GetComponent<Image>();
		if (img == null)
		{
			return;
		}
		// 记下原来的透明度, FadeIn 时恢复
		BaseAlpha(img);
		img.DOFade(0f, 0.2f);
	}

	/// <summary>
	/// Snaps to zero, then after delay grows to the cached scale. Ease.OutBack overshoots a little
	/// before it settles.
	/// </summary>
	private void PopIn(GameObject go, float time, float delay = 0f)
	{
		Vector3 scale = BaseScale(go);
		go.transform.localScale = Vector3.zero;
		go.transform.DOScale(scale, time).SetDelay(delay).SetEase(Ease.OutBack);
	}

	#region 按钮
	/// <summary>
	/// 按下动画; btnAnimationTime 内 DataManager.bClick 为 false, 挡住连点.
	/// </summary>
	public void ClickButton(GameObject go)
	{
		// Clicks stay blocked for the whole btnAnimationTime. If that is 0.2, the press shrinks to
		// 90% in 0.1 s, returns in 0.1 s, and bClick comes back at 0.2 s.
		DataManager.bClick = false;
		Vector3 scale = BaseScale(go);
		float half = DataManager.btnAnimationTime / 2f;
		Sequence press = DOTween.Sequence();
		press.Append(go.transform.DOScale(scale * 0.9f, half));
		press.Append(go.transform.DOScale(scale, half));
		// The coroutine runs on this component, so if a scene change cuts it off, only OnDestroy
		// turns bClick back on.
		StartCoroutine(IEClickOver());
	}

	private IEnumerator IEClickOver()
	{
		yield return new WaitForSeconds(DataManager.btnAnimationTime);
		DataManager.bClick = true;
	}

	/// <summary>
	/// Grows from zero to the cached scale. Big buttons overshoot to 1.2x in 0.25 s and settle in
	/// 0.15 s, 0.4 s in all, while others take 0.3 s.
	/// </summary>
	public void CreateButton(GameObject go, bool isBig = false)
	{
		Vector3 scale = BaseScale(go);
		go.transform.localScale = Vector3.zero;
		Sequence show = DOTween.Sequence();
		if (isBig)
		{
			show.Append(go.transform.DOScale(scale * 1.2f, 0.25f));
			show.Append(go.transform.DOScale(scale, 0.15f));
		}
		else
		{
			show.Append(go.transform.DOScale(scale, 0.3f));
		}
	}

	public void LevelOpenBtn(GameObject extend, GameObject btn1, GameObject btn2, GameObject btn3, GameObject btn4, GameObject btn5)
	{
		extend.SetActive(true);
		GameObject[] btns = { btn1, btn2, btn3, btn4, btn5 };
		for (int i = 0; i < btns.Length; i++)
		{
			btns[i].SetActive(true);
			// Each button starts 0.05 s after the one before it. The fifth starts at 0.2 s and
			// ends at 0.35 s, before the 0.4 s wait clears Opening.
			PopIn(btns[i], 0.15f, 0.05f * i);
		}
		StartCoroutine(IELevelBtnOver(extend, true, 0.4f));
	}

	public void LevelHideBtn(GameObject extend, GameObject btn1, GameObject btn2, GameObject btn3, GameObject btn4, GameObject btn5)
	{
		GameObject[] btns = { btn1, btn2, btn3, btn4, btn5 };
		for (int i = 0; i < btns.Length; i++)
		{
			// Hides in reverse order, btn5 first. btn1 starts at 0.2 s and reaches zero at 0.35 s,
			// before extend is turned off at 0.4 s. Scales stay at zero until a later PopIn
			// restores the cached value.
			btns[i].transform.DOScale(0f, 0.15f).SetDelay(0.05f * (btns.Length - 1 - i));
		}
		StartCoroutine(IELevelBtnOver(extend, false, 0.4f));
	}

	private IEnumerator IELevelBtnOver(GameObject extend, bool open, float time)
	{
		yield return new WaitForSeconds(time);
		// extend may have been destroyed during the wait. Opening is cleared whether the buttons
		// opened or closed.
		if (!open && extend)
		{
			extend.SetActive(false);
		}
		LevelSceneUI.Opening = false;
	}
	#endregion

	#region 奖励
	/// <summary>
	/// "获得"弹窗: 每个奖励一个图标和数量, 1.5 秒后消失. 只显示, 奖励由调用方发放.
	/// </summary>
	public void ShowProp(List<int> propIDs, List<int> propCounts, GameObject parent = null)
	{
		GameObject popup = new GameObject("ShowProp");
		popup.transform.SetParent(parent != null ? parent.transform : transform, false);
		for (int i = 0; i < propIDs.Count; i++)
		{
			GameObject prop = new GameObject("Prop" + i);
			prop.transform.SetParent(popup.transform, false);
			// Centres the row on the popup: three rewards sit at -180, 0 and 180, two at -90 and
			// 90. propCounts needs at least as many entries as propIDs.
			prop.transform.localPosition = new Vector3((i - (propIDs.Count - 1) / 2f) * 180f, 0f, 0f);
			prop.AddComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + propIDs[i], 284, 200);
			GameObject count = new GameObject("Count");
			count.transform.SetParent(prop.transform, false);
			count.AddComponent<Text>().text = "x" + propCounts[i];
		}
		PopIn(popup, 0.3f);
		// The popup is removed 1.5 s after creation, 1.2 s after its 0.3 s pop-in ends.
		Destroy(popup, 1.5f);
	}

	/// <summary>
	/// 关卡界面的开始: 关掉 PlayUI, 进游戏场景.
	/// </summary>
	public void ClosePlayUI(GameObject go)
	{
		if (PlayUI.action)
		{
			PlayUI.action.CloseUI();
		}
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
	}

	public void StarAnimation(Image star)
	{
		PopIn(star.gameObject, 0.18f);
	}

	/// <summary>
	/// 胜利界面: 在 parStar 下按得到的星数依次弹出星星(原来的三颗由调用方隐藏).
	/// </summary>
	public void StartAnimation_WinUI(GameObject go, int iStar, GameObject parStar, GameObject[] stars)
	{
		// Both bounds apply: iStar 5 with three templates pops three stars, and iStar 0 pops none.
		// With iStar 2, star 0 pops at 0 s and star 1 at 0.3 s, each over 0.3 s.
		for (int i = 0; i < iStar && i < stars.Length; i++)
		{
			GameObject star = Instantiate(stars[i]);
			star.transform.SetParent(parStar.transform, false);
			star.transform.localPosition = stars[i].transform.localPosition;
			star.SetActive(true);
			PopIn(star, 0.3f, 0.3f * i);
		}
	}

	public void GoldAnimation(GameObject go, Vector3 target, int iPercentage)
	{
		StartCoroutine(IEFlyIcon(go, target, iPercentage, true));
	}

	public void LiveAnimation(GameObject go, Vector3 target, int iPercentage)
	{
		StartCoroutine(IEFlyIcon(go, target, iPercentage, false));
	}

	/// <summary>
	/// The wait matches the 0.6 s move, so the icon is removed and the gold or lives display
	/// refreshed as it arrives. iPercentage is passed on only for gold.
	/// </summary>
	private IEnumerator IEFlyIcon(GameObject go, Vector3 target, int iPercentage, bool isGold)
	{
		float time = 0.6f;
		go.transform.DOLocalMove(target, time).SetEase(Ease.InSine);
		yield return new WaitForSeconds(time);
		if (go)
		{
			Destroy(go);
		}
		if (LevelSceneUI.action)
		{
			if (isGold)
			{
				LevelSceneUI.action.IEUpdateGold(iPercentage);
			}
			else
			{
				LevelSceneUI.action.LoadLove();
			}
		}
	}
	#endregion

	#region 技能
	public void OpenSkillIcon(GameObject go)
	{
		PopIn(go, 0.3f);
	}

	public void CloseSkillIcon(GameObject go)
	{
		// When the shrink ends, the scale jumps back to the cached value, so the object is not
		// left at zero.
		go.transform.DOScale(0f, 0.2f).OnComplete(() => go.transform.localScale = BaseScale(go));
	}

	/// <summary>
	/// The three Open and three Close background methods differ only in name. Each one fades a
	/// single Image.
	/// </summary>
	public void OpenSkillblackBackgroundTop(GameObject go)
	{
		FadeIn(go);
	}

	public void OpenSkillblackBackgroundDown(GameObject go)
	{
		FadeIn(go);
	}

	public void OpenSkillblackBackgroundCenter(GameObject go)
	{
		FadeIn(go);
	}

	public void CloseSkillblackBackgroundbgTop(GameObject go)
	{
		FadeOut(go);
	}

	public void CloseSkillblackBackgroundDown(GameObject go)
	{
		FadeOut(go);
	}

	public void CloseSkillblackBackgroundCenter(GameObject go)
	{
		FadeOut(go);
	}
	#endregion

	#region 棋盘
	/// <summary>
	/// 洗牌: 糖果飞到中间; 自动洗牌时(没有洗牌动画) 到达后设置 CandyShuffleParent.candy_in.
	/// </summary>
	public void CandyShuffle(GameObject go, Vector3 to, float time, int row, int col, bool bauto)
	{
		// row and col are not read. With bauto, candy_in is set time seconds later, when the move
		// ends.
		go.transform.DOLocalMove(to, time).SetEase(Ease.InSine);
		if (bauto)
		{
			StartCoroutine(IECandyIn(time));
		}
	}

	private IEnumerator IECandyIn(float time)
	{
		yield return new WaitForSeconds(time);
		if (CandyShuffleParent.action)
		{
			CandyShuffleParent.action.candy_in = true;
		}
	}

	/// <summary>
	/// 洗牌: 糖果从中间飞回新格子.
	/// </summary>
	public void CandyShuffleOut(GameObject go, Vector3 to, float time, int row, int col, bool bauto)
	{
		go.transform.DOLocalMove(to, time).SetEase(Ease.OutSine);
	}

	/// <summary>
	/// Cake and ice gathers share IEGather and differ only in pulse length, 0.4 s against 0.3 s.
	/// pos and row are not read.
	/// </summary>
	public void GatherCakeAnimation(GameObject go, Vector3 pos, int row, int col, string key, Sprite_cow sprite_cow, bool flagOut)
	{
		StartCoroutine(IEGather(go, col, key, sprite_cow, flagOut, 0.4f));
	}

	public void GatherIceAnimation(GameObject go, Vector3 pos, int row, int col, string key, Sprite_cow sprite_cow, bool flagOut)
	{
		StartCoroutine(IEGather(go, col, key, sprite_cow, flagOut, 0.3f));
	}

	/// <summary>
	/// 收集: 图标在原地放大一下, 然后飞向收集它的动物(CandyIco.ClearRemoveDotween).
	/// </summary>
	private IEnumerator IEGather(GameObject go, int col, string key, Sprite_cow sprite_cow, bool flagOut, float time)
	{
		// flyCount covers the pulse. It drops just before ClearRemoveDotween raises it again in
		// its first synchronous step, so a continuing flight never reads as zero in between.
		flyCount++;
		// The pulse uses the current scale, not the cache: 1.3x over half of time, then back over
		// the other half.
		Vector3 scale = go.transform.localScale;
		Sequence gather = DOTween.Sequence();
		gather.Append(go.transform.DOScale(scale * 1.3f, time / 2f));
		gather.Append(go.transform.DOScale(scale, time / 2f));
		yield return new WaitForSeconds(time);
		flyCount--;
		// If the icon, the animal or PassLevel is gone after the pulse, no flight starts and the
		// piece is not counted off.
		if (go && sprite_cow && PassLevel.action)
		{
			// Columns right of the visible middle pass bLeft, which bends the arc to the left in
			// ClearRemoveDotween.
			bool bLeft = col > Singleton<LevelManager>.Instance.GribVisibleSize.width / 2;
			Vector3 to = new Vector3(sprite_cow.MyPosTo.x, sprite_cow.MyPosTo.y, -2f);
			CandyIco candyIco = go.GetComponent<CandyIco>();
			// The flight runs on PassLevel rather than on this component, and it needs a CandyIco
			// on go.
			PassLevel.action.StartCoroutine(candyIco.ClearRemoveDotween(bLeft, to, sprite_cow, flagOut, true, key, 0.001f));
		}
	}
	#endregion
}
