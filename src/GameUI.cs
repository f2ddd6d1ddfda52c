/*
 * Drives the in-game feedback layer. ShowEffectText maps a rating key to a sprite, an animator
 * trigger and, for most keys, a particle effect. OpenBgFrozen and CloseBgFrozen switch a power-up
 * mode on and off by calling SkillBg, GamePanelUI and pandaSkill in turn. OpenSkill and CloseSkill
 * show and hide the dark mask. Other scripts reach this component through the static action field,
 * which is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using LitJson;

public class GameUI : MonoBehaviour {

    /// <summary>
    /// This is assigned in Start, so calls made through it before this component's Start has run
    /// will find it null.
    /// </summary>
    public static GameUI action = null;

    public GameObject SkillMaskBg;
    public Component mainCameraS;

    public GameObject TextEffectObj;
    public GameObject FX_par_amazing;
    public GameObject FX_par_wonderful;
    public GameObject FX_par_great;

    public Sprite[] ListImgText;

    private Animator mAnim;
    // Use this for initialization
    void Start()
    {
        action = this;
        // The mask starts hidden, and no close animation is played at scene start.
        CloseSkill(false);
    }
    /// <summary>
    /// Matching is exact and case-sensitive. An unknown key changes nothing. ListImgText needs at
    /// least six sprites, in the order good, great, nice, perfect, amazing, wonderful. For example,
    /// "nice" uses index 2.
    /// </summary>
    public void ShowEffectText(string skey)
    {

        Image image = TextEffectObj.GetComponent<Image>();
        // The animator is looked up again on every call, under the child path Panel/Text_anim.
        mAnim = this.transform.FindChild("Panel/Text_anim").GetComponent<Animator>();
        if (skey == "good")
        {
            image.sprite = ListImgText[0];
            // This resizes the Image to the new sprite's own pixel size, because the six text
            // sprites can differ in size.
            image.SetNativeSize();
            // The three lower ratings use "show1", and perfect, amazing and wonderful use "show2".
            mAnim.SetTrigger("show1");
        }
        else if (skey == "great")
        {
            image.sprite = ListImgText[1];
            image.SetNativeSize();
            mAnim.SetTrigger("show1");
            GameObject effect = (GameObject)Instantiate(FX_par_great);

            effect.transform.SetParent(this.transform.FindChild("Panel/Text_anim"), false);
            // The effect is parented to Text_anim, so this gives it an offset equal to Text_anim's
            // own local position.
            effect.transform.localPosition = this.transform.FindChild("Panel/Text_anim").localPosition;
            effect.transform.GetComponent<ParticleSystem>().Play();
            Destroy(effect, 3);
        }
        else if (skey == "nice")
        {
            image.sprite = ListImgText[2];
            image.SetNativeSize();
            mAnim.SetTrigger("show1");
            GameObject effect = (GameObject)Instantiate(FX_par_great);
            effect.transform.SetParent(this.transform.FindChild("Panel/Text_anim"), false);
            effect.transform.localPosition = this.transform.FindChild("Panel/Text_anim").localPosition;
            effect.transform.GetComponent<ParticleSystem>().Play();
            Destroy(effect, 3);
        }
        else if (skey == "perfect")
        {
            image.sprite = ListImgText[3];
            image.SetNativeSize();
            mAnim.SetTrigger("show2");
            GameObject effect = (GameObject)Instantiate(FX_par_amazing);
            // The amazing effect sits under the text image itself and keeps its prefab position.
            // It is removed after 2 seconds, while the Text_anim-parented effects last 3 seconds.
            effect.transform.SetParent(TextEffectObj.transform, false);
            effect.transform.GetComponent<ParticleSystem>().Play();
            Destroy(effect, 2);

        }
        else if (skey == "amazing")
        {
            image.sprite = ListImgText[4];
            image.SetNativeSize();
            mAnim.SetTrigger("show2");
            GameObject effect = (GameObject)Instantiate(FX_par_amazing);
            effect.transform.SetParent(TextEffectObj.transform, false);
            effect.transform.GetComponent<ParticleSystem>().Play();
            Destroy(effect, 2);
        }
        else if (skey == "wonderful")
        {
            image.sprite = ListImgText[5];
            image.SetNativeSize();
            mAnim.SetTrigger("show2");
            GameObject effect = (GameObject)Instantiate(FX_par_wonderful);
            effect.transform.SetParent(this.transform.FindChild("Panel/Text_anim"), false);
            effect.transform.localPosition = this.transform.FindChild("Panel/Text_anim").localPosition;
            effect.transform.GetComponent<ParticleSystem>().Play();
            Destroy(effect, 3);
        }
        else
        {

        }
    }

    void FadeOut()
    {
    }
    public void OpenBgFrozen()
    {
        // Nothing opens while Guide reports the panda skill flag.
        if (Guide.action.GET_PANDASKILL())
        {
            return;
        }
        SkillBg.action.OpenSkill();
        GamePanelUI.action.OpenSkill();
        pandaSkill.action.ClickPanda(true);

    }
    /// <summary>
    /// Passing isGuide records the guide step through SET_PANDASKILL before the frozen mode is torn
    /// down.
    /// </summary>
    public void CloseBgFrozen(bool isGuide = false)
    {
        if (isGuide)
        {
            Guide.action.SET_PANDASKILL();
        }
        pandaSkill.action.ClickPanda(false);
        SkillBg.action.CloseSkill(true, false);
        GamePanelUI.action.CloseSkill(true, true);

    }
    public void OpenSkill()
    {
        SkillMaskBg.SetActive(true);
        BaseUIAnimation.action.OpenSkillblackBackgroundCenter(SkillMaskBg.gameObject);
    }
    /// <summary>
    /// The close animation is started on the mask first, and then the mask is deactivated in the
    /// same call.
    /// </summary>
    public void CloseSkill(bool bAnimation = true)
    {
        if (bAnimation == true)
        {
            BaseUIAnimation.action.CloseSkillblackBackgroundCenter(SkillMaskBg.gameObject);

        }
        SkillMaskBg.SetActive(false);
    }
    void Update()
    {
    }
}
