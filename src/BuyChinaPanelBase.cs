/*
 * Binds a shop panel's child hierarchy to code. On Start it finds UI components by fixed child
 * paths and stores them in the detail object. It then attaches a BtnAnimationBase to each of
 * nineteen buttons and points each one at a matching virtual handler. Control runs from Start to
 * SetAllMemberValue and then to InitUI, all inside one try/catch, so the first missing child or
 * component stops the rest of the setup and is only logged. Only the close handler does work here,
 * by asking UI.Instance to close the panel; InitUI and the other handlers are empty virtual
 * methods that a subclass can override.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Derives from BasePanel. Everything below assumes this component sits on the root of the panel
/// hierarchy, because every lookup path starts at "Panel" and is resolved relative to this object's
/// own transform.
/// </summary>
public class BuyChinaPanelBase : BasePanel
{
    /// <summary>
    /// Holds every component reference that SetAllMemberValue fills. It is public, so a subclass or
    /// other code can read the cached Image, Text, Button and layout components without repeating
    /// the path lookups. All writes in SetAllMemberValue go through this field, so it has to be
    /// usable before Start runs; if it is not, the first assignment throws and the catch in Start
    /// only logs the error.
    /// </summary>
    public BuyChinaPanelDetail detail;


    /// <summary>
    /// Unity calls Start once, before the object's first frame update, and only while the component
    /// is enabled. The order is fixed: component lookups and button wiring come first, and InitUI
    /// comes last. Because of that order, an override of InitUI can rely on the detail fields and
    /// button actions that SetAllMemberValue set up.
    /// </summary>
    void Start()
    {
        // One try block covers both calls. If SetAllMemberValue throws partway, for example on a
        // renamed child, the assignments and button wiring after the failing line never run, and
        // InitUI is skipped entirely. The panel object itself stays alive, but it is only partly
        // set up.
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception ex)
        {
            // The exception is written to the Unity console and then swallowed, so nothing above
            // Start sees the failure. When a button on this panel does nothing, look for this "UI
            // error :" log entry first.
            Debug.LogError("UI error :" + ex);
        }
    }

    /// <summary>
    /// Runs in two phases. The first block caches components from the child hierarchy into detail.
    /// The second block adds a click helper to each of the nineteen buttons. The second phase reads
    /// Button references that the first phase stored, so the two blocks must stay in this order.
    /// The method is public, and calling it a second time adds another BtnAnimationBase to every
    /// button, because AddComponent always creates a new component rather than reusing one.
    /// </summary>
    public void SetAllMemberValue()
    {
        {
            // transform.Find takes a slash-separated path of exact child names, including the
            // spaces and parentheses in names such as "Title (1)". It searches only below this
            // transform. If any name along the path does not match, Find returns null and the
            // .gameObject access throws. If the object exists but lacks the requested component,
            // GetComponent returns null without throwing, and the failure only shows up later when
            // that field is used. Each line calls Find again for the same path rather than reusing
            // the result.
            detail.S_CloseButton_Image = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Image>();
            detail.S_CloseButton_Button = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Button>();
            detail.S_CloseButton_BtnAnimationBase = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<BtnAnimationBase>();
            // These two title texts sit directly under TopImgBg inside the "daoju" subtree. They
            // fill the same Title1 and Title2 fields that the tab-button lookups further down
            // assign again.
            detail.Title1_Text = transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<Text>();
            detail.Title1_Shadow = transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<Shadow>();
            detail.Title1_ContentSizeFitter = transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title2_Text = transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<Text>();
            detail.Title2_Shadow = transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<Shadow>();
            detail.Title2_ContentSizeFitter = transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<ContentSizeFitter>();
            // This group reads children of N_TbButton under TopImgBg. N_TbButton itself is never
            // stored and gets no click wiring in this class; only its texts and Image56 are
            // cached.
            detail.Title23_Text = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<Text>();
            detail.Title23_Shadow = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<Shadow>();
            detail.Title23_ContentSizeFitter = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title24_Text = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<Text>();
            detail.Title24_Shadow = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<Shadow>();
            detail.Title24_ContentSizeFitter = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<ContentSizeFitter>();
            detail.Image56_Image = transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Image56").gameObject.GetComponent<Image>();
            detail.TopImgBg_Image = transform.Find("Panel/bg/daoju/TopImgBg").gameObject.GetComponent<Image>();
            // This group reads the contents of N_Button inside the "daoju" grid. Several of these
            // children share field names such as Image_Image, so the field keeps whichever lookup
            // ran last.
            detail.Title12_Text = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<Text>();
            detail.Title12_Shadow = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<Shadow>();
            detail.Title12_ContentSizeFitter = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<ContentSizeFitter>();
            detail.Image_Image = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)/Image").gameObject.GetComponent<Image>();
            detail.Title4_Text = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<Text>();
            detail.Title4_Shadow = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<Shadow>();
            detail.Title4_ContentSizeFitter = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Image_Image = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Image").gameObject.GetComponent<Image>();
            detail.Image1_Image = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Image (1)").gameObject.GetComponent<Image>();
            detail.Title5_Text = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<Text>();
            detail.Title5_Shadow = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<Shadow>();
            detail.Title5_ContentSizeFitter = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<ContentSizeFitter>();
            detail.gbtext_Text = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<Text>();
            detail.gbtext_Shadow = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<Shadow>();
            detail.gbtext_ContentSizeFitter = transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<ContentSizeFitter>();
            // Each of the four subtrees ("daoju", "libao", "zuanshi", "zuanshi2") has its own
            // goldbg with a ScrollRect and Mask, and a Buygrld with a GridLayoutGroup. All four
            // write into the same Buygrld_GridLayoutGroup and goldbg_* fields, so only the last
            // subtree assigned, "zuanshi2", is reachable through those fields once the method
            // finishes.
            detail.Buygrld_GridLayoutGroup = transform.Find("Panel/bg/daoju/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
            detail.goldbg_Image = transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<Image>();
            detail.goldbg_ScrollRect = transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<ScrollRect>();
            detail.goldbg_Mask = transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<Mask>();
            // The daoju object is cached with both its Image and its Mask. The same pattern
            // repeats for libao, zuanshi and zuanshi2: each subtree root carries an Image and a
            // Mask.
            detail.daoju_Image = transform.Find("Panel/bg/daoju").gameObject.GetComponent<Image>();
            detail.daoju_Mask = transform.Find("Panel/bg/daoju").gameObject.GetComponent<Mask>();
            // The "libao" subtree holds three clickable entries, S_lbButton, S_lbButton2 and
            // S_lbButton3. Their Button references are needed by the wiring block below, so these
            // lines must succeed for those three handlers to be reachable.
            detail.S_lbButton_Image = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton").gameObject.GetComponent<Image>();
            detail.S_lbButton_Button = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton").gameObject.GetComponent<Button>();
            detail.S_lbButton2_Image = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton2").gameObject.GetComponent<Image>();
            detail.S_lbButton2_Button = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton2").gameObject.GetComponent<Button>();
            detail.S_lbButton3_Image = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton3").gameObject.GetComponent<Image>();
            detail.S_lbButton3_Button = transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton3").gameObject.GetComponent<Button>();
            detail.Buygrld_GridLayoutGroup = transform.Find("Panel/bg/libao/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
            detail.goldbg_Image = transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<Image>();
            detail.goldbg_ScrollRect = transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<ScrollRect>();
            detail.goldbg_Mask = transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<Mask>();
            detail.libao_Image = transform.Find("Panel/bg/libao").gameObject.GetComponent<Image>();
            detail.libao_Mask = transform.Find("Panel/bg/libao").gameObject.GetComponent<Mask>();
            // The "zuanshi" grid has six slots, btnbg and btnbg (1) through btnbg (5). Each slot
            // has three title texts, an Image, and one button: S_btnButton for the first slot,
            // then S_btnButton1 to S_btnButton5. The button name is the only part of the path that
            // differs inside a slot, so adding a slot means adding a new uniquely named button
            // here and in the wiring block.
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton").gameObject.GetComponent<Image>();
            detail.S_btnButton_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg").gameObject.GetComponent<Image>();
            // This is the second slot. The slot-local texts, Title6 through Title9 and Image, go
            // into the same fields as the first slot's, while the button and the btnbg1 background
            // get their own numbered fields.
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton1_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1").gameObject.GetComponent<Image>();
            detail.S_btnButton1_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg1_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)").gameObject.GetComponent<Image>();
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton2_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2").gameObject.GetComponent<Image>();
            detail.S_btnButton2_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg2_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)").gameObject.GetComponent<Image>();
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton3_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3").gameObject.GetComponent<Image>();
            detail.S_btnButton3_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg3_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)").gameObject.GetComponent<Image>();
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton4_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4").gameObject.GetComponent<Image>();
            detail.S_btnButton4_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg4_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)").gameObject.GetComponent<Image>();
            detail.Title6_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<Text>();
            detail.Title6_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<Shadow>();
            detail.Title6_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_btnButton5_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5").gameObject.GetComponent<Image>();
            detail.S_btnButton5_Button = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5").gameObject.GetComponent<Button>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Image").gameObject.GetComponent<Image>();
            detail.Title7_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<Text>();
            detail.Title7_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<Shadow>();
            detail.Title7_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg5_Image = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)").gameObject.GetComponent<Image>();
            // After the six slots, the zuanshi containers are cached. They follow the same
            // Buygrld, goldbg and root layout as the other subtrees.
            detail.Buygrld_GridLayoutGroup = transform.Find("Panel/bg/zuanshi/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
            detail.goldbg_Image = transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<Image>();
            detail.goldbg_ScrollRect = transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<ScrollRect>();
            detail.goldbg_Mask = transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<Mask>();
            detail.zuanshi_Image = transform.Find("Panel/bg/zuanshi").gameObject.GetComponent<Image>();
            detail.zuanshi_Mask = transform.Find("Panel/bg/zuanshi").gameObject.GetComponent<Mask>();
            // The "zuanshi2" grid mirrors the zuanshi grid with six slots, but each slot has only
            // Title (9), Title (8) and an Image. Its buttons S_zs2Button through S_zs2Button5 also
            // have their existing BtnAnimationBase components cached, which the zuanshi buttons do
            // not.
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button").gameObject.GetComponent<Image>();
            detail.S_zs2Button_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button").gameObject.GetComponent<Button>();
            // This reads a BtnAnimationBase that already exists on the button in the hierarchy. It
            // is a different component from the one that AddComponent creates for the same button
            // in the wiring block below.
            detail.S_zs2Button_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg").gameObject.GetComponent<Image>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button1_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1").gameObject.GetComponent<Image>();
            detail.S_zs2Button1_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1").gameObject.GetComponent<Button>();
            detail.S_zs2Button1_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg1_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)").gameObject.GetComponent<Image>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button2_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2").gameObject.GetComponent<Image>();
            detail.S_zs2Button2_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2").gameObject.GetComponent<Button>();
            detail.S_zs2Button2_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg2_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)").gameObject.GetComponent<Image>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button3_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3").gameObject.GetComponent<Image>();
            detail.S_zs2Button3_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3").gameObject.GetComponent<Button>();
            detail.S_zs2Button3_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg3_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)").gameObject.GetComponent<Image>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button4_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4").gameObject.GetComponent<Image>();
            detail.S_zs2Button4_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4").gameObject.GetComponent<Button>();
            detail.S_zs2Button4_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg4_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)").gameObject.GetComponent<Image>();
            detail.Title9_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<Text>();
            detail.Title9_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<Shadow>();
            detail.Title9_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_zs2Button5_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5").gameObject.GetComponent<Image>();
            detail.S_zs2Button5_Button = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5").gameObject.GetComponent<Button>();
            detail.S_zs2Button5_BtnAnimationBase = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5").gameObject.GetComponent<BtnAnimationBase>();
            detail.Image_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Image").gameObject.GetComponent<Image>();
            detail.Title8_Text = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Text>();
            detail.Title8_Shadow = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Shadow>();
            detail.Title8_ContentSizeFitter = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
            detail.btnbg5_Image = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)").gameObject.GetComponent<Image>();
            detail.Buygrld_GridLayoutGroup = transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
            detail.goldbg_Image = transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<Image>();
            detail.goldbg_ScrollRect = transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<ScrollRect>();
            detail.goldbg_Mask = transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<Mask>();
            detail.zuanshi2_Image = transform.Find("Panel/bg/zuanshi2").gameObject.GetComponent<Image>();
            detail.zuanshi2_Mask = transform.Find("Panel/bg/zuanshi2").gameObject.GetComponent<Mask>();
            // S_GameObject holds three buttons, S_TButton, S_TButton1 and S_TButton2, each with
            // one title text. Their Title1 and Title2 fields are the same ones assigned under
            // TopImgBg earlier, and these later lookups replace those values.
            detail.Title0_Text = transform.Find("Panel/bg/S_GameObject/S_TButton/Title (0)").gameObject.GetComponent<Text>();
            detail.Title0_Shadow = transform.Find("Panel/bg/S_GameObject/S_TButton/Title (0)").gameObject.GetComponent<Shadow>();
            detail.Title0_ContentSizeFitter = transform.Find("Panel/bg/S_GameObject/S_TButton/Title (0)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_TButton_Image = transform.Find("Panel/bg/S_GameObject/S_TButton").gameObject.GetComponent<Image>();
            detail.S_TButton_Button = transform.Find("Panel/bg/S_GameObject/S_TButton").gameObject.GetComponent<Button>();
            detail.Title1_Text = transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<Text>();
            detail.Title1_Shadow = transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<Shadow>();
            detail.Title1_ContentSizeFitter = transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_TButton1_Image = transform.Find("Panel/bg/S_GameObject/S_TButton1").gameObject.GetComponent<Image>();
            detail.S_TButton1_Button = transform.Find("Panel/bg/S_GameObject/S_TButton1").gameObject.GetComponent<Button>();
            detail.Title2_Text = transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (2)").gameObject.GetComponent<Text>();
            detail.Title2_Shadow = transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (2)").gameObject.GetComponent<Shadow>();
            detail.Title2_ContentSizeFitter = transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (2)").gameObject.GetComponent<ContentSizeFitter>();
            detail.S_TButton2_Image = transform.Find("Panel/bg/S_GameObject/S_TButton2").gameObject.GetComponent<Image>();
            detail.S_TButton2_Button = transform.Find("Panel/bg/S_GameObject/S_TButton2").gameObject.GetComponent<Button>();
            // The outermost Image components come last: bg, and then the Panel root that every
            // path above starts from.
            detail.bg_Image = transform.Find("Panel/bg").gameObject.GetComponent<Image>();
            detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<Image>();
        }


        {
            // Wiring phase. Every button gets a freshly added BtnAnimationBase, with type
            // BtnType.STATIC and an action that calls the handler of the same name. If a detail
            // Button field is null because its GetComponent found nothing, the .gameObject access
            // here throws. In that case the rest of the buttons stay unwired and InitUI does not
            // run.
            BtnAnimationBase btnAnimation_0 = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_0.SetType(BtnType.STATIC);
            // The lambda calls the virtual method rather than capturing its body. Because of that,
            // an override in a subclass is what runs on click, even though the wiring happens here
            // in the base class.
            btnAnimation_0.SetAction(() => { OnS_CloseButton(); });
            BtnAnimationBase btnAnimation_1 = detail.S_lbButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_1.SetType(BtnType.STATIC);
            btnAnimation_1.SetAction(() => { OnS_lbButton(); });
            BtnAnimationBase btnAnimation_2 = detail.S_lbButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_2.SetType(BtnType.STATIC);
            btnAnimation_2.SetAction(() => { OnS_lbButton2(); });
            BtnAnimationBase btnAnimation_3 = detail.S_lbButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_3.SetType(BtnType.STATIC);
            btnAnimation_3.SetAction(() => { OnS_lbButton3(); });
            // Buttons 4 to 9 wire the six zuanshi slot buttons in slot order: S_btnButton for
            // btnbg, then S_btnButton1 to S_btnButton5 for btnbg (1) to (5).
            BtnAnimationBase btnAnimation_4 = detail.S_btnButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_4.SetType(BtnType.STATIC);
            btnAnimation_4.SetAction(() => { OnS_btnButton(); });
            BtnAnimationBase btnAnimation_5 = detail.S_btnButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_5.SetType(BtnType.STATIC);
            btnAnimation_5.SetAction(() => { OnS_btnButton1(); });
            BtnAnimationBase btnAnimation_6 = detail.S_btnButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_6.SetType(BtnType.STATIC);
            btnAnimation_6.SetAction(() => { OnS_btnButton2(); });
            BtnAnimationBase btnAnimation_7 = detail.S_btnButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_7.SetType(BtnType.STATIC);
            btnAnimation_7.SetAction(() => { OnS_btnButton3(); });
            BtnAnimationBase btnAnimation_8 = detail.S_btnButton4_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_8.SetType(BtnType.STATIC);
            btnAnimation_8.SetAction(() => { OnS_btnButton4(); });
            BtnAnimationBase btnAnimation_9 = detail.S_btnButton5_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_9.SetType(BtnType.STATIC);
            btnAnimation_9.SetAction(() => { OnS_btnButton5(); });
            // Buttons 10 to 15 wire the zuanshi2 slots in the same order. These buttons already
            // carry a BtnAnimationBase, cached above as S_zs2Button*_BtnAnimationBase, so after
            // this line each of them holds two such components.
            BtnAnimationBase btnAnimation_10 = detail.S_zs2Button_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_10.SetType(BtnType.STATIC);
            btnAnimation_10.SetAction(() => { OnS_zs2Button(); });
            BtnAnimationBase btnAnimation_11 = detail.S_zs2Button1_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_11.SetType(BtnType.STATIC);
            btnAnimation_11.SetAction(() => { OnS_zs2Button1(); });
            BtnAnimationBase btnAnimation_12 = detail.S_zs2Button2_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_12.SetType(BtnType.STATIC);
            btnAnimation_12.SetAction(() => { OnS_zs2Button2(); });
            BtnAnimationBase btnAnimation_13 = detail.S_zs2Button3_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_13.SetType(BtnType.STATIC);
            btnAnimation_13.SetAction(() => { OnS_zs2Button3(); });
            BtnAnimationBase btnAnimation_14 = detail.S_zs2Button4_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_14.SetType(BtnType.STATIC);
            btnAnimation_14.SetAction(() => { OnS_zs2Button4(); });
            BtnAnimationBase btnAnimation_15 = detail.S_zs2Button5_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_15.SetType(BtnType.STATIC);
            btnAnimation_15.SetAction(() => { OnS_zs2Button5(); });
            // The last three wire the S_GameObject buttons, S_TButton, S_TButton1 and S_TButton2.
            // That brings the total to nineteen actions, numbered 0 to 18.
            BtnAnimationBase btnAnimation_16 = detail.S_TButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_16.SetType(BtnType.STATIC);
            btnAnimation_16.SetAction(() => { OnS_TButton(); });
            BtnAnimationBase btnAnimation_17 = detail.S_TButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_17.SetType(BtnType.STATIC);
            btnAnimation_17.SetAction(() => { OnS_TButton1(); });
            BtnAnimationBase btnAnimation_18 = detail.S_TButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
            btnAnimation_18.SetType(BtnType.STATIC);
            btnAnimation_18.SetAction(() => { OnS_TButton2(); });
        }
    }

    /// <summary>
    /// Runs after SetAllMemberValue, and only if it completed without throwing, so the detail
    /// references and button actions are already in place. The base version does nothing. Any
    /// exception thrown in an override is caught and logged by Start.
    /// </summary>
    public virtual void InitUI()
    {

    }

    /// <summary>
    /// Runs on clicks of S_CloseButton. This is the only handler in this class with a default
    /// action. An override that does not call the base method will not close the panel.
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        // The close request goes to the UI singleton with the two flags true and false, rather
        // than this object deactivating itself.
        UI.Instance.ClosePanel(true, false);
    }
    /// <summary>
    /// The three libao handlers, for S_lbButton, S_lbButton2 and S_lbButton3, are empty here. Their
    /// buttons still play whatever BtnAnimationBase does, but nothing else happens until a subclass
    /// overrides these methods.
    /// </summary>
    public virtual void OnS_lbButton()
    {

    }
    public virtual void OnS_lbButton2()
    {

    }
    public virtual void OnS_lbButton3()
    {

    }
    /// <summary>
    /// The handlers from here through OnS_btnButton5 match the six zuanshi slots, with the
    /// unnumbered handler belonging to the first slot, btnbg. They do nothing by default.
    /// </summary>
    public virtual void OnS_btnButton()
    {

    }
    public virtual void OnS_btnButton1()
    {

    }
    public virtual void OnS_btnButton2()
    {

    }
    public virtual void OnS_btnButton3()
    {

    }
    public virtual void OnS_btnButton4()
    {

    }
    public virtual void OnS_btnButton5()
    {

    }
    /// <summary>
    /// The handlers from here through OnS_zs2Button5 match the six zuanshi2 slots in the same slot
    /// order as the zuanshi handlers. They are empty by default.
    /// </summary>
    public virtual void OnS_zs2Button()
    {

    }
    public virtual void OnS_zs2Button1()
    {

    }
    public virtual void OnS_zs2Button2()
    {

    }
    public virtual void OnS_zs2Button3()
    {

    }
    public virtual void OnS_zs2Button4()
    {

    }
    public virtual void OnS_zs2Button5()
    {

    }
    /// <summary>
    /// The three handlers from here on run for the S_GameObject buttons S_TButton, S_TButton1 and
    /// S_TButton2. Nothing in this class changes which subtree is shown, so any such behavior has
    /// to come from an override.
    /// </summary>
    public virtual void OnS_TButton()
    {

    }
    public virtual void OnS_TButton1()
    {

    }
    /// <summary>
    /// This is the last handler, wired as action 18. Like the other empty handlers, it runs only
    /// after SetAllMemberValue has reached its wiring line without an exception.
    /// </summary>
    public virtual void OnS_TButton2()
    {

    }

}
