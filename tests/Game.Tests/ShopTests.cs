// Shop, offers, purchases and rewarded videos (PayManager and the shop rows), through the game's own
// code started from Host's MainScene.
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests reach purchase results in two ways: by feeding a product key straight to
/// PayManager.pay (ResultPay, onPaySuccessChinaRewardID, VideoCallBack), or by pressing shop rows
/// and panel buttons and stepping frames. StartGame stops at the menu, while StartMap reaches the
/// map as a returning player past level 30. Outcomes are read back through UserManager's getters
/// and DataManager.GetDBKey, and ToastText reads the short on-screen message that refusals and
/// failures show.
/// </summary>
public class ShopTests
{
	/// <summary>
	/// Shorthands that reread the singletons on each access, so they follow the instances that
	/// TestWorld.Start creates.
	/// </summary>
	static DataManager Data => Singleton<DataManager>.Instance;
	static UserManager User => Singleton<UserManager>.Instance;

	static void StartGame()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
	}

	/// <summary>The map (LevelScene) of a player past level 30, reached from the menu's Start.</summary>
	static void StartMap()
	{
		TestWorld.Start();
		PlayerPrefs.SetInt("DB_FirstLogin", 1);
		PlayerPrefs.SetInt("DB_FirstLogin1", 1);
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 30);
		TestWorld.ToMap();
	}

	/// <summary>
	/// FindObjectOfType returns the first live panel of that type, and the assertion makes a panel
	/// that failed to open fail the test right here.
	/// </summary>
	static T Open<T>(UIPanelType type) where T : BasePanel
	{
		UI.Instance.OpenPanel(type);
		Engine.RunFrames(30);
		T panel = Object.FindObjectOfType<T>();
		Assert.NotNull(panel);
		return panel;
	}

	/// <summary>
	/// Returns null when no toast is in the scene, so Assert.Contains on the result fails instead
	/// of throwing.
	/// </summary>
	static string ToastText()
	{
		ShortMessage msg = Object.FindObjectOfType<ShortMessage>();
		return msg == null ? null : msg.SMText.text;
	}

	[Fact]
	public void PaidCoinPackAndPackAreGrantedAndMarkedBought()
	{
		StartGame();
		int gold = User.getGold();
		int spoon = User.getSkill_spoon(false);

		// One 4.99 coin pack grants 135 gold, counts one purchase in db_BuyGold499, logs the key
		// and the payment, and starts infinite lives.
		PayManager.pay.ResultPay("CandyDay_499_01");
		Assert.Equal(gold + 135, User.getGold());
		Assert.Equal(1, Data.GetDBKey("db_BuyGold499", 0));
		Assert.Equal(1, Data.GetDBKey("PayKeyLogCandyDay_499_01", 0));
		Assert.Equal(1, Data.GetDBKey("db_PayLog", 0));
		Assert.True(User.getLoveInfinite() > 0);

		// The panda gift adds 200 gold and two spoons.
		PayManager.pay.ResultPay("CandyGoogle_PandaGift");
		Assert.Equal(gold + 135 + 200, User.getGold());
		Assert.Equal(spoon + 2, User.getSkill_spoon(false));
		Assert.Equal(1, Data.GetDBKey("DB_PandaGiftCount", 0));

		// The sixth claim of a coin pack is free once five were paid: the counter stops at 5.
		for (int i = 0; i < 6; i++)
			PayManager.pay.ResultPay("CandyDay_499_01");
		Assert.Equal(5, Data.GetDBKey("db_BuyGold499", 0));
	}

	[Fact]
	public void HostsCallRefusesThePayManagersStoreAndVideoAnswers()
	{
		StartGame();
		// A real Pay runs first, then the same answers arrive through Program.Run's call command;
		// the checks expect no gold, no pay log and no infinite lives from them.
		PayManager.pay.Pay("CandyDay_499_01");
		Engine.RunFrames(60);
		int gold = User.getGold();
		Program.Run(new System.Collections.Generic.List<string> { "call", "PayManager", "ResultPay", "CandyDay_499_01" });
		Program.Run(new System.Collections.Generic.List<string> { "call", "PayManager", "VideoCallBack", "FreeCoins" });
		Assert.Equal(gold, User.getGold());
		Assert.Equal(0, Data.GetDBKey("db_PayLog", 0));
		Assert.False(User.getLoveInfinite() > 0);
	}

	[Fact]
	public void PayAloneEndsUnpaidWithNothingGranted()
	{
		StartGame();
		int gold = User.getGold();

		// PayLoading exists two frames in and is gone by sixty, leaving only the not-completed
		// toast and no granted or logged purchase.
		PayManager.pay.Pay("CandyDay_499_01");
		Engine.RunFrames(2);
		Assert.NotNull(PayLoading.Instance);
		Engine.RunFrames(60);

		Assert.True(PayLoading.Instance == null);
		Assert.Equal(gold, User.getGold());
		Assert.Equal(0, Data.GetDBKey("PayKeyLogCandyDay_499_01", 0));
		Assert.Equal(0, Data.GetDBKey("db_PayLog", 0));
		Assert.Equal(0, Data.GetDBKey("db_BuyGold499", 0));
		Assert.Contains("not completed", ToastText());
	}

	[Fact]
	public void CoinShopOpensWithItsRowsAndShelfSellsForCoins()
	{
		StartMap();
		Engine.Call("LevelSceneUI", "OpenBuyGoldUI");
		Engine.RunFrames(30);
		BuyGoldeUI_Lgold[] packs = Object.FindObjectsOfType<BuyGoldeUI_Lgold>();
		// Six coin packs: the 1.99 row carries key CandyDay_199_01, and the 99.99 row shows 2500
		// and 2000 in its two amount labels.
		Assert.Equal(6, packs.Length);
		Assert.Contains(packs, p => p.MMoney.text == "$1.99" && p.PayKeyTextObj.text == "CandyDay_199_01");
		Assert.Contains(packs, p => p.MMoney.text == "$99.99" && p.Sremark.text == "2500" && p.GbText.text == "2000");
		ByGoogleDaoJu[] shelf = Object.FindObjectsOfType<ByGoogleDaoJu>();
		Assert.Equal(6, shelf.Length);

		// Too few coins: the confirm window refuses and tells the player.
		ByGoogleDaoJu row = shelf[0];
		// The shelf price is read from the row's label, so a non-numeric label makes int.Parse
		// throw.
		int price = int.Parse(row.MoneyText.text);
		User.delGold(User.getGold());
		row.Buy();
		Engine.RunFrames(5);
		Object.FindObjectOfType<ReadBuy>().Buy();
		Assert.Contains("Not enough coins", ToastText());
		Object.FindObjectOfType<ReadBuy>().CloseUI();
		// the toast slides down once, in one second, and stays there while it fades
		Engine.RunFrames(90);
		Assert.Equal(-450f, Object.FindObjectOfType<ShortMessage>().SM.localPosition.y);

		// A second tap before the window closes pays nothing more.
		User.addGold(2 * price + 7);
		// BuySkillIndex gives the reward id of the booster this row sells, read before buying so
		// Count can measure the +5.
		int reward = Data.BuySkillIndex, before = Count(reward);
		row.Buy();
		Engine.RunFrames(5);
		ReadBuy window = Object.FindObjectOfType<ReadBuy>();
		window.Buy();
		window.Buy();
		Engine.RunFrames(5);
		Assert.Equal(price + 7, User.getGold());
		Assert.Equal(before + 5, Count(reward));
	}

	/// <summary>
	/// Ids 1 to 5 map to the named booster getters; any other id is a play booster numbered id - 8,
	/// so 9 reads play 1.
	/// </summary>
	static int Count(int rewardId)
	{
		switch (rewardId)
		{
			case 1: return User.getSkill_spoon(false);
			case 2: return User.getSkill_xipai(false);
			case 3: return User.getSkill_brush(false);
			case 4: return User.getSkill_dropper(false);
			case 5: return User.getSkill_cream(false);
			default: return User.getSkill_play(rewardId - 8, false);
		}
	}

	[Fact]
	public void BoosterForCoinsWithTooFewCoinsLeadsToTheCoinShop()
	{
		StartMap();
		// The type has to be set before the panel opens so it offers spoons.
		Data.OpenBuySkillSwitchIconType = Put_SkillType.skill_spoon;
		BuySkillPanel panel = Open<BuySkillPanel>(UIPanelType.BuySkill);
		User.delGold(User.getGold());
		panel.OnBuyButton();
		Engine.RunFrames(30);
		Assert.NotNull(Object.FindObjectOfType<BuyGoldPanel>());

		UI.Instance.ClosePanel();
		Engine.RunFrames(5);
		User.addGold(100);
		int spoon = User.getSkill_spoon(false);
		panel.OnBuyButton();
		// 100 - 60 = 40: three spoons cost 60 coins.
		Assert.Equal(40, User.getGold());
		Assert.Equal(spoon + 3, User.getSkill_spoon(false));
	}

	/// <summary>
	/// Press, one frame, release, then 30 frames for any panel the tap opens; coordinates are
	/// screen pixels.
	/// </summary>
	static void Tap(float x, float y)
	{
		Engine.Mouse(x, y, true);
		Engine.RunFrames(1);
		Engine.Mouse(x, y, false);
		Engine.RunFrames(30);
	}

	[Fact]
	public void TheMapHudsTapsOpenTheCoinLivesAndChinaShops()
	{
		StartMap();
		UI.Instance.ClearUI();
		// The HUD's top row at y 1230: the coin counter at x 600, lives at x 120 and the China
		// coin at x 360.
		Tap(600, 1230);
		Assert.NotNull(Object.FindObjectOfType<BuyGoldPanel>());
		UI.Instance.ClearUI();
		Tap(120, 1230);
		Assert.NotNull(Object.FindObjectOfType<BuyLivesPanel>());
		UI.Instance.ClearUI();
		Tap(360, 1230);   // the China coin is hidden outside China
		Assert.Null(Object.FindObjectOfType<BuyChinaPanel>());

		// Restart keeps PlayerPrefs, and isChina is set before ToMap so the map is built with the
		// China coin showing.
		TestWorld.Restart();
		InitGame.isChina = true;
		TestWorld.ToMap();
		UI.Instance.ClearUI();
		Tap(360, 1230);
		Assert.NotNull(Object.FindObjectOfType<BuyChinaPanel>());
	}

	[Fact]
	public void ChinaPlayBoosterIsBoughtWithCnGb()
	{
		StartMap();
		InitGame.isChina = true;
		Data.OpenBuySkillSwitchIconType = Put_SkillType.play1;
		BuySkillPanel panel = Open<BuySkillPanel>(UIPanelType.BuySkill);
		// Adding the difference sets cnGb to exactly 60000 (the difference is negative if more was
		// held), and gold to 100 the same way.
		User.AddcnGb(60000 - User.GetcnGb());
		User.addGold(100 - User.getGold());
		int play = User.getSkill_play(1, false);
		panel.OnBuyButton();   // 50000 cnGb
		// 60000 - 50000 = 10000 cnGb and three play-1 boosters, while gold stays at 100.
		Assert.Equal(10000, User.GetcnGb());
		Assert.Equal(100, User.getGold());
		Assert.Equal(play + 3, User.getSkill_play(1, false));
	}

	[Fact]
	public void LivesRefillForCoins()
	{
		StartMap();
		User.delPower(3);
		// iLoveMaxAll is read before the refill: 60 coins refill the three lost lives to the
		// maximum, leaving 100 - 60 = 40.
		int max = Data.iLoveMaxAll;
		BuyLivesPanel panel = Open<BuyLivesPanel>(UIPanelType.BuyLives);
		User.addGold(100 - User.getGold());
		panel.OnRetryt_BUtton();
		Engine.RunFrames(30);
		Assert.Equal(max, User.getPower());
		Assert.Equal(40, User.getGold());
	}

	[Fact]
	public void VideoButtonEndsWithoutReward()
	{
		StartMap();
		int lives = User.getPower(), gold = User.getGold();
		GoogleVideoPanel panel = Open<GoogleVideoPanel>(UIPanelType.GoogleVideo);
		panel.OnRetryt_Button();
		Engine.RunFrames(5);
		Assert.Equal(lives, User.getPower());
		Assert.Equal(gold, User.getGold());
		// The error key is dated by Util.getInterNetTime, so the check reads it under the same
		// date the game used.
		Assert.Equal(1, Data.GetDBKey("GGVideoErrorCallBack" + Util.getInterNetTime(), 0));
		Assert.Equal(0, Data.GetDBKey("GGVideoCallBack" + Util.getInterNetTime(), 0));
		Assert.Contains("No video", ToastText());
	}

	[Fact]
	public void WatchedVideoRewardGoesToTheOpenPanel()
	{
		StartMap();
		User.delPower(2);
		int lives = User.getPower();
		Open<GoogleVideoPanel>(UIPanelType.GoogleVideo);
		// With the video panel open, the callback's reward is one life, and the day's video key is
		// set.
		PayManager.pay.VideoCallBack();
		Assert.Equal(lives + 1, User.getPower());
		Assert.Equal(1, Data.GetDBKey("GGVideoCallBack" + Util.getInterNetTime(), 0));
	}

	[Fact]
	public void ChinaPackForCoinsAndPaidChinaProducts()
	{
		StartMap();
		BuyChinaPanel panel = Open<BuyChinaPanel>(UIPanelType.BuyChina);
		// Nine rows show even before isChina is set, which is switched on only for the coin pack
		// that follows.
		Assert.Equal(9, Object.FindObjectsOfType<BuyChinaDaoju>().Length);
		InitGame.isChina = true;
		User.addGold(150 - User.getGold());
		int brush = User.getSkill_brush(false);
		// 150 - 100 = 50 coins and two brushes; the second press with 50 coins changes neither.
		panel.OnS_lbButton();   // CandyDay_LB1: 100 coins
		Assert.Equal(50, User.getGold());
		Assert.Equal(brush + 2, User.getSkill_brush(false));
		panel.OnS_lbButton();   // too few coins: nothing happens
		Assert.Equal(50, User.getGold());
		Assert.Equal(brush + 2, User.getSkill_brush(false));

		// A pending China purchase (BUFAPay) is delivered once: the 30-yuan VIP.
		Data.SaveDBKey("BUFAPay", 110);
		PayManager.pay.onPaySuccessChinaRewardID("110");
		Assert.True(Data.bvipcn);
		Assert.True(Data.GetDBKey("CnVipOverTime", 0) > Util.GetNowTime() + 29 * 24 * 3600);
		Assert.Equal(1, Data.GetDBKey("PayKeyLogCandyDay_BUYLB10", 0));
		Assert.Equal(1, Data.GetDBKey("DBbFirstBuy", 0));
		Assert.Equal(0, Data.GetDBKey("BUFAPay", 0));
	}

}
