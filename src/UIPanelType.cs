/// <summary>
/// 层级枚举(按照添加顺序排列 加入蒙版管理).
/// </summary>
public enum UIPanelType
{
    /// <summary>
    /// Values follow declaration order from Play at zero, so mask layering depends on member
    /// position.
    /// </summary>
    Play,//游戏
    Play2,//游戏2
    Play3,//游戏3
    Play4,//游戏4

	Shop,
	Setting,
	SuperSale,
	BuyDaojuLb1,
	BuyDaojuLb2,
	LoveSale,
	Friends,
	Sign,
	BuyGold,
	BuyLives,
	BuySkill,
	Invite,
	FreeDrops,
	Win,

	Lose,
	LoseBuyStep,

	Pause,

	Exit,

	ReadyGo,

	CdKey,

	Lottery,

	Challenge,
	Lives,
	GoogleVideo,
	Message,
	RateUs,

	BuyOneHLibao,

	BuyCoinCarnal,

	TipWin,

	ReadyWin,

	SaleChina,
	WinChina,
	FreeDropsChina,
	SignChina,
	BuyChina,
	BeiBao,
	BuyLivesChina,
	CdKey2,
	LoseChina,
	VipRewardChina,
	Unlook,
	ReadBuy,

	/// <summary>
	/// New panels go last to keep every earlier value unchanged.
	/// </summary>
	SugerGift,
}

/// <summary>
/// UIType is POP at zero or STATIC at one.
/// </summary>
public enum UIType
{
	/// <summary>
	/// 生成.
	/// </summary>
    POP,

	/// <summary>
	/// 常驻.
	/// </summary>
    STATIC,
}
