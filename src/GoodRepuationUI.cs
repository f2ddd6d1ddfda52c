/*
 * Rating popup that closes itself on a click anywhere except on an object whose name contains
 * "GoodRepuationUI". The check is skipped entirely while DataManager's scene type is the game
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodRepuationUI : BaseUI
{

    public Text iMoney;
    public Image[] star;
    public GameObject Close_Btn;
    public override EnumUIType GetUIType()
    {
        return EnumUIType.GoodRepuationUI;
    }
    public override void OnStart()
    {
        InitLanguageFont();
    }
    // Update is called once per frame
    void Update()
    {
        // While in the game scene, clicks never close the popup.
        if (DataManager.Instance.ChangeSceneType == EnumSceneType.GameScene)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            GameObject target = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
            if (target == null)
            {
                // Clicking empty space, where the touch checker finds no object, closes the popup.
                CloseUI(false);
                return;
            }
            // LastIndexOf returns -1 when the name does not contain "GoodRepuationUI", so any such
            // object counts as outside the popup.
            if (target.name.LastIndexOf("GoodRepuationUI") < 0)
            {
                CloseUI(false);
            }
        }
        
    }
    public void InitLanguageFont()
    {
    }
    protected override void OnAwake()
    {
        base.OnAwake();
    }
    protected override void OnRelease()
    {
        base.OnRelease();
    }
}
