// Stand-in for LeanTween (global namespace; LTDescr, LeanTweenType, and the DentedPixel namespace that the
// real library declares): moveLocal with its ease and completion callback, advanced each frame by the
// shared hidden tween runner (Time.deltaTime). A tween whose object was destroyed stops silently.
using System;
using UnityEngine;

namespace DentedPixel
{
	internal class LeanDummy
	{
	}
}

public enum LeanTweenType { notUsed, linear, easeInSine, easeOutSine, easeInOutSine }

public class LTDescr : DG.Tweening.IFrameTween
{
	readonly GameObject target;
	readonly Vector3 to;
	readonly float time;
	LeanTweenType easeType = LeanTweenType.linear;
	Action onComplete;
	Vector3 from;
	float passed;
	bool started;

	internal LTDescr(GameObject target, Vector3 to, float time)
	{
		this.target = target;
		this.to = to;
		this.time = time;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	bool DG.Tweening.IFrameTween.Step(float dt)
	{
		if (target == null)
			return false;
		Transform t = target.transform;
		if (!started)
		{
			started = true;
			from = t.localPosition;
		}
		passed += dt;
		float u = time <= 0f || passed >= time ? 1f : passed / time;
		float e = Ease(u);
		t.localPosition = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
		if (u < 1f)
			return true;
		if (onComplete != null)
		{
			try
			{
				onComplete();
			}
			catch (Exception ex)
			{
				Debug.LogError("LeanTween: error inside an onComplete callback: " + ex);
			}
		}
		return false;
	}

	float Ease(float u)
	{
		switch (easeType)
		{
			case LeanTweenType.easeInSine: return 1f - MathF.Cos(u * MathF.PI / 2f);
			case LeanTweenType.easeOutSine: return MathF.Sin(u * MathF.PI / 2f);
			case LeanTweenType.easeInOutSine: return -0.5f * (MathF.Cos(MathF.PI * u) - 1f);
			default: return u;
		}
	}
}

public class LeanTween : MonoBehaviour
{
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr d = new LTDescr(gameObject, to, time);
		DG.Tweening.TweenRunner.Add(d);
		return d;
	}
}
