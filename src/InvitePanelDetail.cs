/*
 * Holds serialized references for a panel built around a scrolling grid. An LLives reference and
 * its icon, text and SelectBtn fields are listed with the grid. The panel also has Continue, close
 * and SelectAll buttons. All references are assigned in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InvitePanelDetail
{
    public Image      bg_Image;
    public Image      center_Image;
    public Image      Image_Image;
    public Image      lives_img_ask_2_Image;
    public ScrollRect lives_img_ask_2_ScrollRect;
    public Mask       lives_img_ask_2_Mask;
    /// <summary>
    /// GridLayoutGroup lays out its children in equal cells, so rows added under it at runtime take
    /// their size from the grid.
    /// </summary>
    public GridLayoutGroup Livegrid_GridLayoutGroup;
    public LLives LLives_LLives;
    public Image      PeopleIcon_Image;
    public Text       Text_Text;
    public Image      SelectBtn_Image;
    public Button     SelectBtn_Button;
    public Image      lives_img_ask_3_Image;
    public Image      Titlebg_Image;
    public Text       SKILLBUYTITLE_Text;
    public Shadow     SKILLBUYTITLE_Shadow;
    public ContentSizeFitter SKILLBUYTITLE_ContentSizeFitter;
    public Image      Continue_Button_Image;
    public Button     Continue_Button_Button;
    public Text       text_Text;
    public Shadow     text_Shadow;
    public ContentSizeFitter text_ContentSizeFitter;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Text       SelectAllText_Text;
    public Image      SelectAllBtn_Image;
    public Button     SelectAllBtn_Button;
}
