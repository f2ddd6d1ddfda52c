using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:LossAward
/// </summary>
public class LossAwardPanelBase : BasePanel
{
    public LossAwardPanelDetail detail;
    /// <summary>
    /// default is auto invoke 
    /// </summary>
    private void Start()
    {
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception e)
        {
            Debug.LogError($"UI error :{e}");
        }

    }

    /// <summary>
    /// Auto generated code by custom tool,don,t modified it!
    /// </summary>
    public void SetAllMemberValue()
    {
        #region member value
        detail.Icon_Image = transform.Find("PropItem/Icon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Count_Text = transform.Find("PropItem/Count").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Forlk_Image = transform.Find("PropItem/Forlk").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.PropItem_Image = transform.Find("PropItem").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.PropGrid_GridLayoutGroup = transform.Find("PropGrid").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        #endregion
    }
	
    #region auto generate event method
    public virtual void InitUI()
    {

    }
    #endregion
}
/// <summary>
/// UI config: LossAward
/// </summary>
public class LossAwardPanelDetail
{
    /// <summary>
    /// UI path: Icon
    /// </summary>
    public UnityEngine.UI.Image Icon_Image;
    /// <summary>
    /// UI path: Count
    /// </summary>
    public UnityEngine.UI.Text Count_Text;
    /// <summary>
    /// UI path: Forlk
    /// </summary>
    public UnityEngine.UI.Image Forlk_Image;
    /// <summary>
    /// UI path: PropItem
    /// </summary>
    public UnityEngine.UI.Image PropItem_Image;
    /// <summary>
    /// UI path: PropGrid
    /// </summary>
    public UnityEngine.UI.GridLayoutGroup PropGrid_GridLayoutGroup;
}
