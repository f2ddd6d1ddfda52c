// Daily features and social screens from the map: sign-in (both flavours), the lottery wheel, daily
// challenges, settings kept across a restart, the Facebook screens logged out, CD keys, the backpack and
// the exit dialog. Each runs the game from MainScene through Host's scene builders.
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a new world through Fresh, which sets both first-login flags (as
/// StartupTests.Returning does) so the map is reached without the first-run route to level 1, and
/// picks the China flavour before any scene loads. It then opens a panel by calling a LevelSceneUI
/// method or UI.Instance.OpenPanel, steps the engine with RunFrames, and checks PlayerPrefs keys.
/// Daily limits live in keys that end in Today's date, so the tests run against the real clock.
/// Restart keeps PlayerPrefs, which is how the once-a-day rules are checked across a new start of
/// the program.
/// </summary>
public class DailySocialTests
{
	/// <summary>
	/// Computed on every access from the local clock, in the same yyyyMMdd form the game appends to
	/// its per-day keys such as DB_GGQianDaoBooL, DB_iNowZhuan and DB_iDaySendLives.
	/// </summary>
	static string Today => DateTime.Now.ToString("yyyyMMdd");

	/// <summary>
	/// isChina is set after TestWorld.Start and before any scene loads, so the flavour is already
	/// in place when ToMap builds the map.
	/// </summary>
	static void Fresh(bool china = false)
	{
		TestWorld.Start();
		InitGame.isChina = china;
		PlayerPrefs.SetInt("DB_FirstLogin", 1);
		PlayerPrefs.SetInt("DB_FirstLogin1", 1);
	}

	static void Restart() => TestWorld.Restart();

	static void ToMap() => TestWorld.ToMap();

	/// <summary>
	/// FindPath returns null for a missing object, so a wrong path fails here with a null reference
	/// rather than an assertion.
	/// </summary>
	static string Text(string path) => Engine.FindPath(path).GetComponent<Text>().text;

	/// <summary>
	/// Reads the stored value directly, with 0 when the key is absent.
	/// </summary>
	static int Gold => PlayerPrefs.GetInt("db_gold", 0);

	[Fact]
	public void SignInGivesTodaysRewardOnceAndRestartsAfterAMissedDay()
	{
		Fresh();
		PlayerPrefs.SetInt("db_gold", 100);
		PlayerPrefs.SetInt("DB_GGQianDaoCount", 3);
		// Before the claim: a streak of 3 and a sign-in flag dated two days ago, with no flag for
		// yesterday.
		PlayerPrefs.SetInt("DB_GGQianDaoBooL" + DateTime.Now.AddDays(-2).ToString("yyyyMMdd"), 1);
		ToMap();
		Engine.Call("LevelSceneUI", "OpenSignBtnUI");
		Engine.RunFrames(30);
		// The day-1 button shows 20 gold before anything is claimed, matching the 100 + 20 = 120
		// checked after the claim.
		Assert.Equal("x20", Text("Canvas/SignPanel(Clone)/SignObl/N_btn1/num"));
		Assert.True(Engine.Click("Canvas/SignPanel(Clone)/Continue_Button"));
		Engine.RunFrames(30);
		// yesterday was missed: the row starts again at day 1 (20 gold), not day 4
		Assert.Equal(120, Gold);
		Assert.Equal(1, PlayerPrefs.GetInt("DB_GGQianDaoCount", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("DB_GGQianDaoBooL" + Today, 0));
		Engine.RunFrames(240);

		// a second sign-in the same day, after a restart of the program, gives nothing: the day's flag is in the PlayerPrefs file
		Restart();
		ToMap();
		Engine.Call("LevelSceneUI", "OpenSignBtnUI");
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/SignPanel(Clone)/Continue_Button"));
		Engine.RunFrames(30);
		Assert.Equal(120, Gold);
	}

	[Fact]
	public void ChinaSignInGivesCoinsAndALifeItemThatTheBackpackUses()
	{
		Fresh(china: true);
		// Two spoons give the backpack a slot with IconID 1; without it the First call below
		// throws instead of failing an assertion.
		PlayerPrefs.SetInt("DB_Skill_Count_1", 2);
		ToMap();
		Engine.Call("LevelSceneUI", "ClickOpenSignChina");
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/SignChinaPanel(Clone)/Panel/Continue"));
		Engine.RunFrames(60);
		// One China sign-in pays 2000 into DB_CNGBCount and one Love1 item, which the backpack
		// part of this test then spends.
		Assert.Equal(2000, PlayerPrefs.GetInt("DB_CNGBCount", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("DB_Love1Count", 0));
		Engine.RunFrames(300);

		Engine.Call("LevelSceneUI", "OpenMessageUI");
		Engine.RunFrames(30);
		// FindObjectsOfType returns every beibaoScript in the scene, so the name prefix keeps only
		// the backpack's slots.
		beibaoScript[] slots = UnityEngine.Object.FindObjectsOfType<beibaoScript>().Where(s => s.name.StartsWith("BeiBaoSlot")).ToArray();
		beibaoScript spoon = slots.First(s => s.IconID == 1);
		beibaoScript life = slots.First(s => s.IconID == 12);
		// a booster is only described, it has no use button
		spoon.ClickRemark();
		Assert.False(BeiBaoPanel.panel.useBtn.activeSelf);
		Assert.Equal("勺子", BeiBaoPanel.panel.RemarkName.text);
		// The spoon's remark is still showing when the life item is tapped next.
		Engine.RunFrames(40);
		life.ClickRemark();
		Assert.Equal("体力+1", BeiBaoPanel.panel.RemarkName.text);
		// tapped while the spoon's remark still shows, the life item still gets its use button
		Assert.True(BeiBaoPanel.panel.useBtn.activeSelf);
		// Baseline taken just before use: UseLove should move the single Love1 item into one extra
		// life, so Love1 goes 1 to 0 and DB_LoveCount rises by exactly 1.
		int lives = PlayerPrefs.GetInt("DB_LoveCount", 0);
		BeiBaoPanel.panel.UseLove();
		Assert.Equal(0, PlayerPrefs.GetInt("DB_Love1Count", 0));
		Assert.Equal(lives + 1, PlayerPrefs.GetInt("DB_LoveCount", 0));
	}

	[Fact]
	public void TheBackpackWindowDescribesAndUsesItsOwnRows()
	{
		// This test goes through the separate BeiBaoUI window, reached by ClickOpenBeibaoUI,
		// rather than the BeiBaoPanel used by the China sign-in test.
		Fresh(china: true);
		PlayerPrefs.SetInt("DB_Love1Count", 1);
		ToMap();
		Engine.Call("LevelSceneUI", "ClickOpenBeibaoUI");
		Engine.RunFrames(30);
		// GetComponentsInChildren(false) skips inactive rows, so only slots the window actually
		// shows are searched for IconID 12.
		beibaoScript life = BeiBaoUI.action.gameObject.GetComponentsInChildren<beibaoScript>(false).First(s => s.IconID == 12);
		life.ClickRemark();
		Assert.Equal("体力+1", BeiBaoUI.action.RemarkName.text);
		Assert.True(BeiBaoUI.action.useBtn.activeSelf);
		int lives = PlayerPrefs.GetInt("DB_LoveCount", 0);
		BeiBaoUI.action.UseLove();
		Assert.Equal(0, PlayerPrefs.GetInt("DB_Love1Count", 0));
		Assert.Equal(lives + 1, PlayerPrefs.GetInt("DB_LoveCount", 0));
	}

	[Fact]
	public void LotteryGivesOneWeightedPrizeADayAndTheVideoSpinIsUnavailable()
	{
		Fresh();
		ToMap();
		// The prize is drawn by weight, so the check does not target one kind: it sums booster
		// counts 1 to 11, gold and lives before and after the spin.
		int before = Enumerable.Range(1, 11).Sum(i => PlayerPrefs.GetInt("DB_Skill_Count_" + i, 0)) + Gold + PlayerPrefs.GetInt("DB_LoveCount", 0);
		Engine.Call("LevelSceneUI", "OpenLotteryUI");
		Engine.RunFrames(10);
		Assert.True(Engine.Click("Canvas/LotteryPanel(Clone)/bg/AdFree_Button"));
		Engine.RunFrames(60);
		Assert.True(Engine.Click("Canvas/LotteryPanel(Clone)/bg/Stop_Button"));
		Engine.RunFrames(600);
		Assert.Null(Engine.FindPath("Canvas/LotteryPanel(Clone)"));
		// This per-day counter records that today's free spin was used, and the map's lottery
		// button is expected to hide after it.
		Assert.Equal(1, PlayerPrefs.GetInt("DB_iNowZhuan" + Today, 0));
		int after = Enumerable.Range(1, 11).Sum(i => PlayerPrefs.GetInt("DB_Skill_Count_" + i, 0)) + Gold + PlayerPrefs.GetInt("DB_LoveCount", 0);
		// The infinite-lives prize changes none of the summed counts, so that prize is accepted
		// through DB_LoveInfiniteTime instead.
		Assert.True(after > before || PlayerPrefs.GetInt("DB_LoveInfiniteTime", 0) > 0);
		Assert.False(Engine.FindPath("LevelSceneUI/LotterUIBtn").activeSelf);

		// the next spin needs a video: none comes, and even a spin started today turns nothing
		Engine.Call("LevelSceneUI", "OpenLotteryUI");
		Engine.RunFrames(10);
		Assert.True(Engine.Click("Canvas/LotteryPanel(Clone)/bg/Ad_Button"));
		Engine.RunFrames(60);
		// No video callback arrives, so the Stop button never appears for the second spin.
		Assert.False(LotteryPanel.panel.Stop_Button.activeSelf);
		// Calling ActivateTheLuckyDraw directly bypasses the missing button; it still refuses and
		// shows the come-back-tomorrow text, while the Ad button press was counted once for today.
		LotteryPanel.panel.ActivateTheLuckyDraw();
		Assert.Equal("Gain another chance to spin in tomorrow", LotteryPanel.panel.TimeUI.text);
		Assert.Equal(1, PlayerPrefs.GetInt("DB_ZhuanpanClickCount" + Today, 0));
	}

	[Fact]
	public void ChallengeClaimsWhenDoneAndRerollsForTenGoldOnceADay()
	{
		Fresh();
		// Passed level 25 is the progress at which ToMap hands out challenge 1 as the first row.
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 25);
		// 15 gold is chosen so that 15 - 10 = 5 is below the reroll price, then 5 + 10 = 15 pays
		// one reroll and leaves 5.
		PlayerPrefs.SetInt("db_gold", 15);
		ToMap();
		Assert.Equal(1, PlayerPrefs.GetInt("DB_ChallengeID1", 0));
		Engine.Call("LevelSceneUI", "OpenChallenge");
		Engine.RunFrames(10);
		string row = "Canvas/ChallengePanel(Clone)/ChallengeFather/ChallengeObj(Clone)";
		// Challenge 1 asks for 30 clears of killhong and starts at zero.
		Assert.Equal("0 / 30", Text(row + "/imglineText"));
		// claiming an unfinished task does nothing
		Engine.Call(row, "Btn1");
		Assert.Equal(1, PlayerPrefs.GetInt("DB_ChallengeID1", 0));
		Assert.Equal(15, Gold);

		// with too few coins the reroll opens the coin shop instead
		Singleton<UserManager>.Instance.delGold(10);
		Engine.Call(row, "Btn2");
		Engine.RunFrames(10);
		Assert.Equal(1, PlayerPrefs.GetInt("DB_ChallengeID1", 0));
		Assert.NotNull(Engine.FindPath("Canvas/BuyGoldPanel(Clone)"));
		UI.Instance.ClosePanel();
		Engine.RunFrames(10);
		Singleton<UserManager>.Instance.addGold(10);

		// the reroll costs 10 gold and draws another kind of task
		Engine.Call(row, "Btn2");
		Assert.Equal(5, Gold);
		int id = PlayerPrefs.GetInt("DB_ChallengeID1", 0);
		Assert.NotEqual(1, id);
		Assert.NotEqual("killhong", Singleton<DataManager>.Instance.dDataChallenge[id.ToString()]["titlekey"]);
		// A second reroll on the same day is refused, leaving the same challenge in row 1.
		Engine.Call(row, "Btn2");
		Assert.Equal(id, PlayerPrefs.GetInt("DB_ChallengeID1", 0));

		// progress from play (GameLogic counts kills through SetChallenge), then the claim
		string key = Singleton<DataManager>.Instance.dDataChallenge[id.ToString()]["titlekey"];
		// 500 is far above any target, so the drawn task is complete whatever kind it is; the
		// panel is reopened so the row reads the new progress.
		Singleton<DataManager>.Instance.SetChallenge(key, 500);
		UI.Instance.ClosePanel();
		Engine.RunFrames(10);
		Engine.Call("LevelSceneUI", "OpenChallenge");
		Engine.RunFrames(10);
		// with today's pick not yet made the claim refills the row, and pays the claimed task's reward
		PlayerPrefs.SetInt("DB_OpenToDayUI" + Today, 0);
		// reward1 and reward2 are parallel pipe-separated lists: reward ids and their counts,
		// matched by position.
		string[] rewardIds = Singleton<DataManager>.Instance.dDataChallenge[id.ToString()]["reward1"].Split('|');
		string[] rewardCounts = Singleton<DataManager>.Instance.dDataChallenge[id.ToString()]["reward2"].Split('|');
		// Indices 0 to 11 are captured so any reward id up to 11 can index this array directly.
		int[] skillsBefore = Enumerable.Range(0, 12).Select(i => PlayerPrefs.GetInt("DB_Skill_Count_" + i, 0)).ToArray();
		Engine.Call(row, "Btn1");
		Engine.RunFrames(10);
		for (int i = 0; i < rewardIds.Length; i++)
		{
			int rewardId = int.Parse(rewardIds[i]), count = int.Parse(rewardCounts[i]);
			// Reward id 6 is paid as gold on top of the 5 left after the reroll, id 8 as infinite
			// lives, and any other id as that booster count.
			if (rewardId == 6) Assert.Equal(5 + count, Gold);
			else if (rewardId == 8) Assert.True(PlayerPrefs.GetInt("DB_LoveInfiniteTime", 0) > 0);
			else Assert.Equal(skillsBefore[rewardId] + count, PlayerPrefs.GetInt("DB_Skill_Count_" + rewardId, 0));
		}
		int next = PlayerPrefs.GetInt("DB_ChallengeID1", 0);
		// The claim replaces the row's challenge with a different one.
		Assert.True(next > 0 && next != id);
	}

	[Fact]
	public void TheSecondAndThirdChallengeRowsAreReachedByTheirIndex()
	{
		Fresh();
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 25);
		PlayerPrefs.SetInt("DB_ChallengeOpen", 1);
		PlayerPrefs.SetInt("DB_ChallengeID1", 1);
		PlayerPrefs.SetInt("DB_ChallengeID2", 2);
		PlayerPrefs.SetInt("DB_ChallengeID3", 3);
		// Progress keys take the form challenge id + "Challenge" + titlekey, so these mark
		// challenges 2 and 3 as reaching 30.
		PlayerPrefs.SetInt("2Challengekillhuang", 30);   // both done
		PlayerPrefs.SetInt("3Challengekilllv", 30);
		ToMap();
		Engine.Call("LevelSceneUI", "OpenChallenge");
		Engine.RunFrames(10);
		string rows = "Canvas/ChallengePanel(Clone)/ChallengeFather/ChallengeObj(Clone)";
		// Engine.Dump gives one line per object with its text, and repeated names carry a #n
		// suffix, so this targets the third row's progress label.
		Assert.Contains("\n" + rows + "#3/imglineText \"30 / 30\"\n", Engine.Dump("Canvas"));
		// An empty string from Engine.Call is what the test takes as the call having reached Btn1
		// on that row.
		Assert.Equal("", Engine.Call(rows + "#2", "Btn1"));
		int gold = Gold;
		Assert.True(gold > 0);
		Assert.Equal("", Engine.Call(rows + "#3", "Btn1"));
		Assert.True(Gold > gold);
		// Only the claimed rows change: row 1 keeps challenge 1, row 2 gets a new challenge, and
		// row 3's progress resets to 0. The default of -1 tells a reset apart from a missing key.
		Assert.Equal(1, PlayerPrefs.GetInt("DB_ChallengeID1", 0));
		Assert.NotEqual(2, PlayerPrefs.GetInt("DB_ChallengeID2", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("3Challengekilllv", -1));
	}

	[Fact]
	public void ProgressBeyondAFullChallengeGoesToTheNextOfTheSameKind()
	{
		Fresh();
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 25);
		PlayerPrefs.SetInt("DB_ChallengeOpen", 1);
		PlayerPrefs.SetInt("DB_ChallengeID1", 1);    // clear 30 red, done
		PlayerPrefs.SetInt("DB_ChallengeID2", 10);   // clear 60 red
		// Challenge 1 (killhong) is already at its target of 30.
		PlayerPrefs.SetInt("1Challengekillhong", 30);
		ToMap();
		// One more killhong clear leaves the full challenge at 30 and starts the next killhong
		// challenge, id 10, at 1.
		Singleton<DataManager>.Instance.SetChallenge("killhong", 1);
		Assert.Equal(30, PlayerPrefs.GetInt("1Challengekillhong", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("10Challengekillhong", 0));
	}

	[Fact]
	public void MusicAndSoundOffAreKeptAcrossARestart()
	{
		Fresh();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		Engine.Call("MainScene", "OpenSetting");
		Engine.RunFrames(30);
		// The music button's name is spelled S_Muisc_Button in the scene, and the path must match
		// it.
		Assert.True(Engine.Click("Canvas/SettingPanel(Clone)/Panel/bg/Scrollbar_Music/S_Muisc_Button"));
		Engine.RunFrames(5);
		Assert.True(Engine.Click("Canvas/SettingPanel(Clone)/Panel/bg/Scrollbar_Sound/S_Sound_Button"));
		Engine.RunFrames(60);
		// In these keys 1 means switched off, which DataManager reports as false after the
		// restart.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicSwitch", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundSwitch", 0));
		Restart();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Assert.False(Singleton<DataManager>.Instance.MusicSwitch);
		Assert.False(Singleton<DataManager>.Instance.SoundSwitch);
		Assert.True(Engine.FindPath("MusicController/audiosource").GetComponent<AudioSource>().mute);
		Assert.True(SoundController.Sound.audiosource.mute);

		// while off a sound plays nothing; turned back on in the settings, it plays again
		SoundController.Sound.playNow("button");
		// clip may still be null when nothing has played, hence the null-conditional.
		Assert.NotEqual("button", SoundController.Sound.audiosource.clip?.name);
		Engine.Call("MainScene", "OpenSetting");
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/SettingPanel(Clone)/Panel/bg/Scrollbar_Sound/S_Sound_Button"));
		Engine.RunFrames(30);
		// Tapping the sound button again writes 0, meaning on, and the next playNow loads the
		// clip.
		Assert.Equal(0, PlayerPrefs.GetInt("SoundSwitch", 1));
		SoundController.Sound.playNow("button");
		Assert.Equal("button", SoundController.Sound.audiosource.clip.name);
	}

	[Fact]
	public void FacebookScreensOpenLoggedOutAndLoginFails()
	{
		Fresh();
		ToMap();
		// logged out, the inbox shows the login prompt instead of a count; a failed login leaves it there
		Engine.Call("LevelSceneUI", "OpenMessageUI");
		Engine.RunFrames(10);
		// Logged out, the message count text is disabled and the NoFaceBookLogin prompt stays
		// active after a login attempt.
		Assert.False(MessagePanel.panel.MessAgeText.enabled);
		Assert.True(Engine.Click("Canvas/MessagePanel(Clone)/bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button"));
		Engine.RunFrames(10);
		Assert.True(Engine.FindPath("Canvas/MessagePanel(Clone)/bg/messages_img_1/NoFaceBookLogin").activeSelf);
		// lives to send: the request fails, so the day's send is not counted
		UI.Instance.OpenPanel(UIPanelType.Lives);
		Engine.RunFrames(10);
		Assert.True(Engine.Click("Canvas/LivesPanel(Clone)/bg/Live_Button"));
		Engine.RunFrames(60);
		Assert.Equal(0, PlayerPrefs.GetInt("DB_iDaySendLives" + Today, 0));
	}

	[Fact]
	public void CdKeysRunNoCheatHere()
	{
		Fresh();
		PlayerPrefs.SetInt("db_gold", 25);
		ToMap();
		// the cheat codes run only when the code switch on the network answers "open"
		UI.Instance.OpenPanel(UIPanelType.CdKey2);
		Engine.RunFrames(10);
		// The typed code reaches the panel's CdKeyText but, with no open answer from the network
		// switch, nothing runs: the scene stays the map, level 1 has no stars and the 25 gold is
		// untouched.
		Assert.True(Engine.Type("Canvas/CdKey2Panel(Clone)/Panel/bg/InputField", "open 100"));
		Assert.Equal("open 100", CdKey2Panel.panel.CdKeyText.text);
		Assert.True(Engine.Click("Canvas/CdKey2Panel(Clone)/Panel/bg/Image/S_CdKeyButton"));
		Engine.RunFrames(60);
		Assert.Equal("LevelScene", Engine.CurrentScene);
		Assert.Equal(0, PlayerPrefs.GetInt("DB_LevelStar_1", 0));
		Assert.Equal(25, Gold);
	}

	[Fact]
	public void ExitFromTheMapGoesBackToTheMenu()
	{
		Fresh();
		ToMap();
		UI.Instance.OpenPanel(UIPanelType.Exit);
		Engine.RunFrames(10);
		// consumeText shows -1, the same value the pause-menu exit shows inside a level.
		Assert.Equal("-1", ExitPanel.panel.consumeText.text);
		ExitPanel.panel.OnContinue_Button();
		Engine.RunFrames(10);
		Assert.Equal("LevelScene", Engine.CurrentScene);
		UI.Instance.OpenPanel(UIPanelType.Exit);
		Engine.RunFrames(10);
		// Sure leaves the map for the menu; 120 frames cover the scene change.
		ExitPanel.panel.OnSure_Button();
		Engine.RunFrames(120);
		Assert.Equal("MainScene", Engine.CurrentScene);
	}

	[Fact]
	public void PauseRetryLeavesTheLevelAndReopensItsPlayPanel()
	{
		// No Fresh here, so this is a first run: PlayGame goes straight to level 1, and 400 frames
		// cover loading into GameScene.
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		Engine.Call("MainScene", "PlayGame");
		Engine.RunFrames(400);
		Assert.Equal("GameScene", Engine.CurrentScene);
		Engine.Call("Canvas/GamePanelUI(Clone)", "Pause");
		Engine.RunFrames(30);
		// After Pause only the pause panel is open.
		Assert.Equal(1, UI.Instance.GetUICount());
		// quitting asks first, and Continue stays in the level
		Assert.True(Engine.Click("Canvas/PausePanel(Clone)/Quit"));
		Engine.RunFrames(30);
		Assert.Equal("-1", Text("Canvas/ExitPanel(Clone)/consumeText"));
		Assert.True(Engine.Click("Canvas/ExitPanel(Clone)/bg/Continue_Button"));
		Engine.RunFrames(30);
		Assert.Equal("GameScene", Engine.CurrentScene);
		// Reset also goes through the ExitPanel, and Sure there leaves the level for the map with
		// that level's PlayPanel opened again.
		Assert.True(Engine.Click("Canvas/PausePanel(Clone)/Reset"));
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/ExitPanel(Clone)/bg/Sure_Button"));
		Engine.RunFrames(200);
		Assert.Equal("LevelScene", Engine.CurrentScene);
		Assert.NotNull(Engine.FindPath("Canvas/PlayPanel(Clone)"));
	}

	[Fact]
	public void ChinaVipCoinsOnceADayAndTheNewcomerGiftOnlyAfterADay()
	{
		Fresh(china: true);
		// Starting from 10 gold, one VIP claim pays 15 (to 25), and the day's flag blocks a second
		// claim.
		PlayerPrefs.SetInt("db_gold", 10);
		ToMap();
		UI.Instance.OpenPanel(UIPanelType.VipRewardChina);
		Engine.RunFrames(10);
		Assert.True(Engine.Click("Canvas/VipRewardChinaPanel(Clone)/Panel/bg/RetrytBtn"));
		Engine.RunFrames(60);
		Assert.Equal(25, Gold);
		Assert.Equal(1, PlayerPrefs.GetInt("DB_RewardChinaVIP_" + Today, 0));
		UI.Instance.OpenPanel(UIPanelType.VipRewardChina);
		Engine.RunFrames(10);
		Assert.True(Engine.Click("Canvas/VipRewardChinaPanel(Clone)/Panel/bg/RetrytBtn"));
		Engine.RunFrames(120);
		Assert.Equal(25, Gold);

		// the 24-hour gift: not before a day has passed since the first login, then once
		Assert.True(Engine.FindPath("LevelSceneUI/H24Btn").activeSelf);
		Engine.Call("LevelSceneUI", "OpenReward24");
		Engine.RunFrames(30);
		// Within a day of the first login the pay button is not clickable, so Click returns false
		// and nothing is bought.
		Assert.False(Engine.Click("Canvas/SaleChinaPanel(Clone)/Panel/pay"));
		Assert.Equal(0, PlayerPrefs.GetInt("CandyDay_BUYLB11", 0));
		Assert.Equal(25, Gold);
		// Moving the first-login time back by 24 hours and one second, in Util.GetNowTime seconds,
		// puts the gift in reach.
		PlayerPrefs.SetInt("DB_FirstLoginGetNowTime", Util.GetNowTime() - 24 * 3600 - 1);
		UI.Instance.ClosePanel();
		Engine.Call("LevelSceneUI", "OpenReward24");
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/SaleChinaPanel(Clone)/Panel/pay"));
		Engine.RunFrames(60);
		Assert.Equal(1, PlayerPrefs.GetInt("CandyDay_BUYLB11", 0));
		// The gift adds 20 gold (25 to 45) and two Love5 items, marks CandyDay_BUYLB11 as bought
		// and hides the map button.
		Assert.Equal(45, Gold);
		Assert.Equal(2, PlayerPrefs.GetInt("DB_Love5Count", 0));
		Assert.False(Engine.FindPath("LevelSceneUI/H24Btn").activeSelf);
	}

	[Fact]
	public void ChinaFreeBoostersOnlyInTheirHalfHours()
	{
		Fresh(china: true);
		ToMap();
		TimeSpan now = DateTime.Now.TimeOfDay;
		// Strict comparisons, so exactly 12:00:00 or 20:00:00 counts as outside the window; the
		// button's visibility must match this.
		bool noon = now > new TimeSpan(12, 0, 0) && now < new TimeSpan(12, 30, 0);
		bool evening = now > new TimeSpan(20, 0, 0) && now < new TimeSpan(20, 30, 0);
		Assert.Equal(noon || evening, Engine.FindPath("LevelSceneUI/dingshijiangliBtn").activeSelf);
		// Sums booster counts 9 to 13 and Love5 items, whichever of them a claim pays out.
		int before = Enumerable.Range(9, 5).Sum(i => PlayerPrefs.GetInt("DB_Skill_Count_" + i, 0)) + PlayerPrefs.GetInt("DB_Love5Count", 0);
		for (int n = 0; n < 2; n++)
		{
			Engine.Call("LevelSceneUI", "OpenDingshijiangliChina");
			Engine.RunFrames(10);
			Assert.True(Engine.Click("Canvas/FreeDropsChinaPanel(Clone)/Panel/bg/RetrytBtn"));
			Engine.RunFrames(60);
		}
		int after = Enumerable.Range(9, 5).Sum(i => PlayerPrefs.GetInt("DB_Skill_Count_" + i, 0)) + PlayerPrefs.GetInt("DB_Love5Count", 0);
		// one claim per half hour (the second is refused), none outside them
		Assert.Equal(noon ? 2 : evening ? 1 : 0, after - before);
		// After two claims the button is hidden even inside a window.
		Assert.False(Engine.FindPath("LevelSceneUI/dingshijiangliBtn").activeSelf);
	}
}
