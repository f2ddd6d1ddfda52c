/*
 * Connects a panel's prefab hierarchy to code and sends its button clicks to overridable handlers.
 * When Unity calls Start, SetAllMemberValue looks up UI components by fixed child paths under
 * Panel/bg and stores them in the detail field. It then adds a BtnAnimationBase to each of 19
 * buttons, with an action that calls the matching virtual On… method. InitUI runs last, so an
 * override can rely on the stored references. Any exception during setup is caught and logged, and
 * every handler is empty except the close handler, which asks the UI singleton to close a panel.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Subclasses change behaviour by overriding InitUI and the On… handlers, not by editing the
/// lookups. The class reads this.transform, so the component must sit on the object whose children
/// are named exactly as in the paths below: "Panel", then "Panel/bg", then the groups daoju, libao,
/// zuanshi, zuanshi2 and S_GameObject.
/// </summary>
public class BuyPanelBase : BasePanel
{
    /// <summary>
    /// Receives every component reference that SetAllMemberValue finds. Several of its fields are
    /// written more than once from different paths, and only the last write remains. For example,
    /// Title1_Text is set at four places and ends up holding the Text under S_TButton2. Code that
    /// reads a shared field sees only one object, not all the objects with that name.
    /// </summary>
    public BuyPanelDetail detail;

    /// <summary>
    /// Unity calls this once, before the first frame in which the object is active. It is private
    /// and not virtual, so a subclass hooks into setup through InitUI rather than by overriding it.
    /// The references in detail are not filled until this has run, so code that uses them earlier,
    /// such as in Awake, finds them unset.
    /// </summary>
    private void Start()
    {
        // Wraps both setup steps so that a missing child or component does not propagate out of
        // Start. The price is that the panel can be left half wired: each assignment before the
        // failing line keeps its value and each one after it never runs.
        try
        {
            // Must run before InitUI, because InitUI overrides expect the detail references and
            // button actions to exist. If this throws, InitUI is skipped entirely, since both
            // calls share one try block.
            SetAllMemberValue();
            InitUI();
        }
        catch (Exception e)
        {
            // Logs the whole exception, including its stack trace, so the failing path line can be
            // found. Execution then carries on as if Start had finished normally.
            Debug.LogError("UI error :" + e);
        }
    }

    /// <summary>
    /// Fills detail by path lookups, then wires the 19 buttons. It is public, so it can be called
    /// again. A second call repeats every lookup, and because AddComponent always creates a new
    /// component, each button would then carry one more BtnAnimationBase, each holding its own copy
    /// of the action.
    /// </summary>
    public void SetAllMemberValue()
    {
        // Transform.Find matches a slash-separated path relative to this transform. Every name
        // must match exactly, including spaces and parentheses such as "Title (1)". A missing
        // object makes Find return null, so .gameObject then throws. That exception is caught in
        // Start, and every later assignment is skipped. Each line repeats its own Find, so a path
        // shared by three components is searched three times.
        this.detail.S_CloseButton_Image = this.transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Image>();
        this.detail.S_CloseButton_Button = this.transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Button>();
        // This reads whatever BtnAnimationBase the prefab already carries on the close button,
        // before the new one is added further down in this method. The field therefore refers to
        // the prefab's component, if there is one, not to the component added below. If the prefab
        // has none, the field holds null.
        this.detail.S_CloseButton_BtnAnimationBase = this.transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<BtnAnimationBase>();
        // First of four writes to the Title1 fields. The same Text, Shadow and ContentSizeFitter
        // fields are written again from the three S_TButton paths further down. After setup they
        // refer to the Title (1) child of S_TButton2, not to this header object under TopImgBg.
        this.detail.Title1_Text = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<Text>();
        this.detail.Title1_Shadow = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<Shadow>();
        this.detail.Title1_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title2_Text = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<Text>();
        this.detail.Title2_Shadow = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<Shadow>();
        this.detail.Title2_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/TopImgBg/Title (2)").gameObject.GetComponent<ContentSizeFitter>();
        // Title23, Title24 and Image56 all sit under N_TbButton in the daoju header. Each of these
        // fields is written only here, so they keep these objects after setup.
        this.detail.Title23_Text = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<Text>();
        this.detail.Title23_Shadow = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<Shadow>();
        this.detail.Title23_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title23").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title24_Text = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<Text>();
        this.detail.Title24_Shadow = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<Shadow>();
        this.detail.Title24_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Title24").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Image56_Image = this.transform.Find("Panel/bg/daoju/TopImgBg/N_TbButton/Image56").gameObject.GetComponent<Image>();
        // TopImgBg is the parent of the title and N_TbButton objects above. Its Image is looked up
        // on its own, after its children.
        this.detail.TopImgBg_Image = this.transform.Find("Panel/bg/daoju/TopImgBg").gameObject.GetComponent<Image>();
        // Start of the daoju grid, the only group whose grid holds an N_Button rather than buttons
        // with BtnAnimationBase actions. Title12 and the Title (4) and Title (5) fields are
        // written only in this block, so they keep their daoju objects.
        this.detail.Title12_Text = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<Text>();
        this.detail.Title12_Shadow = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<Shadow>();
        this.detail.Title12_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title12").gameObject.GetComponent<ContentSizeFitter>();
        // Image_Image is written here from the Image inside Title (4), then at once overwritten by
        // the next N_Button/Image line. After that it is overwritten again in every zuanshi and
        // zuanshi2 cell. Its final value is the Image of zuanshi2 btnbg (5).
        this.detail.Image_Image = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)/Image").gameObject.GetComponent<Image>();
        this.detail.Title4_Text = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<Text>();
        this.detail.Title4_Shadow = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<Shadow>();
        this.detail.Title4_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (4)").gameObject.GetComponent<ContentSizeFitter>();
        // This second write replaces the previous line's value straight away. No code between the
        // two writes reads the Title (4) image, so only this one is briefly held.
        this.detail.Image_Image = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Image").gameObject.GetComponent<Image>();
        this.detail.Image1_Image = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Image (1)").gameObject.GetComponent<Image>();
        this.detail.Title5_Text = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<Text>();
        this.detail.Title5_Shadow = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<Shadow>();
        this.detail.Title5_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/Title (5)").gameObject.GetComponent<ContentSizeFitter>();
        // gbtext occurs only in this daoju subtree, so its three fields are not overwritten later.
        this.detail.gbtext_Text = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<Text>();
        this.detail.gbtext_Shadow = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<Shadow>();
        this.detail.gbtext_ContentSizeFitter = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld/N_Button/gbtext").gameObject.GetComponent<ContentSizeFitter>();
        // First of four writes to the grid, ScrollRect, Mask and goldbg Image fields. The libao,
        // zuanshi and zuanshi2 groups each repeat the same names, so these references all end up
        // on the zuanshi2 group.
        this.detail.Buygrld_GridLayoutGroup = this.transform.Find("Panel/bg/daoju/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
        this.detail.goldbg_Image = this.transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<Image>();
        this.detail.goldbg_ScrollRect = this.transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<ScrollRect>();
        this.detail.goldbg_Mask = this.transform.Find("Panel/bg/daoju/goldbg").gameObject.GetComponent<Mask>();
        // Unlike the shared goldbg fields, the Image and Mask on the daoju group root get their
        // own fields. They keep the daoju objects after setup.
        this.detail.daoju_Image = this.transform.Find("Panel/bg/daoju").gameObject.GetComponent<Image>();
        this.detail.daoju_Mask = this.transform.Find("Panel/bg/daoju").gameObject.GetComponent<Mask>();
        // The libao grid holds three buttons. Only their Image and Button are fetched: no
        // BtnAnimationBase is read for them here, unlike the close button. Their Button fields are
        // used in the wiring section to attach click actions.
        this.detail.S_lbButton_Image = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton").gameObject.GetComponent<Image>();
        this.detail.S_lbButton_Button = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton").gameObject.GetComponent<Button>();
        this.detail.S_lbButton2_Image = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton2").gameObject.GetComponent<Image>();
        this.detail.S_lbButton2_Button = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton2").gameObject.GetComponent<Button>();
        this.detail.S_lbButton3_Image = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton3").gameObject.GetComponent<Image>();
        this.detail.S_lbButton3_Button = this.transform.Find("Panel/bg/libao/goldbg/Buygrld/S_lbButton3").gameObject.GetComponent<Button>();
        // These overwrite the daoju grid and goldbg references from the block above. They are
        // themselves replaced by the zuanshi lookups.
        this.detail.Buygrld_GridLayoutGroup = this.transform.Find("Panel/bg/libao/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
        this.detail.goldbg_Image = this.transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<Image>();
        this.detail.goldbg_ScrollRect = this.transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<ScrollRect>();
        this.detail.goldbg_Mask = this.transform.Find("Panel/bg/libao/goldbg").gameObject.GetComponent<Mask>();
        // The libao root gets its own Image and Mask fields, which are not reused by other groups.
        this.detail.libao_Image = this.transform.Find("Panel/bg/libao").gameObject.GetComponent<Image>();
        this.detail.libao_Mask = this.transform.Find("Panel/bg/libao").gameObject.GetComponent<Mask>();
        // The zuanshi grid holds six cells, btnbg and btnbg (1) to (5), each with the same child
        // names. The Title6, Title7, Title8, Title9 and Image_Image fields are overwritten cell by
        // cell. Only the per-cell fields S_btnButtonN and btnbgN_Image are distinct, and even the
        // btnbg Image fields are later replaced by zuanshi2.
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        // S_btnButton_Button is the reference the wiring section uses for OnS_btnButton. If this
        // lookup yields no Button, adding the action later fails.
        this.detail.S_btnButton_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton").gameObject.GetComponent<Image>();
        this.detail.S_btnButton_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton").gameObject.GetComponent<Button>();
        // As with the close button, this captures a BtnAnimationBase already on the prefab, if
        // any. It is separate from the one added to the same object in the wiring section.
        this.detail.S_btnButton_BtnAnimationBase = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/S_btnButton").gameObject.GetComponent<BtnAnimationBase>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        // btnbg_Image keeps this value only until the zuanshi2 group writes the same field.
        this.detail.btnbg_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg").gameObject.GetComponent<Image>();
        // Second zuanshi cell. It repeats the first cell's child names, so each Title field now
        // points into btnbg (1). The one reference unique to this cell is S_btnButton1.
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        // Unlike the first zuanshi button, no BtnAnimationBase is read for S_btnButton1. The same
        // is true for buttons 2 to 5 in this grid.
        this.detail.S_btnButton1_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1").gameObject.GetComponent<Image>();
        this.detail.S_btnButton1_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/S_btnButton1").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        // btnbg1_Image is overwritten when the zuanshi2 group reaches its btnbg (1) cell.
        this.detail.btnbg1_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (1)").gameObject.GetComponent<Image>();
        // Third cell. Same pattern: only S_btnButton2 stays distinct after setup.
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_btnButton2_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2").gameObject.GetComponent<Image>();
        this.detail.S_btnButton2_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/S_btnButton2").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg2_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (2)").gameObject.GetComponent<Image>();
        // Fourth cell, holding S_btnButton3.
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_btnButton3_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3").gameObject.GetComponent<Image>();
        this.detail.S_btnButton3_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/S_btnButton3").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg3_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (3)").gameObject.GetComponent<Image>();
        // Fifth cell, holding S_btnButton4.
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_btnButton4_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4").gameObject.GetComponent<Image>();
        this.detail.S_btnButton4_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/S_btnButton4").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg4_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (4)").gameObject.GetComponent<Image>();
        // Last zuanshi cell. The zuanshi2 cells have no Title (6) or Title (7) children, so the
        // Title6 and Title7 fields keep the values set in this block. After setup they refer to
        // zuanshi btnbg (5).
        this.detail.Title6_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<Text>();
        this.detail.Title6_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<Shadow>();
        this.detail.Title6_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (6)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_btnButton5_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5").gameObject.GetComponent<Image>();
        this.detail.S_btnButton5_Button = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/S_btnButton5").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Image").gameObject.GetComponent<Image>();
        this.detail.Title7_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<Text>();
        this.detail.Title7_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<Shadow>();
        this.detail.Title7_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (7)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        // btnbg5_Image is replaced when zuanshi2 sets the same field for its own btnbg (5).
        this.detail.btnbg5_Image = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld/btnbg (5)").gameObject.GetComponent<Image>();
        // Third write to the grid and goldbg fields, replacing the libao values. One more write,
        // from zuanshi2, follows.
        this.detail.Buygrld_GridLayoutGroup = this.transform.Find("Panel/bg/zuanshi/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
        this.detail.goldbg_Image = this.transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<Image>();
        this.detail.goldbg_ScrollRect = this.transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<ScrollRect>();
        this.detail.goldbg_Mask = this.transform.Find("Panel/bg/zuanshi/goldbg").gameObject.GetComponent<Mask>();
        // The zuanshi root has dedicated Image and Mask fields, separate from zuanshi2's.
        this.detail.zuanshi_Image = this.transform.Find("Panel/bg/zuanshi").gameObject.GetComponent<Image>();
        this.detail.zuanshi_Mask = this.transform.Find("Panel/bg/zuanshi").gameObject.GetComponent<Mask>();
        // The zuanshi2 grid has six cells named like zuanshi's, but each holds only Title (8),
        // Image and an S_zs2Button whose Title (9) is looked up. Its lines overwrite Title8,
        // Title9, Image_Image and the btnbg Image fields, so those end on zuanshi2 btnbg (5).
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/S_zs2Button").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        // This overwrites the btnbg_Image set from the zuanshi group. From here on it refers to
        // zuanshi2's first cell.
        this.detail.btnbg_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg").gameObject.GetComponent<Image>();
        // Second zuanshi2 cell. The only references unique to it are the S_zs2Button1 fields.
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button1_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button1_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/S_zs2Button1").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg1_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (1)").gameObject.GetComponent<Image>();
        // Third zuanshi2 cell, holding S_zs2Button2.
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button2_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button2_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/S_zs2Button2").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg2_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (2)").gameObject.GetComponent<Image>();
        // Fourth zuanshi2 cell, holding S_zs2Button3.
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button3_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button3_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/S_zs2Button3").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg3_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (3)").gameObject.GetComponent<Image>();
        // Fifth zuanshi2 cell, holding S_zs2Button4.
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button4_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button4_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/S_zs2Button4").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg4_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (4)").gameObject.GetComponent<Image>();
        // Final zuanshi2 cell. Its writes to Title9, Image_Image, Title8 and btnbg5_Image are the
        // last ones made to these fields, so these are the values that remain after setup.
        this.detail.Title9_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<Text>();
        this.detail.Title9_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<Shadow>();
        this.detail.Title9_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5/Title (9)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_zs2Button5_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5").gameObject.GetComponent<Image>();
        this.detail.S_zs2Button5_Button = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/S_zs2Button5").gameObject.GetComponent<Button>();
        this.detail.Image_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Image").gameObject.GetComponent<Image>();
        this.detail.Title8_Text = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Text>();
        this.detail.Title8_Shadow = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<Shadow>();
        this.detail.Title8_ContentSizeFitter = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)/Title (8)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.btnbg5_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld/btnbg (5)").gameObject.GetComponent<Image>();
        // Fourth and last write to the grid, ScrollRect, Mask and goldbg Image fields. After setup
        // they refer to zuanshi2's components, and the daoju, libao and zuanshi versions can no
        // longer be reached through detail.
        this.detail.Buygrld_GridLayoutGroup = this.transform.Find("Panel/bg/zuanshi2/goldbg/Buygrld").gameObject.GetComponent<GridLayoutGroup>();
        this.detail.goldbg_Image = this.transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<Image>();
        this.detail.goldbg_ScrollRect = this.transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<ScrollRect>();
        this.detail.goldbg_Mask = this.transform.Find("Panel/bg/zuanshi2/goldbg").gameObject.GetComponent<Mask>();
        // The zuanshi2 root gets its own Image and Mask fields.
        this.detail.zuanshi2_Image = this.transform.Find("Panel/bg/zuanshi2").gameObject.GetComponent<Image>();
        this.detail.zuanshi2_Mask = this.transform.Find("Panel/bg/zuanshi2").gameObject.GetComponent<Mask>();
        // S_GameObject holds three S_TButton buttons. Each has a Title (1) child whose fields
        // overwrite the header Title1 fields assigned near the start of this method.
        this.detail.Title1_Text = this.transform.Find("Panel/bg/S_GameObject/S_TButton/Title (1)").gameObject.GetComponent<Text>();
        this.detail.Title1_Shadow = this.transform.Find("Panel/bg/S_GameObject/S_TButton/Title (1)").gameObject.GetComponent<Shadow>();
        this.detail.Title1_ContentSizeFitter = this.transform.Find("Panel/bg/S_GameObject/S_TButton/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_TButton_Image = this.transform.Find("Panel/bg/S_GameObject/S_TButton").gameObject.GetComponent<Image>();
        this.detail.S_TButton_Button = this.transform.Find("Panel/bg/S_GameObject/S_TButton").gameObject.GetComponent<Button>();
        // Second S_TButton. Title1 now points at this button's label.
        this.detail.Title1_Text = this.transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<Text>();
        this.detail.Title1_Shadow = this.transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<Shadow>();
        this.detail.Title1_ContentSizeFitter = this.transform.Find("Panel/bg/S_GameObject/S_TButton1/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_TButton1_Image = this.transform.Find("Panel/bg/S_GameObject/S_TButton1").gameObject.GetComponent<Image>();
        this.detail.S_TButton1_Button = this.transform.Find("Panel/bg/S_GameObject/S_TButton1").gameObject.GetComponent<Button>();
        // Third S_TButton. These are the final Title1 writes, so Title1 ends on S_TButton2's
        // label.
        this.detail.Title1_Text = this.transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (1)").gameObject.GetComponent<Text>();
        this.detail.Title1_Shadow = this.transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (1)").gameObject.GetComponent<Shadow>();
        this.detail.Title1_ContentSizeFitter = this.transform.Find("Panel/bg/S_GameObject/S_TButton2/Title (1)").gameObject.GetComponent<ContentSizeFitter>();
        this.detail.S_TButton2_Image = this.transform.Find("Panel/bg/S_GameObject/S_TButton2").gameObject.GetComponent<Image>();
        this.detail.S_TButton2_Button = this.transform.Find("Panel/bg/S_GameObject/S_TButton2").gameObject.GetComponent<Button>();
        // The two outermost objects are looked up last. The bg Image and Panel Image each have
        // their own field.
        this.detail.bg_Image = this.transform.Find("Panel/bg").gameObject.GetComponent<Image>();
        this.detail.Panel_Image = this.transform.Find("Panel").gameObject.GetComponent<Image>();
        // Wiring section. It must follow the lookups, because it reads each detail.*_Button field.
        // A null Button field makes .gameObject throw here, and the remaining buttons stay
        // unwired. No onClick listener is added in this method; clicks reach the handlers only
        // through the action given to each added BtnAnimationBase.
        BtnAnimationBase btnAnimationBase;
        // AddComponent always creates a new BtnAnimationBase, even where the prefab already
        // carries one, as read into S_CloseButton_BtnAnimationBase above. The same local variable
        // is reused for each button. It only ever holds the component currently being set up.
        btnAnimationBase = this.detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        // Every button in this method uses the same BtnType.STATIC value, followed by SetAction.
        // Each button gets a fresh component configured in that same order.
        btnAnimationBase.SetType(BtnType.STATIC);
        // The lambda calls the handler through this, and the handler is virtual. A subclass
        // override therefore receives the click, even though the action is created here in the
        // base class.
        btnAnimationBase.SetAction(() => { this.OnS_CloseButton(); });
        // The three libao buttons are wired to OnS_lbButton, OnS_lbButton2 and OnS_lbButton3. Each
        // lambda names its own handler, so the numbering must match when handlers are added or
        // renamed.
        btnAnimationBase = this.detail.S_lbButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_lbButton(); });
        btnAnimationBase = this.detail.S_lbButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_lbButton2(); });
        btnAnimationBase = this.detail.S_lbButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_lbButton3(); });
        // The six zuanshi grid buttons map one-to-one to OnS_btnButton through OnS_btnButton5. The
        // Button fields used here are the per-cell ones, which the shared-field overwrites above
        // do not affect.
        btnAnimationBase = this.detail.S_btnButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton(); });
        btnAnimationBase = this.detail.S_btnButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton1(); });
        btnAnimationBase = this.detail.S_btnButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton2(); });
        btnAnimationBase = this.detail.S_btnButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton3(); });
        btnAnimationBase = this.detail.S_btnButton4_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton4(); });
        btnAnimationBase = this.detail.S_btnButton5_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_btnButton5(); });
        // The six zuanshi2 buttons are wired to OnS_zs2Button through OnS_zs2Button5, in the same
        // order as their cells.
        btnAnimationBase = this.detail.S_zs2Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button(); });
        btnAnimationBase = this.detail.S_zs2Button1_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button1(); });
        btnAnimationBase = this.detail.S_zs2Button2_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button2(); });
        btnAnimationBase = this.detail.S_zs2Button3_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button3(); });
        btnAnimationBase = this.detail.S_zs2Button4_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button4(); });
        btnAnimationBase = this.detail.S_zs2Button5_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_zs2Button5(); });
        // The three S_TButton buttons go to OnS_TButton, OnS_TButton1 and OnS_TButton2. Their
        // labels share the single Title1 field, so per-button label changes have to fetch the text
        // from the button itself.
        btnAnimationBase = this.detail.S_TButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_TButton(); });
        btnAnimationBase = this.detail.S_TButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_TButton1(); });
        btnAnimationBase = this.detail.S_TButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
        btnAnimationBase.SetType(BtnType.STATIC);
        btnAnimationBase.SetAction(() => { this.OnS_TButton2(); });
    }

    /// <summary>
    /// Hook for subclasses, called once from Start after all lookups and wiring have succeeded. The
    /// base version does nothing, so overriding it without calling base loses nothing. It never
    /// runs if setup threw.
    /// </summary>
    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Runs when the close button's BtnAnimationBase invokes its action. This is the only handler
    /// with a default body, so an override that should still close the panel must call base or
    /// repeat the call.
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        // Delegates to the UI singleton with the arguments true and false. The panel itself keeps
        // no state that needs resetting before the call.
        UI.Instance.ClosePanel(true, false);
    }

    /// <summary>
    /// This handler and every one below it are empty virtual methods. Clicking the matching button
    /// does nothing until a subclass overrides it. This one receives clicks from S_lbButton.
    /// </summary>
    public virtual void OnS_lbButton()
    {
    }

    /// <summary>
    /// Receives clicks from S_lbButton2 through its BtnAnimationBase action.
    /// </summary>
    public virtual void OnS_lbButton2()
    {
    }

    /// <summary>
    /// Receives clicks from S_lbButton3.
    /// </summary>
    public virtual void OnS_lbButton3()
    {
    }

    /// <summary>
    /// Receives clicks from the first zuanshi cell's button, S_btnButton.
    /// </summary>
    public virtual void OnS_btnButton()
    {
    }

    /// <summary>
    /// Receives clicks from S_btnButton1 in zuanshi btnbg (1).
    /// </summary>
    public virtual void OnS_btnButton1()
    {
    }

    /// <summary>
    /// Receives clicks from S_btnButton2 in zuanshi btnbg (2).
    /// </summary>
    public virtual void OnS_btnButton2()
    {
    }

    /// <summary>
    /// Receives clicks from S_btnButton3 in zuanshi btnbg (3).
    /// </summary>
    public virtual void OnS_btnButton3()
    {
    }

    /// <summary>
    /// Receives clicks from S_btnButton4 in zuanshi btnbg (4).
    /// </summary>
    public virtual void OnS_btnButton4()
    {
    }

    /// <summary>
    /// Receives clicks from S_btnButton5 in zuanshi btnbg (5).
    /// </summary>
    public virtual void OnS_btnButton5()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button in zuanshi2's first cell.
    /// </summary>
    public virtual void OnS_zs2Button()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button1 in zuanshi2 btnbg (1).
    /// </summary>
    public virtual void OnS_zs2Button1()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button2 in zuanshi2 btnbg (2).
    /// </summary>
    public virtual void OnS_zs2Button2()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button3 in zuanshi2 btnbg (3).
    /// </summary>
    public virtual void OnS_zs2Button3()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button4 in zuanshi2 btnbg (4).
    /// </summary>
    public virtual void OnS_zs2Button4()
    {
    }

    /// <summary>
    /// Receives clicks from S_zs2Button5 in zuanshi2 btnbg (5).
    /// </summary>
    public virtual void OnS_zs2Button5()
    {
    }

    /// <summary>
    /// Receives clicks from S_TButton, the first button under S_GameObject.
    /// </summary>
    public virtual void OnS_TButton()
    {
    }

    /// <summary>
    /// Receives clicks from S_TButton1.
    /// </summary>
    public virtual void OnS_TButton1()
    {
    }

    /// <summary>
    /// Receives clicks from S_TButton2, whose label is the object the Title1 fields finally refer
    /// to.
    /// </summary>
    public virtual void OnS_TButton2()
    {
    }
}
