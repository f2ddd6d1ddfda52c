/*
 * Spawns and animates the short-lived visual effects of a grid match game: particles, Spine
 * animations, floating score digits and DOTween scale, fade and path tweens. Most effects are
 * placed by turning a (row, col) grid cell into a position with Ulti.GetPositionByRowCol, are
 * parented under ParticleParent, and then remove themselves, either after a fixed Destroy delay or
 * when their Spine AnimationState raises End. Awake stores the instance in the static spawn field,
 * so that handle stays null until Awake has run. The item-skill helpers pass control back and
 * forth with SkillLevel.action: Createskill_dropper ends in EndDropper, which starts SkillLevel's
 * DropperFlyCandy coroutine, and Skill_dropperFly ends in EndDescCandy, which calls SkillLevel
 * again. Score bubbles also add their value to LevelManager, so shown score and game score change
 * together.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ClientDataMgr;
using Spine;
using Spine.Unity;

public class EffectSpawner : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance, assigned in Awake. It is null before Awake runs, and if
    /// several instances exist, the last one to wake holds it.
    /// </summary>
    public static EffectSpawner spawn;

    /// <summary>
    /// Parent transform for most effects in this class. Score bubbles go under ParentBubble
    /// instead, and PlayCCRound parents to the render it is given.
    /// </summary>
    public GameObject ParticleParent;
    public GameObject CandyParticle;
    public GameObject ChoParticle;
    public GameObject CakeParticle;

    public RuntimeAnimatorController ColorAnimator;
    public GameObject ColorRound;

    public GameObject ColorDownParticle;
    public GameObject ColorTopParticle;
    public GameObject ColorEndParticle;
    public GameObject ColorStartParticle;
    public GameObject ColorTarget;

    public GameObject parImpulse;
    public GameObject parCompose;

    public GameObject PieParticle;

    /// <summary>
    /// Indexed 0, 1 and 2 by PlayParticle for candy types 19, 20 and 21/22, so it needs at least
    /// three entries.
    /// </summary>
    public Texture[] PieParticleTexture;

    public GameObject BarrierIceParticle;
    public GameObject BarrierCookieParticle;
    public GameObject TopDoorParticle;

    /// <summary>
    /// Indexed by candyType - 1 for candy types 1 to 6, so it needs at least six entries in that
    /// order.
    /// </summary>
    public Texture[] ParticleTexture;

    public GameObject CandyCompose;
    public GameObject CandyImpulse;
    public GameObject CandyPop;

	/// <summary>
	/// PlayDoorEffect uses entry 1 for door type 2 and entry 0 for every other type.
	/// </summary>
	public Texture[] DoorParticleTexture;
	public GameObject CandyCCParticle;
    public GameObject ExplodeCircle;
    public GameObject par_block_cake;
    public GameObject par_block_cake_end;
    public GameObject par_block_pie;

    public GameObject ParentBubble;
    /// <summary>
    /// Prefab for a score bubble. It must have a child "jyf" that carries an Animator with an "up"
    /// trigger, and "jyf" must hold a "jygb" template that is cloned once per digit.
    /// </summary>
    public GameObject Score_bubble;
    public Sprite[] Score_bubble_Img;
    public GameObject JellyFXObj;
    public GameObject BianseFx;
    public GameObject HuaSuoParticle;

    public Color[] texCol;
    public Color[] texCol_stroke;

    /// <summary>
    /// Holds the Animator of the most recently built score bubble; each new bubble overwrites it.
    /// </summary>
    private Animator mAnim;

    /// <summary>
    /// Runs before other scripts can use the static handle, so effects requested before this point
    /// have no instance to reach.
    /// </summary>
    public void Awake()
    {
        spawn = this;
    }

    /// <summary>
    /// Plays the par_block_cake prefab at the cell and lets it live 1.2 seconds.
    /// </summary>
    public void CakeAnimation(GameObject obj, int row, int col)
    {
        GameObject fx = Instantiate(par_block_cake);

        fx.transform.SetParent(ParticleParent.transform, false);
        fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

        Destroy(fx, 1.2f);
    }

    /// <summary>
    /// Entry point for floating score digits. The real work is a coroutine, so the bubble and the
    /// score credit both arrive 0.25 seconds after this call.
    /// </summary>
    public void CreateScoreBubble(int row, int col, int iScore,int iCandyType)
    {
        // Candy types 7 and above are folded into type 1, so the sprite paths only ever use the
        // digit sets for types 1 to 6.
        if (iCandyType >= 7)
            iCandyType = 1;
        // A score of zero or less starts nothing, so no bubble appears and no score is added.
        if (iScore > 0)
        {
            StartCoroutine(_CreateScoreBubble(row, col, iScore, iCandyType));
        }
    }

    /// <summary>
    /// Builds one digit sprite per decimal place by cloning the "jygb" template, then triggers "up"
    /// on the "jyf" Animator. Because this is a coroutine on this component, destroying or
    /// deactivating the spawner during the 0.25 second wait stops it, and AddScore is then never
    /// called.
    /// </summary>
    public IEnumerator _CreateScoreBubble(int row, int col, int iScore, int iCandyType)
    {
        yield return new WaitForSeconds(0.25f);

        // Only types 1 to 6 have digit sprites; CreateScoreBubble has already mapped larger types
        // to 1.
        if (iCandyType <= 6)
        {
            if (iScore >= 0)
            {
                GameObject _Score_bubble = Instantiate(Score_bubble) as GameObject;
                _Score_bubble.transform.SetParent(ParentBubble.transform, false);

                // Every digit clone is made from this child's "jygb" template and parented back
                // under it, so they all move with the "up" animation.
                GameObject jyf = _Score_bubble.transform.Find("jyf").gameObject;
                _Score_bubble.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

                // Two digits are spaced 0.34 apart around the centre. For example, 42 loads sprite
                // "…_4" at x -0.17 and "…_2" at x +0.17.
                if (iScore < 100)
                {
                    GameObject _GameObject1 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject1.transform.SetParent(jyf.transform, false);
                    _GameObject1.transform.localScale = new Vector3(1, 1, 1);
                    SpriteRenderer _SpriteRenderer1 = _GameObject1.AddComponent<SpriteRenderer>();
                    // Sprite paths follow "Img/score/score_<type>_<digit>". Integer division by 10
                    // gives the tens digit and % 10 gives the units.
                    _SpriteRenderer1.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 10, 36, 48);
                    _SpriteRenderer1.sortingOrder = 200;
                    _SpriteRenderer1.transform.localPosition += new Vector3(-0.17f, 0, 0);

                    GameObject _GameObject2 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject2.transform.SetParent(jyf.transform, false);
                    _GameObject2.transform.localScale = new Vector3(1, 1, 1);
                    SpriteRenderer _SpriteRenderer2 = _GameObject2.AddComponent<SpriteRenderer>();
                    _SpriteRenderer2.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore % 10, 36, 48);
                    _SpriteRenderer2.sortingOrder = 200;
                    _SpriteRenderer2.transform.localPosition += new Vector3(0.17f, 0, 0);

                    mAnim = jyf.transform.GetComponent<Animator>();
                    mAnim.SetTrigger("up");
                }
                else if (iScore < 1000)
                {
                    // Three digits, 0.34 apart. For 357, "3" goes to x -0.34, "5" stays on the
                    // template position, and "7" goes to x +0.34. The middle digit comes from
                    // iScore / 10 % 10.
                    GameObject _GameObject1 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject1.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer1 = _GameObject1.AddComponent<SpriteRenderer>();
                    _SpriteRenderer1.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 100, 36, 48);
                    _SpriteRenderer1.sortingOrder = 200;
                    _SpriteRenderer1.transform.localPosition += new Vector3(-0.34f, 0, 0);

                    GameObject _GameObject2 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject2.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer2 = _GameObject2.AddComponent<SpriteRenderer>();
                    _SpriteRenderer2.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 10 % 10, 36, 48);
                    _SpriteRenderer2.sortingOrder = 200;

                    GameObject _GameObject3 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject3.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer3 = _GameObject3.AddComponent<SpriteRenderer>();
                    _SpriteRenderer3.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore % 10, 36, 48);
                    _SpriteRenderer3.sortingOrder = 200;
                    _SpriteRenderer3.transform.localPosition += new Vector3(0.34f, 0, 0);

                    mAnim = jyf.transform.GetComponent<Animator>();
                    mAnim.SetTrigger("up");
                }
                else if (iScore < 10000)
                {
                     // Four digits at x -0.51, -0.17, +0.17 and +0.51. For 1234, the digits are
                     // 1234/1000 = 1, 1234/100%10 = 2, 1234/10%10 = 3 and 1234%10 = 4. Scores of
                     // 10000 and above fall past every branch, so the bubble shows no digits, but
                     // the score is still added.
                     GameObject _GameObject1 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject1.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer1 = _GameObject1.AddComponent<SpriteRenderer>();
                    _SpriteRenderer1.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 1000, 36, 48);
                    _SpriteRenderer1.sortingOrder = 200;
                    _SpriteRenderer1.transform.localPosition += new Vector3(-0.51f, 0, 0);

                    GameObject _GameObject2 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject2.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer2 = _GameObject2.AddComponent<SpriteRenderer>();
                    _SpriteRenderer2.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 100 % 10, 36, 48);
                    _SpriteRenderer2.sortingOrder = 200;
                    _SpriteRenderer2.transform.localPosition += new Vector3(-0.17f, 0, 0);

                    GameObject _GameObject3 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject3.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer3 = _GameObject3.AddComponent<SpriteRenderer>();
                    _SpriteRenderer3.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore / 10 % 10, 36, 48);
                    _SpriteRenderer3.sortingOrder = 200;
                    _SpriteRenderer3.transform.localPosition += new Vector3(0.17f, 0, 0);

                    GameObject _GameObject4 = Instantiate(jyf.transform.Find("jygb").gameObject) as GameObject;
                    _GameObject4.transform.SetParent(jyf.transform, false);
                    SpriteRenderer _SpriteRenderer4 = _GameObject4.AddComponent<SpriteRenderer>();
                    _SpriteRenderer4.sprite = Util.GetResourcesSprite("Img/score/score_" + iCandyType + "_" + iScore % 10, 36, 48);
                    _SpriteRenderer4.sortingOrder = 200;
                    _SpriteRenderer4.transform.localPosition += new Vector3(0.51f, 0, 0);

                    mAnim = jyf.transform.GetComponent<Animator>();
                    mAnim.SetTrigger("up");
                }

                // The bubble, its cloned digits included, is removed two seconds after it appears.
                Destroy(_Score_bubble, 2f);

                // Credits the score here, after the 0.25 second delay, not when CreateScoreBubble
                // is called.
                Singleton<LevelManager>.Instance.AddScore(iScore);
            }
        }
    }

    public void EndUp(GameObject obj) { Destroy(obj); }

    /// <summary>
    /// Spawns par_block_pie and leaves only the layer that matches iType visible. Type 1 keeps
    /// pie_1, type 2 keeps pie_2, and any other value keeps pie_3 and jam. The prefab must contain
    /// children named pie_1, pie_2, pie_3 and jam.
    /// </summary>
    public void PieAnimation(GameObject obj, int row, int col,int iType)
    {
        GameObject fx = Instantiate(par_block_pie);

        fx.transform.SetParent(ParticleParent.transform, false);
        fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);


        if (iType == 1)
        {
            ParticleSystemRenderer render2 = fx.transform.Find("pie_2").GetComponent<ParticleSystemRenderer>();
            render2.enabled = false;
            ParticleSystemRenderer render3 = fx.transform.Find("pie_3").GetComponent<ParticleSystemRenderer>();
            render3.enabled = false;
            ParticleSystemRenderer render4 = fx.transform.Find("jam").GetComponent<ParticleSystemRenderer>();
            render4.enabled = false;
        }
        else if (iType == 2)
        {
            ParticleSystemRenderer render1 = fx.transform.Find("pie_1").GetComponent<ParticleSystemRenderer>();
            render1.enabled = false;
            ParticleSystemRenderer render3 = fx.transform.Find("pie_3").GetComponent<ParticleSystemRenderer>();
            render3.enabled = false;
            ParticleSystemRenderer render4 = fx.transform.Find("jam").GetComponent<ParticleSystemRenderer>();
            render4.enabled = false;
        }
        else
        {
            // Any iType other than 1 or 2 lands here. Only pie_1 and pie_2 are hidden, so pie_3
            // and the jam layer both play.
            ParticleSystemRenderer render1 = fx.transform.Find("pie_1").GetComponent<ParticleSystemRenderer>();
            render1.enabled = false;
            ParticleSystemRenderer render2 = fx.transform.Find("pie_2").GetComponent<ParticleSystemRenderer>();
            render2.enabled = false;
        }

        Destroy(fx, 1.5f);
    }

    /// <summary>
    /// Plays the par_block_cake_end prefab at the cell for two seconds.
    /// </summary>
    public void GatherCakeAnimation(GameObject obj, int row, int col)
    {
        GameObject fx = Instantiate(par_block_cake_end);

        fx.transform.SetParent(ParticleParent.transform, false);
        fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

        Destroy(fx, 2.0f);
    }

    public void EffectInit()
    {
    }

    /// <summary>
    /// Candy types 58 to 67 get a removetime of 5; all other types keep the caller's value. It then
    /// hands off to PlayParticle, which picks the prefab for the type.
    /// </summary>
    public void PlayRemoveEffect(int row,int col,int candyType,float removetime)
    {
        if (candyType >= 58 && candyType <= 67)
            removetime = 5;
        
        PlayParticle(row, col,candyType, removetime);       
    }

    /// <summary>
    /// Plays the jelly effect on a cell for 1.5 seconds.
    /// </summary>
    public void PlayJellyFX(int row, int col)
    {
        GameObject JellyFX = Instantiate(JellyFXObj);

        JellyFX.transform.SetParent(ParticleParent.transform, false);
        JellyFX.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

        Destroy(JellyFX, 1.5f);
    }
    
    public void PlaybianseFX(int row, int col)
    {
        GameObject bianse = Instantiate(BianseFx);

        bianse.transform.SetParent(ParticleParent.transform, false);
        // The effect is shifted 10 units along local z from the cell position, which changes its
        // depth compared with the other children of ParticleParent.
        bianse.transform.localPosition = Ulti.GetPositionByRowCol(row, col)+new Vector3(0,0,10);
        Destroy(bianse,2f);
    }

    /// <summary>
    /// Plays two effects on the same cell: the ExplodeCircle Spine animation, which removes itself
    /// when its animation ends, and the parCompose particle, which is destroyed after 1.2 seconds.
    /// </summary>
    public void PlayExplodeCircle(int row, int col, int type=1)
    {
        GameObject Compose = Instantiate(ExplodeCircle);

        Compose.transform.SetParent(ParticleParent.transform, false);
        Compose.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

        GameObject Impulse = Instantiate(parCompose);
        Impulse.transform.SetParent(ParticleParent.transform, false);
        Impulse.transform.localPosition = Ulti.GetPositionByRowCol(row, col);
        Destroy(Impulse, 1.2f);

        // Initialize(true) sets up the skeleton again, so the clip is set on a fresh
        // AnimationState.
        SkeletonAnimation render = Compose.GetComponent<SkeletonAnimation>();
        render.Initialize(true);
        // Type 1 plays "add". Every other value, such as the 2 passed by playImpulse for "aoe",
        // plays "add_big".
        if (type == 1)
            render.state.SetAnimation(0, "add", false);
        else
            render.state.SetAnimation(0, "add_big", false);

        // The clips are not looped, so End fires once and the object is destroyed from inside the
        // Spine callback.
        render.state.End += delegate
        {
            Destroy(Compose);
        };

    }
    /// <summary>
    /// Candy types 1 to 6 get a CandyPop Spine "add" animation that removes itself when it ends.
    /// Other types show nothing.
    /// </summary>
    void PlayPop(int row,int col,int candyType)
    {
        if (candyType <= 6)
        {
            
            GameObject Impulse = Instantiate(CandyPop);

            Impulse.transform.SetParent(ParticleParent.transform, false);
            Impulse.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

            SkeletonAnimation render = Impulse.GetComponent<SkeletonAnimation>();
            render.Initialize(true);
            render.state.SetAnimation(0, "add", false);

            render.state.End += delegate
            {
                Destroy(Impulse);
            };

        }
    }

    /// <summary>
    /// Plays the door particle offset 0.3 above the cell with texture 1 for type 2, or 0.3 below
    /// with texture 0 for any other type. Reading .material gives this renderer its own material
    /// copy, so changing the texture does not alter the prefab's shared material.
    /// </summary>
    public void PlayDoorEffect(int row, int col, int type)
    {
        GameObject par = Instantiate(TopDoorParticle);
        par.transform.SetParent(ParticleParent.transform, false);
        ParticleSystemRenderer render = par.transform.Find("particle").GetComponent<ParticleSystemRenderer>();
        // Destroy only takes effect later, so scheduling it before the position and texture are
        // set still leaves the one-second effect visible.
        Destroy(par, 1.0f);

        if (type == 2)
        {
            par.transform.localPosition = Ulti.GetPositionByRowCol(row, col) + new Vector3(0, 0.3f, 0);
            render.material.mainTexture = DoorParticleTexture[1];
        }
        else
        {
            par.transform.localPosition = (Ulti.GetPositionByRowCol(row, col) + new Vector3(0, -0.3f, 0));
            render.material.mainTexture = DoorParticleTexture[0];
        }
    }

    public void PlayBarrierRemoveEffect(int row, int col, int BarrierType)
    {
        PlayBarrierParticle(row, col, BarrierType);
    }

    /// <summary>
    /// Barrier types up to 4 use the ice particle and types 5 to 8 the cookie particle. Types above
    /// 8 leave fx null, and nothing is shown.
    /// </summary>
    void PlayBarrierParticle(int row, int col, int BarrierType)
    {
        GameObject fx = null;
        if(BarrierType <= 4)
        {
            fx = (GameObject)Instantiate(BarrierIceParticle);
        } else if(BarrierType <= 8)
        {
            fx = (GameObject)Instantiate(BarrierCookieParticle);
        }

        // Reads the barrier at [row, col] from GribSpawner.spawn.BarrierArray, so that cell must
        // hold a barrier even when the type spawns no particle.
        bool isTarget = PassLevel.action.isTarget(GribSpawner.spawn.BarrierArray[row, col].barrier.Key);
        if (fx != null)
        {
            if (isTarget == false)
            {
                ParticleSystemRenderer render = fx.GetComponent<ParticleSystemRenderer>();
            }
        }

        // Uses Unity's object-to-bool check, which is false for null.
        if (fx)
        {
            fx.transform.SetParent(ParticleParent.transform, false);
            fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);
            Destroy(fx, 1.0f);
        }
    }
	
	/// <summary>
	/// Turns the given render into a colour-animated object: it adds an Animator driven by
	/// ColorAnimator and places a ColorRound instance as its child. SetParent keeps world position,
	/// so the localPosition reset afterwards is what centres the round on the render. Nothing here
	/// destroys the round; it goes away with its parent.
	/// </summary>
	public void PlayCCRound(GameObject render, int row, int col)
	{
		GameObject round = null;
		render.AddComponent<Animator>();
		render.GetComponent<Animator>().runtimeAnimatorController = ColorAnimator;
		render.GetComponent<Animator>().enabled = true;
		round = (GameObject)Instantiate(ColorRound);
		round.transform.SetParent(render.transform);
		round.transform.localPosition = new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// Picks one of six prefabs by name and plays it for dur seconds, which defaults to 2.
	/// </summary>
	public void PlayParticularParticle(string name, int row, int col,float dur = 2,int type = 0)
	{
		GameObject fx = null;
		switch(name)
		{
			case "ColorStart":
			fx = (GameObject)Instantiate(ColorStartParticle);
			break;
			case "ColorDown":
			fx = (GameObject)Instantiate(ColorDownParticle);
			break;
			case "ColorTop":
			fx = (GameObject)Instantiate(ColorTopParticle);
			break;
			case "ColorEnd":
			fx = (GameObject)Instantiate(ColorEndParticle);
            break;
            case "ColorTarget":
                fx = (GameObject)Instantiate(ColorTarget);
                break;
			case "CC":
			fx = (GameObject)Instantiate(CandyCCParticle);
			break;
		}
		fx.transform.SetParent(ParticleParent.transform, false);
        // Type 0 centres the effect on the cell. Any other type moves it right by half of
        // DataManager.CandySzie and down by the same amount, toward the cell's lower-right edge.
        if (type == 0)
        {
            fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);
        }
        else
        {
            float dis = DataManager.CandySzie / 2;
            Vector2 pos = Ulti.GetPositionByRowCol(row, col);
            fx.transform.localPosition = pos + new Vector2(dis, -dis);
        }
        Destroy(fx, dur);
	}

    /// <summary>
    /// Chooses the removal particle by candy type: 1–7 candy, 8–11 cake, 12–18 cho, 19–22 pie,
    /// 58–67 HuaSuoParticle. Every other type shows nothing. Each spawned particle lives for one
    /// second.
    /// </summary>
    void PlayParticle(int row, int col,int candyType, float removetime)
    {
        GameObject fx = null;
        if (candyType <= 6)
        {
            fx = (GameObject)Instantiate(CandyParticle);
        }
        else if (candyType == 7)
        {
            fx = (GameObject)Instantiate(CandyParticle);
        }
        else if (candyType <= 11)
        {
            fx = (GameObject)Instantiate(CakeParticle);
        }
        else if (candyType <= 18)
        {
            fx = (GameObject)Instantiate(ChoParticle);
        }
        else if (candyType <= 22)
        {
            fx = (GameObject)Instantiate(PieParticle);
        }
        // 花锁
        else if (candyType >= 58 && candyType <= 67)
        {
            fx = (GameObject)Instantiate(HuaSuoParticle);
        }

        if (fx != null)
        {
            fx.transform.SetParent(ParticleParent.transform, false);
            fx.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

            // Candy types 1 to 6 retexture the "pic_candy" child. For example, type 3 uses
            // ParticleTexture[2]. Type 7 keeps the prefab's own texture.
            if (candyType <= 6)
            {
                ParticleSystemRenderer render0 = fx.transform.Find("pic_candy").GetComponent<ParticleSystemRenderer>();
                if (render0)
                {
                    render0.material.mainTexture = ParticleTexture[candyType - 1];
                }
            }
            else if (candyType == 22 || candyType == 21)
            {
                // Types 21 and 22 share pie texture 2, type 20 uses texture 1 and type 19 uses
                // texture 0. All of them set the "pie_1" child of PieParticle.
                ParticleSystemRenderer render1 = fx.transform.Find("pie_1").GetComponent<ParticleSystemRenderer>();
                if (render1)
                {
                    render1.material.mainTexture = PieParticleTexture[2];
                }
            }
            else if (candyType == 20)
            {
                ParticleSystemRenderer render1 = fx.transform.Find("pie_1").GetComponent<ParticleSystemRenderer>();
                if (render1)
                {
                    render1.material.mainTexture = PieParticleTexture[1];
                }
            }
            else if (candyType == 19)
            {
                ParticleSystemRenderer render1 = fx.transform.Find("pie_1").GetComponent<ParticleSystemRenderer>();
                if (render1)
                {
                    render1.material.mainTexture = PieParticleTexture[0];
                }
            }

            Destroy(fx, 1.0f);
        }
    }

    /// <summary>
    /// Starts the candy's own CandyObjAnim.Compose, overlays a CandyCompose Spine "add" animation
    /// that removes itself when it ends, and then adds the small explode circle (type 1) on the
    /// same cell.
    /// </summary>
    public void PlayCompose(CandyObj obj, int row, int col)
    {
        obj.render.GetComponent<CandyObjAnim>().Compose();

        GameObject Compose = Instantiate(CandyCompose);

        Compose.transform.SetParent(ParticleParent.transform, false);
        Compose.transform.localPosition = Ulti.GetPositionByRowCol(row, col);

        SkeletonAnimation render = Compose.GetComponent<SkeletonAnimation>();
        render.Initialize(true);
        render.state.SetAnimation(0, "add", false);

        render.state.End += delegate
        {
            Destroy(Compose);
        };

        PlayExplodeCircle(row,col,1);
    }

    /// <summary>
    /// Wrapper that plays the impulse animation and, only for "aoe", also plays the large explode
    /// circle.
    /// </summary>
    public void playImpulse(int row, int col, string name)
    {
        PlayImpulse(row, col, name);
        if (name == "aoe")
        {
            PlayExplodeCircle(row, col, 2);
        }
    }

    /// <summary>
    /// Plays the CandyImpulse Spine animation whose clip name is the name argument, on the source
    /// cell. That clip must exist in the skeleton. For "h", "v" and "x", it first scans
    /// CandySpawner.spawn.CandyObjArray over the visible grid for end-point positions.
    /// </summary>
    public void PlayImpulse(int row, int col, string name)
    {
        Vector2 pos0 = Ulti.GetPositionByRowCol(row, col);

        // (-1, -1) means "no position found yet"; the diagonal scans compare against it to keep
        // their first hit.
        Vector2 pos1 = new Vector2(-1, -1);
        Vector2 pos2 = new Vector2(-1, -1);

        Vector2 pos3 = new Vector2(-1, -1);
        Vector2 pos4 = new Vector2(-1, -1);

        // For "h", pos1 is column 0 of the row and pos2 is the rightmost occupied cell, scanning
        // from the right. "v" does the same for the column, scanning up from the bottom row.
        if (name == "h")
        {
            pos1 = Ulti.GetPositionByRowCol(row, 0);
            for (int j = Singleton<LevelManager>.Instance.GribVisibleSize.width - 1; j >= 0; j--)
            {
                if (CandySpawner.spawn.CandyObjArray[row, j] != null)
                {
                    pos2 = Ulti.GetPositionByRowCol(row, j);
                    break;
                }
            }
        }
        else if (name == "v")
        {
            pos1 = Ulti.GetPositionByRowCol(0, col);
            for (int i = Singleton<LevelManager>.Instance.GribVisibleSize.height - 1; i >= 0; i--)
            {
                if (CandySpawner.spawn.CandyObjArray[i, col] != null)
                {
                    pos2 = Ulti.GetPositionByRowCol(i, col);
                    break;
                }
            }
        }
        else if (name == "x")
        {
            // The diagonal test |row - i| == |col - j| with i != row matches both diagonals
            // through the cell and leaves out the cell itself. The break only leaves the inner
            // loop, so each row can still match.
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
                {
                    if (Math.Abs(row - i) == Math.Abs(col - j) && i != row && j != col)
                    {
                        if (CandySpawner.spawn.CandyObjArray[i, j] != null)
                        {
                            // The sentinel check keeps only the first diagonal candy in scan
                            // order. Scanning from the top-left means pos1 is the topmost occupied
                            // diagonal cell, taking the leftmost one on ties.
                            if(pos1 == new Vector2(-1,-1))
                            pos1 = Ulti.GetPositionByRowCol(i, j);
                            break;
                        }
                    }
                }
            }


            // The other three scans change direction: top-right into pos2, bottom-left into pos3
            // and bottom-right into pos4, each keeping only its first match.
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
            {
                for (int j = Singleton<LevelManager>.Instance.GribVisibleSize.width -1; j >=0 ; j--)
                {
                    if (Math.Abs(row - i) == Math.Abs(col - j) && i != row && j != col)
                    {
                        if (CandySpawner.spawn.CandyObjArray[i, j] != null)
                        {
                            if (pos2 == new Vector2(-1, -1))
                                pos2 = Ulti.GetPositionByRowCol(i, j);
                            break;
                        }
                    }
                }
            }

            for (int i = Singleton<LevelManager>.Instance.GribVisibleSize.height - 1; i >= 0; i--)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
                {
                    if (Math.Abs(row - i) == Math.Abs(col - j) && i != row && j != col)
                    {
                        if (CandySpawner.spawn.CandyObjArray[i, j] != null)
                        {
                            if (pos3 == new Vector2(-1, -1))
                                pos3 = Ulti.GetPositionByRowCol(i, j);
                            break;
                        }
                    }
                }
            }

            for (int i = Singleton<LevelManager>.Instance.GribVisibleSize.height - 1; i >= 0; i--)
            {
                for (int j = Singleton<LevelManager>.Instance.GribVisibleSize.width - 1; j >=0; j--)
                {
                    if (Math.Abs(row - i) == Math.Abs(col - j) && i != row && j != col)
                    {
                        if (CandySpawner.spawn.CandyObjArray[i, j] != null)
                        {
                            if (pos4 == new Vector2(-1, -1))
                                pos4 = Ulti.GetPositionByRowCol(i, j);
                            break;
                        }
                    }
                }
            }
        }

        // The impulse animation is always placed on the source cell, whatever end points were
        // found.
        GameObject Impulse = Instantiate(CandyImpulse);

        Impulse.transform.SetParent(ParticleParent.transform, false);
        Impulse.transform.localPosition = Ulti.GetPositionByRowCol(row,col);

        SkeletonAnimation render = Impulse.GetComponent<SkeletonAnimation>();
        render.Initialize(true);
        render.state.SetAnimation(0, name, false);

        // The clip is not looped, so End fires once and the impulse object is removed.
        render.state.End += delegate
        {
            Destroy(Impulse);
        };
    }

    /// <summary>
    /// Pulses the candy larger in steps of 0.1 seconds: 0.9, 1.1, 1.0, 1.2, 1.1, 1.3, 1.2, 1.4,
    /// 1.3. At 0.9 seconds it grows to 2x over 0.2 seconds and then hands off to EndDropper.
    /// </summary>
    public void Createskill_dropper(CandyObj candy)
    {
        candy.HideCellTips();
        // Raises the sorting order so the growing candy draws above its neighbours.
        candy.render.GetComponent<SpriteRenderer>().sortingOrder = 6;
        float time = 0.1f;
        // Each tween runs for exactly one step and starts when the one before it ends, so the
        // separate tweens play one after another without overlapping.
        candy.render.transform.DOScale(new Vector3(0.9f,0.9f,1), time);
        candy.render.transform.DOScale(new Vector3(1.1f, 1.1f, 1), time).SetDelay(time);
        candy.render.transform.DOScale(new Vector3(1f, 1f, 1), time).SetDelay(time*2);
        candy.render.transform.DOScale(new Vector3(1.2f, 1.2f, 1), time).SetDelay(time * 3);
        candy.render.transform.DOScale(new Vector3(1.1f, 1.1f, 1), time).SetDelay(time * 4);
        candy.render.transform.DOScale(new Vector3(1.3f, 1.3f, 1), time).SetDelay(time * 5);
        candy.render.transform.DOScale(new Vector3(1.2f, 1.2f, 1), time).SetDelay(time * 6);
        candy.render.transform.DOScale(new Vector3(1.4f, 1.4f, 1), time).SetDelay(time * 7);
        candy.render.transform.DOScale(new Vector3(1.3f, 1.3f, 1), time).SetDelay(time * 8);
        // OnComplete fires at about 1.1 seconds and starts SkillLevel's DropperFlyCandy coroutine
        // through EndDropper.
        candy.render.transform.DOScale(new Vector3(2f, 2f, 1), 0.2f).SetDelay(time * 9).OnComplete(delegate {

            EndDropper(candy);
        }).SetEase(Ease.OutSine);
        // Starts at 1.3 seconds, 0.2 seconds after the 2x tween ends, and eases the candy back to
        // normal size over 2 seconds.
        candy.render.transform.DOScale(new Vector3(1f, 1f, 1), 2f).SetDelay(time * 9+0.4f);
    }

    /// <summary>
    /// Moves obj along a smooth Catmull-Rom path through the waypoints in one second, then hands
    /// off to EndDescCandy with the target candy.
    /// </summary>
    public void Skill_dropperFly(GameObject obj, Vector3[] waypoints, CandyObj mObj,Vector3 Topos,bool islaying)
    {
        // Zeroes z in the caller's array itself, so the path and the object both lie on z = 0 for
        // TopDown2D.
        for (int i = 0; i < waypoints.Length; i++)
        {
            waypoints[i].z = 0;
        }
        // Reads waypoints[0] and waypoints[2], so the array needs at least three points.
        float length = Vector3.Distance(waypoints[0], waypoints[2]);
        float timeduring = 1;
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y,0);
        obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 0);
        obj.transform.DOPath(waypoints, timeduring, PathType.CatmullRom, PathMode.TopDown2D, 10).SetEase(Ease.InOutSine).OnComplete(delegate {
            EndDescCandy(mObj, obj,islaying);
        });
    }

    /// <summary>
    /// Calls SkillLevel.action.Createpar_jam on the candy first, then starts the coroutine that
    /// removes the flying object and the candy.
    /// </summary>
    public void EndDescCandy(CandyObj candy,GameObject obj,bool islaying)
    {
        SkillLevel.action.Createpar_jam(candy);
        StartCoroutine(IEEndDescCandy(candy,obj,islaying));
    }

    /// <summary>
    /// When islaying is set, the flag is written to the candy's data before anything is destroyed.
    /// The flying object is removed at once, and the candy itself 0.2 seconds later.
    /// </summary>
    public IEnumerator IEEndDescCandy(CandyObj candy, GameObject obj,bool islaying)
    {
        if (islaying)
        {
            candy.candy.islaying = true;
        }
        Destroy(obj);
        yield return new WaitForSeconds(0.2f);
        // The candy may already be gone by the end of the wait; Unity's overloaded null check also
        // covers a destroyed CandyObj.
        if (candy != null)
        {
            candy.Destroy();
        }
    }

    public void EndDropper(CandyObj candy)
    {
        StartCoroutine(SkillLevel.action.DropperFlyCandy(candy));
    }

    /// <summary>
    /// Both objects play the Spine clip "use". When each skeleton raises its own "use" event, that
    /// object glides to its target over 1.58 seconds and is then destroyed by EndBrush. Only obj1's
    /// handler plays the "item_knife" sound.
    /// </summary>
    public void CreateSkill_brush(GameObject obj1,GameObject obj2,Vector3 pos1,Vector3 pos2,Vector2 CandyPos1, Vector2 CandyPos2)
    {
        SkeletonAnimation render = obj1.GetComponent<SkeletonAnimation>();
        render.Initialize(true);
        render.state.SetAnimation(0, "use", false);
        // The handler stays on this AnimationState, so if the clip raised "use" more than once,
        // each raise would start another move.
        render.state.Event += delegate(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "use")
            {
                SoundController.Sound.playNow("item_knife");
                // DOMove works in world space; the Vector2 target is widened to a Vector3 with z =
                // 0.
                obj1.transform.DOMove(CandyPos1, 1.58f).OnComplete(delegate
                {
                    EndBrush(obj1);
                });
            }
        };

        SkeletonAnimation render2 = obj2.GetComponent<SkeletonAnimation>();
        render2.Initialize(true);
        render2.state.SetAnimation(0, "use", false);
        render2.state.Event += delegate(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "use")
            {
                obj2.transform.DOMove(CandyPos2, 1.58f).OnComplete(delegate
                {
                    EndBrush(obj2);
                });
            }
        };
    }

    public void EndBrush(GameObject obj)
    {
        Destroy(obj);
    }

    public void OpenSkillblackBackgroundTop(GameObject bgTop)
    {
    }

    public void OpenSkillblackBackgroundCenter(GameObject bgCenter)
    {
    }

    public void CloseSkillblackBackgroundbgTop(GameObject bgTop)
    {
    }

    public void CloseSkillblackBackgroundCenter(GameObject bgCenter)
    {
    }


    /// <summary>
    /// For any orientation other than None, blinks the candy three times with 0.2 second fades (1.2
    /// seconds in all) and shows its tips for the same time. It then does the same for the
    /// neighbour on the side named by orientation.
    /// </summary>
    public void CandyTip(CandyObj candy, OrientationType orientation)
    {
        int col = -1;int row = -1;
        if (orientation != OrientationType.None)
        {
            float delta = 0.2f;
            candy.render.GetComponent<SpriteRenderer>().DOFade(0, delta);
            candy.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta);
            candy.render.GetComponent<SpriteRenderer>().DOFade(0, delta).SetDelay(delta * 2);
            candy.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta * 3);
            candy.render.GetComponent<SpriteRenderer>().DOFade(0, delta).SetDelay(delta * 4);
            candy.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta * 5);
            candy.ShowTips(1.2f);
        }
        // Position.y is taken as the row and Position.x as the column. Left and Right move the row
        // by -1 or +1, and Down and Up move the column. For example, Position (3, 5) with Right
        // gives row 6 and col 3.
        if (orientation == OrientationType.Left)
        {        
            row = (int)candy.candy.Position.y - 1;
            col = (int)candy.candy.Position.x;  
        }
        if (orientation == OrientationType.Right)
        {
            row = (int)candy.candy.Position.y + 1;
            col = (int)candy.candy.Position.x;
        }
        if (orientation == OrientationType.Down)
        {
            col = (int)candy.candy.Position.x - 1;
            row = (int)candy.candy.Position.y;
        }
        if (orientation == OrientationType.Up)
        {
            col = (int)candy.candy.Position.x + 1;
            row = (int)candy.candy.Position.y;
        }
        // With None, both values stay -1 and no neighbour is touched. With any other orientation,
        // the neighbour cell must hold a candy, because c.render is used without a check.
        if (col != -1 || row != -1)
        {
            CandyObj c = CandySpawner.spawn.CandyObjArray[col, row];
            float delta = 0.2f;
            c.render.GetComponent<SpriteRenderer>().DOFade(0, delta);
            c.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta);
            c.render.GetComponent<SpriteRenderer>().DOFade(0, delta).SetDelay(delta * 2);
            c.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta * 3);
            c.render.GetComponent<SpriteRenderer>().DOFade(0, delta).SetDelay(delta * 4);
            c.render.GetComponent<SpriteRenderer>().DOFade(1, delta).SetDelay(delta * 5);
            c.ShowTips(1.2f);
        }
    }
}
