/*
 * Runs the tweened animations of one board piece. It uses DOTween, and LeanTween for some drops,
 * on this node or on the parent CandyObj transform that Awake looks up. A caller starts a motion:
 * a swap bump, a move to a cell, a path fall, a drop, a removal, a colour-bomb sequence or a
 * jitter loop. The tween's completion callback then hands control back to CandyObj (MoveEnd,
 * DropEnd, DropEndAnimChangeState, SwithOutEnd, RemoveAnimEnd) or to the board controllers. Shared
 * state drives the choices: speed is fixed by animationStyle in Awake, and mMoveType is written by
 * IEDrop2 and read by MoveEndStyle to choose a landing bounce. The onShaking and IsFouronShaking
 * flags keep the self-restarting jitter loops alive until they are cleared. Awake must run before
 * any play method, because candyObjScript and speed both come from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// UI动画
/// </summary>
public class CandyObjAnim : MonoBehaviour {

	/// <summary>
	/// Soft pieces get a squash-and-stretch landing in MoveEndStyle. Normal pieces with a known
	/// travel direction get the directional bounce of RoundMoveEndStyle instead.
	/// </summary>
	public CandyStyle candyStyle;
    /// <summary>
    /// Overwritten in Awake with the CandyObj on the parent, so any value set in the inspector does
    /// not survive.
    /// </summary>
    public CandyObj candyObjScript;
	/// <summary>
	/// Distance per second, set once by InitStyle from animationStyle. MoveTo, GetOneTime and
	/// IEDrop2 divide distances by it. It stays 0 for a style not handled there.
	/// </summary>
	private float speed;//移动速度
    /// <summary>
    /// Written only by SetDirection, which IEDrop2 calls. Once set, it keeps that value for later
    /// landings. Every landing of a Normal piece then takes the directional branch of MoveEndStyle.
    /// </summary>
    private MoveType mMoveType = MoveType.NONE;
	
	public GameObject LinePrefab;
    /// <summary>
    /// Shared by the CCChake and EndLine jitter loops. Clearing it stops whichever loop is running
    /// at its next step.
    /// </summary>
    private bool onShaking = false;
	/// <summary>
	/// Read by InitStyle during Awake, so changing it later alters the landing and drop branches
	/// but not speed.
	/// </summary>
	public AnimationStyle animationStyle = AnimationStyle.CandyCrash;

    private float delayTime = 0.05f;//动画迟钝时间
    public float Speed { //速度
        get { return speed; }
    }
    public float DelayTime { //下落特效延迟时间
        get { return delayTime; }
    }

    /// <summary>
    /// 是否高空落下的
    /// </summary>
    private bool isHighFall = false;

    /// <summary>
    /// When false, RemoveByC, RemoveByCNon, ColorDouble and Color return at once. In that case
    /// Color never reaches its EndColorEnd cleanup.
    /// </summary>
    public bool isUse = true;//是否使用动画

    /// <summary>
    /// Passed as the last argument of EffectSpawner.PlayRemoveEffect when the removal effect plays.
    /// </summary>
    public float RemvoeEffectTime = 1.0f;//消除特效时间

    /// <summary>
    /// The setter discards assignments. Only CheckFallGridNum sets the backing field and only
    /// ResetHighFall clears it.
    /// </summary>
    public bool IsHighFall
    {
        get { return isHighFall; }
        set { }
    }


    /// <summary>
    /// 高空落下是否抖动
    /// </summary>
    public bool IsHighShaking = false;
    /// <summary>
    /// While true, the FourShake loop keeps rescheduling itself. Setting it false, directly or
    /// through Reset, ends the loop and snaps the node back to the origin.
    /// </summary>
    public bool IsFouronShaking = false;
    /// <summary>
    /// Maximum random offset on each axis for one FourShake step. fourShakeDur is the length of
    /// that step.
    /// </summary>
    private float fourShakeOffset = 0.03f;
    private float fourShakeDur = 0.03f;
    /// <summary>
    /// Clearing both flags lets any running jitter loop end at its next step, which comes within
    /// about 0.04 s, with a snap to the local origin. It also restores unit scale on this node and
    /// on the parent, and zeroes this node's local position. Tweens already running are not killed.
    /// </summary>
    public void Reset()
    {

        IsFouronShaking = false;
        onShaking = false;
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0f, 0f, 0f);
        candyObjScript.transform.localScale = new Vector3(1f, 1f, 1f);

        
    }

    void Awake()
    {
        // Must run before the first play call: speed would otherwise stay 0 and every duration
        // derived from it would be wrong.
        InitStyle();
        candyObjScript = this.transform.parent.GetComponent<CandyObj>();
        
    }

    /// <summary>
    /// 动画消除
    /// </summary>
    public void PlayRemove()
    {
        // A 0.01 s tween to the current resting scale serves as a near-immediate callback.
        // RemoveAnimEnd, and through it CandyObj.RemoveAnimEnd, fire once it finishes.
        transform.DOScale(new Vector3(1f, 1f, 1f), 0.01f).SetEase(Ease.OutBack).OnComplete(delegate () { RemoveAnimEnd(); });
        // The logical position is truncated to ints and used both as indices into CellObjArray and
        // as effect coordinates.
        int x = (int)candyObjScript.candy.Position.x;
        int y = (int)candyObjScript.candy.Position.y;

        // Unity's null check: the cell slot may be empty, and then no cell animation plays.
        if (GribSpawner.spawn.CellObjArray[x, y]) {
            GribSpawner.spawn.CellObjArray[x, y].ShowRemove();
        }

        // Removals flagged isRemoveMove get no removal effect from here.
        if (!candyObjScript.candy.isRemoveMove)//如果非交换相消
        {
            // The effect is skipped only when all three hold: a single room, a first target keyed
            // "CHO", and this candy also keyed "CHO". In a single room whose first target has
            // another key, every candy gets the effect.
            if (!LevelManager.Instance.isSingleRoom || (LevelManager.Instance.isSingleRoom && PassLevel.action.AllTarget[0].key != "CHO"))
            {
                EffectSpawner.spawn.PlayRemoveEffect(x, y, candyObjScript.candy.CandyType, RemvoeEffectTime);
            }
            else {
                if (candyObjScript.candy.Key != "CHO") {
                    EffectSpawner.spawn.PlayRemoveEffect(x, y, candyObjScript.candy.CandyType, RemvoeEffectTime);
                }
            }
        }
    }


    /// <summary>
    /// Pops to 1.3 over 0.3 s and starts shrinking back at 0.2 s. It lifts 0.25 up and drops back
    /// from 0.2 s. It also starts the CCChake jitter on this node, which keeps running until
    /// onShaking is cleared, and plays "ColorTarget" at the piece's cell for 2 s.
    /// </summary>
    public void RemoveByC()
    {
        if (!isUse) { return; }
        transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.3f).SetEase(Ease.OutSine);
        transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.InSine).SetDelay(0.2f);

        transform.DOLocalMoveY(0.25f, 0.2f).SetEase(Ease.OutSine);
        transform.DOLocalMoveY(0, 0.2f).SetEase(Ease.OutSine).SetDelay(0.2f);

        CCChake(transform);
        EffectSpawner.spawn.PlayParticularParticle("ColorTarget", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }



    /// <summary>
    /// The same 0.25 hop as RemoveByC, without the scale pop, the jitter or the particle.
    /// </summary>
    public void RemoveByCNon()
    {
        if (!isUse) { return; }
        transform.DOLocalMoveY(0.25f, 0.2f).SetEase(Ease.OutSine);
        transform.DOLocalMoveY(0, 0.2f).SetEase(Ease.OutSine).SetDelay(0.2f);
    }

    public void ColorCCHittedColorCandy(Vector3 pos) {
        // Order 3 draws the piece above neighbours while it flies to the colour candy.
        candyObjScript.render.GetComponent<SpriteRenderer>().sortingOrder = 3;
        // The parent moves to pos in 0.4 s, pulses to 1.3 and back in 0.4 s, then the render child
        // is zeroed instantly. This hides the piece at about 0.8 s without destroying it and
        // without an isUse check.
        var seq = DOTween.Sequence();
        var trans = candyObjScript.transform;
        seq.Append(trans.DOLocalMove(pos,0.4f)).
            Append(trans.DOScale(new Vector3(1.3f,1.3f,1f),0.2f)).
            Append(trans.DOScale(new Vector3(1f,1f,1f),0.2f)).
            Append(candyObjScript.render.transform.DOScale(new Vector3(0,0,0),0));
    }

    /// <summary>
    /// Timeline from t = 0: "ColorStart" plays and the parent shrinks to zero in 0.2 s, after which
    /// EndGatherCC plays "CC" for 5 s. topCandy scales to 1 by 1.0 s, bumps to 1.1 from 1.2 s, and
    /// shrinks from 4.0 s. At 4.3 s EndExplodeCC plays "ColorTop" and "ColorEnd", and at 4.4 s
    /// EndColorCCEnd destroys topCandy. The piece itself is only shrunk here.
    /// </summary>
    public void ColorDouble(GameObject topCandy)
    {
        if (!isUse)
        {
            return;
        }
        EffectSpawner.spawn.PlayParticularParticle("ColorStart", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
        candyObjScript.gameObject.transform.DOScale(new Vector3(0, 0, 1), 0.2f).OnComplete(delegate () { EndGatherCC(); });
        topCandy.transform.DOScale(new Vector3(1, 1, 1), 1.0f).SetEase(Ease.OutSine).OnComplete(delegate () { EndColorCCTop(); });
        // A Vector3 with z = 0 flattens topCandy's z scale for this step.
        topCandy.transform.DOScale(new Vector3(1.1f, 1.1f, 0f), 0.2f).SetEase(Ease.OutSine).SetDelay(1.2f);
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).SetDelay(4f).OnComplete(delegate () { EndExplodeCC(); });
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.1f).SetEase(Ease.InBack).SetDelay(4.3f).OnComplete(delegate () { EndColorCCEnd(topCandy); });
    }

    private void EndGatherCC()
    {
        EffectSpawner.spawn.PlayParticularParticle("CC", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 5f, 0);

        
    }
    /// <summary>
    /// Called when topCandy reaches full scale at 1.0 s. It has no body.
    /// </summary>
    private void EndColorCCTop()
    {
    }
    private void EndColorCCDown()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorDown", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }
    private void EndExplodeCC()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorTop", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
        EffectSpawner.spawn.PlayParticularParticle("ColorEnd", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }

    private void EndColorCCEnd(GameObject obj)
    {
        // Unity destroys topCandy at the end of the current frame.
        Destroy(obj);
    }

    /// <summary>
    /// Follows the ColorDouble timeline, with three differences. Every particle gets 100 as its
    /// last argument, there is no isUse check, and the parent is tweened to unit scale instead of
    /// zero, so the piece stays visible. At 4.4 s EndColorQPEnd destroys topCandy and starts
    /// SkillController's PDestroyQP.
    /// </summary>
    public void QPDouble(GameObject topCandy)
    {
        // The state is marked REMOVE before any tween runs, so code polling the state sees the
        // piece as gone for the whole 4.4 s sequence.
        candyObjScript.candy.State = CandyState.REMOVE;
        EffectSpawner.spawn.PlayParticularParticle("ColorStart", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 100);
        candyObjScript.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate () { EndGatherQP(); });
        topCandy.transform.DOScale(new Vector3(1, 1, 1), 1.0f).SetEase(Ease.OutSine).OnComplete(delegate () { EndColorQPTop(); });
        topCandy.transform.DOScale(new Vector3(1.1f, 1.1f, 0f), 0.2f).SetEase(Ease.OutSine).SetDelay(1.2f);
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).SetDelay(4f).OnComplete(delegate () { EndExplodeQP(); });
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.1f).SetEase(Ease.InBack).SetDelay(4.3f).OnComplete(delegate () { EndColorQPEnd(topCandy); });
    }

    private void EndGatherQP()
    {
        EffectSpawner.spawn.PlayParticularParticle("CC", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 5f, 100);
    }
    private void EndColorQPTop()
    {
    }
    private void EndColorQPDown()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorDown", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 100);
    }
    private void EndExplodeQP()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorTop", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 100);
        EffectSpawner.spawn.PlayParticularParticle("ColorEnd", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 100);
    }

    private void EndColorQPEnd(GameObject obj)
    {
        Destroy(obj);

        // The coroutine runs on this MonoBehaviour. The position is read when the callback fires
        // at 4.4 s, not when QPDouble was called.
        StartCoroutine(SkillController.Controlle.PDestroyQP((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, false));
    }


    /// <summary>
    /// Timeline: "ColorStart" plays at t = 0, and the parent shrinks to zero in 0.3 s, then
    /// "ColorDown" plays. topCandy grows in over 0.8 s, then "ColorTop" plays. From 1.5 s it
    /// shrinks to 0.05, then "ColorEnd" plays. From 1.8 s it shrinks to zero, and at 1.9 s
    /// EndColorEnd destroys topCandy and then the piece.
    /// </summary>
    public void Color(GameObject topCandy)
    {
        if (!isUse)
        {
            return;
        }
        EffectSpawner.spawn.PlayParticularParticle("ColorStart", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
        candyObjScript.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f).OnComplete(delegate () { EndColorDown(); });
        
        // From() makes this tween start at zero and end at whatever scale topCandy had when Color
        // was called.
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.8f).From().SetEase(Ease.Linear).OnComplete(delegate () { EndColorTop(); });
        topCandy.transform.DOScale(new Vector3(0.05f, 0.05f, 0f), 0.3f).SetEase(Ease.InBack).SetDelay(1.5f).OnComplete(delegate () { EndExplode(); });
        topCandy.transform.DOScale(new Vector3(0, 0, 0), 0.1f).SetEase(Ease.InBack).SetDelay(1.8f).OnComplete(delegate () { EndColorEnd(topCandy); });
    }

    private void EndColorTop()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorTop", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }
    private void EndColorDown()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorDown", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }
    private void EndExplode()
    {
        EffectSpawner.spawn.PlayParticularParticle("ColorEnd", (int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y, 2.0f, 0);
    }
    private void EndColorEnd(GameObject obj)
    {
        Destroy(obj);
        // skillType and isSkillRemove are written before candyObjScript.Destroy runs, so that call
        // already sees them.
        candyObjScript.candy.skillType = SkillType.NONE;
        candyObjScript.candy.isSkillRemove = true;
        candyObjScript.Destroy();
    }

    #region   c炸弹和相同颜色

    /// <summary>
    /// First step of a jitter on the given transform. It moves to a random local offset within
    /// ±0.04 on x and y over 0.04 s, then hands over to CCChakePingPong, which repeats the step
    /// while onShaking stays true.
    /// </summary>
    public void CCChake (Transform trans)
    {
        onShaking = true;
        float offestX = UnityEngine.Random.Range(-0.04f, 0.04f);
        float offestY = UnityEngine.Random.Range(-0.04f, 0.04f);
        trans.DOLocalMove(new Vector3(offestX,offestY,0),0.04f).OnComplete(delegate () {
            CCChakePingPong(trans);
        });
    }

    private void CCChakePingPong(Transform trans)
    {
        var offestX = UnityEngine.Random.Range(-0.04f, 0.04f);
        var offestY = UnityEngine.Random.Range(-0.04f, 0.04f);
        // A random target is drawn each step. When the flag is off, a zero-duration move returns
        // the transform to the local origin and no further step is scheduled.
        if (onShaking) {
            trans.DOLocalMove(new Vector3(offestX,offestY,0),0.04f).OnComplete(delegate () {
                CCChakePingPong(trans);
            });
        }
        else
        {
            trans.DOLocalMove(new Vector3(0,0,0),0);
        }
    }
    #endregion


    /// <summary>
    /// 移动中
    /// </summary>
    public void PlayMove()
    {


    }

    //移动结束后结果落到位置动画
    public void PlayMoveEnd()
    {
        // The render child is restored to unit scale, tweens targeting this node are paused, and
        // the state is set to MOVING before the landing runs with movestate false.
        candyObjScript.render.transform.localScale = new Vector3(1, 1, 1);
        transform.DOPause();
        candyObjScript.candy.State = CandyState.MOVING;
        MoveEndStyle();
    }
    /// <summary>
    /// 待机动画
    /// </summary>
    public void PlayStatic()
    {


    }
    /// <summary>
    /// 移动结束后回调
    /// </summary>
    public void MoveEndAnim()
    {
        // Only forwards to PlayStatic, which has no body.
        PlayStatic();
    }
    /// <summary>
    /// 消除动画结束后回调
    /// </summary>
    public void RemoveAnimEnd()
    {
        // Forwards to the owning CandyObj. PlayRemove schedules this call through its short tween.
        candyObjScript.RemoveAnimEnd();
    }

    /// <summary>
    /// 组合动画
    /// </summary>
    public void Compose()
    {
        // Overshoot pulse: 1.3 over 0.5 s, 0.9 over 0.15 s, 1.05 over 0.1 s, then 1.0 over 0.1 s,
        // for 0.85 s in all.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.5f).SetEase(Ease.OutSine))
                .Append(transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.15f))
                .Append(transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.1f))
                .Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f));
    }

    //交换动画
    public void Exchange(Transform curTrans, Transform targetTrans, bool isSelect)
    {
        // Order 5 keeps the dragged piece above the piece it moves over. Shake later puts it back
        // to 2.
        if (isSelect)
        {
            curTrans.Find("render").GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
        Vector3 oldPos = curTrans.position;
        Vector3 newPos = targetTrans.position;
        // With time 0.15 and time2 0.25, the piece moves to the target from 0 to 0.15 s, pulsing
        // to 1.7 and back within that span. It pulses again from 0.25 s, with the shrink starting
        // at 0.31 s (0.25 + 0.15 / 2.5), and returns in world space from 0.25 to 0.4 s. Shake
        // starts at 0.4 s.
        float time = 0.15f;
        float time2 = time + 0.1f;
        curTrans.DOMove(newPos, time);
        // A Vector2 converts to a Vector3 with z = 0, so these pulses also zero the z scale.
        curTrans.DOScale(new Vector2(1.7f, 1.7f), time / 2);
        curTrans.DOScale(new Vector2(1, 1), time / 2).SetDelay(time / 2);
        curTrans.DOScale(new Vector2(1.7f, 1.7f), time / 2).SetDelay(time2);
        curTrans.DOScale(new Vector2(1, 1), time / 2).SetDelay(time2 + time / 2.5f);
        curTrans.DOMove(oldPos, time).SetDelay(time2).OnComplete(delegate () { Shake(curTrans); });
    }

    private void Shake(Transform curTrans)
    {
        float timeLeft = 0.07f;
        float timeRight = timeLeft;
        curTrans.Find("render").GetComponent<SpriteRenderer>().sortingOrder = 2;
        // Rotations are taken relative to the starting z angle: +20, then −15, then back, each
        // over 0.07 s. The wobble ends at the original angle after 0.21 s, and only then is
        // SwithOutEnd called.
        Vector3 oldAngle = curTrans.localEulerAngles;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z + 20), timeLeft))
            .Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z - 15), timeLeft))
            .Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z), timeLeft))
            .OnComplete(delegate () { EndExchange(); });
    }
    private void EndExchange()
    {
        candyObjScript.SwithOutEnd();
    }

    /// <summary>
    /// Plays a bump toward a neighbour that returns to the start. Type 1 moves 0.1 up in world y, 2
    /// down, 3 left and 4 right. Any other type leaves newPos equal to oldPos, so only the two 1.2
    /// pulses and the wobble play.
    /// </summary>
    public void Exchange2(Transform curTrans, int type, bool isSelect)
    {
        if (isSelect)
        {
            curTrans.Find("render").GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
        Vector3 oldPos = curTrans.position;
        Vector3 newPos = curTrans.position;
        if (type == 1)
        {
            newPos = curTrans.position + new Vector3(0, 0.1f, 0);
        }
        else if (type == 2)
        {
            newPos = curTrans.position + new Vector3(0, -0.1f, 0);
        }
        else if (type == 3)
        {
            newPos = curTrans.position + new Vector3(-0.1f, 0, 0);
        }
        else if (type == 4)
        {
            newPos = curTrans.position + new Vector3(0.1f, 0, 0);
        }
        float time = 0.15f;
        float time2 = time + 0.1f;
        curTrans.DOMove(newPos, time);
        curTrans.DOScale(new Vector2(1.2f, 1.2f), time / 2);
        curTrans.DOScale(new Vector2(1, 1), time / 2).SetDelay(time / 2);
        curTrans.DOScale(new Vector2(1.2f, 1.2f), time / 2).SetDelay(time2);
        curTrans.DOScale(new Vector2(1, 1), time / 2).SetDelay(time2 + time / 2.5f);

        // The return starts at 0.25 s and ends at 0.4 s, when Shake2 wobbles the piece and then
        // reports SwithOutEnd.
        curTrans.DOMove(oldPos, time).SetDelay(time2).OnComplete(delegate () { Shake2(curTrans); });
    }

    private void Shake2(Transform curTrans)
    {
        float timeLeft = 0.07f;
        float timeRight = timeLeft;
        curTrans.Find("render").GetComponent<SpriteRenderer>().sortingOrder = 2;
        Vector3 oldAngle = curTrans.localEulerAngles;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z + 20), timeLeft))
            .Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z - 15), timeLeft))
            .Append(curTrans.DORotate(new Vector3(0, 0, oldAngle.z), timeLeft))
            .OnComplete(delegate () { EndExchange2(); });
    }

    private void EndExchange2()
    {
        candyObjScript.SwithOutEnd();
    }



    //结束成线晃动
    public void EndLine()
    {
        // The same ±0.04, 0.04 s jitter as CCChake, but always on this node. Because the two share
        // onShaking, clearing the flag ends both.
        onShaking = true;
        float offestX = UnityEngine.Random.Range(-0.04f, 0.04f);
        float offestY = UnityEngine.Random.Range(-0.04f, 0.04f);
        transform.DOLocalMove(new Vector3(offestX, offestY, 0), 0.04f).OnComplete(delegate () { EndLinePingPong(); });
    }

    private void EndLinePingPong()
    {
        float offestX = UnityEngine.Random.Range(-0.04f, 0.04f);
        float offestY = UnityEngine.Random.Range(-0.04f, 0.04f);
        if (onShaking)
        {
            transform.DOLocalMove(new Vector3(offestX, offestY, 0), 0.04f).OnComplete(delegate () { EndLinePingPong(); });
        }
        else
        {
            transform.DOLocalMove(new Vector3(0, 0, 0), 0);
        }
    }


   
    /// <summary>
    /// 四个特效棒上的物体四周震动未消除拖动交换之前
    /// </summary>
    public void FourShake()
    {
        // A jitter separate from onShaking: ±0.03 per axis and 0.03 s per step, repeating through
        // FourShakePingPong while IsFouronShaking is true.
        IsFouronShaking = true;
        float offestX = UnityEngine.Random.Range(-fourShakeOffset, fourShakeOffset);
        float offestY = UnityEngine.Random.Range(-fourShakeOffset, fourShakeOffset);
        transform.DOLocalMove(new Vector3(offestX, offestY, 0), fourShakeDur).OnComplete(delegate () { FourShakePingPong(); });
    }
    private void FourShakePingPong()
    {
        float offestX = UnityEngine.Random.Range(-fourShakeOffset, fourShakeOffset);
        float offestY = UnityEngine.Random.Range(-fourShakeOffset, fourShakeOffset);
        if (IsFouronShaking)
        {
            transform.DOLocalMove(new Vector3(offestX, offestY, 0), fourShakeDur).OnComplete(delegate () { FourShakePingPong(); });
        }
        else
        {
            transform.DOLocalMove(new Vector3(0, 0, 0), 0);
        }
    }


    /// <summary>
    /// Only NORMAL pieces in the list react. Each is marked MOVING, and its render child is nudged
    /// 0.15 away from startPos on each axis where its cell centre differs, or 0 where equal. It
    /// moves out over 0.25 s, back over the next 0.25 s, and then reaches EndBomb. Example:
    /// startPos (1, 1) and a cell centre at (2, 1) give a nudge of (0.15, 0).
    /// </summary>
    public void PlayBomb1(Vector2 startPos, List<CandyObj> candy)
    {
        for (int i = 0; i < candy.Count; i++)
        {
            CandyObj c = candy[i];
            if (c.candy.State != CandyState.NORMAL)
            {
                continue;
            }
            if (c.candy.State == CandyState.NORMAL)
            {
                c.candy.State = CandyState.MOVING;
            }
            // startPos is compared with the cell centres from Ulti.GetPositionByRowCol, so it must
            // be in the same space.
            Vector2 endPos = Ulti.GetPositionByRowCol((int)candy[i].candy.Position.x, (int)candy[i].candy.Position.y);
            float newPosx = endPos.x;
            float newPosy = endPos.y;
            float movePosx = 0.0f;
            float movePosy = 0.0f;
            if (newPosx > startPos.x)
            {
                movePosx += 0.15f;
            }
            else if (newPosx < startPos.x)
            {
                movePosx -= 0.15f;
            }
            if (newPosy > startPos.y)
            {
                movePosy += 0.15f;
            }
            else if (newPosy < startPos.y)
            {
                movePosy -= 0.15f;
            }
            c.transform.Find("render").transform.DOLocalMove(new Vector3(movePosx, movePosy, 0), 0.25f).SetEase(Ease.OutSine);
            c.transform.Find("render").transform.DOLocalMove(new Vector3(0, 0, 0), 0.25f).SetDelay(0.25f).SetEase(Ease.InSine).OnComplete(delegate () { EndBomb(c); });
        }
    }

    private void EndBomb(CandyObj c)
    {
        // The state is reset only if nothing changed it during the 0.5 s nudge, so a state set
        // meanwhile elsewhere is kept.
        if (c.candy.State == CandyState.MOVING)
        {
            c.candy.State = CandyState.NONE;
        }
    }

    public void PlayBomb2(Vector2 startPos, List<CandyObj> candy)
    {
    }

    /// <summary>
    /// The parent's Collider2D is disabled and the state is set to MOVE. The move runs linearly for
    /// distance / speed × 0.78 seconds and then calls CandyObj.MoveEnd. Example: a distance of 1.2
    /// at speed 4 gives 0.3 × 0.78 = 0.234 s. The collider is not re-enabled here.
    /// </summary>
    public void MoveTo(Vector3 NewPos)
    {
        candyObjScript.render.transform.localScale = new Vector3(1, 1, 1);
        transform.DOPause();
        Collider2D aCollider = candyObjScript.gameObject.GetComponent<Collider2D>();
        if (candyObjScript.gameObject != null)
        {
            Transform ballTrans = candyObjScript.gameObject.transform;
            aCollider.enabled = false;
            candyObjScript.candy.State = CandyState.MOVE;

            float distance = Vector3.Distance(candyObjScript.transform.localPosition, NewPos);
            float dur = (distance / speed) * 0.78f;

            candyObjScript.transform.DOLocalMove(NewPos, dur).SetEase(Ease.Linear).OnComplete(candyObjScript.MoveEnd);
        }
    }

    /// <summary>
    /// Follows MoveTo, but always takes 0.2 s whatever the distance, and ends in
    /// SkillCompoundMoveEnd.
    /// </summary>
    public void MoveToBySkillCompound(Vector3 NewPos)
    {
        candyObjScript.render.transform.localScale = new Vector3(1, 1, 1);
        transform.DOPause();
        Collider2D aCollider = candyObjScript.gameObject.GetComponent<Collider2D>();
        if (candyObjScript.gameObject != null)
        {
            Transform ballTrans = candyObjScript.gameObject.transform;
            aCollider.enabled = false;
            candyObjScript.candy.State = CandyState.MOVE;

            float distance = Vector3.Distance(candyObjScript.transform.localPosition, NewPos);
            float dur = 0.2f;

            candyObjScript.transform.DOLocalMove(NewPos, dur).SetEase(Ease.Linear).OnComplete(candyObjScript.SkillCompoundMoveEnd);
        }
    }

    /// <summary>
    /// Disables the collider and ends in state MOVE. It aims at the cell centre of the piece's
    /// logical Position, measured from the current local position, and lets DropStyle choose the
    /// timing from type.
    /// </summary>
    public void IEDrop(Vector2 NewPos, MoveType moveType = MoveType.NONE, int type = 1, int type2 = 1)
    {
        candyObjScript.render.transform.localScale = new Vector3(1, 1, 1);
        transform.DOPause();
        candyObjScript.candy.State = CandyState.MOVING;
        Collider2D aCollider = candyObjScript.gameObject.GetComponent<Collider2D>();
        if (candyObjScript.gameObject != null)
        {
            aCollider.enabled = false;
            candyObjScript.candy.State = CandyState.MOVE;
            int x = (int)(candyObjScript.transform.localPosition.y / DataManager.CandySzie);
            int y = (int)(candyObjScript.transform.localPosition.x / DataManager.CandySzie);
            int num = 0;
            if (x == (int)candyObjScript.candy.Position.x)
            {
                num = Mathf.Abs(y - (int)candyObjScript.candy.Position.y);
            }
            else {
                num = Mathf.Abs(x - (int)candyObjScript.candy.Position.x);
            }
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            float distance = Vector3.Distance(candyObjScript.transform.localPosition, newPos);
            DropStyle(animationStyle, newPos, distance, type, type2);
        }
    }

    /// <summary>
    /// Time to cross one cell at the current speed, minus 0.02. Example: cells 1 unit apart at
    /// speed 4 give 0.25 − 0.02 = 0.23 s.
    /// </summary>
    public float GetOneTime()
    {
        Vector3 a = Ulti.GetPositionByRowCol(0, 0);
        Vector3 b = Ulti.GetPositionByRowCol(0, 1);
        float distance = Vector3.Distance(a, b);
        float time = distance / speed;
        return (time - 0.02f);
    }

    /// <summary>
    /// vPos must hold at least one point. The travel direction comes from the last waypoint and the
    /// one before it, skipping back one more point, or to OldPos, when the final two share x and y.
    /// A single waypoint is compared with OldPos.
    /// </summary>
    public IEnumerator IEDrop2(Vector2 OldPos, Vector3[] vPos, int iCount)
    {
        if(vPos.Length > 1)
        {
            if(vPos[vPos.Length-1].x ==  vPos[vPos.Length - 2].x && vPos[vPos.Length - 1].y == vPos[vPos.Length - 2].y)
            {
                if (vPos.Length > 2)
                {
                    SetDirection(vPos[vPos.Length - 1], vPos[vPos.Length - 3]);
                }
                else
                {
                    SetDirection(vPos[vPos.Length - 1], OldPos);
                }
            }
            else
            {
                SetDirection(vPos[vPos.Length-1], vPos[vPos.Length-2]);
            }
        }
        else
        {
            SetDirection(vPos[vPos.Length - 1], OldPos);
        }

        // Duration depends on the count of cells, not on the path length: iCount × CandySzie /
        // (speed × 1.3). For iCount 3 at speed 4 this is 3 × CandySzie / 5.2.
        float dis = DataManager.CandySzie * (float)iCount;
        float dur = dis / (speed * 1.3f);

        // The path tween runs on its own after the single yield, and its end hands over to
        // MoveEndStyle(true).
        candyObjScript.transform.DOLocalPath(vPos, dur, PathType.Linear, PathMode.TopDown2D).SetEase(Ease.InSine).OnComplete(delegate () { MoveEndStyle(true); });
        yield return null;
    }

    /// <summary>
    /// Equal x means vertical travel: a larger y gives DOWN, otherwise UP. Equal y means horizontal
    /// travel: a larger x gives RIGHT, otherwise lEFT. When both coordinates differ, only a warning
    /// is logged and mMoveType keeps its previous value.
    /// </summary>
    private void SetDirection(Vector3 endPos, Vector3 lastPos)
    {
        if (endPos.x == lastPos.x )
        {
            if (endPos.y > lastPos.y)
            {
                mMoveType = MoveType.DOWN;
            }
            else
            {
                mMoveType = MoveType.UP;
            }
        }
        else if (endPos.y == lastPos.y )
        {
            if (endPos.x > lastPos.x)
            {
                mMoveType = MoveType.RIGHT;
            }
            else
            {
                mMoveType = MoveType.lEFT;
            }
        }
        else
        {
            Debug.LogWarning("找不到方向");
        }

    }



    /// <summary>
    /// CandyCrash moves at 4 units per second and CookieJam at 6.
    /// </summary>
    private void InitStyle()
    {
        switch (animationStyle)
        {
            case AnimationStyle.CandyCrash:
                speed =4f;
                break;
            case AnimationStyle.CookieJam:
                speed = 6f;
                break;
        }
    }



    /// <summary>
    /// A Normal piece with a direction takes the directional bounce and clears the high-fall flags.
    /// Otherwise the style decides. A Soft piece gets a 0.55 s squash (0.15 + 0.15 + 0.15 + 0.1)
    /// before DropEndAnimChangeState(movestate). A CandyCrash non-Soft piece reports state at once
    /// and triggers refills. A CookieJam non-Soft piece gets a 0.3 s hop.
    /// </summary>
    private void MoveEndStyle(bool movestate = false)
    {
         
        if (mMoveType != MoveType.NONE && candyStyle == CandyStyle.Normal)
        {
            RoundMoveEndStyle(movestate);
            ResetHighFall();
            return;
        }
        switch (animationStyle)
        {   
            case AnimationStyle.CandyCrash:
                if (candyStyle == CandyStyle.Soft)
                {
                    Sequence sequence = DOTween.Sequence();
                    sequence.Append(transform.DOScale(new Vector2(1.25f, 0.85f), 0.15f).SetEase(Ease.OutSine))
                    .Append(transform.DOScale(new Vector2(0.85f, 1.2f), 0.15f).SetEase(Ease.InSine))
                    .Append(transform.DOScale(new Vector2(1.1f, 0.9f), 0.15f).SetEase(Ease.Linear))
                    .Append(transform.DOScale(new Vector2(1f, 1f), 0.1f).SetEase(Ease.Linear)
                    .OnComplete(delegate () {
                        candyObjScript.DropEndAnimChangeState(movestate);
                    }));
                }
                else
                {
                    PlaySoundFall();
                    // In this branch true is passed whatever movestate was.
                    candyObjScript.DropEndAnimChangeState(true);
                    // The column index comes from Position.y. The fall and merge are started
                    // before the bounce, not after it.
                    DropController.Controlle.fallExistingByCol((int)candyObjScript.candy.Position.y, 3);
                    DropController.Controlle.DropFunctionMerge2();

                    // The state is read after the report and the drop calls. The small bounce and
                    // RemoveControlle.Check run only if those calls left the piece NORMAL.
                    if (candyObjScript.candy.State == CandyState.NORMAL)
                    {
                        Sequence sequence = DOTween.Sequence();
                        sequence.Append(transform.DOLocalMoveY(0.06f, 0.08f).SetEase(Ease.OutSine))
                            .Append(transform.DOLocalMoveY(0f, 0.07f).SetEase(Ease.InSine))
                            .Append(transform.DOLocalMoveY(0.01f, 0.06f).SetEase(Ease.OutSine))
                            .Append(transform.DOLocalMoveY(0, 0.05f).SetEase(Ease.InSine));

                        RemoveControlle.Controlle.Check();
                    }
                }
                break;
            case AnimationStyle.CookieJam:
                
                if (candyStyle == CandyStyle.Soft)
                {
                    Sequence sequence = DOTween.Sequence();
                    sequence.Append(transform.DOScale(new Vector2(1.25f, 0.85f), 0.15f).SetEase(Ease.OutSine))
                    .Append(transform.DOScale(new Vector2(0.85f, 1.2f), 0.15f).SetEase(Ease.InSine))
                    .Append(transform.DOScale(new Vector2(1.1f, 0.9f), 0.15f).SetEase(Ease.Linear))
                    .Append(transform.DOScale(new Vector2(1f, 1f), 0.1f).SetEase(Ease.Linear))
                    .OnComplete(delegate () {
                        candyObjScript.DropEndAnimChangeState(movestate);
                    });
                }
                else
                {
                    transform.DOLocalMoveY(0.12f, 0.15f).SetEase(Ease.OutSine);
                    transform.DOLocalMoveY(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate () {
                        candyObjScript.DropEndAnimChangeState(movestate);
                    });
                }
                break;

        }

    }

    /// <summary>
    /// Called at the start of every DropStyle and after each directional landing, so the flags
    /// describe only the latest fall.
    /// </summary>
    public void ResetHighFall()
    {
        IsHighShaking = false;
        isHighFall = false;
    }
    public void PlaySoundFall()
    {
    }


    /// <summary>
    /// For CandyCrash, the node moves 0.12 out over 0.15 s and back over 0.15 s, then reports
    /// DropEndAnimChangeState(movestate). DOWN and lEFT bounce toward +y and +x, RIGHT and UP
    /// toward −x and −y. For a MoveType outside these four, no tween runs and nothing is reported.
    /// CookieJam always bounces up.
    /// </summary>
    private void RoundMoveEndStyle(bool movestate = false)
    {
        switch (animationStyle)
        {
            case AnimationStyle.CandyCrash:

                float dis = 0.12f;
                switch (mMoveType)
                {
                    case MoveType.DOWN:
                        transform.DOLocalMoveY(dis, 0.15f).SetEase(Ease.OutSine);
                        transform.DOLocalMoveY(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate()
                        {
                            candyObjScript.DropEndAnimChangeState(movestate);
                        });
                        break;
                    case MoveType.lEFT:
                        transform.DOLocalMoveX(dis, 0.15f).SetEase(Ease.OutSine);
                        transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate ()
                        {
                            candyObjScript.DropEndAnimChangeState(movestate);
                        });
                        break;
                    case MoveType.RIGHT:
                        transform.DOLocalMoveX(-dis, 0.15f).SetEase(Ease.OutSine);
                        transform.DOLocalMoveX(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate ()
                        {
                            candyObjScript.DropEndAnimChangeState(movestate);
                        });
                        break;
                    case MoveType.UP:
                        transform.DOLocalMoveY(-dis, 0.15f).SetEase(Ease.OutSine);
                        transform.DOLocalMoveY(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate ()
                        {
                            candyObjScript.DropEndAnimChangeState(movestate);
                        });
                        break;
                }


                break;
            case AnimationStyle.CookieJam:
                transform.DOLocalMoveY(0.12f, 0.15f).SetEase(Ease.OutSine);
                transform.DOLocalMoveY(0, 0.15f).SetEase(Ease.Linear).SetDelay(0.15f).OnComplete(delegate () {
                    candyObjScript.DropEndAnimChangeState(movestate);
                });
                break;

        }
    }

    private void RoundMoveEnd()
    {

        
    }


    /// <summary>
    /// The high-fall flags are cleared first because CheckFallGridNum may set them again for this
    /// fall. Every branch aims at the cell centre of Position and ends in CandyObj.DropEnd. Types 1
    /// to 4 and 6 use LeanTween. Any other type uses a fixed DOTween of sqrt(0.8) × 0.15 ≈ 0.134 s.
    /// </summary>
    private void DropStyle(AnimationStyle style,Vector3 pos, float distans,int type = 1,int type2 = 1)
    {
        ResetHighFall();//先重置下
        int num = CheckFallGridNum(distans);
        if (type == 1)
        {
            // 2 × num / 2 reduces to num, so time = sqrt(num) × 0.26. Example: a distance of 2.4
            // gives num 3, so about 0.45 s with an ease-in.
            double time = System.Math.Sqrt(2 * num / 2f) * 0.26f;
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            distans = distans * 1f;
            Vector3 a = Ulti.GetPositionByRowCol(0, 0);
            Vector3 b = Ulti.GetPositionByRowCol(0, 1);
            // h is the spacing between two adjacent cells, measured between the centres of cells
            // (0, 0) and (0, 1).
            float h = Vector3.Distance(a, b);
            float dur = distans * 0.18f;
            LTDescr descr = LeanTween.moveLocal(candyObjScript.transform.gameObject, newPos, (float)time);
            descr.setEase(LeanTweenType.easeInSine);
            descr.setOnComplete(delegate () {
                candyObjScript.DropEnd();
            });
        }
        else if (type == 2)
        {
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            distans = distans * 1.05f;

            Vector3 a = Ulti.GetPositionByRowCol(0, 0);
            Vector3 b = Ulti.GetPositionByRowCol(0, 1);
            float h = Vector3.Distance(a, b);
            // Falls shorter than about one cell are stretched ×1.8 so they don't look instant.
            // Example: with h = 1, a distance of 1.0 becomes 1.05 < 1.08, then 1.89, so dur = 0.34
            // s.
            if (distans < h + 0.08f)
            {
                distans = distans * 1.8f;
            }
            float dur = distans * 0.18f;
            LTDescr descr = LeanTween.moveLocal(candyObjScript.transform.gameObject, newPos, dur);
            descr.setEase(LeanTweenType.notUsed);
            descr.setOnComplete(delegate () {
                candyObjScript.DropEnd();
            });
        }
        else if (type == 3)
        {
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            // Type 3 keeps the distance as it is before the same short-fall stretch. Type 4
            // shrinks it ×0.9 first.
            distans = distans * 1;

            Vector3 a = Ulti.GetPositionByRowCol(0, 0);
            Vector3 b = Ulti.GetPositionByRowCol(0, 1);
            float h = Vector3.Distance(a, b);
            if (distans < h + 0.08f)
            {
                distans = distans * 1.8f;
            }
            float dur = distans * 0.18f;
            LTDescr descr = LeanTween.moveLocal(candyObjScript.transform.gameObject, newPos, dur);
            descr.setEase(LeanTweenType.notUsed);
            descr.setOnComplete(delegate () {
                candyObjScript.DropEnd();
            });
        }
        else if (type == 4)
        {
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            distans = distans * 0.9f;

            Vector3 a = Ulti.GetPositionByRowCol(0, 0);
            Vector3 b = Ulti.GetPositionByRowCol(0, 1);
            float h = Vector3.Distance(a, b);
            if (distans < h + 0.08f)
            {
                distans = distans * 1.8f;
            }
            float dur = distans * 0.18f;
            LTDescr descr = LeanTween.moveLocal(candyObjScript.transform.gameObject, newPos, dur);
            descr.setEase(LeanTweenType.notUsed);
            descr.setOnComplete(delegate () {
                candyObjScript.DropEnd();
            });
        }
        else if (type == 6)
        {
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);

            Vector3 a = Ulti.GetPositionByRowCol(0, 0);
            Vector3 b = Ulti.GetPositionByRowCol(0, 1);
            float h = Vector3.Distance(a, b);

            // Type 6 has no short-fall stretch and a slower factor: 0.552 s per unit of distance.
            float dur = distans * 0.552f;
            LTDescr descr = LeanTween.moveLocal(candyObjScript.transform.gameObject, newPos, dur);
            descr.setEase(LeanTweenType.notUsed);
            descr.setOnComplete(delegate () {
                candyObjScript.DropEnd();
            });
        }
        else
        {
            // Types 5 and above 6, like any other unlisted value, take this fixed-time DOTween.
            double time = System.Math.Sqrt(0.8f * 1f) * 0.15f;
            Vector3 newPos = Ulti.GetPositionByRowCol((int)candyObjScript.candy.Position.x, (int)candyObjScript.candy.Position.y);
            candyObjScript.transform.DOLocalMove(newPos, (float)time).OnComplete(candyObjScript.DropEnd);
        }
        
    }

    /// <summary>
    /// 距离判断掉落速度
    /// </summary>
    /// <param name="distans"></param>
    /// <returns></returns>
    private int CheckFallGridNum(float distans)
    {
        // The value returned is 1 for a distance below 1, 2 below 2, 3 below 3, 4 below 3.5, 5
        // below 4, 6 below 5, 7 below 5.5, 8 below 6.5, and 9 beyond that. From a distance of 4
        // upward the piece is also flagged as a high fall, unless the level is already won.
        // Example: 4.2 gives 6 and sets the flag. A zero distance still gives 1.
        if (distans < 1f)
        {
            return 1;
        }
        if (distans < 2f)
        {
            return 2;
        }

        if (distans < 3f)
        {
            return 3;
        }

        if (distans < 3.5f)
        {
            return 4;
        }

        if (distans < 4f)
        {
            return 5;
        }
        if (distans < 5f)
        {
            if (!PassLevel.isWinFlag)
                isHighFall = true;
            return 6;
        }

        if (distans < 5.5)
        {
            if (!PassLevel.isWinFlag)
                isHighFall = true;
            return 7;
        }
        if (distans < 6.5)
        {
            if (!PassLevel.isWinFlag)
                isHighFall = true;
            return 8;
        }
        if (!PassLevel.isWinFlag)
            isHighFall = true;
        return 9;
    }
       
}
