/*
 * Drives one Spine-animated target character on the board. It picks clips by the current
 * LevelManager level type, spawns a box and a speech bubble as children that show how many items
 * it still wants, and walks off and destroys itself when done. Most steps chain through Spine End
 * and Event callbacks: SpriteMove_Out plays happy, then get, then walk, then an iTween move whose
 * completion reaches CallMoveOut. It shares counters and flags with PassLevel.action and
 * GamePanelUI.action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Spine;
using Spine.Unity;

public class Sprite_cow : MonoBehaviour
{
	public GameObject box;

	public GameObject bubble;

	/// <summary>
	/// Style key and remaining count copied into each new box and bubble, so set them before
	/// CreateCandyBox or CreateCandyBubble runs.
	/// </summary>
	public string sBoxKey = "A";

	public int iIndexLocal = 1;

	public int iSpriteNumber = 99;

	public int iSpriteNumberSum = 99;

	public ObjType objType;

	public Vector3 MyPos;

	public Vector3 MyPosTo;

	public Vector3 MyPosToCreate;

	public int iFinishSprite;

	public GameObject SpriteTmpBox;

	public GameObject SpriteTmpBubble;

	/// <summary>
	/// Set once the character starts leaving; it blocks a second exit and ends the waitAnimation
	/// loop.
	/// </summary>
	public bool prepareOut;

	private int TheTimer;

	private int idleTimer = 10;

	public bool isMoveing;

	public Bubble BubbleScript;

	/// <summary>
	/// Set only on the exit that follows TargerHappy, so only that exit starts the level win
	/// animation in CallMoveOut.
	/// </summary>
	public bool isOverSprite;

	public GameObject WolfPar_Boss_hit;

	private void Start()
	{
		this.isOverSprite = false;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Lowers the shown target count (the panel refreshes only in COMMON and TIGER), flattens z to
	/// 0 and plays a one-shot arrival clip. Outside WOLF levels it also spawns the box and bubble.
	/// Clearing prepareOut re-enables the idle loop.
	/// </summary>
	private void SpriteCallMove()
	{
		PassLevel.action._ShowiAllTarget--;
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
		{
			GamePanelUI.action.SetSprite_Num((float)PassLevel.action._ShowiAllTarget, 0f);
		}
		else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
		{
			GamePanelUI.action.SetSprite_Num((float)PassLevel.action._ShowiAllTarget, 0f);
		}
		this.isMoveing = false;
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER || Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
		{
			component.state.SetAnimation(0, "stop", false);
		}
		else
		{
			component.state.SetAnimation(0, "up", false);
		}
		// After 0.6 s switches to the looping static clip, so the one-shot arrival clip ends in a
		// resting pose.
		base.StartCoroutine(this.CreateBoxAndBuble());
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
		{
			this.CreatewolfUI();
		}
		else
		{
			this.CreateCandyBox();
			this.CreateCandyBubble();
			SoundController.Sound.play("role_animal_Ticket", 300);
		}
		this.isMoveing = true;
		this.prepareOut = false;
	}

	/// <summary>
	/// Skips a character that is already walking out. Each level type has its own one-shot reaction
	/// (COMMON sad, WOLF happy, TIGER angry), and bcontinue resumes the looping static pose
	/// instead. Any other level type only gets the reset, with no clip set.
	/// </summary>
	public void PlayLoseAn(bool bcontinue = false)
	{
		Debug.Log(" sprite PlayLoseAn   " + bcontinue + "    " + DateTime.Now);
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		if (component.AnimationName == "walk")
		{
			return;
		}
		// Initialize(true) rebuilds the skeleton and its AnimationState, so the clip below starts
		// fresh rather than blending from the previous one.
		component.Initialize(true);
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
		{
			if (bcontinue)
			{
				component.state.SetAnimation(0, "static", true);
			}
			else
			{
				component.state.SetAnimation(0, "sad", false);
			}
		}
		else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
		{
			if (bcontinue)
			{
				component.state.SetAnimation(0, "static", true);
			}
			else
			{
				component.state.SetAnimation(0, "happy", false);
			}
		}
		else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
		{
			if (bcontinue)
			{
				component.state.SetAnimation(0, "static", true);
			}
			else
			{
				component.state.SetAnimation(0, "angry", false);
			}
		}
	}

	public void ResetTheTimer()
	{
		this.TheTimer = 0;
	}

	/// <summary>
	/// Ticks once per second until prepareOut is set. Every idleTimer ticks (10 s), a character
	/// resting in static plays idle for 2 s and then returns to static unless it began leaving. The
	/// 2 s are not counted, so idles start about 12 s apart.
	/// </summary>
	private IEnumerator waitAnimation()
	{
		while (!this.prepareOut)
		{
			yield return new WaitForSeconds(1f);
			this.TheTimer++;
			if (this.TheTimer == this.idleTimer)
			{
				this.TheTimer = 0;
				if (!this.prepareOut)
				{
					SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
					if (skelet.AnimationName == "static")
					{
						skelet.Initialize(true);
						skelet.state.SetAnimation(0, "idle", true);
						yield return new WaitForSeconds(2f);
						if (!this.prepareOut)
						{
							skelet.Initialize(true);
							skelet.state.SetAnimation(0, "static", true);
						}
					}
				}
			}
		}
		yield break;
	}

	private IEnumerator CreateBoxAndBuble()
	{
		yield return new WaitForSeconds(0.6f);
		SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
		skelet.state.SetAnimation(0, "static", true);
		yield break;
	}

	/// <summary>
	/// The eat clip plays, and its "dish" event removes the old box and bubble. After 1.88 s the
	/// new key and count are stored and fresh ones are created; the box appears 0.5 s later. When
	/// happy ends, the panel shows iAllTarget - 1.
	/// </summary>
	public IEnumerator UpdateBoxAndBubble(string _BoxType, int _SpriteNumber)
	{
		SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
		skelet.Initialize(true);
		skelet.state.SetAnimation(0, "eat", false);
		SoundController.Sound.playNow("role_boss_tiger_eat");
		skelet.state.Event += delegate(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if (e.Data.Name == "dish")
			{
				UnityEngine.Object.Destroy(this.SpriteTmpBox);
				UnityEngine.Object.Destroy(this.SpriteTmpBubble);
			}
		};
		yield return new WaitForSeconds(1.88f);
		this.sBoxKey = _BoxType;
		this.iSpriteNumber = _SpriteNumber;
		this.CreateCandyBox();
		this.CreateCandyBubble();
		skelet.Initialize(true);
		skelet.state.SetAnimation(0, "happy", false);
		skelet.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			skelet.Initialize(true);
			skelet.state.SetAnimation(0, "static", true);
			GamePanelUI.action.SetSprite_Num((float)(PassLevel.action.iAllTarget - 1), 0f);
		};
		this.isMoveing = true;
		yield break;
	}

	/// <summary>
	/// Reached by name when the exit move finishes, and it always destroys the character.
	/// </summary>
	private void CallMoveOut()
	{
		if (this.isOverSprite)
		{
			PassLevel.action.PlayAnimationWin();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Stops movement, waits 0.1 s, then, while targets remain, registers this character with
	/// PassLevel and updates the remaining count. If PassLevel.isWinFlag is set by then, it eats,
	/// and when the clip ends it opens the win tip and continues in TargerHappy.
	/// </summary>
	public IEnumerator SpriteEat()
	{
		this.isMoveing = false;
		yield return new WaitForSeconds(0.1f);
		if (PassLevel.action.iAllTarget > 0)
		{
			PassLevel.action.SetTargetRemaining(this);
			PassLevel.action.TargetRemaining();
		}
		SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
		if (PassLevel.isWinFlag)
		{
			skelet.state.SetAnimation(0, "eat", false);
			SoundController.Sound.playNow("role_boss_tiger_eat");
			skelet.state.Event += delegate(Spine.AnimationState state, int trackIndex, Spine.Event e)
			{
				if (e.Data.Name == "dish")
				{
					UnityEngine.Object.Destroy(this.SpriteTmpBox);
					UnityEngine.Object.Destroy(this.SpriteTmpBubble);
				}
			};
			skelet.state.End += delegate(Spine.AnimationState state, int trackIndex)
			{
				UI.Instance.OpenPanel(UIPanelType.TipWin, null);
				this.TargerHappy();
			};
		}
		yield break;
	}

	public void TargerHappy()
	{
		SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
		skelet.Initialize(true);
		skelet.state.SetAnimation(0, "happy", false);
		skelet.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			skelet.Initialize(true);
			skelet.state.SetAnimation(0, "walk", true);
			this.isOverSprite = true;
			this._ASpriteMove_Out();
		};
	}

	/// <summary>
	/// The prepareOut check lets this chain start only once per character.
	/// </summary>
	public void SpriteMove_Out()
	{
		if (this.prepareOut)
		{
			return;
		}
		this.prepareOut = true;
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		this.isMoveing = false;
		component.Initialize(true);
		component.state.SetAnimation(0, "happy", false);
		SoundController.Sound.playNow("role_animal_win");
		component.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			this.PlayAnimationForGet();
		};
	}

	public void player_panda_Init()
	{
		SkeletonAnimation skelet = base.GetComponent<SkeletonAnimation>();
		skelet.state.SetAnimation(0, "add", false);
		skelet.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			skelet.state.SetAnimation(0, string.Empty, false);
			skelet.state.SetAnimation(0, "static", true);
		};
	}

	/// <summary>
	/// Moves at 5 units per second in local space to x = -5 at the shared sprite row height, with z
	/// zeroed first. The remaining count is refreshed as the walk starts, not when it ends.
	/// </summary>
	public void _ASpriteMove_Out()
	{
		Vector3 v = Ulti.GetPositionByRowCol(0, 0);
		Hashtable hashtable = new Hashtable();
		hashtable.Add("speed", 5f);
		hashtable.Add("islocal", true);
		hashtable.Add("position", new Vector3(-5f, DataManager.fSpriteYResolution, 0f));
		hashtable.Add("oncomplete", "CallMoveOut");
		hashtable.Add("EaseType", "linear");
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
		iTween.MoveTo(base.gameObject, hashtable);
		PassLevel.action.TargetRemaining();
	}

	public void PlayAnimationForWalk()
	{
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		component.Initialize(true);
		component.state.SetAnimation(0, "walk", true);
		this._ASpriteMove_Out();
	}

	/// <summary>
	/// The clip's "get" event is the moment the box and bubble are removed; when the clip ends, the
	/// character walks out.
	/// </summary>
	public void PlayAnimationForGet()
	{
		if (this.isOverSprite)
		{
			UI.Instance.OpenPanel(UIPanelType.TipWin, null);
		}
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		component.Initialize(true);
		component.state.SetAnimation(0, "get", false);
		component.state.Event += delegate(Spine.AnimationState state, int trackIndex, Spine.Event e)
		{
			if (e.Data.Name == "get")
			{
				UnityEngine.Object.Destroy(this.SpriteTmpBox);
				UnityEngine.Object.Destroy(this.SpriteTmpBubble);
			}
		};
		component.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			this.PlayAnimationForWalk();
		};
	}

	private void CreateCandyBox()
	{
		base.StartCoroutine(this.IECreateCandyBox());
	}

	/// <summary>
	/// The box appears 0.5 s after the call, while the bubble is created at once, so code that
	/// reads SpriteTmpBox must allow it to be null in between.
	/// </summary>
	private IEnumerator IECreateCandyBox()
	{
		yield return new WaitForSeconds(0.5f);
		this.SpriteTmpBox = UnityEngine.Object.Instantiate(this.box);
		this.SpriteTmpBox.transform.SetParent(base.transform, false);
		this.SpriteTmpBox.transform.localPosition = new Vector3(-0.5f, 0.12f, 0f);
		Box component = this.SpriteTmpBox.GetComponent<Box>();
		component.SetBoxStyle(this.sBoxKey, this.objType);
		component.SetNumberSum(this.iSpriteNumber);
		yield break;
	}

	private void CreatewolfUI()
	{
	}

	private void CreateCandyBubble()
	{
		this.SpriteTmpBubble = UnityEngine.Object.Instantiate(this.bubble);
		this.SpriteTmpBubble.transform.SetParent(base.transform, false);
		this.SpriteTmpBubble.transform.localPosition = new Vector3(0.8f, 2.1f, 0f);
		// TIGER levels drop the bubble by 0.3 units, to (0.8, 1.8, 0).
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
		{
			this.SpriteTmpBubble.transform.localPosition -= new Vector3(0f, 0.3f, 0f);
		}
		this.BubbleScript = this.SpriteTmpBubble.GetComponent<Bubble>();
		this.BubbleScript.SetBubbleStyle(this.sBoxKey, this.objType);
		this.BubbleScript.SetBubbleNumber(this.iSpriteNumber);
	}

	public void PlayAnimationForStatic_WOLF()
	{
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		component.Initialize(true);
		component.state.SetAnimation(0, "static", true);
	}

	public void PlayAnimationForSkill_Wolf()
	{
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		if (PassLevel.isWinFlag)
		{
			return;
		}
		SoundController.Sound.playNow("role_boss_wolf_skill");
		component.Initialize(true);
		component.state.SetAnimation(0, "skill", false);
		component.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			this.PlayAnimationForStatic_WOLF();
		};
	}

	public void PlayAnimationForHappy_Wolf()
	{
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		component.Initialize(true);
		component.state.SetAnimation(0, "happy", true);
	}

	/// <summary>
	/// Leaves a running ready or skill clip alone, so the warning sound plays only on entering
	/// ready.
	/// </summary>
	public void PlayAnimationForReady_Wolf()
	{
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		if (component.AnimationName == "ready")
		{
			return;
		}
		if (component.AnimationName != "skill" && component.AnimationName != "ready" && !PassLevel.isWinFlag)
		{
			SoundController.Sound.playNow("role_boss_wolf_ready");
			component.Initialize(true);
			component.state.SetAnimation(0, "ready", true);
		}
	}

	/// <summary>
	/// In WOLF levels each call is a hit on the boss. Blood always updates and a hit effect lives
	/// for 2 s, but the clip is skipped while the boss is in skill, ready or hit, or after a win.
	/// Elsewhere the remaining count drops by one without going below 0 (3 becomes 2), and the box
	/// and bubble refresh.
	/// </summary>
	public void FinishSpriteNumber()
	{
		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
		{
			SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
			if ((component.AnimationName != "skill" && component.AnimationName != "ready") && !PassLevel.isWinFlag)
			{
				SoundController.Sound.play("role_boss_wolf_hit", 300);
			}
			PassLevel.action.UpdateBlood();
			GameObject gameObject = UnityEngine.Object.Instantiate(this.WolfPar_Boss_hit);
			gameObject.transform.SetParent(base.transform, false);
			gameObject.transform.localPosition = new Vector3(0f, 1.2f, 0f);
			UnityEngine.Object.Destroy(gameObject, 2f);
			if (component.AnimationName == "skill" || component.AnimationName == "ready")
			{
				return;
			}
			if (component.AnimationName == "hit" || PassLevel.isWinFlag)
			{
				return;
			}
			component.Initialize(true);
			component.state.SetAnimation(0, "hit", false);
			component.state.End += delegate(Spine.AnimationState state, int trackIndex)
			{
				this.PlayAnimationForStatic_WOLF();
			};
		}
		else
		{
			if (this.iSpriteNumber == 0)
			{
				this.iSpriteNumber = 0;
			}
			if (this.iSpriteNumber > 0)
			{
				this.iSpriteNumber--;
				base.StartCoroutine(this.IESetBubbleNumber(this.iSpriteNumber, this.iSpriteNumberSum));
			}
		}
	}

	/// <summary>
	/// Derives the finished count from the total, e.g. a sum of 5 and a count of 2 give
	/// iFinishSprite 3.
	/// </summary>
	public void SetBubbleNumber(int iCount)
	{
		this.iSpriteNumber = iCount;
		this.iFinishSprite = this.iSpriteNumberSum - iCount;
		base.StartCoroutine(this.IESetBubbleNumber(this.iSpriteNumber, this.iSpriteNumberSum));
	}

	/// <summary>
	/// The box updates first and the bubble one frame later, since WaitForSeconds(0) still yields a
	/// frame. The null checks cover the box's creation delay and removal by the eat or get events.
	/// </summary>
	public IEnumerator IESetBubbleNumber(int iSpriteNumber, int iSpriteNumberSum)
	{
		if (this.SpriteTmpBox != null)
		{
			Box component = this.SpriteTmpBox.GetComponent<Box>();
			component.CheckBoxStyle(iSpriteNumber, iSpriteNumberSum);
		}
		yield return new WaitForSeconds(0f);
		if (this.SpriteTmpBubble != null)
		{
			this.BubbleScript = this.SpriteTmpBubble.GetComponent<Bubble>();
			this.BubbleScript.SetBubbleNumber(iSpriteNumber);
		}
		yield break;
	}

	/// <summary>
	/// Setting prepareOut stops the idle loop and blocks SpriteMove_Out. When remove ends, the win
	/// tip opens and PassLevel plays the win animation.
	/// </summary>
	public void finishSpriteNumberLang(float iSpriteNum)
	{
		this.prepareOut = true;
		SkeletonAnimation component = base.GetComponent<SkeletonAnimation>();
		component.Initialize(true);
		component.state.SetAnimation(0, "remove", false);
		SoundController.Sound.playNow("role_boss_wolf_lose");
		component.state.End += delegate(Spine.AnimationState state, int trackIndex)
		{
			UI.Instance.OpenPanel(UIPanelType.TipWin, null);
			PassLevel.action.PlayAnimationWin();
		};
	}

	public IEnumerator LangSkill()
	{
		yield return new WaitForSeconds(1f);
		yield break;
	}
}
