/*
 * Holds references to the UI components of one large panel, grouped by object prefix. Titles are
 * Text fields, each with a Shadow and a ContentSizeFitter. There are several Mask-clipped
 * sections, a scrolling grid, and numbered button series. The fields are saved by Unity's
 * serializer and assigned in the Inspector on whatever component embeds this class. No code here
 * reads them, and each stays unassigned until set there.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuyPanelDetail
{
    public Image      Panel_Image;
    public Image      bg_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public BtnAnimationBase S_CloseButton_BtnAnimationBase;
    public Image      daoju_Image;
    /// <summary>
    /// Mask clips child graphics to the shape of the Graphic on its own GameObject, so removing or
    /// disabling that Image changes what the section shows.
    /// </summary>
    public Mask       daoju_Mask;
    public Image      TopImgBg_Image;
    public Text       Title1_Text;
    public Shadow     Title1_Shadow;
    public ContentSizeFitter Title1_ContentSizeFitter;
    public Text       Title2_Text;
    public Shadow     Title2_Shadow;
    public ContentSizeFitter Title2_ContentSizeFitter;
    public Text       Title23_Text;
    public Shadow     Title23_Shadow;
    public ContentSizeFitter Title23_ContentSizeFitter;
    public Text       Title24_Text;
    public Shadow     Title24_Shadow;
    public ContentSizeFitter Title24_ContentSizeFitter;
    public Image      Image56_Image;
    public Image      goldbg_Image;
    /// <summary>
    /// ScrollRect moves a content RectTransform when dragged or scrolled, and the Mask listed with
    /// it limits what is visible to its area.
    /// </summary>
    public ScrollRect goldbg_ScrollRect;
    public Mask       goldbg_Mask;
    /// <summary>
    /// GridLayoutGroup places its children in equal cells and overrides their sizes, so items added
    /// under it at runtime are laid out by it.
    /// </summary>
    public GridLayoutGroup Buygrld_GridLayoutGroup;
    public Text       Title12_Text;
    public Shadow     Title12_Shadow;
    public ContentSizeFitter Title12_ContentSizeFitter;
    public Text       Title4_Text;
    public Shadow     Title4_Shadow;
    public ContentSizeFitter Title4_ContentSizeFitter;
    public Image      Image_Image;
    public Image      Image1_Image;
    public Text       Title5_Text;
    public Shadow     Title5_Shadow;
    public ContentSizeFitter Title5_ContentSizeFitter;
    public Text       gbtext_Text;
    public Shadow     gbtext_Shadow;
    public ContentSizeFitter gbtext_ContentSizeFitter;
    public Image      libao_Image;
    public Mask       libao_Mask;
    public Image      S_lbButton_Image;
    /// <summary>
    /// Each Button reports clicks through its onClick event. Listeners are attached outside this
    /// class, so the numbered buttons are told apart only by the field that holds them.
    /// </summary>
    public Button     S_lbButton_Button;
    public Image      S_lbButton2_Image;
    public Button     S_lbButton2_Button;
    public Image      S_lbButton3_Image;
    public Button     S_lbButton3_Button;
    public Image      zuanshi_Image;
    public Mask       zuanshi_Mask;
    public Image      btnbg_Image;
    public Text       Title6_Text;
    public Shadow     Title6_Shadow;
    public ContentSizeFitter Title6_ContentSizeFitter;
    /// <summary>
    /// S_btnButton through S_btnButton5 are separate fields rather than an array, so adding another
    /// button means adding a new field and a new Inspector assignment.
    /// </summary>
    public Image      S_btnButton_Image;
    public Button     S_btnButton_Button;
    public BtnAnimationBase S_btnButton_BtnAnimationBase;
    public Text       Title9_Text;
    public Shadow     Title9_Shadow;
    public ContentSizeFitter Title9_ContentSizeFitter;
    public Text       Title7_Text;
    public Shadow     Title7_Shadow;
    public ContentSizeFitter Title7_ContentSizeFitter;
    public Text       Title8_Text;
    public Shadow     Title8_Shadow;
    public ContentSizeFitter Title8_ContentSizeFitter;
    public Image      btnbg1_Image;
    public Image      S_btnButton1_Image;
    public Button     S_btnButton1_Button;
    public Image      btnbg2_Image;
    public Image      S_btnButton2_Image;
    public Button     S_btnButton2_Button;
    public Image      btnbg3_Image;
    public Image      S_btnButton3_Image;
    public Button     S_btnButton3_Button;
    public Image      btnbg4_Image;
    public Image      S_btnButton4_Image;
    public Button     S_btnButton4_Button;
    public Image      btnbg5_Image;
    public Image      S_btnButton5_Image;
    public Button     S_btnButton5_Button;
    public Image      zuanshi2_Image;
    public Mask       zuanshi2_Mask;
    /// <summary>
    /// The S_zs2Button series runs from the unsuffixed field to suffix 5, which makes six buttons,
    /// each with its own Image.
    /// </summary>
    public Image      S_zs2Button_Image;
    public Button     S_zs2Button_Button;
    public Image      S_zs2Button1_Image;
    public Button     S_zs2Button1_Button;
    public Image      S_zs2Button2_Image;
    public Button     S_zs2Button2_Button;
    public Image      S_zs2Button3_Image;
    public Button     S_zs2Button3_Button;
    public Image      S_zs2Button4_Image;
    public Button     S_zs2Button4_Button;
    public Image      S_zs2Button5_Image;
    public Button     S_zs2Button5_Button;
    /// <summary>
    /// The three S_TButton fields end the list. Their order affects only how they are listed in the
    /// Inspector, which follows declaration order.
    /// </summary>
    public Image      S_TButton_Image;
    public Button     S_TButton_Button;
    public Image      S_TButton1_Image;
    public Button     S_TButton1_Button;
    public Image      S_TButton2_Image;
    public Button     S_TButton2_Button;
}
