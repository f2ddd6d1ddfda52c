/*
 * When Unity calls Start, the panel finds the Spine SkeletonAnimation at N_GameObject/ui_candyday,
 * stores it in detail, then calls the overridable InitUI. If the child is missing, the error is
 * logged and InitUI is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class TipWinPanelBase : BasePanel  {
	public TipWinPanelDetail detail;
    // Use this for initialization参数
    private void Start () {
        try
        {
         
            SetAllMemberValue();
           	InitUI();
			
        }
        catch(System.Exception e)
        {
            Debug.LogError("UI error :" + e);
        }
        
	}

    public void SetAllMemberValue()
	{

		detail.ui_candyday_SkeletonAnimation = transform.Find("N_GameObject/ui_candyday").gameObject.GetComponent<SkeletonAnimation>();

	}
	
	public virtual void InitUI()
	{
		
	}

}
