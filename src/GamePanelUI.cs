/*
 * Drives the in-level heads-up panel: it keeps the move counter and star progress bar in step with
 * values pushed in by other game code, plays the pre-level booster and bonus-move animations, and
 * gates the pause and skill buttons behind a shared set of board and state checks. Start launches
 * several coroutines that share the delayTime field, so boosters chosen before the level land one
 * after another while bplayGameSkill blocks input. When the move count reaches zero, _SetMovesView
 * starts a chain that waits for the board to settle and then opens either the lose panel or the
 * buy-moves panel, once per level. Skill taps wait for the button animation, recheck the shared
 * gate, then use the skill or open the buy panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Spine;
using Spine.Unity; 
using DG.Tweening;
using System;
using System.Collections.Generic;

public class GamePanelUI : BaseUI
{	
	/// <summary>
	/// Set in Awake to the most recently awakened instance; Update reaches OpenpandaSkill through
	/// it.
	/// </summary>
	public static GamePanelUI action;
	
	public GameObject Pause_Btn;//暂停按钮
	/// <summary>
	/// Unlocked artwork for the five skill buttons, indexed so that unSkill(n) uses SkillSp[n-1];
	/// the locked state uses SpriteSuo instead.
	/// </summary>
	public Sprite[] SkillSp;//技能按钮显示
	/// <summary>
	/// The five buttons pair with skill objects and background children as follows: Skill1 spoon
	/// bgImage1, Skill2 dropper bgImage4, Skill3 brush bgImage3, Skill4 xipai bgImage2, Skill5
	/// cream bgImage5; the indices in unSkill follow the bgImage numbers, not the button numbers.
	/// </summary>
	public GameObject Skill1_Btn;
	public GameObject Skill2_Btn;
	public GameObject Skill3_Btn;
	public GameObject Skill4_Btn;
	public GameObject Skill5_Btn;
	/// <summary>
	/// One-shot flags for the three score stars: each starts true, is cleared the first time its
	/// star is reached, and keeps UpdateStar from replaying that star's sound and flight on later
	/// score updates.
	/// </summary>
	public bool _parUI_star_01 = true;
	public bool _parUI_star_02 = true;
	public bool _parUI_star_03 = true;
	
	public GameObject img_buttom;

	public GameObject fx_prop;
	/// <summary>
	/// Holds the single highlight effect spawned by LiftCanvas; RemoveCanvas destroys whatever this
	/// refers to, so only one lifted button is tracked at a time.
	/// </summary>
	private GameObject fx_propTmp;

	public GameObject ImgMovesBg;
	
	public GameObject _img_buttom;

	public Button PauseBtu;

	public Image iMove_Num1;//声明一个Image
	public Image iMove_Num2;//声明一个Image
	public Image iMove_Num3;//声明一个Image
	public Text iSprite_Num;//声明一个Text
	public GameObject Moves_Img;

	public GameObject parUI_star;
	public GameObject par_Goal_star;

	
	public GameObject Gskill_spoon;
	public GameObject Gskill_dropper;
	public GameObject Gskill_brush;
	public GameObject Gskill_xipai;
	public GameObject Gskill_cream;
	/// <summary>
	/// Shared stagger for the booster coroutines: Start sets it to 2, and each of BadRewardadd5,
	/// showKkill5 and showKkill4 adds 2 if its booster was chosen, then waits on the running total.
	/// </summary>
	public int delayTime;
	public  Sprite SpriteSuo;//锁
	/// <summary>
	/// Digit sprites for the move counter, indexed by digit value in _SetMovesView.
	/// </summary>
	public Sprite[] LMove_Num;
	public Sprite[] LSprite_Num;//数字资源图片
	
	public GameObject AddMove3;
	public GameObject AddMove5;
	public GameObject fx_addmove;//加五步的特效
	public GameObject fx_star_fly;//星星飞入动画
	public GameObject Candy5;//五步工具
	public GameObject Candy4;//四步工具

	public Image star1;
	public Image star2;
	public Image star3;

	/// <summary>
	/// Latch set the first time Open_LoseBuyStepUI gets past its checks; while true, later runs
	/// exit early so the lose or buy-moves panel opens only once. Nothing in this class sets it
	/// back to false.
	/// </summary>
	public bool isOpenLoseBuyStep = false;//防止出现的fail买步数面板

	public Text lvtext;
	
	public override EnumUIType GetUIType ()
	{
		return EnumUIType.GamePanelUI;
	}

	/// <summary>
	/// Guide helpers: the Restore and Enhance pairs put Moves_Img back at sorting order 99 or lift
	/// it to 1001 so a tutorial overlay can spotlight it; the Panda pair forwards the same request
	/// to pandaSkill.
	/// </summary>
	public void GuideRestoreSprite()
	{
		if (Moves_Img)
		{
			Moves_Img.GetComponent<Canvas>().sortingOrder=99;
		}
	}
	
	public void GuideEnhanceSprite()
	{		
		if (Moves_Img)
		{
			Moves_Img.GetComponent<Canvas>().sortingOrder=1001;
		}
	}

	public void GuideRestoreSpritePanda()
	{
		pandaSkill.action.Restore();	
	}
	
	public void GuideEnhanceSpritePanda()
	{
		pandaSkill.action.Thehighest();
	}
	

	public Text  Game_Interface_Moves_;
	public void InitLanguageFont()
	{
        Singleton<DataManager>.Instance.SetLanguageFont(Game_Interface_Moves_, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[7],0, "Game_Interface_Moves", "Public");
	}
	
	void Awake()
	{
		action = this;
	}
	public Image Scoreprogress;
	/// <summary>
	/// Order matters here: the star flags and delayTime must be reset before the coroutines below
	/// read them. UpdateScoreprogressUI(0, 0) takes the zero-star branch, giving fillAmount (0 + 0)
	/// / 100 - 0.1 = -0.1, which Image clamps to an empty bar.
	/// </summary>
	void Start ()
	{		
		InitLanguageFont();
		_parUI_star_01 = true;
		_parUI_star_02 = true;
		_parUI_star_03 = true;
		delayTime = 2;
		UpdateScoreprogressUI (0, 0);
		// Hides the dark skill overlay without playing its close animation, so the level starts
		// with the overlay off.
		CloseSkill (false);		
		InitSuoSkill ();
		SetbplayGameSkill ();
		// StartCoroutine runs each coroutine up to its first yield at once, so BadRewardadd5,
		// showKkill5 and showKkill4 raise delayTime in that order; with all three boosters chosen
		// they wait 4, 6 and 8 seconds, and with only the four-step tool chosen showKkill4 waits
		// 4. BadRewardadd3 always waits a fixed 3 seconds.
		StartCoroutine (IEChangeType ());
		StartCoroutine(BadRewardadd3());
		StartCoroutine(BadRewardadd5());
		StartCoroutine (showKkill5 ());
		StartCoroutine (showKkill4 ());
		// On Android with b_isGoolge set, calls the Java method hasVideo on the current Unity
		// activity through JNI; no result is read here.
		if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			currentActivity.Call("hasVideo");
		}
        // Reports the level start to analytics as status 1, plus an event named after the selected
        // level.
        Singleton<DataManager>.Instance.GAEventLevelStatus(1, "" + DataManager.iSelectNowLv);
        Singleton<DataManager>.Instance.GAEvent("Level:InGame:Level_" + DataManager.iSelectNowLv);
        ShowNowLevel();
	}

    private void ShowNowLevel()
    {
        // Takes the localized level label for the current language and puts the level index in
        // place of the %s token; level index 0 shows an empty label instead.
        string _leveltext = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
        _leveltext = _leveltext.Replace("%s", Singleton<LevelManager>.Instance.iLevelIndex + "");
        if (Singleton<LevelManager>.Instance.iLevelIndex != 0)
        {
            lvtext.text = _leveltext;
        }
        else
        {
            lvtext.text = "";
        }
        Singleton<DataManager>.Instance.AutoSetFont(lvtext);
    }
	
	/// <summary>
	/// Blocks pause and skill input while the pre-level boosters play: the lock starts now and
	/// IESetbplayGameSkill clears it after 3 seconds plus 3 per chosen booster. With all three
	/// boosters the lock lasts 12 seconds, outlasting the last booster's 8-second start delay.
	/// </summary>
	public void SetbplayGameSkill()
	{
		Singleton<DataManager>.Instance.bplayGameSkill = true;
		Debug.Log("     DataManager.Instance.bplayGameSkill ="+Singleton<DataManager>.Instance.bplayGameSkill);
		int ilaten = 3;
		if(Singleton<DataManager>.Instance.bSelectPlaySkill3)
		{
			ilaten += 3;
		}
		if(Singleton<DataManager>.Instance.bSelectPlaySkill2)
		{
			ilaten += 3;
		}
		if(Singleton<DataManager>.Instance.bSelectPlaySkill1)
		{
			ilaten += 3;
		}
		StartCoroutine(IESetbplayGameSkill(ilaten));
	}

	//IESetbplayGameSkill
	public IEnumerator IESetbplayGameSkill( int delayTime )
	{
		// The parameter delayTime hides the shared field, so this waits the value from
		// SetbplayGameSkill, not the booster stagger.
		yield return new WaitForSeconds(delayTime);
		Debug.Log("     DataManager.Instance.bplayGameSkill ="+Singleton<DataManager>.Instance.bplayGameSkill);
		Singleton<DataManager>.Instance.bplayGameSkill = false;
	}

	#region 四步工具
	//四步工具动作
	public IEnumerator showKkill4()
	{	
		// Adds its 2 seconds before yielding, so its wait depends on which boosters the coroutines
		// started earlier counted. The flag is checked again after the wait and cleared, so the
		// booster fires only once.
		if(Singleton<DataManager>.Instance.bSelectPlaySkill2)
		{
			delayTime+=2;
		}

		yield return new WaitForSeconds(delayTime);

		if(Singleton<DataManager>.Instance.bSelectPlaySkill2)
		{
			Singleton<DataManager>.Instance.bSelectPlaySkill2 = false;
			SoundController.Sound.playNow("ui_add_shill");
			GameObject _fx_Candy4 = Instantiate(Candy4) as GameObject;
			_fx_Candy4.transform.SetParent(CandySpawner.spawn.CandyParent.transform,false);
			_fx_Candy4.transform.position = new Vector3(0, 0, 0);
			
			// Picks a random eligible cell; the Vector2's x is the row and y the column, matching
			// CandyObjArray[row, col].
			List<Vector2> Bai = GetBaiMingdan ();
			//获取位置
			Vector2 rowcol = Bai [UnityEngine.Random.Range (0, Bai.Count)];
			CandyObj _CandyObj = CandySpawner.spawn.CandyObjArray [(int)rowcol.x, (int)rowcol.y];
			Vector2 endpos = _CandyObj.transform.position;
			// The copy starts at the world origin at three times its size and shrinks to normal
			// over the 0.8-second flight to the chosen candy.
			_fx_Candy4.transform.localScale = new Vector3 (3f, 3f, 1f);
			SkillType skill_SkillType = SkillType.H_SKILL;
			// A roll from 0 to 999 below 500 gives a horizontal striped piece, otherwise a
			// vertical one, so each comes up about half the time. The sprite comes from Skill_H or
			// Skill_V at CandyType - 1, so a candy of type 3 shows entry 2.
			int Random1 = UnityEngine.Random.Range (0, 1000);
			if (Random1<500) {
				 skill_SkillType = SkillType.H_SKILL;
				 _fx_Candy4.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_H[_CandyObj.GetComponent<CandyObj>().candy.CandyType-1];
			} else {
				 skill_SkillType = SkillType.V_SKILL;
				 _fx_Candy4.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_V[_CandyObj.GetComponent<CandyObj>().candy.CandyType-1];
			}
			
			_fx_Candy4.transform.DOMove(endpos, 0.8f, false).SetEase(Ease.InSine);
			// The callback captures rowcol and the skill type chosen above; the board changes only
			// after the 0.8-second scale tween completes.
			_fx_Candy4.transform.DOScale(new Vector3(1f,1f,1f), 0.8f).SetEase(Ease.InSine).OnComplete(()=>{
				finish(rowcol,_fx_Candy4, skill_SkillType);
			});
		}
	}
	//动作结束
	void finish(Vector2 rowcol,GameObject _fx_Candy4,SkillType skill_SkillType)
	{
		// Removes the flying copy first, then converts the real candy; the booster is charged
		// inside changeto.
		Destroy (_fx_Candy4);
		changeto (rowcol, 4,skill_SkillType);
	}

	//放置工具 工具类型 4.四步工具 5.五步工具
	public void changeto(Vector2 rowcol,int type ,SkillType skill_SkillType)
	{
		// The cell is read again on arrival because the board may have changed during the flight;
		// if it is empty, nothing is converted and no booster is deducted. Type 4 charges play2
		// and type 5 charges play3; any other type converts without a charge.
		CandyObj oldObj =CandySpawner.spawn.CandyObjArray[(int)rowcol.x, (int)rowcol.y];
		
		if(oldObj == null)
		{
			return;
		}
		if(4==type)
		{
			//扣工具
			Singleton<UserManager>.Instance.DelSkillConut(Put_SkillType.play2);

		}else if(5==type)
		{
			//扣工具
			Singleton<UserManager>.Instance.DelSkillConut(Put_SkillType.play3);
		}
	

		
		oldObj.ChangeToSkill(skill_SkillType,false,false,false);
	}
	
	#endregion
	
	#region 五步工具
	
	//五步工具动作
	public IEnumerator showKkill5()
	{		
		// Same pattern as showKkill4 for the five-step booster: it adds 2 to delayTime when
		// chosen, waits, and on arrival turns the chosen candy into a C_SKILL piece.
		if(Singleton<DataManager>.Instance.bSelectPlaySkill3)
		{
			delayTime+=2;
		}
		yield return new WaitForSeconds(delayTime);

		if(Singleton<DataManager>.Instance.bSelectPlaySkill3)
		{
			Singleton<DataManager>.Instance.bSelectPlaySkill3 = false;
			SoundController.Sound.playNow("ui_add_shill_c");
			GameObject _fx_Candy5 = Instantiate(Candy5) as GameObject;
			_fx_Candy5.transform.SetParent(CandySpawner.spawn.CandyParent.transform,false);
			_fx_Candy5.transform.position = new Vector3(0, 0, 0);			
			
			List<Vector2> Bai = GetBaiMingdan ();
			
			//获取位置
			Vector2 rowcol = Bai [UnityEngine.Random.Range (0, Bai.Count)];
			CandyObj _CandyObj = CandySpawner.spawn.CandyObjArray [(int)rowcol.x, (int)rowcol.y];
			Vector2 endpos = _CandyObj.transform.position;
			
			SkillType skill_SkillType =  SkillType.C_SKILL;

			// Fires the Play_Long trigger on the Animator of the Candy2C child while the copy
			// shrinks to a quarter of its size over the 0.8-second flight.
			Animator anim = _fx_Candy5.transform.Find("Candy2C").GetComponent<Animator>() as Animator;
			anim.SetTrigger("Play_Long");
			_fx_Candy5.transform.DOMove(endpos, 0.8f, false).SetEase(Ease.InSine);
			_fx_Candy5.transform.DOScale(new Vector3(0.25f,0.25f,1f), 0.8f).SetEase(Ease.InSine).OnComplete(()=>{
			 	finish2(rowcol,_fx_Candy5, skill_SkillType);
			});
		}
	}
	
	//动作结束
	private void finish2(Vector2 rowcol,GameObject _fx_Candy5,SkillType skill_SkillType)
	{
		// Mirrors finish for the five-step booster, charging play3 through changeto type 5.
		Destroy (_fx_Candy5);
		changeto (rowcol, 5, skill_SkillType);
	}
	#endregion
	
	
	/// <summary>
	/// Lists the cells a booster may land on by scanning the visible grid. A cell qualifies only if
	/// it has no top-layer object, has both a candy and a cell object, has a candy Key that is
	/// neither FM nor QP, and has a CandyType below 6. Each entry is a Vector2 of (row, column),
	/// and a board with no such cell gives an empty list.
	/// </summary>
	public List<Vector2> GetBaiMingdan()
	{
		List<Vector2> Bai = new List<Vector2>();
		// Rows run to GribVisibleSize.height and columns to width, so all three spawner arrays are
		// indexed [row, column].
		for(int h = 0;h<Singleton<LevelManager>.Instance.GribVisibleSize.height;h++)
		{
			for(int w = 0;w<Singleton<LevelManager>.Instance.GribVisibleSize.width;w++)
			{
				if(null ==TopSpawner.spawn.TopObjArray[h,w] )
				{
					if( null ==CandySpawner.spawn.CandyObjArray[h,w] )
					{
						continue;
					}

					if(null ==GribSpawner.spawn.CellObjArray[h,w])
					{
						continue;
					}
					string Name = CandySpawner.spawn.CandyObjArray[h,w].candy.Key;
					if(Name == "FM" || Name == "QP")
					{
						continue;
					}

				 if (CandySpawner.spawn.CandyObjArray[h,w].candy.CandyType <6) {
						Vector2 rowcol = new Vector2(h,w);
						Bai.Add(rowcol);
					}
				}
			}
		}
		return Bai;
	}
	
	
	#region 奖励的步骤
	//添加5步
	public IEnumerator BadRewardadd5()
	{		
		// Runs the +5 moves banner: it adds its 2 seconds to delayTime, waits, then clears
		// bSelectPlaySkill1 so the banner plays once.
		if(Singleton<DataManager>.Instance.bSelectPlaySkill1)
		{
			delayTime+=2;
		}
		yield return new WaitForSeconds(delayTime);

		if(Singleton<DataManager>.Instance.bSelectPlaySkill1)
		{
			SoundController.Sound.playNow("ui_add_5moves");
			Singleton<DataManager>.Instance.bSelectPlaySkill1 = false;
			AddMove5.SetActive(true);
			AddMove5.transform.localScale = Vector3.zero;
			GameObject _fx_addmove = Instantiate(fx_addmove) as GameObject;
			_fx_addmove.transform.SetParent(AddMove5.transform.parent.transform,false);
			// The fade runs alongside the scale sequence, starting 1.3 seconds in and lasting 0.5
			// seconds.
			AddMove5.transform.GetComponent<Image>().DOFade(0f,0.5f).SetEase(Ease.OutSine).SetDelay(1.3f);
			Sequence ts = DOTween.Sequence();
			// OnComplete is set on the whole Sequence, not on one scale step, so star_fly5 runs
			// only after the final growth to 2 as well: 0 + 0.17 + 0.17 + (0.83 + 0.17) + 0.17 =
			// 1.51 seconds after the banner appears.
			ts.Append(AddMove5.transform.DOScale(new Vector3(0,0,0),0f)).Append(AddMove5.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),0.17f).SetEase(Ease.OutSine)).Append(AddMove5.transform.DOScale(new Vector3(1f,1f,1f),0.17f).SetEase(Ease.InSine)).Append(AddMove5.transform.DOScale(new Vector3(0.8f,0.8f,0.8f),0.17f).SetEase(Ease.OutSine).SetDelay(0.83f)).OnComplete(()=>{
				star_fly5();
			}).Append(AddMove5.transform.DOScale(new Vector3(2,2,2),0.17f).SetEase(Ease.InSine));
			// The burst effect is destroyed after 5 seconds, whatever state the tweens are in.
			Destroy(_fx_addmove,5f);
		}
	}

	//添加3步
	public IEnumerator BadRewardadd3()
	{
		// The +3 reward ignores delayTime and always waits 3 seconds, so it can overlap a booster
		// banner. It clears badrewardadd3 so it plays once, and it plays no sound, unlike the +5
		// banner.
		yield return new WaitForSeconds(3);
		if(Singleton<DataManager>.Instance.badrewardadd3)
		{
			Singleton<DataManager>.Instance.badrewardadd3 = false;
			
			AddMove3.SetActive(true);
			AddMove3.transform.localScale = Vector3.zero;
			GameObject _fx_addmove = Instantiate(fx_addmove) as GameObject;
			_fx_addmove.transform.SetParent(AddMove3.transform.parent.transform,false);
			AddMove3.transform.GetComponent<Image>().DOFade(0,0.5f).SetEase(Ease.OutSine).SetDelay(1.3f);
			Sequence ts = DOTween.Sequence();
			// Same timing as the +5 sequence: star_fly3 fires about 1.51 seconds after the banner
			// appears.
			ts.Append(AddMove3.transform.DOScale(new Vector3(0,0,0),0f)).Append(AddMove3.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),0.17f).SetEase(Ease.OutSine)).Append(AddMove3.transform.DOScale(new Vector3(1,1,1),0.17f).SetEase(Ease.InSine)).Append(AddMove3.transform.DOScale(new Vector3(0.8f,0.8f,0.8f),0.17f).SetEase(Ease.OutSine).SetDelay(0.83f)).OnComplete(()=>{
				star_fly3();
			}).Append(AddMove3.transform.DOScale(new Vector3(2,2,2),0.17f).SetEase(Ease.InSine));
			Destroy(_fx_addmove,5f);
		}
	}




//飞向游戏场景步骤
	public void star_fly3()
	{
		// The flying star is created under the banner's parent, then reparented to ImgMovesBg with
		// its world position kept, so its local move starts where the banner is. It aims 20 units
		// left of iMove_Num3's local position and adds 3 moves when it lands 0.8 seconds later.
		GameObject _fx_star_fly_ = Instantiate(fx_star_fly)as GameObject;
		_fx_star_fly_.transform.SetParent(AddMove3.transform.parent.transform,false);
		Vector3 endWorldPos = iMove_Num3.transform.localPosition;
		endWorldPos -=  new Vector3(20F,0,0);
		_fx_star_fly_.transform.SetParent ( ImgMovesBg.transform,true);
		_fx_star_fly_.transform.DOLocalMove(endWorldPos, 0.8f, false).SetEase(Ease.InSine).OnComplete(()=>{
			UpdateMove(3);
		});	
		Destroy(_fx_star_fly_,5f);
	}
	
	/// <summary>
	/// Same flight as star_fly3, but it adds 5 moves and deducts the play1 booster when the star
	/// launches rather than when it lands.
	/// </summary>
	public void star_fly5()
	{	
		//扣工具
		Singleton<UserManager>.Instance.DelSkillConut (Put_SkillType.play1);
		GameObject _fx_star_fly_ = Instantiate(fx_star_fly)as GameObject;
		_fx_star_fly_.transform.SetParent(AddMove3.transform.parent.transform,false);
		Vector3 endWorldPos = iMove_Num3.transform.localPosition;
		endWorldPos -=  new Vector3(20F,0,0);
		_fx_star_fly_.transform.SetParent ( ImgMovesBg.transform,true);
		_fx_star_fly_.transform.DOLocalMove(endWorldPos, 0.8f, false).SetEase(Ease.InSine).OnComplete(()=>{
			UpdateMove(5);
		}
		                                    
		                                    );
		Destroy(_fx_star_fly_,5f);
	}
	//增加步数
	private void UpdateMove(int imove )
	{
		// Hides the AddMove3 banner for both rewards, then raises the static LevelManager.iNowMove
		// and redraws at once; for example, 2 moves left plus 5 gives 7, drawn with the
		// single-digit image.
		AddMove3.SetActive(false);
		LevelManager.iNowMove += imove;
		//设置移动步数
		SetMovesView (LevelManager.iNowMove,0f);
	}
	#endregion

	#region 锁定技能
	/// <summary>
	/// Unlocks one skill button, reversing InitSuoSkill. Index 1 is the spoon on Skill1_Btn, 2 the
	/// xipai on Skill4_Btn, 3 the brush on Skill3_Btn, 4 the dropper on Skill2_Btn and 5 the cream
	/// on Skill5_Btn; each uses SkillSp[index - 1] and background child bgImage plus the index. Any
	/// other index does nothing.
	/// </summary>
	public void unSkill(int index)
	{
		if (index == 1) 
		{
			Skill1_Btn.GetComponent<Image>().sprite = SkillSp [0];
			Gskill_spoon.SetActive (true);
			Skill1_Btn.GetComponent<Button> ().enabled = true;
			Skill1_Btn.transform.parent.transform.
					FindChild("bgImage1").gameObject.SetActive(true);

		}
		if (index == 4) 
		{
			Skill2_Btn.GetComponent<Image>().sprite = SkillSp [3];
			Gskill_dropper.SetActive (true);
			Skill2_Btn.GetComponent<Button> ().enabled = true;
			Skill2_Btn.transform.parent.transform.
					FindChild("bgImage4").gameObject.SetActive(true);
		}

		if (index == 3) 
		{
			Skill3_Btn.GetComponent<Image>().sprite = SkillSp [2];
			Gskill_brush.SetActive (true);
			Skill3_Btn.GetComponent<Button> ().enabled = true;
			Skill3_Btn.transform.parent.transform.
					FindChild("bgImage3").gameObject.SetActive(true);
		}
		if (index == 2) 
		{
			Skill4_Btn.GetComponent<Image>().sprite = SkillSp [1];
			Gskill_xipai.SetActive (true);
			Skill4_Btn.GetComponent<Button> ().enabled = true;
			Skill4_Btn.transform.parent.transform.
					FindChild("bgImage2").gameObject.SetActive(true);
		}
		if (index == 5) 
		{
			Skill5_Btn.GetComponent<Image>().sprite = SkillSp [4];
			Gskill_cream.SetActive (true);
			Skill5_Btn.GetComponent<Button> ().enabled = true;
			Skill5_Btn.transform.parent.transform.
					FindChild("bgImage5").gameObject.SetActive(true);
		}
		
	}
	/// <summary>
	/// Locks every skill whose DB_SkillOpen_n key reads 1: the button gets SpriteSuo, its Button
	/// component is disabled, and its count object and background child are hidden. A missing key
	/// defaults to 0 and leaves the button unlocked. DB_SkillOpen_2 and _4 lock Skill2_Btn and
	/// Skill4_Btn, whose background children are bgImage4 and bgImage2.
	/// </summary>
	private void InitSuoSkill()
	{
	
		int isuo = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_1",0);
		if (isuo == 1) 
		{
			Skill1_Btn.GetComponent<Image>().sprite = SpriteSuo;
			Gskill_spoon.SetActive (false);
			Skill1_Btn.GetComponent<Button> ().enabled = false;
			Skill1_Btn.transform.parent.transform.
					FindChild("bgImage1").gameObject.SetActive(false);
		}
		
		isuo = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_2",0);
		if (isuo == 1) 
		{
			Skill2_Btn.GetComponent<Image>().sprite = SpriteSuo;
			Gskill_dropper.SetActive (false);
			Skill2_Btn.GetComponent<Button> ().enabled = false;
			Skill2_Btn.transform.parent.transform.
					FindChild("bgImage4").gameObject.SetActive(false);
		}
		
		
		
		isuo = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_3",0);
		if (isuo == 1) 
		{
			Skill3_Btn.GetComponent<Image>().sprite = SpriteSuo;
			Gskill_brush.SetActive (false);
			Skill3_Btn.GetComponent<Button> ().enabled = false;
			Skill3_Btn.transform.parent.transform.
					FindChild("bgImage3").gameObject.SetActive(false);
		}
			
		
		isuo = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_4",0);
		
	
		if (isuo == 1) 
		{
			Skill4_Btn.GetComponent<Image>().sprite = SpriteSuo;
			Gskill_xipai.SetActive (false);
			Skill4_Btn.GetComponent<Button> ().enabled = false;
			Skill4_Btn.transform.parent.transform.
					FindChild("bgImage2").gameObject.SetActive(false);
			
		}

		isuo = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_5",0);
		
	
		if (isuo == 1) 
		{
			Skill5_Btn.GetComponent<Image>().sprite = SpriteSuo;
			Gskill_cream.SetActive (false);
			Skill5_Btn.GetComponent<Button> ().enabled = false;
			Skill5_Btn.transform.parent.transform.
					FindChild("bgImage5").gameObject.SetActive(false);
			
		}
	}
	#endregion

	#region MOVE IMG
	/// <summary>
	/// Polls every 0.1 seconds until LevelManager.isNetLoadOver is set. On TIGER levels only, it
	/// then switches the Spine skin of Moves_Img to menu2. It exits after the first loaded check
	/// whatever the level type, so the skin is set at most once.
	/// </summary>
	IEnumerator IEChangeType()
	{
		yield return new WaitForSeconds (0.1f);

		while (true) 
		{
			yield return new WaitForSeconds (0.1f);

			if(LevelManager.isNetLoadOver)
			{
				if(Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
				{
					SkeletonGraphic skelet = Moves_Img.GetComponent<SkeletonGraphic>();
					skelet.Skeleton.SetSkin("menu2");
				}
				break;
			}
		}

	}
	#endregion

	/// <summary>
	/// Shows the dark overlay behind the skill bar and plays its open animation. In panda mode it
	/// first destroys the Canvas that CloseSkill added, so the overlay goes back to its parent's
	/// sorting.
	/// </summary>
	public  void  OpenSkill(bool isPanda = false)
	{	
		if (isPanda) {
			_img_buttom.gameObject.SetActive(true);
			Canvas tempCanvas = _img_buttom.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			BaseUIAnimation.action.OpenSkillblackBackgroundDown(_img_buttom.gameObject);
		} else {
			_img_buttom.gameObject.SetActive(true);
			BaseUIAnimation.action.OpenSkillblackBackgroundDown(_img_buttom.gameObject);
		}
	}

	/// <summary>
	/// In panda mode a Canvas with override sorting order 100 is added before hiding; LiftCanvas
	/// uses 101, so a lifted skill button still draws over the overlay. The object is deactivated
	/// right after the close animation is started.
	/// </summary>
	public  void CloseSkill(bool bAnimation = true,bool isPanda = false)
	{
		if (isPanda) {
		_img_buttom.AddComponent<Canvas> ();
		_img_buttom.transform.GetComponent<Canvas>().overrideSorting=true;
		_img_buttom.transform.GetComponent<Canvas>().sortingOrder = 100;
		}

		if (bAnimation) 
		{
			BaseUIAnimation.action.CloseSkillblackBackgroundDown(_img_buttom.gameObject);
		}

		_img_buttom.gameObject.SetActive(false);

	}
	/// <summary>
	/// iStar is the number of stars reached (0 to 3), and iProgress the fraction of progress toward
	/// the next one; each star owns a third of the bar, less 0.1.
	/// </summary>
	public void UpdateScoreprogressUI(int iStar, float iProgress)
	{
		//更新进度条星星
		UpdateStar(iStar , iProgress);
	}
	/// <summary>
	/// Examples of the fill: 1 star at 0.5 progress gives (33 + 16.5) / 100 - 0.1 = 0.395; 2 stars
	/// at 0 gives 0.56; 3 stars always fills to 1. Star images are disabled here and only turned on
	/// by PlayStarAn2 after their flight, so a star appears about 2.6 seconds after it is earned.
	/// </summary>
	void  UpdateStar(int iStar, float iProgress)
	{
		if (iStar == 1) {
			//播放特效
			if (_parUI_star_01) {
				StartCoroutine (PlayUiStar ());
				_parUI_star_01 = false;
				PlayGoalStarAnim (star1.gameObject);
			}
			star2.enabled = false;
			star3.enabled = false;
			Scoreprogress.fillAmount = (33f + 33f * iProgress) / 100f - 0.1f;
		}
		else if (iStar == 2) {
			if (_parUI_star_02) {
				if (_parUI_star_01) {
					// If the score jumps straight to two stars, star one's animation plays first
					// through recursion; the fill set there is then overwritten by the two-star
					// value below.
					UpdateStar(1, iProgress);
				}
				StartCoroutine(PlayUiStar());
				_parUI_star_02 = false;
				PlayGoalStarAnim(star2.gameObject);
			}
			star3.enabled = false;
			Scoreprogress.fillAmount = (66f + 33f * iProgress) / 100f - 0.1f;
		}
		else if (iStar == 3) {
			// A jump to three stars plays any pending star in order, 1 then 2, so no star
			// animation is skipped.
			if (_parUI_star_01) {
				UpdateStar(1, iProgress);
			}
			if (_parUI_star_02) {
				UpdateStar(2, iProgress);
			}
			if (_parUI_star_03) {
				StartCoroutine (PlayUiStar());
				_parUI_star_03 = false;
				PlayGoalStarAnim(star3.gameObject);
			}
			Scoreprogress.fillAmount = 1;
		}
		else
		{
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
			Scoreprogress.fillAmount = (0f + 33f * iProgress) / 100f - 0.1f;
		}
		
	}

	/// <summary>
	/// Plays the star sound 1.4 seconds after the star is earned, during its flight, which starts 1
	/// second in and lasts 1 second.
	/// </summary>
	IEnumerator PlayUiStar()
	{
		yield return new WaitForSeconds(1.4f);
		SoundController.Sound.playNow("ui_star");
	}

	//添加星星动画
	public void PlayGoalStarAnim(GameObject obj)
	{
		// The star is placed at (355, -Screen.height / 2), then parented under obj's parent
		// without keeping its world position, so that value becomes its local position in obj's
		// space. On a 1080-high screen it starts at (355, -540), bends through (155, -550) and
		// ends on obj.
		GameObject _star = Instantiate(par_Goal_star) as GameObject;
		_star.transform.position = new Vector3(355, -Screen.height / 2);
		_star.transform.SetParent(obj.transform.parent.transform,false);
		Vector3 p = _star.transform.localPosition;
		Vector3 L = obj.transform.localPosition;
		p.z = 0;
		L.z = 0;
		Vector3 p1 = new Vector3(p.x - 200f, p.y-10, 0f);
		p1.z = 0;
		Vector3[] paths = new Vector3[]
			{
				p,
				p1,
				L
			};
		//动作常量时间
		float runTime = 1f;
		// The path, the shrink to half size and one full turn all wait 1 second and run for 1
		// second; the path is Catmull-Rom with resolution 10.
		_star.transform.DOLocalPath(paths, runTime, PathType.CatmullRom, PathMode.TopDown2D, 10).SetEase(Ease.InSine).SetDelay(1f).OnComplete(()=>{
			StartCoroutine(PlayStarAn(_star,obj.GetComponent<Image>()));
		});
		_star.transform.DOScale(0.5f,runTime).SetEase(Ease.InSine).SetDelay(1f);
		_star.transform.DORotate(new Vector3(0, 0, -360), runTime,DG.Tweening.RotateMode.LocalAxisAdd).SetEase(Ease.InSine).SetDelay(1f);
	}
	
	/// <summary>
	/// Runs when the star lands: it spawns the parUI_star burst inside the target image and removes
	/// it after 1 second, removes the flying star after 0.1 seconds, and enables the image 0.6
	/// seconds later through PlayStarAn2.
	/// </summary>
	public IEnumerator PlayStarAn(GameObject obj,Image starImg)
	{
		//播放特效
		yield return new WaitForSeconds(0.001f);
		GameObject _star = Instantiate(parUI_star) as GameObject;
		_star.transform.position = new Vector3(0, -0);
		_star.transform.SetParent(starImg.transform,false);
		Destroy(_star,1);
		StartCoroutine(PlayStarAn2(starImg));
		DestroyObject(obj, 0.1f);
	}
	public IEnumerator PlayStarAn2(Image starImg)
	{
		//播放特效
		yield return new WaitForSeconds(0.6f);
		starImg.enabled = true;
	}

	
	/// <summary>
	/// Applies the ad-dependent bar offset, then removes the moves-target image on WOLF levels or
	/// when the level has exactly one target object.
	/// </summary>
	public void _Start()
	{
		RefreshButtom ();


		if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF) 
		{
			DescMoves_Img ();
		} 
		else if (Singleton<LevelManager>.Instance.ObjTarget.Count == 1) 
		{
			DescMoves_Img ();
		}
	}
	
	public void DescMoves_Img()
	{
		// Destroys Moves_Img outright; afterwards the guide helpers skip it through their Unity
		// null check.
		Destroy (Moves_Img);
	}


	/// <summary>
	/// The default of 100 makes a call without arguments do nothing; only a value of zero or less
	/// hides Moves_Img, two seconds later.
	/// </summary>
	public  void moveAnd(int i = 100)
	{
		if (i <= 0)
		{
			StartCoroutine(HideTaskMoveImg());	   
		}
	}
	
	IEnumerator HideTaskMoveImg()
	{
		yield return new WaitForSeconds(2);
		Moves_Img.SetActive(false);
		Moves_Img.SetActiveRecursively(false);
	}
	

	
	
	
	/// <summary>
	/// When no ads show, moves the bottom bar down 80 units and snaps the overlay to the same
	/// place; each call shifts it a further 80 from wherever it is.
	/// </summary>
	public  void RefreshButtom()
	{
		if (DataManager.isShowAD)
		{
			
		}
		else
		{
			img_buttom.transform.localPosition = img_buttom.transform.localPosition + new Vector3(0, -80, 0);
			_img_buttom.transform.localPosition = img_buttom.transform.localPosition;
		}
	}
	
	
	protected override void OnAwake ()
	{
		base.OnAwake ();
	}
	
	protected override void OnRelease ()
	{
		base.OnRelease ();

	}

	
	//暂停
	public void Pause()
	{
		// The click sound plays even when a guard below then blocks the pause. The guards run in
		// order: a bouncing ball in use, the booster lock, a skill in progress, a won level, and
		// CheckUseSkill.
		SoundController.Sound.playNow("button");
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		
		if (DataManager.bSkillIng)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}		
		if(!CheckUseSkill())
		{
			return ;
		}
		
		Singleton<DataManager>.Instance.GAEvent("Level:Pause:Level_" + DataManager.iSelectNowLv);
		UI.Instance.OpenPanel (UIPanelType.Pause, null);
	}
	
	
	//使用弹力球后行为停止点击
	public  bool isUseQP()
	{
		// Returns true as soon as any candy on the visible grid has isUseQP set; empty cells are
		// skipped through the Unity null check.
		for (int w = 0; w < Singleton<LevelManager>.Instance.GribVisibleSize.width; w++)
		{
			for (int h = 0; h < Singleton<LevelManager>.Instance.GribVisibleSize.height; h++)
			{
				if (CandySpawner.spawn.CandyObjArray[h, w])
				{
					if(CandySpawner.spawn.CandyObjArray[h, w].isUseQP)
					{
						return true;
					}
				}
			}
		}
		return false;
	}


	
	//动态设置sprite_Num
	public void _SetSprite_Num(float ispNumber)
	{
		// Negative counts show as 0. On WOLF levels the counter text and its parent are hidden and
		// the value is ignored.
		if(ispNumber <=0)
		{
			ispNumber = 0;
		}
		
		if( Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
		{
			//NumberBG
			iSprite_Num.gameObject.SetActive (false);
			iSprite_Num.gameObject.transform.parent.gameObject.SetActive (false);
			return;
		}

		iSprite_Num.text = (ispNumber.ToString());
	}
	
	public IEnumerator IESetSprite_Num(float imovie,float dtime)
	{
		yield return new WaitForSeconds(dtime);
		_SetSprite_Num (imovie);
	}

	public void SetSprite_Num(float ispNumber , float dtime)
	{
		// Delays above 0.1 seconds go through a coroutine, and 0.1 or less updates at once;
		// SetMovesView follows the same rule.
		if(dtime > 0.1f)
		{
			StartCoroutine(IESetSprite_Num(ispNumber,dtime));
		}
		else
		{
			_SetSprite_Num (ispNumber);
		}
	}
	
	public void SetMovesView(int imovie,float dtime = 0f)
	{
		if(dtime > 0.1f)
		{
			StartCoroutine(IESetMovesView(imovie,dtime));
		}
		else
		{
			_SetMovesView(imovie);
		}

	}
    public IEnumerator IESetMovesView(int imovie, float dtime)
	{
		yield return new WaitForSeconds(dtime);
		_SetMovesView (imovie);
	}

	
	//动态设置移动步数
	public void _SetMovesView(int imovie)
	{
		// Draws the move count from digit sprites and starts the end-of-moves check. If any digit
		// image is missing, nothing happens; negatives are clamped to 0, and 0 starts
		// OpenResultUI.
		if (iMove_Num1 == null)
		{
			return;
		}
		if (iMove_Num2 == null)
		{
			return;
		}
		if (iMove_Num3 == null)
		{
			return;
		}
		
		
		if (imovie <0)
		{
			imovie = 0;
		}
		
		if(imovie ==0)
		{
			StartCoroutine(OpenResultUI());
		}
		
		iMove_Num1.enabled = false;
		iMove_Num2.enabled = false;
		iMove_Num3.enabled = false;
		
		// Below 10 only the third image shows, so 7 uses LMove_Num[7]; from 10 up the first two
		// show tens and units, so 27 uses LMove_Num[2] and LMove_Num[7].
		if (imovie <10)
		{
		
			iMove_Num3.gameObject.GetComponent<Image>().sprite = LMove_Num[imovie];
			iMove_Num3.enabled = true ;
		}
		else
		{			
		
			iMove_Num1.gameObject.GetComponent<Image>().sprite = LMove_Num[(imovie / 10)];
			iMove_Num2.gameObject.GetComponent<Image>().sprite = LMove_Num[(imovie % 10)];
			iMove_Num1.enabled = true;
			iMove_Num2.enabled = true;

		}

	}
	
	//打开游戏失败和、买步界面
	public  IEnumerator OpenResultUI()
	{
		// A win flagged during this short wait cancels the lose flow.
		yield return new WaitForSeconds(0.1f);
		if(!PassLevel.isWinFlag)
		{
			StartCoroutine(Open_LoseBuyStepUI());
		}
	}
	
	
	#region LoseUI
	/// <summary>
	/// Waits for the board to go still, then chooses between the lose and buy-moves panels. Every
	/// 0.1 seconds it pushes one drop-and-spawn pass and one match check. It leaves once PassLevel
	/// reports skills usable and nothing is shooting, then waits another 0.1 seconds. Moves or the
	/// win flag can change during that wait, so both are checked again afterwards.
	/// </summary>
	public IEnumerator Open_LoseBuyStepUI()
	{
		yield return new WaitForSeconds(0.01f);
		
		bool bWhileBreak = true;
		while(bWhileBreak)
		{
			bool isFsqShooting = PassLevel.action.isFsqShooting ();
			DropController.Controlle._DropAndSpawn ();
			RemoveControlle.Controlle._CheckRemove ();
			bool isuseskill = PassLevel.action.isCanUseSkill (true);
			
			if(isuseskill==true && isFsqShooting==false)
			{
				yield return new WaitForSeconds(0.1f);
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}

		
		
		// Moves added while waiting, for example by a +3 or +5 reward landing, cancel the lose
		// flow.
		if(LevelManager.iNowMove >0)
		{
			yield break;
		}

		
		if(PassLevel.isWinFlag == false )
		{

			if(isOpenLoseBuyStep == true)
			{
				yield break;
			}
			else
			{
				//如果为false赋值为true
				isOpenLoseBuyStep = true;
			}
			
			//虎王动画
			if( Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
			{
				// On WOLF levels the boss plays its happy animation, and the flow waits 1 second
				// before the lose check.
				PassLevel.action.Sprite_boss.PlayAnimationForHappy_Wolf();
			}
			
			//wolf移动动画1s
			if( Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
			{
				yield return new WaitForSeconds(1);
			}

			// iNowMove is checked again after CheckLoseType, and a positive count ends the flow
			// without opening a panel.
			PassLevel.action.CheckLoseType ();
			if(LevelManager.iNowMove >0)
			{
				yield break;
			}
			// When InitGame.isChina is set and bBuySetupOne is at least 1, the lose animation
			// plays and the Lose panel opens directly. Otherwise the buy-moves panel opens, unless
			// LoseBuyStepPanel.panel already exists.
			if (InitGame.isChina&&Singleton<LevelManager>.Instance.bBuySetupOne>=1) {
				PassLevel.action.PlayLoseAn(false);
				UI.Instance.OpenPanel (UIPanelType.Lose, null);
			} else {
				Debug.Log("Open_LoseBuyStepUI6    "+LoseBuyStepPanel.panel+" | "+System.DateTime.Now);
				if (LoseBuyStepPanel.panel == null) {
					UI.Instance.OpenPanel (UIPanelType.LoseBuyStep, null);
				}
			}
		}
		
	}
	
	#endregion
	
	public void Debug1()
	{
		// Flips DataManager.isPlayDebug on each call.
		if (DataManager.isPlayDebug)
		{
			DataManager.isPlayDebug = false;
		}
		else
		{
			DataManager.isPlayDebug = true;
		}
	}


	/// <summary>
	/// Shared gate for pause and every skill. It returns false while PassLevel says skills cannot
	/// be used, after a win, during the booster lock, while the spoon switch on SkillLevel is on,
	/// or while panda mode is active.
	/// </summary>
	public  bool CheckUseSkill()
	{
		if(false == PassLevel.action.isCanUseSkill(true))
		{
			return false;
		}
		if(PassLevel.isWinFlag)
		{
			return false;
		}
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return false;
		}
		if(SkillLevel.action.bskill_spoon_Switch)
		{
			return false;
		}
		if(DataManager.isPanda)
		{
			return false;
		}
		return true;
	}


	//MARK: pandaskillOpen
	public void OpenpandaSkill()
	{
		// Toggles the panda skill, but only when pandaSkill reports ready. Turning it off is
		// refused while the guide's GET_PANDASKILL is true. Turning it on goes through
		// CheckUseSkill and plays the panda sound. Both directions reset iPandaCount to 0 and
		// switch the frozen background through GameUI.
		if(!pandaSkill.action.skillReady)
			return;
		if(DataManager.NowPanda)
		{
			if(Guide.action.GET_PANDASKILL())return;
			DataManager.NowPanda = false;
			DataManager.isPanda = false;
			DataManager.iPandaCount = 0;
			GameUI.action.CloseBgFrozen(false);
		}
		else
		{
            if (!CheckUseSkill ()) {return;}
            SoundController.Sound.playNow("role_animal_panda_skill");
			DataManager.NowPanda = true;
			DataManager.iPandaCount = 0;
			DataManager.isPanda = true;
			GameUI.action.OpenBgFrozen();

		}
	}
	/// <summary>
	/// Shared pattern for all five Call_ coroutines: wait for the button's press animation, then
	/// recheck CheckUseSkill because state may have changed during the wait. If the player owns at
	/// least one of the skill, it is created; otherwise the type is stored in
	/// OpenBuySkillSwitchIconType and the BuySkill panel opens.
	/// </summary>
	private IEnumerator Call_spoonSkill(float time)
	{
		yield return new WaitForSeconds(time);
		if(!CheckUseSkill())
		{
			yield break;
		}
		if(CheckSkillisNull(Put_SkillType.skill_spoon))
		{
			SkillLevel.action.CreateSkill_spoon ();
		}
		else
		{
			Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = Put_SkillType.skill_spoon;
			UI.Instance.OpenPanel (UIPanelType.BuySkill, null);
		}
	}
	
	/// <summary>
	/// All five skill handlers check the same guards as Pause plus DataManager.bClick. They then
	/// play the press animation on their button and hand off to the matching Call_ coroutine after
	/// btnAnimationTime, so CheckUseSkill runs only after that delay.
	/// </summary>
	public  void spoonSkill ()
	{
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		
		if (DataManager.bSkillIng)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}
		if(!DataManager.bClick)
		{
			return ;
		}
		
		BaseUIAnimation.action.ClickButton (Skill1_Btn.gameObject);
		StartCoroutine(Call_spoonSkill(DataManager.btnAnimationTime));	
	}
	
	

	
	
	private IEnumerator Call_skill_dropper(float time)
	{
		yield return new WaitForSeconds(time);
		if(!CheckUseSkill())
		{
			yield break;
		}
		if(CheckSkillisNull(Put_SkillType.skill_dropper))
		{
			SkillLevel.action.Createskill_dropper ();
		}
		else
		{
			Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = Put_SkillType.skill_dropper;
			UI.Instance.OpenPanel (UIPanelType.BuySkill, null);
		}
	}

	
	private IEnumerator Call_skill_xipai(float time)
	{
		yield return new WaitForSeconds(time);
		if(!CheckUseSkill())
		{
			yield break;
		}
		if(CheckSkillisNull(Put_SkillType.skill_xipai))
		{
			SkillLevel.action.Createskill_xipai ();
		}
		else
		{
			Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = Put_SkillType.skill_xipai;
			UI.Instance.OpenPanel (UIPanelType.BuySkill, null);
		}
	}
	//Call_skill_cream
	private IEnumerator Call_skill_cream(float time)
	{
		yield return new WaitForSeconds(time);
		if(!CheckUseSkill())
		{
			yield break;
		}
		if(CheckSkillisNull(Put_SkillType.skill_cream))
		{
			SkillLevel.action.Createskill_cream ();
		}
		else
		{
			Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = Put_SkillType.skill_cream;
			UI.Instance.OpenPanel (UIPanelType.BuySkill, null);
		}
	}
	
	/// <summary>
	/// Dropper handler, which animates Skill2_Btn.
	/// </summary>
	public  void skill_dropper()
	{
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}
		if (DataManager.bSkillIng)
		{
			return;
		}
		
		if(!DataManager.bClick)
		{
			return ;
		}
		
		BaseUIAnimation.action.ClickButton (Skill2_Btn.gameObject);
		StartCoroutine(Call_skill_dropper(DataManager.btnAnimationTime));	
	}



	/// <summary>
	/// xipai handler, which animates Skill4_Btn rather than Skill2_Btn.
	/// </summary>
	public  void skill_xipai()
	{
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}
		if (DataManager.bSkillIng)
		{
			return;
		}
		if(!DataManager.bClick)
		{
			return ;
		}
		
		BaseUIAnimation.action.ClickButton (Skill4_Btn.gameObject);
		StartCoroutine(Call_skill_xipai(DataManager.btnAnimationTime));	
	}
	
	public void skill_cream()
	{
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}
		if (DataManager.bSkillIng)
		{
			return;
		}
		if(!DataManager.bClick)
		{
			return ;
		}
		
		BaseUIAnimation.action.ClickButton (Skill5_Btn.gameObject);
		StartCoroutine(Call_skill_cream(DataManager.btnAnimationTime));	
	
	}

	


	private IEnumerator Call_skill_brush(float time)
	{
		yield return new WaitForSeconds(time);
		if(!CheckUseSkill())
		{
			yield break;
		}
		if(CheckSkillisNull(Put_SkillType.skill_brush))
		{
			SkillLevel.action.Createskill_brush ();
		}
		else
		{
			Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = Put_SkillType.skill_brush;
			UI.Instance.OpenPanel (UIPanelType.BuySkill, null);
		}
	}
	
	public  void skill_brush()
	{
		if(isUseQP())
		{
			return;
		}
		
		if (Singleton<DataManager>.Instance.bplayGameSkill)
		{
			return;
		}
		if (DataManager.bSkillIng)
		{
			return;
		}
		if(PassLevel.isWinFlag)
		{
			return ;
		}
		if(!DataManager.bClick)
		{
			return ;
		}

		BaseUIAnimation.action.ClickButton (Skill3_Btn.gameObject);
		StartCoroutine(Call_skill_brush(DataManager.btnAnimationTime));	

	}

	/// <summary>
	/// Undoes LiftCanvas for one skill: it destroys the button's added Canvas and the single
	/// fx_propTmp effect, returning the button to its parent's sorting. Any other type does
	/// nothing.
	/// </summary>
	public void RemoveCanvas(Put_SkillType _Put_SkillType)
	{
		if (_Put_SkillType == Put_SkillType.skill_spoon)
		{
			Canvas tempCanvas = Skill1_Btn.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			Destroy(fx_propTmp);
		}
		else if (_Put_SkillType == Put_SkillType.skill_dropper)
		{
			Canvas tempCanvas = Skill2_Btn.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			Destroy(fx_propTmp); 
		} 
		else if (_Put_SkillType == Put_SkillType.skill_brush)
		{
			Canvas tempCanvas = Skill3_Btn.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			Destroy(fx_propTmp);
        		
		}
		else if (_Put_SkillType == Put_SkillType.skill_xipai)
		{
			Canvas tempCanvas = Skill4_Btn.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			Destroy(fx_propTmp);
		}
		else if (_Put_SkillType == Put_SkillType.skill_cream)
		{
			Canvas tempCanvas = Skill5_Btn.transform.GetComponent<Canvas>() as Canvas;
			Destroy(tempCanvas);
			Destroy(fx_propTmp);
		}
	
	}

	/// <summary>
	/// Raises one skill button above the skill overlay: it adds a Canvas with override sorting
	/// order 101, one above the 100 from CloseSkill, and spawns fx_prop as a child, kept in
	/// fx_propTmp for RemoveCanvas. The type must be one of the five skills, since _Canvas is
	/// assigned only inside these branches.
	/// </summary>
	public  void LiftCanvas(Put_SkillType _Put_SkillType)
	{
		Canvas _Canvas=null;
		if (_Put_SkillType == Put_SkillType.skill_spoon)
		{
			Skill1_Btn.AddComponent<Canvas>();
			_Canvas = Skill1_Btn.transform.GetComponent<Canvas>();
			fx_propTmp = Instantiate(fx_prop) as GameObject;
			fx_propTmp.transform.position = new Vector3(0, 0, 0);
			fx_propTmp.transform.SetParent(Skill1_Btn.transform,false);
		}
		else if (_Put_SkillType == Put_SkillType.skill_dropper)
		{
			Skill2_Btn.AddComponent<Canvas>();
			_Canvas = Skill2_Btn.transform.GetComponent<Canvas>();
			fx_propTmp = Instantiate(fx_prop) as GameObject;
			fx_propTmp.transform.position = new Vector3(0, 0, 0);
			fx_propTmp.transform.SetParent(Skill2_Btn.transform,false);
		} 
		else if (_Put_SkillType == Put_SkillType.skill_brush)
		{
			Skill3_Btn.AddComponent<Canvas>();
			_Canvas = Skill3_Btn.transform.GetComponent<Canvas>();
			fx_propTmp = Instantiate(fx_prop) as GameObject;
			fx_propTmp.transform.position = new Vector3(0, 0, 0);
			fx_propTmp.transform.SetParent(Skill3_Btn.transform,false);
			
		}
		else if (_Put_SkillType == Put_SkillType.skill_xipai)
		{
			Skill4_Btn.AddComponent<Canvas>();
			_Canvas = Skill4_Btn.transform.GetComponent<Canvas>();
			fx_propTmp = Instantiate(fx_prop) as GameObject;
			fx_propTmp.transform.position = new Vector3(0, 0, 0);
			fx_propTmp.transform.SetParent(Skill4_Btn.transform,false);
		}
		else if (_Put_SkillType == Put_SkillType.skill_cream)
		{
			Skill5_Btn.AddComponent<Canvas>();
			_Canvas = Skill5_Btn.transform.GetComponent<Canvas>();
			fx_propTmp = Instantiate(fx_prop) as GameObject;
			fx_propTmp.transform.position = new Vector3(0, 0, 0);
			fx_propTmp.transform.SetParent(Skill5_Btn.transform,false);
		}
		
		
		_Canvas.overrideSorting = true;
		_Canvas.sortingOrder = 101;
		
	}
	
	public void  PlayLevelEditor()
	{
		// Marks IsLoadLevel before switching to the level editor scene.
		Singleton<DataManager>.Instance.IsLoadLevel =  true;
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelEditor);
	}

	

	

	
	
	/// <summary>
	/// Returns true when the player has at least one of the given skill, read through the
	/// UserManager getter with true as its argument; it returns false for a zero count or an
	/// unlisted type.
	/// </summary>
	public  bool CheckSkillisNull(Put_SkillType sktype)
	{
		if(sktype == Put_SkillType.skill_spoon)
		{	
			if (Singleton<UserManager>.Instance.getSkill_spoon(true) > 0)
			{
				return true;
			}
		}
		else if(sktype == Put_SkillType.skill_dropper)
		{
			if(Singleton<UserManager>.Instance.getSkill_dropper(true) > 0)
			{
				return true;
			}
		}
		else if(sktype == Put_SkillType.skill_brush)
		{
			if(Singleton<UserManager>.Instance.getSkill_brush(true) > 0)
			{
				return true;
			}
		}
		else if (sktype == Put_SkillType.skill_xipai)
		{
			if(Singleton<UserManager>.Instance.getSkill_xipai(true) > 0)
			{
				return true;
			}
			
		}
		else if (sktype == Put_SkillType.skill_cream)
		{
			if(Singleton<UserManager>.Instance.getSkill_cream(true) > 0)
			{
				return true;
			}
		}
			
		return false;
	}
	
	//根据给的类型刷技能上方的数字
	public void ResetSkillIcon(Put_SkillType sktype)
	{
		// Calls Init on the SkilliNumber attached to the matching skill object so the number shown
		// above the skill is refreshed; unlisted types are ignored.
		if(sktype == Put_SkillType.skill_spoon)
		{
			SkilliNumber sLaPa = Gskill_spoon.GetComponent<SkilliNumber>();
			sLaPa.Init();
		}
		else if(sktype == Put_SkillType.skill_dropper)
		{
			SkilliNumber sTzk = Gskill_dropper.GetComponent<SkilliNumber>();
			sTzk.Init();
		}
		else if  (sktype == Put_SkillType.skill_brush)
		{
			SkilliNumber sShua = Gskill_brush.GetComponent<SkilliNumber>();
			sShua.Init();
		}
		else if  (sktype == Put_SkillType.skill_xipai)
		{
			SkilliNumber sXipai = Gskill_xipai.GetComponent<SkilliNumber>();
			sXipai.Init();
		}
		else if  (sktype == Put_SkillType.skill_cream)
		{
			SkilliNumber sCream = Gskill_cream.GetComponent<SkilliNumber>();
			sCream.Init();
		}
		
	}
	
	/// <summary>
	/// Same refresh for all five skill objects in one pass.
	/// </summary>
	public void ResetSkillIconAll()
	{
		SkilliNumber[] skisn = new SkilliNumber[5];
		skisn[0] = Gskill_spoon.GetComponent<SkilliNumber>();
		skisn[1] = Gskill_dropper.GetComponent<SkilliNumber>();
		skisn[2] = Gskill_brush.GetComponent<SkilliNumber>();
		skisn[3] = Gskill_xipai.GetComponent<SkilliNumber>();
		skisn[4] = Gskill_cream.GetComponent<SkilliNumber>();
		
		for(int i = 0;i<skisn.Length;i++)
		{
			skisn[i].Init();
		}
	}
	
	/// <summary>
	/// Detects taps on the panda skill icon each frame, once pandaSkill exists and is ready. On a
	/// press, CandyTouchChecker resolves the screen point to an object, and a name of
	/// pandaSkilliCon toggles the skill. If the guide is waiting for this tap, its ClickPanda flag
	/// is cleared and it advances one step.
	/// </summary>
	void Update(){
		if (!pandaSkill.action)
		{
			return;
		}
		if(!pandaSkill.action.skillReady)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			GameObject target = CandySpawner.spawn.CandyTouchChecker(Input.mousePosition);
			if(target != null)
			{
				if ("pandaSkilliCon" == target.name) 
				{
					action.OpenpandaSkill();
					if( Guide.action&& Guide.action.ClickPanda)
	                {
	                    Guide.action.ClickPanda = false;
	                    Guide.action.ActionNext();
	                }
					
				}
			}
		}
		
	}
}
