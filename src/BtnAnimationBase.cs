/*
 * Wires the object's own Button to a short press tween and runs the SetAction callback once the
 * sequence completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂在按钮上: 点击时播放按下动画, 动画结束执行 SetAction 给的回调.
/// NONE: 按下缩放; STATIC: 按钮不动(换图的按钮), 同样时间后执行回调.
/// </summary>
public class BtnAnimationBase : MonoBehaviour
{
	private BtnType btnType = BtnType.NONE;

	private TweenCallback action;

	private void Awake()
	{
		Button button = GetComponent<Button>();
		if (button != null)
		{
			button.onClick.AddListener(OnClick);
		}
	}

	public void SetType(BtnType type)
	{
		btnType = type;
	}

	public void SetAction(TweenCallback callback)
	{
		action = callback;
	}

	private void OnClick()
	{
		float half = DataManager.btnAnimationTime / 2f;
		Sequence press = DOTween.Sequence();
		if (btnType == BtnType.NONE)
		{
			press.Append(transform.DOScale(0.9f, half));
			press.Append(transform.DOScale(1f, half));
		}
		else
		{
			// Tweens to the current scale, so nothing moves, but the callback still waits the full
			// btnAnimationTime.
			press.Append(transform.DOScale(transform.localScale, half * 2f));
		}
		press.OnComplete(() =>
		{
			if (action != null)
			{
				action();
			}
		});
	}
}
