// Shop, offers, purchases and rewarded videos (PayManager and the shop rows), through the game's own
// code started from Host's MainScene.
using StandIn;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static DataManager Data => Singleton<DataManager>.Instance;
	static UserManager User => Singleton<UserManager>.Instance;

	static void StartGame()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
	}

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

		PayManager.pay.ResultPay("CandyDay_499_01");
		Assert.Equal(gold + 135, User.getGold());
		Assert.Equal(1, Data.GetDBKey("db_BuyGold499", 0));
		Assert.Equal(1, Data.GetDBKey("PayKeyLogCandyDay_499_01", 0));
		Assert.Equal(1, Data.GetDBKey("db_PayLog", 0));
		Assert.True(User.getLoveInfinite() > 0);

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
	public void PayAloneEndsUnpaidWithNothingGranted()
	{
		StartGame();
		int gold = User.getGold();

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
}
