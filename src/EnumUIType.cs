/// <summary>
/// 窗体列表,不要随便改动顺序.
/// </summary>
public enum EnumUIType
{
	/// <summary>
	/// None is -1, so TestOne is 0 and each later window counts up by one; inserting a member
	/// shifts every value after it.
	/// </summary>
	None = -1,

	TestOne,//特殊UI,表示跳转
    TestTwo,//特殊UI,表示跳转

    /// <summary>
    /// Worked: TestOne is 0 and TestTwo is 1, so MainSceneUI is 2 and GameSceneUI is 3.
    /// </summary>
    MainSceneUI,

	GameSceneUI,
	LoadingbyIn,//入场loading
	LoadingbyOut,//出场loading

	//界面
	PlayUI,
	LoveSaleUI,
	SuperSaleUI,
	SignUI,
	SignChinaUI,
	FriendsUI,
	InviteUI,
	SendLivesUI,
	SettingUI,
	PauseUI,
	ExitUI,
	UnlookUI,
	LoadFail,
	UpdateTipUI,
	CdKeyUI,
	CdKey2UI,
	ChallengeUI,
	LoseBuyStepUI,
	LoseUI,
	BeiBaoUI,
	BuyLivesChinaUI,
	BuyChinaUI,
	SaleChinaUI,

	LotteryUI,
	BuyGoldUI,
	RateUsUI,

	FreeDropsUI,
	FreeDropsChinaUI,
	GoogleVideoUI,

	VipReward1UI,
	VipReward2UI,
	VipRewardChinaUI,

	BuyLivesUI,
	WinUI,
	GamePanelUI,

	ReadyGoUI,

	ReadBuy,
	ReadyWinUI,
	TipWinUI,
	BuySkillUI,//购买技能1 2 3

	LoadingSceneUI,   //loading进度
    LivesUI, //生命体力
    AskLivesUI,     //好友请求体力
    MessageUI,      //消息

	//专场
	BuySaleUI,
	BuyDaojuLbUI1,
	BuyDaojuLbUI2,
	FaceBookJoinUI,
	BuyGoldSaleUI,
	
	/// <summary>
	/// Appending new windows at the end keeps all earlier values unchanged.
	/// </summary>
	GoodRepuationUI,//提示好评
	BuyGoldActivityUI,//金币活动界面
}
