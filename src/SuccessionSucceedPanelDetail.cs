/*
 * Serializable group of UI references for a result screen. It holds a chest button with a claim
 * countdown and claim button, a win-streak view with three staged rewards, an all-won view with
 * three candy icons, a progress slider, and grids for awarded items and props.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SuccessionSucceedPanelDetail {

	public Image Image_Image;//结算界面
	public Image S_BtnBox_Image;
	public Button S_BtnBox_Button;//点击宝箱

	public Image Background_Image;
	public Image CountDownTime_Image;
	public Text CountDown_Text;//领取倒计时

	public Image S_BtnContine_Image;
	public Button S_BtnContine_Button;//领取
	public Text Contine_Text;//领取文本
	public Shadow Contine_Shadow;

	public Image Continuous_Image;//连胜界面
	public Text ContinuousInfo_Text;//成就信息
	public Text ContinueText_Text;//隔关连胜

	/// <summary>
	/// The three stage groups share one layout: background, icon, count text and its shadow.
	/// </summary>
	public Image ContinuousProp1_Image;//连胜第一阶段奖励
	public Image ContinuousProp1Icon_Image;
	public Text ContinuousProp1Count_Text;//第一阶段数量
	public Shadow ContinuousProp1Count_Shadow;//第一阶段阴影

	public Image ContinuousProp2_Image;//连胜第二阶段奖励
	public Image ContinuousProp2Icon_Image;
	public Text ContinuousProp2Count_Text;//第二阶段数量
	public Shadow ContinuousProp2Count_Shadow;//第二阶段阴影

	public Image ContinuousProp3_Image;//连胜第三阶段奖励
	public Image ContinuousProp3Icon_Image;
	public Text ContinuousProp3Count_Text;//第三阶段数量
	public Shadow ContinuousProp3Count_Shadow;//第三阶段阴影

	public Image ContinuousSuccess_Image;//全部胜利界面
	public Text ContinuousSuccessInfo_Text;//全部胜利文本

	/// <summary>
	/// The three candy groups each pair a background image with an icon image.
	/// </summary>
	public Image TangGuo1_Image;//全部胜利连胜糖果背景1
	public Image TangGuo1Icon_Image;

	public Image TangGuo2_Image;//全部胜利连胜糖果背景2
	public Image TangGuo2Icon_Image;

	public Image TangGuo3_Image;//全部胜利连胜糖果背景3
	public Image TangGuo3Icon_Image;

	/// <summary>
	/// The slider's parts follow it: background, fill and handle images.
	/// </summary>
	public Slider Progress_Slider;//进度条
	public Image ProgressBack_Image;
	public Image Fill_Image;
	public Image Handle_Image;

	public Image Back_Image;//进度条背景

	public GridLayoutGroup Award_GridLayoutGroup;//获得奖励
	public Image AwardItem_Image;//获得奖励item

	/// <summary>
	/// Each prop entry in this grid combines background, icon, added-item icon, and count text with
	/// shadow.
	/// </summary>
	public GridLayoutGroup Props_GridLayoutGroup;//道具排版
	public Image PropItem_Image;//道具
	public Image PropAddIcon_Image;//获取的道具图标
	public Image PropIcon_Image;//道具背景

	public Text PropCount_Text;//道具数量
	public Shadow PropCount_Shadow;//道具数量阴影

}
