/*
 * Controls one piece on a match grid. It builds the piece's data and visuals from the DataManager
 * tables and reacts when the piece is hit. It turns pieces into skill pieces, finds same-type runs
 * beside a cell, and moves the piece between grid cells. Every method works through shared boards
 * indexed [row, col]: CandySpawner.spawn.CandyObjArray, TopSpawner.spawn.TopObjArray and the
 * GribSpawner arrays. InitCandyObj must run first because it creates candy and caches
 * candyObjAnim. Removal flows from Destroy through checkNearbyRemove into the _Destroy coroutine,
 * where RemoveSkill fires the piece's skill; when RemoveAnimEnd is called, RemoveFromList then
 * DespawnCandy free the cell and the GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
 
using DG.Tweening;
using Spine.Unity; 
using Spine;
public class CandyObj : MonoBehaviour
{
    /// <summary>
    /// Shared short wait in seconds. It is used as the delay before the gun shooting loops start,
    /// as the delay passed to RemoveTarget, for clearing isFly, and as the lifetime of projectiles
    /// that hit nothing.
    /// </summary>
    public const float DELAY = 0.1f;
	 
	/// <summary>
	/// Data record for this piece, replaced by a new Candy on every InitCandyObj. Position.x is the
	/// row and Position.y is the column, matching the [row, col] indexing of all the board arrays.
	/// </summary>
	public Candy candy;
	/// <summary>
	/// Child object that carries the SpriteRenderer and CandyObjAnim. Its sorting order is 2 by
	/// default, 1 while the cell tip shows, and a caller-chosen value in ChangeCandySwitchHigh.
	/// </summary>
	public GameObject render;
    public GameObject DesNumber;
	 public CandyObjAnim candyObjAnim; 
	 public GameObject skill_ballObj;
    public GameObject CandyBombObj;

	 /// <summary>
	 /// Prefab for the Spine object built when the table specialtype is "202". The instance goes
	 /// into candGunObj, which AddCandyFSQ and the FSQ coroutines drive.
	 /// </summary>
	 public GameObject candGuns;//成语糖枪
	 public GameObject par_candGuns;//成语糖枪发射出来的飞行粒子
	 /// <summary>
	 /// Instance for specialtype "202", or the jellyMachineObj copy for "204". The FSQ methods call
	 /// GetComponent on it without a null check, so they need one of those two init paths.
	 /// </summary>
	 private GameObject candGunObj;
	 /// <summary>
	 /// Pending key that Destroy forwards to AddCandyFM, only for specialtype "200" and only when
	 /// candy.isSkillRemove is also set. It is cleared right after use.
	 /// </summary>
	 public string removeBySkillKey = string.Empty;

     public GameObject ejectorGuns;//成语弹射枪
     public GameObject par_ejectorGuns;
     /// <summary>
     /// Spine instance for specialtype "208", driven by AddJNFSQ and the JNFSQ coroutines.
     /// </summary>
     private GameObject ejectorGunObj;

    /// <summary>
    /// Jelly Spine instance, built for specialtype "203" or by changetojelly. The removal paths
    /// check whether it exists to decide whether to also play PlayJellyFX.
    /// </summary>
    private GameObject candyJellyObj;//果冻怪
     /// <summary>
     /// Prefab that Jelly spawns and tweens from this piece to the converted neighbour. It is
     /// destroyed after one second.
     /// </summary>
     public GameObject Jellymove;
     //---机器怪
     private GameObject Machine;//机器
     //----成语魔法
     private GameObject Wheel;//碟子
     /// <summary>
     /// Eight slots, one per Spine animation "color1".."color8" on Wheel. qingPing starts QP once
     /// every slot is true.
     /// </summary>
     public bool[] isQingping = new bool[8];
     /// <summary>
     /// Four flags, one per _index value 0..3 passed into qingPing. Each one stops the same index
     /// from being handled twice until InitCandyObj clears the flags.
     /// </summary>
     public bool[] isQingpingList = new bool[4];
     //---
     public GameObject Tips;
     public GameObject CellTips;
    /// <summary>
    /// Parsed from InitCandyObj's _index. 0 marks the cell that owns Machine or Wheel. Cells with
    /// 1, 2 or 3 forward calls to the owner at (x, y-1), (x+1, y) or (x+1, y-1) respectively.
    /// </summary>
    public int index;
    /// <summary>
    /// Table value 1, 2 or 4 that GetImgPostion turns into a sprite offset. Any value other than 1
    /// also disables CandyObjAnim.isUse.
    /// </summary>
    public int shape = 1 ;
    public string oldanim = string.Empty;
	#region 数据
	/// <summary>
	/// 是否在抛物线
	/// </summary>
	public bool isFly;
	/// <summary>
	/// Set true on a target cell the moment a gun fires at it. It is cleared when the projectile
	/// lands there, or by ChangeColorCandy.
	/// </summary>
	public bool issuoding;    
    #endregion
    #region 数据
    /// <summary>
    /// Latch set when QP starts, after which qingPing does nothing. InitCandyObj does not reset it.
    /// </summary>
    public bool isUseQP;
    #endregion
    #region 数据
    /// <summary>
    /// Charge counter for the candGunObj cycle: 1 and 2 are intermediate levels, and the third call
    /// fires and resets it to 0.
    /// </summary>
    private int fsqCount = 0;
    /// <summary>
    /// True from the third charge until FSQShoot runs. While it is set, further AddCandyFSQ calls
    /// are ignored.
    /// </summary>
    private bool isFSQReady = false;
    /// <summary>
    /// Set in FSQShoot and cleared by the first FSQShootEnd, even when several projectiles are
    /// still in flight.
    /// </summary>
    public bool isFSQShooting = false;
    #endregion

    #region 数据
    /// <summary>
    /// Same three-step charge state as the FSQ fields, but for ejectorGunObj and the JNFSQ methods.
    /// </summary>
    private int jnfsqCount = 0;
    private bool isJNFSQReady = false;
    public bool isJNFSQShooting = false;
    #endregion
    #region 初始化
    public void InitCandyObj(int row, int col, string key, int iCreateSkillType = -1 ,string _index="0")
    {
        //init candy
        candy = new Candy();
        if (Tips)
        {
            Tips.SetActive(false);
        }
        else
        {
            Debug.Log("Tips==null");
        }
        if (CellTips)
        {
            CellTips.SetActive(false);
        }
        else
        {
            Debug.Log("Tips==null");
        }
        if (skill_ballObj)
        {
            skill_ballObj.SetActive(false);
        }

        if (CandyBombObj)
        {
            CandyBombObj.SetActive(false);
        }

        //CellStyle
        candy.Key = key;
        // row goes into Position.x and col into Position.y. Every later grid lookup casts these
        // back to int.
        candy.Position = new Vector2(row, col);
        candy.State = CandyState.NONE;
        candy.isUseSkill = true;
        candy.index = 0;
        candy.PlayMoveEndAnim = true;
        candy.isShake = false;

        candy.RemoveIndex = 0;
        candy.isRemoveMove = false;
        candy.bCandyOrientation = false;
        candy.bshuffle = false;
        candy.isSelect = false;
        candy.isSkillRemove = false;
        candy.bmergeScore = false;
        candy.imergeScore = 0;
        candy.isPostMergeCandy = false;
        candy.Destroy_Drop_Time = 0f;
        candy.iDropCount = 0;
        candy.binclinedDrop = false;
        candy.isCanTouchMove = true;
        candy.isChangeC = false;
        candy.isSelectC = false;

        //show candy 
        render.GetComponent<SpriteRenderer>().sortingOrder = 2;

        candy.isChangToSkillByC = false;        
        // The root object sits at the cell's board position. GetImgPostion later offsets only the
        // render child inside it.
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);
        // type is read from the table as text and used as a 1-based sprite index. For example,
        // type 3 selects CandySprite[2] or Skill_H[2].
        int itype = int.Parse(DataManager.Instance.dDataGameObj[key]["type"]);
        candy.CandyType = itype;
        string bShowShadow = DataManager.Instance.dDataGameObj[key]["bshadow"];

        //show skill-------
        CreateSkillType skillType = LevelManager.GetCreateSkillTypeForID(iCreateSkillType);
        candyObjAnim = render.GetComponent<CandyObjAnim>();
        candyObjAnim.Reset();
        render.GetComponent<SpriteRenderer>().enabled = true;
        if (skillType == CreateSkillType.NONE)
        {
            candy.nowSkillType = SkillType.NONE;
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.CandySprite[itype - 1];
        }
        else
        {

            if (skillType == CreateSkillType.H_SKILL)
            {
                candy.nowSkillType = SkillType.H_SKILL;

            }
            if (skillType == CreateSkillType.L_SKILL)
            {
                candy.nowSkillType = SkillType.L_SKILL;

            }
            if (skillType == CreateSkillType.T_SKILL)
            {
                candy.nowSkillType = SkillType.T_SKILL;
            } 
            if (skillType == CreateSkillType.V_SKILL)
            {
                candy.nowSkillType = SkillType.V_SKILL;
            }

            if (skillType == CreateSkillType.C_SKILL)
            {
                candy.nowSkillType = SkillType.C_SKILL;
            }


            // skillType is what RemoveSkill later fires. nowSkillType holds the same value at
            // creation.
            candy.skillType = candy.nowSkillType;
            // The sprite is chosen from the raw id, not the mapped enum: 1 selects Skill_H, 2
            // Skill_V, 3 Skill_L and 4 Skill_T. Id 7 turns the piece into a key "G" piece with
            // CandyType 100, the same state ChangeToSkill gives a C_SKILL piece. Other ids leave
            // the sprite untouched.
            switch (iCreateSkillType)
            {
                case 1:
                    render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_H[itype - 1];
                    break;
                case 2:
                    render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_V[itype - 1];
                    break;
                case 3:
                    render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_L[itype - 1];
                    break;
                case 4:
                    render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_T[itype - 1];
                    break;
                case 7:
                    EffectSpawner.spawn.PlayCCRound(render, row, col);
                    render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.CandySprite[6];
                    candy.CandyType = 100;
                    candy.Key = "G";
                    break;
            }
        }

        render.transform.localScale = new Vector3(1f, 1f, 1f);
        GetComponent<Collider2D>().enabled = true;

        //----

        if (itype >= 29 && itype <= 34)
        {
            // Table types 29..34 share the plain colours 1..6. For example, type 30 becomes
            // CandyType 2.
            candy.CandyType = itype - 28;
        }
        //---外形shape   1 正/2 右移/4 下移
        shape = int.Parse(DataManager.Instance.dDataGameObj[key]["shape"]);
        // Must run after shape is read, because the offset depends on it. The Spine objects below
        // copy this same local position.
        render.transform.localPosition = GetImgPostion();
        // Non-zero indexes are the extra cells of a multi-cell piece. Only the index-0 cell shows
        // anything.
        if (_index != "0")
        {
            render.GetComponent<SpriteRenderer>().enabled = false ;
        }
        // Looked up with candy.Key, which id 7 may have just changed to "G". Such a piece
        // therefore takes its specialtype from the "G" row.
        string specialType = DataManager.Instance.dDataGameObj[candy.Key]["specialtype"];
        // For "200" and "205" the Spine object is built only on the index-0 cell. The other
        // specialtypes build one on every cell that has them.
        if (specialType == "200"&&_index=="0")
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            Machine = Instantiate(GameController.Instance.CandyMachine);
            Machine.transform.SetParent(gameObject.transform, false);
            Machine.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = Machine.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.state.SetAnimation(0, "static", false);
            skelet.state.End += delegate
            {
              
            };
            
        }
        else if (specialType == "202" )
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            // The gun starts in its looping "level0_static" state. AddCandyFSQ moves it up through
            // the "level1".."level3" animations.
            candGunObj = Instantiate(candGuns);
            candGunObj.transform.SetParent(gameObject.transform, false);
            candGunObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.state.SetAnimation(0, "level0_static", true);
            skelet.state.End += delegate
            {
              
            };
            
        }
        else if (specialType == "208")
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            ejectorGunObj = Instantiate(ejectorGuns);
            ejectorGunObj.transform.SetParent(gameObject.transform, false);
            ejectorGunObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.state.SetAnimation(0, "level0_static", true);
            skelet.state.End += delegate
            {
                
            };
            
        }
        else if (specialType == "203")
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            candyJellyObj = Instantiate(GameController.Instance.jellyObj);
            candyJellyObj.transform.SetParent(gameObject.transform, false);
            candyJellyObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candyJellyObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            // Key "GD2" gets the "jelly2" skin and every other "203" key gets "jelly1", matching
            // the keys that changetojelly assigns.
            if (candy.Key == "GD2")
            {
                skelet.Skeleton.SetSkin("jelly2");
            }
            else
            {
                skelet.Skeleton.SetSkin("jelly1");
            }
            skelet.state.SetAnimation(0, "static", true);
        }
        else if (specialType == "204")
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            // "204" reuses the candGunObj slot, so the FSQ methods would act on this
            // jellyMachineObj instance.
            candGunObj = Instantiate(GameController.Instance.jellyMachineObj);
            candGunObj.transform.SetParent(gameObject.transform, false);
            candGunObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.state.SetAnimation(0, "static", true);
            skelet.state.End += delegate
            {
              
            };
            
        }
        else if (specialType == "205" && _index == "0")
        {
            render.GetComponent<SpriteRenderer>().enabled = false;
            // The Wheel gets no animation here. Its "colorN" tracks are set only by qingPing.
            Wheel = Instantiate(GameController.Instance.wheellObj);
            Wheel.transform.SetParent(gameObject.transform, false);
            Wheel.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = Wheel.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            
        }
        else if (specialType == "300")//贪吃的成语糖
        {
            // These pieces store their colour offset by 46. For example, type 48 becomes CandyType
            // 2, and ChangeColorCandy adds 46 back only for the sprite.
            candy.CandyType = (candy.CandyType - 46);
        }
        if (shape != 1)
        {
            render.GetComponent<CandyObjAnim>().isUse = false;
        }
        
        //------
        index  = int.Parse(_index) ;
        // The arrays belong to the component, so without this reset a reused piece would keep its
        // lit slots.
        for (int i = 0; i < isQingping.Length; i++)
        {
            isQingping[i] = false;
        }
        for (int i = 0; i < isQingpingList.Length; i++)
        {
            isQingpingList[i] = false;
        }
    }

    #endregion 

    #region 果冻怪
    /// <summary>
    /// Converts one random neighbour that getJelly accepts to level-1 jelly, then reports the new
    /// jelly count. It reports even when no neighbour qualifies.
    /// </summary>
    public void JellyMachine()
    {
        List<CandyObj> Count = getJelly();
        if (Count.Count > 0)
        {
            // The integer overload excludes the upper bound, so the index is 0..Count-1.
            int Randomindex = Random.Range(0, Count.Count);
            if (Randomindex == Count.Count)
            {
                Randomindex = 0;
            }
            Count[Randomindex].changetojelly(1);
        }
        refreshTarget();
    }
    /// <summary>
    /// Checks the four orthogonal neighbours in the order row-1, row+1, col-1, col+1. A neighbour
    /// is kept only when CheckCandyNull returns true for it, CheckCanJelly allows it, its CandyType
    /// is at most 6, its state is NONE, and no top keyed "X1" or "X2" covers it.
    /// </summary>
    public List<CandyObj> getJelly()
    {
        List<CandyObj> Count = new List<CandyObj>();
        int i = (int)candy.Position.x;
        int j = (int)candy.Position.y;
        if (RemoveControlle.Controlle.CheckCandyNull(i - 1, j) == true)
        {
            if (RemoveControlle.Controlle.CheckCanJelly(i - 1, j) && CandySpawner.spawn.CandyObjArray[i - 1, j].candy.CandyType <= 6 && CandySpawner.spawn.CandyObjArray[i - 1, j].candy.State == CandyState.NONE)
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i - 1, j];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i - 1, j]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i + 1, j) == true)
        {
            if (RemoveControlle.Controlle.CheckCanJelly(i + 1, j) && CandySpawner.spawn.CandyObjArray[i + 1, j].candy.CandyType <= 6 && CandySpawner.spawn.CandyObjArray[i + 1, j].candy.State == CandyState.NONE)
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i + 1, j];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i + 1, j]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i, j - 1) == true)
        {
            if (RemoveControlle.Controlle.CheckCanJelly(i, j - 1) && CandySpawner.spawn.CandyObjArray[i, j - 1].candy.CandyType <= 6 && CandySpawner.spawn.CandyObjArray[i, j - 1].candy.State == CandyState.NONE)
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i, j - 1];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i, j - 1]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i, j + 1) == true)
        {
            if (RemoveControlle.Controlle.CheckCanJelly(i, j + 1) && CandySpawner.spawn.CandyObjArray[i, j + 1].candy.CandyType <= 6 && CandySpawner.spawn.CandyObjArray[i, j + 1].candy.State == CandyState.NONE)
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i, j + 1];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i, j + 1]);
                }
            }
        }
        return Count;
    }
    /// <summary>
    /// Uses the same four-neighbour scan but keeps only pieces whose key is exactly "GD". UpJelly
    /// can therefore upgrade level-1 jelly but never pick a "GD2" piece again.
    /// </summary>
    public List<CandyObj> getJellyCount()
    {
        List<CandyObj> Count = new List<CandyObj>();
        int i = (int)candy.Position.x;
        int j = (int)candy.Position.y;
        if (RemoveControlle.Controlle.CheckCandyNull(i - 1, j) == true)
        {
            if (CandySpawner.spawn.CandyObjArray[i - 1, j].candy.Key == "GD")
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i - 1, j];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i - 1, j]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i + 1, j) == true)
        {
            if (CandySpawner.spawn.CandyObjArray[i + 1, j].candy.Key == "GD")
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i + 1, j];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i + 1, j]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i, j - 1) == true)
        {
            if (CandySpawner.spawn.CandyObjArray[i, j - 1].candy.Key == "GD")
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i, j - 1];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i, j - 1]);
                }
            }
        }
        if (RemoveControlle.Controlle.CheckCandyNull(i, j + 1) == true)
        {
            if (CandySpawner.spawn.CandyObjArray[i, j + 1].candy.Key == "GD")
            {
                TopObj _top = TopSpawner.spawn.TopObjArray[i, j + 1];
                if (_top && (_top.top.Key == "X1" || _top.top.Key == "X2"))
                {
                }
                else
                {
                    Count.Add(CandySpawner.spawn.CandyObjArray[i, j + 1]);
                }
            }
        }

        return Count;
    }
    public void UpJelly()
    {
        // The neighbour gets level 2 and this piece plays its level-2 animation. Unlike Jelly and
        // JellyMachine, this path spawns no flying effect and does not call refreshTarget.
        List<CandyObj> Count = getJellyCount();
        if (Count.Count > 0)
        {
            int Randomindex = Random.Range(0, Count.Count);
            if (Randomindex == Count.Count)
            {
                Randomindex = 0;
            }
            playjelly(2);
            Count[Randomindex].changetojelly(2);
            StartCoroutine(SoundController.Sound.DelayedPlay("item_wobble_jelly", 0.3f));
        }
    }
    /// <summary>
    /// type sets both this piece's "skill" animation skin and the level the neighbour is converted
    /// to. playjelly needs candyJellyObj, so this piece must already be jelly.
    /// </summary>
    public void Jelly(int type = 1)
    {
        List<CandyObj> Count = getJelly();
        if (Count.Count > 0)
        {
            int Randomindex = Random.Range(0, Count.Count);
            if (Randomindex == Count.Count)
            {
                Randomindex = 0;
            }
            playjelly(type);
            Count[Randomindex].changetojelly(type);
            GameObject temp = Instantiate(Jellymove);
            temp.transform.SetParent(transform.parent, false);
            temp.transform.localPosition = transform.localPosition;         
            // The effect starts at this piece's local position but tweens in world space to the
            // neighbour's world position, taking 0.5 s before it is destroyed at 1 s.
            temp.transform.DOMove(new Vector3(Count[Randomindex].transform.position.x, Count[Randomindex].transform.position.y, 0), 0.5f);
            Destroy(temp, 1f);
            StartCoroutine(SoundController.Sound.DelayedPlay("item_wobble_jelly", 0.3f));
        }
        refreshTarget();
    }
    /// <summary>
    /// Counts every "GD" and "GD2" piece on the visible board and passes the total to
    /// PassLevel.action.refreshTarget. The loops put j on columns (width) and i on rows (height).
    /// </summary>
    public void refreshTarget()
    {
        List<CandyObj> Count = new List<CandyObj>();
        for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
        {
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
            {
                if (CandySpawner.spawn.CandyObjArray[i, j])
                {
                    if (CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "GD" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "GD2")
                        Count.Add(CandySpawner.spawn.CandyObjArray[i, j]);
                }
            }
        }
        PassLevel.action.refreshTarget(Count.Count);
    }
    /// <summary>
    /// level 1 and level 3 both end as key "GD" with CandyType 44 and skin "jelly1". Level 2
    /// replaces any existing jelly object with a "jelly2" one and sets key "GD2" with CandyType 53.
    /// Any other level only hides the sprite.
    /// </summary>
    public void changetojelly(int level = 1)
    {
        render.GetComponent<SpriteRenderer>().enabled = false;
        if (level == 1)
        {
            candyJellyObj = Instantiate(GameController.Instance.jellyObj);
            candyJellyObj.transform.SetParent(gameObject.transform, false);
            candyJellyObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candyJellyObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.Skeleton.SetSkin("jelly1");
            skelet.state.SetAnimation(0, "add", false);
            // After the one-shot "add" animation ends, the skeleton is reinitialised and loops
            // "static". This is how every jelly object settles.
            skelet.state.End += delegate
            {
                skelet.Initialize(true);
                skelet.state.SetAnimation(0, "static", true);
            };
            candy.Key = "GD";
            candy.CandyType = 44;
        }
        else if (level == 2)
        {
            DestroyObject(candyJellyObj);
            candyJellyObj = Instantiate(GameController.Instance.jellyObj);
            candyJellyObj.transform.SetParent(gameObject.transform, false);
            candyJellyObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candyJellyObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.Skeleton.SetSkin("jelly2");
            skelet.state.SetAnimation(0, "add", false);
            skelet.state.End += delegate
            {
                skelet.Initialize(true);
                skelet.Skeleton.SetSkin("jelly2");
                skelet.state.SetAnimation(0, "static", true);
            };
            candy.Key = "GD2";
            candy.CandyType = 53;
        }
        else if (level == 3)
        {
            candyJellyObj = Instantiate(GameController.Instance.jellyObj);
            candyJellyObj.transform.SetParent(gameObject.transform, false);
            candyJellyObj.transform.localPosition = render.transform.localPosition;
            SkeletonAnimation skelet = candyJellyObj.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.Skeleton.SetSkin("jelly1");
            skelet.state.SetAnimation(0, "add", false);
            skelet.state.End += delegate
            {
                skelet.Initialize(true);
                skelet.Skeleton.SetSkin("jelly1");
                skelet.state.SetAnimation(0, "static", true);
            };
            candy.Key = "GD";
            candy.CandyType = 44;
        }
    }
    /// <summary>
    /// Plays a one-shot "skill" animation on the existing jelly object. It uses skin "jelly1" for
    /// level 1 and "jelly2" otherwise, then returns to the looping "static" with the same skin.
    /// </summary>
    public void playjelly(int _level = 1)
    {
        int level = _level;
        SkeletonAnimation skelet = candyJellyObj.GetComponent<SkeletonAnimation>();
        skelet.Initialize(true);
        if (level == 1)
        {
            skelet.Skeleton.SetSkin("jelly1");
        }
        else
        {
            skelet.Skeleton.SetSkin("jelly2");
        }
        skelet.state.SetAnimation(0, "skill", false);
        skelet.state.End += delegate
        {
            skelet.Initialize(true);
            if (level == 1)
            {
                skelet.Skeleton.SetSkin("jelly1");
            }
            else
            {
                skelet.Skeleton.SetSkin("jelly2");
            }
            skelet.state.SetAnimation(0, "static", true);
        };
    }
    #endregion

    #region 机器怪
    /// <summary>
    /// Runs only for specialtype "200" cells, or cells that already hold a Machine. An extra cell
    /// of the piece forwards to its owner.
    /// </summary>
    public void PlayMachineAdd()
    {
        string specialType = DataManager.Instance.dDataGameObj[candy.Key]["specialtype"];
        if (specialType != "200" && Machine == null)
        {
            return;
        }
        if (Machine == null)
        {
            // Example: an index-3 cell at (4,5) calls PlayMachineAdd on (5,4), which owns Machine
            // and plays "add" then "static".
            if (index == 1)
            {
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y - 1].GetComponent<CandyObj>().PlayMachineAdd();
            }
            else if (index == 2)
            {
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x + 1, (int)candy.Position.y].GetComponent<CandyObj>().PlayMachineAdd();
            }
            else if (index == 3)
            {
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x + 1, (int)candy.Position.y - 1].GetComponent<CandyObj>().PlayMachineAdd();
            }
        }
        else
        {
            SkeletonAnimation skelet = Machine.GetComponent<SkeletonAnimation>();
            skelet.Initialize(true);
            skelet.state.SetAnimation(0, "add", false);
            skelet.state.End += delegate
            {
                PlayMachineStatic();
            };
        }
    }
    public void PlayMachineStatic()
    {
        if (Machine == null)
        {
            return;
        }
        SkeletonAnimation skelet = Machine.GetComponent<SkeletonAnimation>();
        skelet.Initialize(true);
        skelet.state.SetAnimation(0, "static", true);
    }



    #endregion

    #region 变色怪
    /// <summary>
    /// Recolours only specialtype "300" pieces. CandyType 1..6 becomes a letter key A..F passed to
    /// RandomCandy2; other types pass an empty string.
    /// </summary>
    public void ChangeColorCandy()
    {
        string specialType = DataManager.Instance.dDataGameObj[candy.Key]["specialtype"];
        if (specialType != "300")
        {
            return;
        }
        string typeKey = string.Empty;
        if (candy.CandyType == 1)
        {
            typeKey = "A";
        }
        else if (candy.CandyType == 2)
        {
            typeKey = "B";
        }
        else if (candy.CandyType == 3)
        {
            typeKey = "C";
        }
        else if (candy.CandyType == 4)
        {
            typeKey = "D";
        }
        else if (candy.CandyType == 5)
        {
            typeKey = "E";
        }
        else if (candy.CandyType == 6)
        {
            typeKey = "F";
        }
        string key = CandySpawner.spawn.RandomCandy2((int)candy.Position.x, (int)candy.Position.y, typeKey);
        if (DataManager.Instance.dDataGameObj[key] != null)
        {
            int type = int.Parse(DataManager.Instance.dDataGameObj[key]["type"]);
            EffectSpawner.spawn.PlaybianseFX((int)candy.Position.x, (int)candy.Position.y);
            // The sprite uses the offset type while CandyType is set back to the plain value. For
            // example, a returned key "C" of type 3 gives sprite CandySprite[48], CandyType 3 and
            // key "C_B".
            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y].ChangeCandyType(type + 46);
            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y].candy.CandyType = type;
            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y].candy.Key = key + "_B";
            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y].issuoding = false;
        }
        else
        {
            Debug.LogError(" key not found ");
        }
    }
    #endregion

    #region 成语糖枪
    /// <summary>
    /// 成语糖枪
    /// </summary>
    public void AddCandyFM(string key)
    {
        string str = string.Empty;
        if (key == "A")
        {
            str = "AF";
        }
        else if (key == "B")
        {
            str = "BF";
        }
        else if (key == "C")
        {
            str = "CF";
        }
        else if (key == "D")
        {
            str = "DF";
        }
        else if (key == "E")
        {
            str = "EF";
        }
        else if (key == "F")
        {
            str = "FF";
        }
        Vector3 pos = gameObject.transform.localPosition;
        PassLevel.action.RemoveTarget(pos, (int)candy.Position.x, (int)candy.Position.y, str, gameObject, DELAY);
    }
    #endregion

    #region 成语糖枪
    /// <summary>
    ///成语糖枪
    /// </summary>
    public void AddCandyFSQ()
    {
        if (isFSQReady)
        {
            return;
        }
        fsqCount++;
        if (fsqCount == 1)
        {
            SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level1", false);
            StartCoroutine(playFSQAnim("level1_static", 1f));
            SoundController.Sound.playNow("Candy_launcher_1");
        }
        else if (fsqCount == 2)
        {
            SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level2", false);
            StartCoroutine(playFSQAnim("level2_static", 1.01f));
            SoundController.Sound.playNow("Candy_launcher_1");
        }
        else if (fsqCount >= 3)
        {
            SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level3", false);
            StartCoroutine(playFSQAnim("ready", 1.02f));
            SoundController.Sound.playNow("Candy_launcher_1");
            fsqCount = 0;
            isFSQReady = true;
        }
    }
    /// <summary>
    /// Drops a queued idle animation that a later charge has made stale. Example: hits at 0 s and
    /// 0.5 s. The first coroutine wakes at 1 s with the counter at 2 and skips "level1_static", so
    /// "level2_static" lands at 1.51 s. A queued "ready" starts the shooting loop.
    /// </summary>
    public IEnumerator playFSQAnim(string anim, float time)
    {
        yield return new WaitForSeconds(time);
        if (fsqCount == 2 && anim == "level1_static")
        {
            yield break;
        }
        if (isFSQReady && anim == "level1_static")
        {
            yield break;
        }
        if (isFSQReady && anim == "level2_static")
        {
            yield break;
        }
        SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, anim, true);
        if (anim == "ready")
        {
            StartCoroutine(startFSQShoot());
        }
    }
    /// <summary>
    /// Polls every 0.01 s until PassLevel allows skills and neither the win flag nor isRestChange
    /// is set. If the candidate list is empty, a new copy of this coroutine starts after 0.05 s and
    /// this one ends.
    /// </summary>
    public IEnumerator startFSQShoot()
    {
        yield return new WaitForSeconds(DELAY);
        bool isok = false;
        while (!isok)
        {
            yield return new WaitForSeconds(0.01f);
            bool isuseskill = PassLevel.action.isCanUseSkill();
            if (isuseskill)
            {
                bool isRmWin = PassLevel.isWinFlag;
                bool isRestChange = PassLevel.action.isRestChange;
                if (!isRmWin && !isRestChange )
                {
                    List<Vector2> Bai = PassLevel.action.GetSwitchSkillPos_White_List2();
                     
                    if (Bai.Count == 0)
                    {
                        yield return new WaitForSeconds(0.05f);
                        StartCoroutine(startFSQShoot());
                        yield break;
                    }
                    
                    // Each picked position is removed from the list, so shots go to distinct
                    // cells. For example, a list of 3 gives 3 shots and a list of 10 gives 4.
                    for (int i = 0; i < 4 && Bai.Count > 0; i++)
                    {
                        Vector2 pos = Bai[Random.Range(0, Bai.Count)];
                        FSQShoot(pos);
                        Bai.Remove(pos);
                     }
                     
                    isok = true;
                }
                yield return new WaitForSeconds(DELAY);
            }
        }
    }
    /// <summary>
    /// Fires one projectile: the gun returns to "level0_static" after 0.4 s and the target cell is
    /// locked with issuoding. A par_candGuns particle is spawned beside this piece under the same
    /// parent.
    /// </summary>
    public void FSQShoot(Vector2 pos)
    { 
        isFSQReady = false;
        isFSQShooting = true;
        SkeletonAnimation skelet = candGunObj.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, "fire", false);

        StartCoroutine(playFSQAnim("level0_static", 0.4f));
        SoundController.Sound.playNow("Candy_launcher_2");
        CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].issuoding = true;
        GameObject temp = Instantiate(par_candGuns);
        temp.transform.SetParent(transform.parent, false);
        temp.transform.localPosition = transform.localPosition;

        Vector3 endpos = Ulti.GetPositionByRowCol((int)pos.x, (int)pos.y);

        float startx = temp.transform.localPosition.x;
        float starty = temp.transform.localPosition.y;
        Vector3 pos1 = new Vector3(startx, starty, 0);
        Vector3 pos3 = endpos;
        Vector3 pos2 = new Vector3(0, 0, 0);
        // The middle waypoint lies halfway between start and end in x and 0.3 above the higher of
        // the two in y. Example: start (0,0) and end (2,1) give (1,1.3), so the path arcs upward.
        if (pos1.x > pos3.x)
        {
            float posx = startx - (startx - endpos.x) / 2;
            if (endpos.y > starty)
            {
                float posy = endpos.y + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
            else
            {
                float posy = starty + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
        }
        else
        {
            float posx = endpos.x - (endpos.x - startx) / 2;
            if (endpos.y > starty)
            {
                float posy = endpos.y + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
            else
            {
                float posy = starty + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
        }
        Vector3[] waypoints = {pos1,pos2,pos3};
        // A 0.6 s Catmull-Rom path with OutSine easing. FSQShootEnd receives the particle object
        // and the grid cell once it lands.
        temp.transform.DOLocalPath(waypoints, 0.6f, PathType.CatmullRom, PathMode.Full3D, 500, null).SetEase(Ease.OutSine).OnComplete(delegate()
        {
            FSQShootEnd(temp, pos);
        });
    }
    #endregion

    #region 成语弹射枪
    /// <summary>
    ///成语弹射枪
    /// </summary>
    public void AddJNFSQ()
    {
 
        if (isJNFSQReady)
        {
            return;
        }
        jnfsqCount++;
        if (jnfsqCount == 1)
        {
            SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level1", false);
            StartCoroutine(playJNFSQAnim("level1_static", 1f));
            SoundController.Sound.playNow("Candy_launcher_1");
        }
        else if (jnfsqCount == 2)
        {
            SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level2", false);
            StartCoroutine(playJNFSQAnim("level2_static", 1.01f));
            SoundController.Sound.playNow("Candy_launcher_1");
        }
        else if (jnfsqCount >= 3)
        {
            SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
            skelet.state.SetAnimation(0, "level3", false);
            StartCoroutine(playJNFSQAnim("ready", 1.02f));
            SoundController.Sound.playNow("Candy_launcher_1");
            jnfsqCount = 0;
            isJNFSQReady = true;
        }
    }
    /// <summary>
    /// Same stale-idle filtering as playFSQAnim, applied to the ejector's counter and ready flag.
    /// </summary>
    public IEnumerator playJNFSQAnim(string anim, float time)
    {
        yield return new WaitForSeconds(time);
        if (jnfsqCount == 2 && anim == "level1_static")
        {
            yield break;
        }
        if (isJNFSQReady && anim == "level1_static")
        {
            yield break;
        }
        if (isJNFSQReady && anim == "level2_static")
        {
            yield break;
        }
        SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, anim, true);
        if (anim == "ready")
        {
            StartCoroutine(startJNFSQShoot());
        }
    }
    public IEnumerator startJNFSQShoot()
    {
        yield return new WaitForSeconds(DELAY);
        bool isok = false;
        while (!isok)
        {
            yield return new WaitForSeconds(0.01f);
            bool isuseskill = PassLevel.action.isCanUseSkill();
            if (isuseskill)
            {
                bool isRmWin = PassLevel.isWinFlag;
                bool isRestChange = PassLevel.action.isRestChange;
                if (!isRmWin && !isRestChange)
                {
                    List<Vector2> Bai = PassLevel.action.GetSwitchSkillPos_White_List3();
                    if (Bai.Count == 0)
                    {
                        yield return new WaitForSeconds(0.05f);
                        StartCoroutine(startJNFSQShoot());
                        yield break;
                    }
                    // The number of shots depends on the key: "JNFSQ1" fires 1, "JNFSQ2" up to 2,
                    // and any other key up to 3. Each shot goes to a distinct random cell from
                    // GetSwitchSkillPos_White_List3.
                    if (candy.Key == "JNFSQ1")
                    {
                        Vector2 pos = Bai[Random.Range(0, Bai.Count)];
                        JNFSQShoot(pos);
                        Bai.Remove(pos);
                    }
                    else if (candy.Key == "JNFSQ2")
                    {
                        for (int i = 0; i < 2 && Bai.Count > 0; i++)
                        {
                            Vector2 pos = Bai[Random.Range(0, Bai.Count)];
                            JNFSQShoot(pos);
                            Bai.Remove(pos);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3 && Bai.Count > 0; i++)
                        {
                            Vector2 pos = Bai[Random.Range(0, Bai.Count)];
                            JNFSQShoot(pos);
                            Bai.Remove(pos);
                        }
                    }
                    isok = true;
                }
                yield return new WaitForSeconds(DELAY);
            }
        }
    }
    /// <summary>
    /// The target is locked at once, but the projectile is launched by jnfsqFire 0.17 s later so it
    /// matches the "fire" animation.
    /// </summary>
    public void JNFSQShoot(Vector2 pos)
    {
        isJNFSQReady = false;
        isJNFSQShooting = true;
        SkeletonAnimation skelet = ejectorGunObj.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, "fire", false);

        StartCoroutine(playJNFSQAnim("level0_static", 0.4f));

        StartCoroutine(jnfsqFire(pos));

        CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].issuoding = true;
        SoundController.Sound.playNow("Candy_launcher_2");

    }
    public IEnumerator jnfsqFire(Vector2 pos)
    {
        yield return new WaitForSeconds(0.17f);
        GameObject temp = Instantiate(par_ejectorGuns);
        temp.transform.SetParent(transform.parent, false);
        // Starts 0.3 above this piece. The arc midpoint is computed the same way as in FSQShoot.
        temp.transform.localPosition = transform.localPosition + new Vector3(0, 0.3f, 0);
        Vector3 endpos = Ulti.GetPositionByRowCol((int)pos.x, (int)pos.y);

        float startx = temp.transform.localPosition.x;
        float starty = temp.transform.localPosition.y;
        Vector3 pos1 = new Vector3(startx, starty, 0);
        Vector3 pos3 = endpos;
        Vector3 pos2 = new Vector3(0, 0, 0);
        if (pos1.x > pos3.x)
        {
            float posx = startx - (startx - endpos.x) / 2;
            if (endpos.y > starty)
            {
                float posy = endpos.y + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
            else
            {
                float posy = starty + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
        }
        else
        {
            float posx = endpos.x - (endpos.x - startx) / 2;
            if (endpos.y > starty)
            {
                float posy = endpos.y + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
            else
            {
                float posy = starty + 0.3f;
                pos2 = new Vector3(posx, posy, 0);
            }
        }
        Vector3[] waypoints = { pos1, pos2, pos3 };
        temp.transform.DOLocalPath(waypoints, 0.6f, PathType.CatmullRom, PathMode.Full3D, 500, null).SetEase(Ease.OutSine).OnComplete(delegate()
        {
            JNFSQShootEnd(temp, pos);
        });
    }
    /// <summary>
    /// No conversion when the cell is empty, already holds a skill, or has a table type above 6. In
    /// those cases the particle is destroyed after DELAY.
    /// </summary>
    public void JNFSQShootEnd(GameObject obj, Vector2 pos)
    {
        isJNFSQShooting = false;
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y] == null)
        {
            Destroy(obj, DELAY);
            return;
        }
        CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].issuoding = false;
        //get remove key
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].candy.skillType != SkillType.NONE)
        {
            Destroy(obj, DELAY);
            return;
        }
        string key = CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].candy.Key;

        int type = int.Parse(DataManager.Instance.dDataGameObj[key]["type"]);
        if (type > 6)
        {
            Destroy(obj, DELAY);
            return;
        }
        GameObject temp = obj.transform.FindChild("par_hit").gameObject;
        temp.SetActive(true);
        temp.transform.GetComponent<ParticleSystem>().Play();

        ParticleSystem par_render = obj.transform.GetComponent<ParticleSystem>();
        ParticleSystem.EmissionModule emission = par_render.emission;
        // Stopping emission lets particles already emitted, and the "par_hit" burst, play out
        // before the object is destroyed at 2 s.
        emission.enabled = false;
        Destroy(obj, 2f);
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y])
        {
            // rand is 0..299, so each result has a one-in-three chance: below 100 gives H,
            // 100..199 gives V, and 200 or more gives T. For example, 150 gives V_SKILL.
            // isCheckNearbyRemove is false, so no neighbour removal runs.
            int rand = Random.Range(0, 300);
            if (rand < 100)
            {
                CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].ChangeToSkill(SkillType.H_SKILL, false);
            }
            else if (rand < 200)
            {
                CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].ChangeToSkill(SkillType.V_SKILL, false);
            }
            else
            {
                CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].ChangeToSkill(SkillType.T_SKILL, false);
            }
        }
    }
    /// <summary>
    /// Same landing checks as JNFSQShootEnd, but a target already keyed "B" is skipped. A hit turns
    /// the target into a plain type-2 piece with key "B" and shows "par_star".
    /// </summary>
    public void FSQShootEnd(GameObject obj, Vector2 pos)
    {
        isFSQShooting = false;
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y] == null)
        {
            Destroy(obj, DELAY);
            return;
        }
        CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].issuoding = false;
        //get remove key
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].candy.skillType != SkillType.NONE)
        {
            Destroy(obj, DELAY);
            return;
        }
        string key = CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].candy.Key;
        if (key == "B")
        {
            Destroy(obj, DELAY);
            return;
        }
        int type = int.Parse(DataManager.Instance.dDataGameObj[key]["type"]);
        if (type > 6)
        {
            Destroy(obj, DELAY);
            return;
        }
        GameObject temp = obj.transform.FindChild("par_star").gameObject;
        temp.SetActive(true);
        temp.transform.GetComponent<ParticleSystem>().Play();

        ParticleSystem par_render = obj.transform.GetComponent<ParticleSystem>();
        ParticleSystem.EmissionModule emission = par_render.emission;
        emission.enabled = false;
        Destroy(obj, 2f);
        if (CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y])
        {
            CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].ChangeCandyType(2);
            CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].candy.Key = "B";
            CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y].issuoding = false;
        }
    }
    /// <summary>
    /// Local offset of the render child: shape 2 shifts half a DataManager.CandySzie to the right,
    /// shape 4 shifts half right and half down, and any other shape stays centred.
    /// </summary>
    public Vector3 GetImgPostion()
    {
        Vector3 pos = new Vector3(0, 0, 0);
        if (shape == 2)
        {
            pos = new Vector3(DataManager.CandySzie / 2, 0, 0);
        }
        else if (shape == 4)
        {
            pos = new Vector3(DataManager.CandySzie / 2, -DataManager.CandySzie / 2, 0);
        }
        return pos;
    }
    #endregion 

    #region 显示隐藏提示
    /// <summary>
    /// Shows the tips.
    /// 默认不消失
    /// </summary>
    public void ShowTips(float DesTime=0)
    {
        if (Tips)
        {
            Tips.SetActive(true);
        }
        if (DesTime != 0)
        {
            StartCoroutine(IEHideTips(DesTime));
        }
    }

    /// <summary>
    /// 直接取消显示
    /// </summary>
    public void NowHideTips()
    {
        if (Tips)
        {
            Tips.SetActive(false);
        }
		// Besides hiding, this resets PassLevel's hint timer. HideTips hides without touching the
		// timer.
		PassLevel.action.ResetNowbCheckTipTime ();
    }

    public void ShowCellTips()
    {
        // The sprite drops to sorting order 1 while the cell tip shows. HideCellTips restores 2,
        // the default set in InitCandyObj.
        CellTips.SetActive(true);
        SpriteRenderer render = this.render.GetComponent<SpriteRenderer>();
        render.sortingOrder = 1;
    }

    /// <summary>
    /// 直接取消显示
    /// </summary>
    public void HideCellTips()
    {
        if (CellTips)
        {
            CellTips.SetActive(false);
            SpriteRenderer render = this.render.GetComponent<SpriteRenderer>();
            render.sortingOrder = 2;
        }
    }

    /// <summary>
    /// 直接取消显示
    /// </summary>
    public void HideTips()
    {
        if (Tips)
        {
            Tips.SetActive(false);
        }
    }
    /// <summary>
    /// Idle the show.指定一段时间后不显示
    /// </summary>
    /// <returns>The show.</returns>
    /// <param name="DesTime">Des time.</param>
    IEnumerator IEHideTips(float DesTime)
    {
        yield return new WaitForSeconds(DesTime);
        if (Tips)
        {
            Tips.SetActive(false);
        }
 
    }
    #endregion


    #region 销毁方法群

    /// <summary>
    /// Entry point whenever the piece is hit. Several specialtypes absorb the hit and return
    /// without removing the piece. Normal pieces go through sound, score, neighbour effects and
    /// then either replacement by a next-level piece or the _Destroy coroutine.
    /// </summary>
    public void Destroy()
    {
        if (gameObject && !gameObject.activeSelf)
        {
            return;
        }
        // A piece already being removed ignores repeat hits. Its RemoveIndex is reset to 0 so any
        // remaining wait in _Destroy is zero.
        if (candy.State == CandyState.REMOVEEND)
        {
            candy.RemoveIndex = 0f;
            return;
        }
        if (candy.State == CandyState.REMOVING)
        {
            candy.RemoveIndex = 0f;
            return;
        }
        HideCellTips();
        HideTips();
        string specialType = DataManager.Instance.dDataGameObj[candy.Key]["specialtype"];
        // These specialtypes absorb the hit. "200" forwards a pending skill key, "202" and "208"
        // add a gun charge, and "205" lights the Wheel and returns the state to NONE. None of them
        // reaches the removal below.
        if (specialType == "200")
        {            
            if (candy.isSkillRemove && removeBySkillKey != string.Empty)
            {
                AddCandyFM(removeBySkillKey);
                candy.isSkillRemove = false;
                removeBySkillKey = string.Empty;
            }
            return;
        }
        if (specialType == "202")
        {
            AddCandyFSQ();
            return;
        }
        if (specialType == "208")
        {
            AddJNFSQ();
            return;
        }
        if (specialType == "205")
        {
            qingPing(0);
            candy.State = CandyState.NONE;
            return;
        }

        if (specialType == "203")
        {

            // Jelly pieces clear RemoveControlle's jelly flag and then fall through to normal
            // removal.
            RemoveControlle.Controlle.isJelly = false;
        }

        PassLevel.action.ResetNowbCheckTipTime();
        candy.State = CandyState.REMOVING;
        candy.isCanTouchMove = true;
 
        //remove sound
        string sound = DataManager.Instance.dDataGameObj[candy.Key]["sound"];
        // "cake_1" always plays, delayed 0.3 s. Other sounds play only for a direct removal, or
        // when isSkillRemoveC is set on a skill removal.
        if (sound != null && sound != string.Empty)
        {
            if (sound == "cake_1")
            {
                SoundController.Sound.Delayed_Play(sound,0.3f); 
            }
            else if (! candy.isSkillRemove || candy.isSkillRemoveC)
            {
                SoundController.Sound.play(sound, 300);
            }
        }

        if (!candy.isSkillRemove)
        {
            //calc score  
            bool isMergeScore = false;
            isMergeScore = candy.isPostMergeCandy;
            // A score bubble appears only for pieces marked isPostMergeCandy. With a combo above 1
            // the shown score passes through GetComboScore, otherwise imergeScore is shown as is.
            if (CalcScore._iCombo > 1 && isMergeScore )
            {
                EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, Singleton<CalcScore>.Instance.GetComboScore(candy.imergeScore), candy.CandyType);
            }
            else if (isMergeScore)
            {
                EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, candy.imergeScore, candy.CandyType);
            }
        }
        //remove nearby Object
        checkNearbyRemove();


        // checkNearbyRemove sets the state back to NONE when a top layer takes the hit. The piece
        // survives, and RemoveIndex 1 restores the normal delay scale.
        if (candy.State == CandyState.NONE)
        {
            candy.RemoveIndex = 1.0f;
            return;
        }

        //-----

        string NextLevel = DataManager.Instance.dDataGameObj[candy.Key]["nextlevel"];
        // A non-empty nextlevel key swaps this piece for a new one in the same cell. The cell is
        // cleared and this object destroyed before createCandyByRowAndCol fills it.
        if (NextLevel != string.Empty)
        {
            candy.islaying = false;
            if (!candy.isRemoveMove)
            {
                GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f);
            }
            candyObjAnim.PlayRemove();
            if (candyJellyObj)
            {
                EffectSpawner.spawn.PlayJellyFX((int)candy.Position.x, (int)candy.Position.y);
            }
            RemoveFromList((int)candy.Position.x, (int)candy.Position.y);
            DespawnCandy();

            CandySpawner.spawn.createCandyByRowAndCol((int)candy.Position.x, (int)candy.Position.y, NextLevel);
        }
        else
        {
            // A piece flagged islaying leaves a "PDB" barrier in its cell if none is there yet.
            // ChangeToSkill does the same.
            if (candy.islaying && GribSpawner.spawn.BarrierArray[(int)candy.Position.x,(int)candy.Position.y] == null)
            {
                GameObject b = Instantiate(GribSpawner.spawn.BarrierPrefab) as GameObject;
                b.transform.SetParent(GribSpawner.spawn.BarrierParent.transform, false);
                BarrierObj barrierObj = b.GetComponent<BarrierObj>();
                GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y] = barrierObj;
                barrierObj.InitBarrier((int)candy.Position.x, (int)candy.Position.y, "PDB");
            }
            // Only exceptions thrown while starting the coroutine are caught here. Debug.Break
            // pauses the Unity editor.
            try
            {
                if (gameObject.activeSelf)
                {
                    StartCoroutine(_Destroy());
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("error CandyObj :" + ex);
                Debug.Break();
            }
        }
    }

    #region 成语神通
    /// <summary>
    /// Secondary cells forward with their own index, and the Wheel owner handles each _index once.
    /// Index 0 lights slot 1 or 2, index 1 slot 3 or 4, index 3 slot 5 or 6, and index 2 slot 7 or
    /// 8.
    /// </summary>
    public void qingPing(int _index=0)
    {
        if (isUseQP)
        {
            return;
        }
        candy.isProtect = false;
        if (Wheel == null)
        {
            if (index == 1)
            {
                
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y - 1].GetComponent<CandyObj>().qingPing(1);
            }
            else if (index == 2)
            {
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x + 1, (int)candy.Position.y].GetComponent<CandyObj>().qingPing(2);
            }
            else if (index == 3)
            {
                CandySpawner.spawn.CandyObjArray[(int)candy.Position.x + 1, (int)candy.Position.y - 1].GetComponent<CandyObj>().qingPing(3);
            }
        }
        else
        {
            int anim = -1;
            if(_index == 0 && !isQingpingList[0])
            {
                if ( ! isQingping[0])
                {
                    anim = 1;
                }
                else if  ( ! isQingping[1])
                {
                    anim = 2;
                }
                isQingpingList[0] = true;
            }
            else if (_index == 1 && !isQingpingList[1] )
            {
                if ( ! isQingping[2])
                {
                    anim = 3;
                }
                else if ( ! isQingping[3])
                {
                    anim = 4;
                }
                isQingpingList[1] = true;
            }
            else if (_index == 3 && !isQingpingList[3])
            {
                if (!isQingping[4])
                {
                    anim = 5;
                }
                else if (!isQingping[5])
                {
                    anim = 6;
                }
                isQingpingList[3] = true;
            }
            else if (_index == 2 && !isQingpingList[2])
            {
                if (!isQingping[6])
                {
                    anim = 7;
                }
                else if (!isQingping[7])
                {
                    anim = 8;
                }
                isQingpingList[2] = true;
            }
            if (anim != -1)
            {
                // Each slot plays on its own Spine track, so lit colours stay layered. For
                // example, _index 1 with slot 3 unlit plays "color3" on track 3.
                isQingping[anim - 1] = true;
                SkeletonAnimation skelet = Wheel.GetComponent<SkeletonAnimation>();
                skelet.state.SetAnimation(anim, "color" + anim, false);
                StartCoroutine(SoundController.Sound.DelayedPlay("circle_candy_grow", 0.3f));
            }
            // QP starts only once every one of the eight slots is lit. isUseQP makes that happen
            // at most once.
            bool isok = true;
            for (int i = 0; i < isQingping.Length; i++)
            {
                if (!isQingping[i])
                {
                    isok = false;
                }
            }
            if(!isUseQP && isok)
            {
                isUseQP = true;
                StartCoroutine(QP());
            }
        }
    }
    /// <summary>
    /// Marks the piece REMOVE, waits 0.5 s, then polls every DELAY until skills may run outside a
    /// win or reset. It then loops the Wheel's "remove" animation and asks SkillController for the
    /// effect at this cell.
    /// </summary>
    public IEnumerator QP()
    {
        candy.State = CandyState.REMOVE;
        yield return new WaitForSeconds(0.5f);
        bool isok = false;
        while (!isok)
        {
            yield return new WaitForSeconds(DELAY);
            bool isuseskill = PassLevel.action.isCanUseSkill();
            if (isuseskill)
            {
                bool isRmWin = PassLevel.isWinFlag;
                bool isRestChange = PassLevel.action.isRestChange;
                if (!isRmWin && !isRestChange && isuseskill)
                {
                    isok = true;
                }
                yield return new WaitForSeconds(DELAY);
            }
        }
        SkeletonAnimation skelet = Wheel.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, "remove", true);
        SkillController.Controlle.QPEffect((int)candy.Position.x, (int)candy.Position.y);
        StartCoroutine(SoundController.Sound.DelayedPlay("circle_candy_wheel", 0.3f));
    }
    #endregion
    //check  remove nearby Object
    public void checkNearbyRemove()
    {
        if (TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y] != null)
        {
            if (DataManager.Instance.dDataGameTop[TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y].top.Key]["downremove"] != "Y" && !candy.isRemoveMove)
            {
                TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y].CheckRemove();

                //reset Candy State
                candy.State = CandyState.NONE;
                candyObjAnim.Reset();
                return;
            }
            TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y].CheckRemove();

        }
        if (GribSpawner.spawn.CellObjArray[(int)candy.Position.x, (int)candy.Position.y] != null && DataManager.Instance.dDataGameObj[candy.Key]["effectsub"] == "Y")
        {
            GribSpawner.spawn.CellObjArray[(int)candy.Position.x, (int)candy.Position.y].CheckRemove();
        }
        if (GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y] != null && DataManager.Instance.dDataGameObj[candy.Key]["effectsub"] == "Y")
        {
            GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y].CheckRemove();
        }
    }

    public IEnumerator _Destroy()
    {
        candy.State = CandyState.REMOVING;
        if (candy.RemoveIndex > 0)
        {
            // The wait is DelayTime times RemoveIndex, which staggers removals. For example,
            // DelayTime 0.05 with RemoveIndex 3 waits 0.15 s, and RemoveIndex 0 waits nothing.
            yield return new WaitForSeconds(candyObjAnim.DelayTime * candy.RemoveIndex);
        }
        else
        {
            yield return new WaitForSeconds(candyObjAnim.DelayTime * candy.RemoveIndex);
        }
        HideCellTips();
        candy.RemoveIndex = 1.0f;

        // A C_C_SKILL piece starts CCEffect and stays for 5.4 s before it reports itself removed.
        if (candy.skillType == SkillType.C_C_SKILL)
        {
            SkillController.Controlle.CCEffect((int)candy.Position.x, (int)candy.Position.y);
            yield return new WaitForSeconds(5.4f);
        }
        GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f);

        if (candy.isSkillRemove == false)
        {
            RemoveControlle.Controlle.CheckCandyGroundRemove(this);
        }
        CheckRemoveTop();
        bool isPlayRemove = true;
        // A piece in a skill compound already fired its skill in RemoveBySkillCompound, so it is
        // not fired again. When RemoveSkill returns true, the colour-clear coroutine owns the
        // visuals and no remove animation plays.
        if (!candy.isRemoveMove && RemoveSkill())
        {
            isPlayRemove = false;
        }

        if (isPlayRemove)
        {
            if (candyJellyObj)
            {
                candyObjAnim.PlayRemove();
                EffectSpawner.spawn.PlayJellyFX((int)candy.Position.x, (int)candy.Position.y);
            }
            else
            {
                candyObjAnim.PlayRemove();
            }
        }

        candyObjAnim.Reset();
    }

    /// <summary>
    /// Notifies this cell's top with RemvoeSZ and each bounded neighbour's top with RemvoeSZ2 and a
    /// side code. The codes are 2 for row+1, 1 for row-1, 4 for col-1 and 3 for col+1.
    /// </summary>
    public void CheckRemoveTop()
    {
        TopObj cur_top = TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y];
        if (cur_top)
        {
            cur_top.RemvoeSZ();
        }
        if ((int)candy.Position.x + 1 < Singleton<LevelManager>.Instance.GribVisibleSize.height)
        {
            TopObj top2 = TopSpawner.spawn.TopObjArray[(int)candy.Position.x + 1, (int)candy.Position.y];
            if (top2)
            {
                top2.RemvoeSZ2(2);
            }
        }
        if ((int)candy.Position.x - 1 >= 0)
        {
            TopObj top3 = TopSpawner.spawn.TopObjArray[(int)candy.Position.x - 1, (int)candy.Position.y];
            if (top3)
            {
                top3.RemvoeSZ2(1);
            }
        }
        if ((int)candy.Position.y - 1 >= 0)
        {
            TopObj top4 = TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y - 1];
            if (top4)
            {
                top4.RemvoeSZ2(4);
            }
        }
        if ((int)candy.Position.y + 1 < Singleton<LevelManager>.Instance.GribVisibleSize.width)
        {
            TopObj top5 = TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y + 1];
            if (top5)
            {
                top5.RemvoeSZ2(3);
            }
        }
    }

    public void RemoveAnimEnd()
    {
        if (candy.State == CandyState.REMOVEEND)
        {
            return;
        }
        StartCoroutine(RemoveAnimEnd1());
    }

    /// <summary>
    /// Shrinks to zero at once, then after DELAY stops every coroutine on this component. The
    /// remaining lines still run in this step because no yield follows.
    /// </summary>
    public IEnumerator RemoveAnimEnd1()
    {
        transform.DOScale(0, 0.01f);
        yield return new WaitForSeconds(DELAY);
        StopAllCoroutines();
        RemoveFromList((int)candy.Position.x, (int)candy.Position.y);
        DespawnCandy();
    }

    /// <summary>
    /// Destroy with an argument resolves to Unity's Object.Destroy, not this class's Destroy
    /// method, so it removes the GameObject at the end of the frame.
    /// </summary>
    public void DespawnCandy()
    {
        candy.State = CandyState.REMOVEEND;
        candy.skillType = SkillType.NONE;
        candy.isCheck = false;
        candy.isProtect = false;
        candy.index = 0;
        candyObjAnim.PlayStatic();
        render.transform.localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }



    /// <summary>
    /// Frees the board cell and disables the collider so touches stop reaching the dying piece.
    /// </summary>
    public void RemoveFromList(int x, int y)
    {
        CandySpawner.spawn.CandyObjArray[x, y] = null;
        GetComponent<Collider2D>().enabled = false;
    }

    //get same candy cells 
    public List<CandyObj> GetRow(Vector2 Pos, int type, CandyObj bonus = null)
    {
        // A run exists only if at least one matching neighbour is found on either side. Otherwise
        // an empty list is returned and ListPlus is not called.
        List<CandyObj> leftNeighbours = GetLeft(Pos, type);
        List<CandyObj> rightNeighbours = GetRight(Pos, type);
        if (leftNeighbours.Count + rightNeighbours.Count >= 1)
        {
            return Ulti.ListPlus(leftNeighbours, rightNeighbours, bonus);
        }
        else
        {
            return new List<CandyObj>();
        }
    }
    public List<CandyObj> GetCollumn(Vector2 Pos, int type, CandyObj bonus = null)
    {
        List<CandyObj> topNeighbours = GetTop(Pos, type);
        List<CandyObj> botNeighbours = GetBot(Pos, type);
        if (topNeighbours.Count + botNeighbours.Count >= 1)
        {
            return Ulti.ListPlus(topNeighbours, botNeighbours, bonus);
        }
        else
        {
            return new List<CandyObj>();
        }
    }

    /// <summary>
    /// Walks left from Pos and collects consecutive pieces of the given type. The walk stops at an
    /// empty cell, another type, a cell without a cell object, a piece whose table "remove" is not
    /// "Y", or a cell covered by a "T", "T2", "X1" or "X2" top. A covered start cell gives an empty
    /// list.
    /// </summary>
    public List<CandyObj> GetLeft(Vector2 Pos, int type)
    {

        List<CandyObj> Count = new List<CandyObj>();
        if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y])
        {
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T2")
            {
                return Count;
            }
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X2")
            {
                return Count;
            }
        }
        for (var i = (int)Pos.y - 1; i >= 0; i--)
        {
            // Reaching this piece's own column ends the walk. For example, Pos at col 5 with this
            // piece at col 3 checks only col 4, so a swap check never counts the piece being
            // moved.
            if (i == candy.Position.y)
            {
                return Count;
            }
            if (CandySpawner.spawn.CandyObjArray[(int)Pos.x, i] != null)
            {
                if (CandySpawner.spawn.CandyObjArray[(int)Pos.x, i].candy.CandyType == type)
                {
                    if (GribSpawner.spawn.CellObjArray[(int)Pos.x, i])
                    {
                        //remove Top candy
                        if (DataManager.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[(int)Pos.x, i].candy.Key]["remove"] == "Y")
                        {
                            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i])
                            {
                                if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "T2")
                                {
                                    return Count;
                                }
                                if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "X2")
                                {
                                    return Count;
                                }
                            }
                            Count.Add(CandySpawner.spawn.CandyObjArray[(int)Pos.x, i]);
                        }
                        else
                        {
                            return Count;
                        }
                    }
                    else
                    {
                        return Count;
                    }
                }
                else
                {
                    return Count;
                }
            }
            else
            {
                return Count;
            }
        }
        return Count;
    }

    /// <summary>
    /// Mirror of GetLeft, walking to increasing columns up to GribVisibleSize.width - 1.
    /// </summary>
    public List<CandyObj> GetRight(Vector2 Pos, int type)
    {
        List<CandyObj> Count = new List<CandyObj>();
        if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y])
        {
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T2")
            {
                return Count;
            }
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X2")
            {
                return Count;
            }
        }
        for (var i = (int)Pos.y + 1; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            if (i == candy.Position.y)
            {
                return Count;
            }
            if (CandySpawner.spawn.CandyObjArray[(int)Pos.x, i] != null)
            {
                if (CandySpawner.spawn.CandyObjArray[(int)Pos.x, i].candy.CandyType == type)
                {
                    if (GribSpawner.spawn.CellObjArray[(int)Pos.x, i])
                    {
                        //remove Top candy
                        if (DataManager.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[(int)Pos.x, i].candy.Key]["remove"] == "Y")
                        {
                            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i])
                            {
                                if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "T2")
                                {
                                    return Count;
                                }
                                if (TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, i].top.Key == "X2")
                                {
                                    return Count;
                                }
                            }
                            Count.Add(CandySpawner.spawn.CandyObjArray[(int)Pos.x, i]);
                        }
                        else
                        {
                            return Count;
                        }
                    }
                    else
                    {
                        return Count;
                    }
                }
                else
                {
                    return Count;
                }
            }
            else
            {
                return Count;
            }
        }
        return Count;
    }

    /// <summary>
    /// Same rules as GetLeft, walking to increasing rows up to GribVisibleSize.height - 1 and
    /// stopping at this piece's own row.
    /// </summary>
    public List<CandyObj> GetTop(Vector2 Pos, int type)
    {
        List<CandyObj> Count = new List<CandyObj>();
        if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y])
        {
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T2")
            {
                return Count;
            }
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X2")
            {
                return Count;
            }
        }
        for (var i = (int)Pos.x + 1; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
        {
            if (i == candy.Position.x)
            {
                return Count;
            }
            if (CandySpawner.spawn.CandyObjArray[i, (int)Pos.y] != null)
            {
                if (CandySpawner.spawn.CandyObjArray[i, (int)Pos.y].candy.CandyType == type)
                {
                    if (GribSpawner.spawn.CellObjArray[i, (int)Pos.y])
                    {
                        //remove Top candy
                        if (DataManager.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[i, (int)Pos.y].candy.Key]["remove"] == "Y")
                        {
                            if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y])
                            {
                                if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "T2")
                                {
                                    return Count;
                                }
                                if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "X2")
                                {
                                    return Count;
                                }
                            }
                            Count.Add(CandySpawner.spawn.CandyObjArray[i, (int)Pos.y]);
                        }
                        else
                        {
                            return Count;
                        }
                    }
                    else
                    {
                        return Count;
                    }
                }
                else
                {
                    return Count;
                }
            }
            else
            {
                return Count;
            }
        }
        return Count;
    }

    /// <summary>
    /// Same rules as GetLeft, walking to decreasing rows down to 0 and stopping at this piece's own
    /// row.
    /// </summary>
    public List<CandyObj> GetBot(Vector2 Pos, int type)
    {
        List<CandyObj> Count = new List<CandyObj>();
        if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y])
        {
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "T2")
            {
                return Count;
            }
            if (TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[(int)Pos.x, (int)Pos.y].top.Key == "X2")
            {
                return Count;
            }
        }
        for (var i = (int)Pos.x - 1; i >= 0; i--)
        {
            if (i == candy.Position.x)
            {
                return Count;
            }
            if (CandySpawner.spawn.CandyObjArray[i, (int)Pos.y] != null)
            {
                if (CandySpawner.spawn.CandyObjArray[i, (int)Pos.y].candy.CandyType == type)
                {
                    if (GribSpawner.spawn.CellObjArray[i, (int)Pos.y])
                    {
                        //remove Top candy
                        if (DataManager.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[i, (int)Pos.y].candy.Key]["remove"] == "Y")
                        {
                            if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y])
                            {
                                if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "T" || TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "T2")
                                {
                                    return Count;
                                }
                                if (TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "X1" || TopSpawner.spawn.TopObjArray[i, (int)Pos.y].top.Key == "X2")
                                {
                                    return Count;
                                }
                            }
                            Count.Add(CandySpawner.spawn.CandyObjArray[i, (int)Pos.y]);
                        }
                        else
                        {
                            return Count;
                        }
                    }
                    else
                    {
                        return Count;
                    }
                }
                else
                {
                    return Count;
                }
            }
            else
            {
                return Count;
            }
        }
        return Count;
    }



    #endregion

    #region 移动方法群

    public IEnumerator PlayMp3(string skey)
    {
        yield return new WaitForSeconds(0.3f);
        SoundController.Sound.playNow(skey);
    }

    /// <summary>
    /// Changes to skill.CandyType
    /// </summary>
    /// <param name="skillType">Skill type.</param>
    public void ChangeToSkill(SkillType skillType, bool isCheckNearbyRemove = true, bool isOver = false,bool isAddtarget = true)
    {
        // Specialtype "300" pieces take the plain letter key for their colour, so later table
        // lookups treat the new skill piece as an ordinary candy.
        string specialType = DataManager.Instance.dDataGameObj[candy.Key]["specialtype"];
        if (specialType == "300")
        {
            if (candy.CandyType == 1)
            {
                candy.Key = "A";
            }
            else if (candy.CandyType == 2)
            {
                candy.Key = "B";
            }
            else if (candy.CandyType == 3)
            {
                candy.Key = "C";
            }
            else if (candy.CandyType == 4)
            {
                candy.Key = "D";
            }
            else if (candy.CandyType == 5)
            {
                candy.Key = "E";
            }
            else if (candy.CandyType == 6)
            {
                candy.Key = "F";
            }
        }
        if (candy.islaying && GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y] == null)
        {
            GameObject b = Instantiate(GribSpawner.spawn.BarrierPrefab) as GameObject;
            b.transform.SetParent(GribSpawner.spawn.BarrierParent.transform, false);
            BarrierObj barrierObj = b.GetComponent<BarrierObj>();
            GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y] = barrierObj;
            barrierObj.InitBarrier((int)candy.Position.x, (int)candy.Position.y, "PDB");
        }

        skill_ballObj.SetActive(false);
        CandyBombObj.SetActive(false);
        // The key before any change to "G". It is used for target counting so the goal is credited
        // to the original colour.
        string ascore = candy.Key;
        // A fixed score bubble: 3000 when isOver, otherwise 500.
        if (isOver)
        {
            EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, 3000, candy.CandyType);
        }
        else
        {
            EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, 500, candy.CandyType);
        }

        // JNFSQShootEnd passes false so a gun conversion does not trigger ground or neighbour
        // removal. CheckRemoveTop still runs below.
        if (isCheckNearbyRemove)
        {
            RemoveControlle.Controlle.CheckCandyGroundRemove(this);
            checkNearbyRemove();
        }
        CheckRemoveTop();
        if (skillType == SkillType.L_SKILL)
        {
            SoundController.Sound.playNow("wcc");
        }
        else if (skillType == SkillType.C_SKILL)
        {
            SoundController.Sound.playNow("candy_compose_c");
        }
        else if (isOver)
        {
            SoundController.Sound.play("candy_count", 300);
        }
        else
        {
            SoundController.Sound.play("striped_created", 300);
        }
        EffectSpawner.spawn.PlayCompose(this, (int)candy.Position.x, (int)candy.Position.y);
        // Sprites are indexed by CandyType - 1. L_SKILL and F_SKILL hide the sprite and show
        // skill_ballObj or CandyBombObj instead. C_5, X_5 and C skills switch the key to "G", and
        // C_SKILL also sets CandyType 100.
        if (skillType == SkillType.H_SKILL)
        {
            //and add Effect sprite;
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_H[candy.CandyType - 1];
        }
        else if (skillType == SkillType.V_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_V[candy.CandyType - 1];
        }
        else if (skillType == SkillType.T_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_T[candy.CandyType - 1];
        }
        else if (skillType == SkillType.L_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = null;
            skill_ballObj.SetActive(true);
            skill_ballObj.transform.Find("ball").GetComponent<SpriteRenderer>().sortingOrder = 4;
            skill_ball skillball = skill_ballObj.GetComponent<skill_ball>();
            skillball.SetSkillStyle(candy.CandyType);
        }
        else if (skillType == SkillType.C_5_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_ST[0];
            candy.Key = "G";
        }
        else if (skillType == SkillType.X_5_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_SL[0];
            candy.Key = "G";
        }
        else if (skillType == SkillType.C_SKILL)
        {
            EffectSpawner.spawn.PlayCCRound(render, (int)candy.Position.x, (int)candy.Position.y);
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.CandySprite[6];
            candy.CandyType = 100;
            candy.Key = "G";
        }
        else if (skillType == SkillType.F_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = null;
            CandyBombObj.SetActive(true);

            CandyBomb candyBomb = CandyBombObj.GetComponent<CandyBomb>();
            candyBomb.SetSkillStyle(candy.CandyType);
        }

        candy.skillType = skillType;
        if (isAddtarget && skillType != SkillType.NONE)
        {
            // The key is swapped back to the original for the removeObj call. Example: key "A"
            // becoming C_SKILL is "G" here, briefly "A" while "A" is credited, then "G" again.
            if (candy.Key == "G")
            {
                candy.Key = ascore;
                GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f, ascore);
                candy.Key = "G";
            }
            else if (isCheckNearbyRemove)
            {
                GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f);
            }
        }

        // An F_SKILL piece shakes and removes itself through WaitRemove once the board settles.
        if (skillType == SkillType.F_SKILL)
        {
            StartCoroutine(WaitRemove());
        }

        candy.State = CandyState.NONE;
        if (isFly == true)
        {
            StartCoroutine(changeflystate());
        }
    }
     

    /// <summary>
    /// Same visual switch as ChangeToSkill, but without the "300" key fix, barrier, neighbour or
    /// top effects, or the F_SKILL auto-removal. It also leaves the state unchanged and uses
    /// sorting order 2 instead of 4 for the skill ball.
    /// </summary>
    public void ChangeToSkill_daoju(SkillType skillType, bool isCheckNearbyRemove = true, bool isOver = false)
    {
        skill_ballObj.SetActive(false);
        CandyBombObj.SetActive(false);
        string ascore = candy.Key;
        if (isOver)
        {
            EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, 3000, candy.CandyType);
        }
        else
        {
            EffectSpawner.spawn.CreateScoreBubble((int)candy.Position.x, (int)candy.Position.y, 500, candy.CandyType);
        }
 
        if (skillType == SkillType.L_SKILL)
        {
            SoundController.Sound.playNow("wcc");
        }
        else if (skillType == SkillType.C_SKILL)
        {
            SoundController.Sound.playNow("candy_compose_c");
        }
        else if (isOver)
        {
            SoundController.Sound.play("candy_count", 300);
        }
        else
        {
            SoundController.Sound.play("striped_created", 300);
        }
        EffectSpawner.spawn.PlayCompose(this, (int)candy.Position.x, (int)candy.Position.y);
        if (skillType == SkillType.H_SKILL)
        {
            //and add Effect sprite;
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_H[candy.CandyType - 1];
        }
        else if (skillType == SkillType.V_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_V[candy.CandyType - 1];
        }
        else if (skillType == SkillType.T_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_T[candy.CandyType - 1];
        }
        else if (skillType == SkillType.L_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = null;
            skill_ballObj.SetActive(true);
            skill_ballObj.transform.Find("ball").GetComponent<SpriteRenderer>().sortingOrder = 2;
            skill_ball skillball = skill_ballObj.GetComponent<skill_ball>();
            skillball.SetSkillStyle(candy.CandyType);
        }
        else if (skillType == SkillType.C_5_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_ST[0];
            candy.Key = "G";
        }
        else if (skillType == SkillType.X_5_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.Skill_SL[0];
            candy.Key = "G";
        }
        else if (skillType == SkillType.C_SKILL)
        {
            EffectSpawner.spawn.PlayCCRound(render, (int)candy.Position.x, (int)candy.Position.y);
            render.GetComponent<SpriteRenderer>().sprite = GameController.Instance.CandySprite[6];
            candy.CandyType = 100;
            candy.Key = "G";
        }
        else if (skillType == SkillType.F_SKILL)
        {
            render.GetComponent<SpriteRenderer>().sprite = null;
            CandyBombObj.SetActive(true);

            CandyBomb candyBomb = CandyBombObj.GetComponent<CandyBomb>();
            candyBomb.SetSkillStyle(candy.CandyType);
        }

        candy.skillType = skillType;
        if (skillType != SkillType.NONE)
        {
            if (candy.Key == "G")
            {
                candy.Key = ascore;
                GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f, ascore);
                candy.Key = "G";
            }
            else if (isCheckNearbyRemove)
            {
                GameLogic.action.removeObj(ObjType.CANDY, gameObject, 0f);
            }
        }
    }

    public IEnumerator changeflystate()
    {
        yield return new WaitForSeconds(DELAY);
        isFly = false;
    }

    /// <summary>
    /// Blocks touch on this piece, waits 1 s, then every 0.2 s scans the board until no piece is
    /// moving, removing or waiting. Only then does it call this class's Destroy. Its own WAITREMOVE
    /// state does not block the scan.
    /// </summary>
    public IEnumerator WaitRemove()
    {
        candy.State = CandyState.WAITREMOVE;
        candy.isCanTouchMove = false;
        candyObjAnim.FourShake();
        yield return new WaitForSeconds(1f);
        bool isCanRemove = false; 

        while (!isCanRemove)
        {
            isCanRemove = true;
            GameLogic.action.isTouch = false;

            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i])
                    {
                        //if candy state  in move switch switchback and removing skip
                        if (CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVE ||
                            CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVING ||
                            CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVE ||
                            CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVING ||
                            CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAIT
                            )
                        {
                            isCanRemove = false;
                            // The break leaves only the inner loop. isCanRemove is already false,
                            // so the outer pass still ends with another 0.2 s wait.
                            break; 
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.2f);
        }

         Destroy();
    }

    /// <summary>
    /// Fires the stored skill at this cell and passes whether a "PDB" barrier is present. It
    /// returns false for no skill or when isUseSkill is off. Only the colour-clearing group returns
    /// true and keeps skillType; every other skill is cleared to NONE after firing.
    /// </summary>
    public bool RemoveSkill()
    {
        bool isPDB = false;
        if (GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y] != null)
        {
            if(GribSpawner.spawn.BarrierArray[(int)candy.Position.x, (int)candy.Position.y].barrier.Key == "PDB")
            {
                isPDB = true;
            }
        }
        if (candy.skillType == SkillType.NONE || candy.isUseSkill == false)
        {
            return false;
        }
        if (candy.skillType == SkillType.H_SKILL)
        {
            SkillController.Controlle.PDestroyRow((int)candy.Position.x, (int)candy.Position.y, -1, true, isPDB, true);
        }
        else if (candy.skillType == SkillType.V_SKILL)
        {
            SkillController.Controlle.PDestroyCollumn((int)candy.Position.x, (int)candy.Position.y, -1, true, isPDB, true);
        }
        else if (candy.skillType == SkillType.T_SKILL)
        {
            SoundController.Sound.playNow("striped_cross_1");
            SkillController.Controlle.PDestroyT((int)candy.Position.x, (int)candy.Position.y, -1, isPDB);
        }
        else if (candy.skillType == SkillType.L_SKILL)
        {
            SoundController.Sound.playNow("wrapped_explosion");
            SkillController.Controlle.PDestroyL((int)candy.Position.x, (int)candy.Position.y, -1, isPDB);
        }
        else if (candy.skillType == SkillType.CROSS_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            SkillController.Controlle.PDestroyRow((int)candy.Position.x, (int)candy.Position.y, -1, true, isPDB, true);
            SkillController.Controlle.PDestroyCollumn((int)candy.Position.x, (int)candy.Position.y, -1, true, isPDB, false);
        }
        else if (candy.skillType == SkillType.METER_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            SkillController.Controlle.PDestroyRow((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, true,isPDB, true);
            SkillController.Controlle.PDestroyCollumn((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, true, isPDB, false);
            SkillController.Controlle.PDestroyT((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, isPDB, false);
         
        }
        else if (candy.skillType == SkillType.H3_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            SoundController.Sound.playNow("line_blast");
            // The 3-row band is kept inside the board by clamping its centre row to 1..height-2.
            // For example, with height 9, row 8 becomes 7 and row 0 becomes 1. The V3 and CROSS_H3
            // branches clamp columns the same way.
            int row = (int)candy.Position.x;
            if (row == Singleton<LevelManager>.Instance.GribVisibleSize.height - 1)
            {
                row -= 1;
            }
            if (row == 0)
            {
                row += 1;
            }
            SkillController.Controlle.PDestroy3H(row, (int)candy.Position.y, candy.CandyType, isPDB);
        }
        else if (candy.skillType == SkillType.V3_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            int col = (int)candy.Position.y;
            if (col == Singleton<LevelManager>.Instance.GribVisibleSize.width - 1)
            {
                col -= 1;
            }
            if (col == 0)
            {
                col += 1;
            }
            SkillController.Controlle.PDestroy3V((int)candy.Position.x, col, candy.CandyType, isPDB);
        }
        else if (candy.skillType == SkillType.CROSS_H3_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            int row = (int)candy.Position.x;
            if (row == Singleton<LevelManager>.Instance.GribVisibleSize.height - 1)
            {
                row -= 1;
            }
            if (row == 0)
            {
                row += 1;
            }
            int col = (int)candy.Position.y;
            if (col == Singleton<LevelManager>.Instance.GribVisibleSize.width - 1)
            {
                col -= 1;
            }
            if (col == 0)
            {
                col += 1;
            }
            SkillController.Controlle.PDestroy3HV(row, col, candy.CandyType, isPDB);
        }
        else if (candy.skillType == SkillType.X_5_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            SoundController.Sound.play("skill_x", 300);
            EffectSpawner.spawn.playImpulse((int)candy.Position.x, (int)candy.Position.y, "l_x");
            SkillController.Controlle.PDestroySmallX((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, isPDB);
        }
        else if (candy.skillType == SkillType.C_5_SKILL)
        {
            DataManager.Instance.SetChallenge("skill", 1, false, 0);
            SoundController.Sound.play("skill_x", 300);
            EffectSpawner.spawn.playImpulse((int)candy.Position.x, (int)candy.Position.y, "l_s");
            SkillController.Controlle.PDestroyCL((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, isPDB);
        }
        if (candy.skillType == SkillType.L_C_SKILL || candy.skillType == SkillType.T_C_SKILL ||
            candy.skillType == SkillType.RANDOM_C_H_V_SKILL || candy.skillType == SkillType.C_SKILL)
        {
            // A C_SKILL piece has CandyType 100, which names no colour. It borrows the colour of
            // the first plain piece GetRandType finds, or -1 if there is none.
            if (candy.CandyType == 100)
            {
                candy.CandyType = GetRandType();

            }
            if (candy.skillType == SkillType.C_SKILL)
            {
                transform.Find("render").GetComponent<Animator>().enabled = false;
                foreach (Transform child in transform.Find("render"))
                {
                    Destroy(child.gameObject);
                }
            }
            SoundController.Sound.playNow("skill_c_match");
            StartCoroutine(SkillController.Controlle.PDestroyC((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, candy.skillType, isPDB));
            return true;
        }
        if (candy.skillType == SkillType.C_C_SKILL)
        {
            StartCoroutine(SkillController.Controlle.PDestroyCC((int)candy.Position.x, (int)candy.Position.y, isPDB));
        }
        else if (candy.skillType == SkillType.F_SKILL)
        {
            SoundController.Sound.play("skill_x", 300);
            EffectSpawner.spawn.playImpulse((int)candy.Position.x, (int)candy.Position.y, "l_s");
            SkillController.Controlle.PDestroyCL((int)candy.Position.x, (int)candy.Position.y, candy.CandyType, isPDB);
        }
        candy.skillType = SkillType.NONE;
        return false;
    }

    /// <summary>
    /// Returns the table type of the first piece that has no skill and a type of at most 6. The
    /// scan goes row 0 left to right, then row 1, and so on. It returns -1 when the board has no
    /// such piece.
    /// </summary>
    public int GetRandType()
    {
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[i, j] == null)
                {
                    continue;
                }
                if (CandySpawner.spawn.CandyObjArray[i, j].candy.skillType != SkillType.NONE)
                {
                    continue;
                }
                string key = CandySpawner.spawn.CandyObjArray[i, j].candy.Key;
                int type = int.Parse(DataManager.Instance.dDataGameObj[key]["type"]);
                if (type > 6)
                {
                    continue;
                }
                return type;
            }
        return -1;
    }


    /// <summary>
    /// Converts whatever piece occupies pos at that moment using the default ChangeToSkill options,
    /// then yields once.
    /// </summary>
    public IEnumerator SpawnCandyPower(SkillType skilltype, int candyType, Vector2 pos, string key)
    {
        CandyObj obj = CandySpawner.spawn.CandyObjArray[(int)pos.x, (int)pos.y];
        if (obj)
        {
            obj.ChangeToSkill(skilltype);
        }
        yield return true;
    }


    public void delayEnable()
    {
        // Starts the piece at the position of row index x-1 in its own column, then drops it into
        // its cell with drop type 1.
        transform.localPosition = DataManager.Instance.GetPositionByRowCol((int)candy.Position.x - 1, (int)candy.Position.y);
        candy.State = CandyState.MOVE;
        candyObjAnim.IEDrop(candy.Position, MoveType.NONE, 1);
    }


    /// <summary>
    /// Keeps the sprite hidden for roughly one cell's travel time, shortened by DELAY. For example,
    /// a cell spacing of 1 and Speed 5 give 0.2 - 0.1 = 0.1 s before the piece shows and returns to
    /// NONE.
    /// </summary>
    public IEnumerator delayCandyEnable()
    {
        Vector3 pos = Ulti.GetPositionByRowCol(0, 0);
        Vector3 pos1 = Ulti.GetPositionByRowCol(0, 1);
        float distans = Vector3.Distance(pos1, pos);
        float tiem = distans / candyObjAnim.Speed;
        yield return new WaitForSeconds(tiem - DELAY);
        render.GetComponent<SpriteRenderer>().enabled = true;
        candy.State = CandyState.NONE;
    }

    /// <summary>
    /// Ignored while the piece is already in MOVE, which prevents a second swap animation.
    /// SwithOutEnd is what returns the state to NONE.
    /// </summary>
    public void SetBackAnimation(GameObject Obj)
    {
        bool bSelect = candy.isSelect;
        if (candy.State == CandyState.MOVE)
        {
            return;
        }
        candy.State = CandyState.MOVE;
        
        candyObjAnim.Exchange(transform, Obj.transform, bSelect);
    }

    public void SwithOutEnd()
    {
        candy.State = CandyState.NONE;
    }

    public void SetBackAnimation2(int type)
    {
        bool bSelect = candy.isSelect;
        if (candy.State == CandyState.MOVE)
        {
            return;
        }
        candy.State = CandyState.MOVE;
        
        candyObjAnim.Exchange2(transform, type, true);
    }

    public void MoveTo(Vector3 NewPos)
    {
        candyObjAnim.MoveTo(NewPos);
    }
    /// <summary>
    /// Re-enables touch. It does not overwrite REMOVING, so a piece removed mid-move stays on the
    /// removal path.
    /// </summary>
    public void MoveEnd()
    {
        Collider2D col = gameObject.GetComponent<Collider2D>();
        col.enabled = true;
        if (candy.State != CandyState.REMOVING)
        {
            candy.State = CandyState.NONE;
        }
    }

    /// <summary>
    /// The skill fires before isRemoveMove is set. The flag then makes later removal skip removeObj
    /// in the next-level path, skip the top-layer protection, and skip RemoveSkill in _Destroy.
    /// </summary>
    public void RemoveBySkillCompound(Vector3 NewPos)
    {
        RemoveSkill();
        candy.isRemoveMove = true;
        candyObjAnim.MoveToBySkillCompound(NewPos);
    }

    public void SkillCompoundMoveEnd()
    {
        Collider2D col = gameObject.GetComponent<Collider2D>();
        col.enabled = false;
        render.GetComponent<SpriteRenderer>().enabled = false; 
        // REMOVE is not one of the states Destroy rejects, so the call below carries out the full
        // removal.
        candy.State = CandyState.REMOVE;
        Destroy();
    }

    /// <summary>
    /// Drops to.
    /// </summary>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public void DropTo(int x, int y,int type = 1,int type2 = 1 )
    {
        // Straight drops cycle iDropCount 1, 2, 3, 1; for example, 3 becomes 4 and wraps to 1.
        // Inclined drops leave it unchanged.
        if (!candy.binclinedDrop )
        {
            candy.iDropCount++;
            if (candy.iDropCount > 3)
            {
                candy.iDropCount = 1;
            } 
        }
        int _x = x;
        int _y = y;

        candy.State = CandyState.MOVE;
        Vector2 beforezhanshi = new Vector2(candy.Position.x, candy.Position.y);
        // The old cell is cleared before the new one is set, so a drop into the same cell still
        // leaves this piece registered there.
        CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y] = null;
        candy.Position = new Vector2(_x, _y);
        CandySpawner.spawn.CandyObjArray[_x, _y] = this;
        //cross the top
        TopObj cur_top = TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y];
        if (cur_top != null)
        {
            // Under a top keyed "O" the piece starts from row x+1's position instead of its
            // current spot.
            if (cur_top.top.Key == "O" )
            {
                transform.localPosition = Ulti.GetPositionByRowCol(_x + 1, _y);
            }
        }
        candyObjAnim.gameObject.SetActive(true);
        candyObjAnim.IEDrop(candy.Position, MoveType.NONE, type,type2);
    }

    /// <summary>
    /// A board move with drop type 6 that suppresses the landing bounce. It does not check for a
    /// top at the destination.
    /// </summary>
    public void DropTo2(int x, int y)
    {
            candy.State = CandyState.MOVE;
            candy.PlayMoveEndAnim = false;
            Vector2 beforezhanshi = new Vector2(candy.Position.x, candy.Position.y);

            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y] = null;
            candy.Position = new Vector2(x, y);
            CandySpawner.spawn.CandyObjArray[x, y] = this;
            candyObjAnim.IEDrop(candy.Position, MoveType.NONE, 6);
    }

    public void DropTo3(int x, int y)
    {
            candy.State = CandyState.MOVE;
            candy.PlayMoveEndAnim = false;

            // The transfer entry must contain "#". The part before it keys dDataGameTransfer and
            // the part after it is compared with "2".
            string ascore = Singleton<LevelManager>.Instance.transfer[x, y];
            string s1 = ascore.Split('#')[0].ToString();
            string s2 = ascore.Split('#')[1].ToString();
            if (DataManager.Instance.dDataGameTransfer[s1]["function"] == "2" && s2 != "2")
            {
                Vector3 vector0 = new Vector3(0, 0, 0);
                if (s1 == "CDL")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y + 1);
                }
                else if (s1 == "CDR")
                {
                    vector0 = Ulti.GetPositionByRowCol(x + 1, y);
                }
                else if (s1 == "CUL")
                {
                    vector0 = Ulti.GetPositionByRowCol(x - 1, y);
                }
                else if (s1 == "CUR")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y - 1);
                }
                else if (s1 == "CDL2")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y + 1);
                }
                else if (s1 == "CDR2")
                {
                    vector0 = Ulti.GetPositionByRowCol(x + 1, y);
                }
                else if (s1 == "CUL2")
                {
                    vector0 = Ulti.GetPositionByRowCol(x - 1, y);
                }
                else if (s1 == "CUR2")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y - 1);
                }
                else if (s1 == "LHLR")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y - 1);
                }
                else if (s1 == "LHRL")
                {
                    vector0 = Ulti.GetPositionByRowCol(x, y + 1);
                }
                else if (s1 == "LVUD")
                {
                    vector0 = Ulti.GetPositionByRowCol(x + 1, y);
                }
                else if (s1 == "LVDU")
                {
                    vector0 = Ulti.GetPositionByRowCol(x - 1, y);
                }
                transform.localPosition = vector0;
            }

            candy.Position = new Vector2((float)x, (float)y);
            CandySpawner.spawn.CandyObjArray[x, y] = this;
            candyObjAnim.IEDrop(candy.Position, MoveType.NONE, 6);
    }

    public void DropTo4(int x, int y, MoveType moveType)
    {
        candy.State = CandyState.MOVE;
        Vector2 beforezhanshi = new Vector2(candy.Position.x, candy.Position.y);

        CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y] = null;
        candy.Position = new Vector2(x, y);
        CandySpawner.spawn.CandyObjArray[x, y] = this;
        candyObjAnim.IEDrop(candy.Position, moveType, 1);
    }
    public void DropTo5(Vector2 moveto, List<Vector2> pos, int iCount)
    {
        candy.PlayMoveEndAnim = false;

        // Waypoints are the path cells in reverse order, followed by the destination. For example,
        // pos [p0, p1] gives [p1, p0, moveto].
        Vector3[] ps = new Vector3[pos.Count + 1];
        int indexP = 0;
        for (int i = pos.Count - 1; i >= 0; i--)
        {


            ps[indexP] = Ulti.GetPositionByRowCol((int)(pos[i].x), (int)(pos[i].y));
            indexP++;

        }
        ps[indexP] = Ulti.GetPositionByRowCol((int)(moveto.x), (int)(moveto.y));

        candy.State = CandyState.MOVE;
             // The start is the board position of the old cell, taken before Position changes.
             // IEDrop2 runs as a coroutine on this component.
             Vector2 beforezhanshi = (Vector2)Ulti.GetPositionByRowCol( (int)candy.Position.x, (int)candy.Position.y);

            CandySpawner.spawn.CandyObjArray[(int)candy.Position.x, (int)candy.Position.y] = null;
            candy.Position = moveto;
            CandySpawner.spawn.CandyObjArray[(int)moveto.x, (int)moveto.y] = this;
            StartCoroutine(candyObjAnim.IEDrop2(beforezhanshi, ps, iCount));
        
    }
    public void DropEnd()
    {

        

        // Clamps the count to 3 for anything that reads it after landing. DropTo already wraps
        // straight drops past 3.
        if (candy.iDropCount > 3) {
            candy.iDropCount = 3;
        }
        if (candy.binclinedDrop)
        {
            SoundController.Sound.play("candy_fall4", 500);
        }
        else
        { 
            SoundController.Sound.play("candy_fall4", 500);
        }
        CandyObj candyObj = gameObject.GetComponent<CandyObj>();
        Collider2D col = gameObject.GetComponent<Collider2D>();
        var tra = gameObject.transform;
        col.enabled = true;
        candy.isShake = false;

        TopObj cur_top = TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y];
        if (cur_top != null)
        {
            // Landing under a top keyed "I" or "O" skips the bounce, so the piece goes straight
            // back to NONE.
            if (cur_top.top.Key == "I" || cur_top.top.Key == "O")
            {
                candy.PlayMoveEndAnim = false;
                candy.isShake = false;
            }
        }
        if (candy.PlayMoveEndAnim)
        {
            candy.isShake = true;
            candyObjAnim.PlayMoveEnd();
        }
        else
        {
            candyObj.candy.State = CandyState.NONE;
        }
        // Re-armed for the next drop, so a one-time suppression from DropTo2, DropTo3 or DropTo5
        // lasts only one landing.
        candy.PlayMoveEndAnim = true;
    }
 
    /// <summary>
    /// Pass true to end a landing bounce with the piece back in NONE. A pending four-way shake on
    /// CandyObjAnim is restarted.
    /// </summary>
    public void DropEndAnimChangeState(bool ismovestate = false)
    {
        CandyObj candyObj = gameObject.GetComponent<CandyObj>();
        if (ismovestate)
        {
            candyObj.candy.State = CandyState.NONE;
        }
        candy.isShake = false;
        candyObjAnim.IsHighShaking = false;
        if(candyObjAnim.IsFouronShaking)
        {
            candyObjAnim.FourShake();
        }
    }

    /// <summary>
    /// Collects a piece keyed "DG" that rests in NONE on a top keyed "S". It runs the full Destroy
    /// and then plays the collect sound.
    /// </summary>
    public void shouji()
    {
         if (candy.Key != "DG")
            return;
          
        if (candy.State != CandyState.NONE)
            return;
         
        //Top
        if (TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y])
        {
            if(TopSpawner.spawn.TopObjArray[(int)candy.Position.x, (int)candy.Position.y].top.Key == "S")
            {
                Destroy();
                SoundController.Sound.playNow("bottom_cake_collect");
            }
        }
    }

    #endregion



	//---
	public void ChangeCandyType(int itype)
	{
		// itype is 1-based for the sprite, and CandyType takes the same value. ChangeColorCandy
		// relies on this and overwrites CandyType afterwards.
		render.GetComponent<SpriteRenderer> ().sprite = GameController.Instance.CandySprite [itype - 1];
		candy.CandyType = itype;
	}

	/// <summary>
	/// true raises the sprite to order, 10 by default. false restores the default order 2.
	/// </summary>
	public void ChangeCandySwitchHigh(bool bHigh,int order = 10)
	{
		if (bHigh)
		{
			render.GetComponent<SpriteRenderer>().sortingOrder = order;
		}
		else
		{
			render.GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
	}
}
