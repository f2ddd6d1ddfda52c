/*
 * Builds the buy-lives popup from its child hierarchy when it starts. Start first fills the detail
 * object with the Image, Text, Shadow, ContentSizeFitter, GridLayoutGroup and Button components
 * found under "bg". It then attaches a BtnAnimationBase to the retry, close and lives-ask buttons,
 * and each one forwards clicks to a virtual handler. After that it calls the empty InitUI hook.
 * Subclasses supply the retry and lives-ask behaviour and can replace the default close, which
 * calls UI.Instance.ClosePanel(true,false).
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
public  class BuyLivesPanelBase : BasePanel
{	
    /// <summary>
    /// Receives the component references that SetAllMemberValue gathers. This class writes into it
    /// but never creates it.
    /// </summary>
    public BuyLivesPanelDetail detail;
	void Start () {
		// If a path is missing, Transform.Find returns null and the .gameObject access throws. The
		// catch then logs the error and skips InitUI, and any fields after the failing lookup stay
		// unset.
		try{
            SetAllMemberValue();
			InitUI ();
		}catch (System.Exception e){
			Debug.LogError("UI error :" + e);
		}
	}
    /// <summary>
    /// Every path is relative to this panel's own transform, so the child names under "bg" must
    /// match the hierarchy exactly.
    /// </summary>
    public void SetAllMemberValue()
    { 
        detail.center_Image = this.transform.Find("bg/center").gameObject.GetComponent<Image>();
        detail.Titlebg_Image = this.transform.Find("bg/Titlebg").gameObject.GetComponent<Image>();
        detail.remark_Text = this.transform.Find("bg/remark").gameObject.GetComponent<Text>();
        detail.remark_Shadow = this.transform.Find("bg/remark").gameObject.GetComponent<Shadow>();
        detail.remark_ContentSizeFitter = this.transform.Find("bg/remark").gameObject.GetComponent<ContentSizeFitter>();
        detail.RetryText_Text = this.transform.Find("bg/Retryt_BUtton/RetryText").gameObject.GetComponent<Text>();
        detail.Image_Image = this.transform.Find("bg/Retryt_BUtton/iGold/Image").gameObject.GetComponent<Image>();
        detail.iGold_Text = this.transform.Find("bg/Retryt_BUtton/iGold").gameObject.GetComponent<Text>();
        detail.iGold_Shadow = this.transform.Find("bg/Retryt_BUtton/iGold").gameObject.GetComponent<Shadow>();
        detail.iGold_ContentSizeFitter = this.transform.Find("bg/Retryt_BUtton/iGold").gameObject.GetComponent<ContentSizeFitter>();
        detail.Retryt_BUtton_Image = this.transform.Find("bg/Retryt_BUtton").gameObject.GetComponent<Image>();
        detail.Retryt_BUtton_Button = this.transform.Find("bg/Retryt_BUtton").gameObject.GetComponent<Button>();
        detail.Star3_Image = this.transform.Find("bg/StarGrid/Star (3)").gameObject.GetComponent<Image>();
        detail.Star4_Image = this.transform.Find("bg/StarGrid/Star (4)").gameObject.GetComponent<Image>();
        detail.Star5_Image = this.transform.Find("bg/StarGrid/Star (5)").gameObject.GetComponent<Image>();
        detail.Star6_Image = this.transform.Find("bg/StarGrid/Star (6)").gameObject.GetComponent<Image>();
        detail.Star7_Image = this.transform.Find("bg/StarGrid/Star (7)").gameObject.GetComponent<Image>();
        detail.StarGrid_GridLayoutGroup = this.transform.Find("bg/StarGrid").gameObject.GetComponent<GridLayoutGroup>();
        detail.S_CloseButton_Image = this.transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
        detail.S_CloseButton_Button = this.transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
        detail.Star1_Image = this.transform.Find("bg/StarGrid (1)/Star1").gameObject.GetComponent<Image>();
        detail.Star2_Image = this.transform.Find("bg/StarGrid (1)/Star2").gameObject.GetComponent<Image>();
        detail.Star3_Image = this.transform.Find("bg/StarGrid (1)/Star3").gameObject.GetComponent<Image>();
        detail.Star4_Image = this.transform.Find("bg/StarGrid (1)/Star4").gameObject.GetComponent<Image>();
        detail.Star5_Image = this.transform.Find("bg/StarGrid (1)/Star5").gameObject.GetComponent<Image>();
        detail.StarGrid1_GridLayoutGroup = this.transform.Find("bg/StarGrid (1)").gameObject.GetComponent<GridLayoutGroup>();
        detail.LivesAskText_Text = this.transform.Find("bg/LivesAsk_Button/LivesAskText").gameObject.GetComponent<Text>();
        detail.LivesAskText_Shadow = this.transform.Find("bg/LivesAsk_Button/LivesAskText").gameObject.GetComponent<Shadow>();
        detail.LivesAskText_ContentSizeFitter = this.transform.Find("bg/LivesAsk_Button/LivesAskText").gameObject.GetComponent<ContentSizeFitter>();
        detail.LivesAsk_Button_Image = this.transform.Find("bg/LivesAsk_Button").gameObject.GetComponent<Image>();
        detail.LivesAsk_Button_Button = this.transform.Find("bg/LivesAsk_Button").gameObject.GetComponent<Button>();
        detail.bg_Image = this.transform.Find("bg").gameObject.GetComponent<Image>();
		// AddComponent attaches a new BtnAnimationBase on each call, so running this method twice
		// puts two on the same button.
		var tmp_Retryt_BUtton_Button = detail.Retryt_BUtton_Button.gameObject.AddComponent<BtnAnimationBase>();
        tmp_Retryt_BUtton_Button.SetType(BtnType.NONE);
		// The lambda calls the virtual handler, so a subclass override is the one that runs on
		// click.
		tmp_Retryt_BUtton_Button.SetAction(() => {
            OnRetryt_BUtton();
		});
		var tmp_S_CloseButton_Button = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        // The close button uses BtnType.STATIC, while the retry and lives-ask buttons use
        // BtnType.NONE.
        tmp_S_CloseButton_Button.SetType(BtnType.STATIC);
		tmp_S_CloseButton_Button.SetAction(() => {
			OnS_CloseButton();
		});
		var tmp_LivesAsk_Button_Button = detail.LivesAsk_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        tmp_LivesAsk_Button_Button.SetType(BtnType.NONE);
		tmp_LivesAsk_Button_Button.SetAction(() => {
			OnLivesAsk_Button();
		});
    }
	/// <summary>
	/// This hook runs only after every lookup and button binding has succeeded, so an override can
	/// rely on the detail fields.
	/// </summary>
	public virtual void InitUI (){
	}
	/// <summary>
	/// This is empty by default, so the retry button does nothing until a subclass overrides it.
	/// </summary>
	public virtual void OnRetryt_BUtton (){
	}
	public virtual void OnS_CloseButton (){
		// The default close passes true and false to ClosePanel.
		UI.Instance.ClosePanel (true,false); 
	}
	/// <summary>
	/// This is empty by default, so the lives-ask button does nothing unless a subclass overrides
	/// it.
	/// </summary>
	public virtual void OnLivesAsk_Button (){
	}
}
