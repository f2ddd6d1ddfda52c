// Start-up to the menu and the map: first-login grants, Start to level 1 or the map, the map's passed
// levels and stars, the lives timer on the map HUD, a second start of the program, the China flavour,
// the menu's language buttons.
// Each runs the game from MainScene through Host's scene builders.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenarios are assembled from small steps: Fresh resets the world and picks the flavour, Launch
/// loads the menu and lets it settle for 120 frames, Returning marks both first-login flags so a
/// start leads to the map instead of level 1, and Restart keeps PlayerPrefs for a second start.
/// Results are read from UI text through Text, from map buttons through MapButton and Stars, and
/// from PlayerPrefs. The lives-timer test sleeps on the real clock, because the game counts refill
/// times from Util.GetNowTime.
/// </summary>
public class StartupTests
{
	static void Fresh(bool china = false)
	{
		TestWorld.Start();
		InitGame.isChina = china;
	}

	static void Restart() => TestWorld.Restart();

	static void Launch()
	{
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
	}

	static void ToMap() => TestWorld.ToMap();

	static void Returning()
	{
		PlayerPrefs.SetInt("DB_FirstLogin", 1);
		PlayerPrefs.SetInt("DB_FirstLogin1", 1);
	}

	static string Text(string path) => Engine.FindPath(path).GetComponent<Text>().text;

	/// <summary>
	/// Only active buttons whose name is the level number match, and First throws if none does.
	/// </summary>
	static MapBtn MapButton(int level) =>
		UnityEngine.Object.FindObjectsOfType<MapBtn>().First(b => b.gameObject.activeInHierarchy && b.name == level.ToString());

	/// <summary>
	/// Only the first three starLv images count, each enabled one being one star.
	/// </summary>
	static int Stars(MapBtn b) => b.starLv.Take(3).Count(s => s.enabled);

	[Fact]
	public void FirstRunGrantsGoldAndBoostersAndShowsTheMenu()
	{
		Fresh();
		Launch();
		// A first run gives 25 gold and one each of boosters 1 to 5 and 9 to 11.
		Assert.Equal(25, PlayerPrefs.GetInt("db_gold", 0));
		foreach (int id in new[] { 1, 2, 3, 4, 5, 9, 10, 11 })
			Assert.Equal(1, PlayerPrefs.GetInt("DB_Skill_Count_" + id, 0));
		Assert.True(Engine.FindPath("MainScene/StartBtn").activeSelf);
		Assert.Equal("Start", Text("MainScene/Common_Start_S"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FirstStartGoesStraightToLevelOne()
	{
		Fresh();
		Launch();
		Engine.Call("MainScene", "PlayGame");
		Engine.RunFrames(15);
		// Fifteen frames in, the game is in the loading scene with GameScene as the target and
		// level 1 selected; fifteen more reach GameScene.
		Assert.Equal(SceneManager.LoadingSceneName, Engine.CurrentScene);
		Assert.Equal(EnumSceneType.GameScene, Singleton<DataManager>.Instance.ChangeSceneType);
		Assert.Equal(1, DataManager.iSelectNowLv);
		Engine.RunFrames(15);
		Assert.Equal("GameScene", Engine.CurrentScene);
		Engine.RunFrames(30);
		Assert.Equal(1, Singleton<LevelManager>.Instance.iLevelIndex);
		// Starting the level spends one life, taking the 5 of a fresh player to 4.
		Assert.Equal(4, Singleton<UserManager>.Instance.getPower());
	}

	[Fact]
	public void EachLanguageButtonShowsLevelOneInItsLanguage()
	{
		// Each tuple pairs a menu button with its language column and the level and moves labels
		// expected in that language; Fresh inside the loop resets every round.
		foreach (var (button, column, level, moves) in new[] {
			("PlayKoreanGame", "Korean", "레벨 1", "이동"), ("PlayRussianGame", "Russian", "Уровень 1", "Ходы"),
			("PlayJapaneseGame", "Japanese", "レベル 1", "手数"), ("PlayablGame", "abl", "ด่าน 1", "ตาเดิน") })
		{
			Fresh();
			Launch();
			Engine.Call("MainScene", button);
			Engine.RunFrames(300);
			Assert.Equal(1, Singleton<LevelManager>.Instance.iLevelIndex);
			Assert.Equal(level, Text("Canvas/GamePanelUI(Clone)/lvtext"));
			Assert.Equal(moves, Text("Canvas/GamePanelUI(Clone)/Game_Interface_Moves_"));
			Assert.Equal(Singleton<DataManager>.Instance.dDataLanguage["guide_lv1_1"][column], Text("Guide/GuideUI(Clone)/GuideText"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void LaterStartShowsTheMapWithGoldAndLives()
	{
		Fresh();
		Launch();
		Restart();
		ToMap();
		// The second start lands on the map with the 25 first-run gold and the full 5 lives.
		Assert.Equal("25", Text("LevelSceneUI/GoldGameParent"));
		Assert.Equal("5", Text("LevelSceneUI/LoveText"));
		Assert.Equal(25, PlayerPrefs.GetInt("db_gold", 0));
		Assert.False(Engine.FindPath("LoadingSceneUI/Loading_img").activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MapShowsPassedLevelsWithTheirStars()
	{
		Fresh();
		Returning();
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 3);
		PlayerPrefs.SetInt("DB_LevelStar_1", 3);
		PlayerPrefs.SetInt("DB_LevelStar_2", 2);
		PlayerPrefs.SetInt("DB_LevelStar_3", 1);
		ToMap();
		// With level 3 passed, levels 1 to 3 show their stars, level 4 shows its number as the
		// next one to play, and level 5 hides it.
		Assert.Equal(3, Stars(MapButton(1)));
		Assert.Equal(2, Stars(MapButton(2)));
		Assert.Equal(1, Stars(MapButton(3)));
		Assert.Equal(0, Stars(MapButton(4)));
		Assert.True(MapButton(4).levelText.gameObject.activeSelf);
		Assert.False(MapButton(5).levelText.gameObject.activeSelf);
	}

	[Fact]
	public void AMapButtonOpensItsLevelsPlayPanelUpToTheNextLevel()
	{
		Fresh();
		Returning();
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 4);
		ToMap();
		// Passed level 4 makes 5 the highest open level, so tapping 6 opens nothing while tapping
		// 3 opens its PlayPanel.
		Assert.True(Engine.Click("MapController/scroll/Content/MapBtnPar(Clone)/6"));
		Engine.RunFrames(30);
		Assert.Null(Engine.FindPath("Canvas/PlayPanel(Clone)"));
		Assert.True(Engine.Click("MapController/scroll/Content/MapBtnPar(Clone)/3"));
		Engine.RunFrames(30);
		Assert.Equal("Level 3", Text("Canvas/PlayPanel(Clone)/Level_Interface_LevelS"));
		Assert.Equal(3, DataManager.iSelectNowLv);
	}

	[Fact]
	public void AWinUnlocksTheNextLevelOnTheMap()
	{
		Fresh();
		Returning();
		Launch();
		// The 3-star result for level 1 is recorded on the menu; PlayGame then opens the map,
		// which handles the unlock, clears OpenNewLevel and selects level 2.
		Singleton<UserManager>.Instance.SetLevelStarAndScore(1, 3, 900);
		Engine.Call("MainScene", "PlayGame");
		Engine.RunFrames(240);
		Assert.False(Singleton<UserManager>.Instance.OpenNewLevel);
		Assert.Equal(3, Stars(MapButton(1)));
		Assert.Equal(2, DataManager.iSelectNowLv);
		Assert.NotNull(Engine.FindPath("Canvas/PlayPanel(Clone)"));
	}

	[Fact]
	public void AMapPastLevelTwentyLoadsAndOpensItsArrivalPanels()
	{
		Fresh(china: true);
		Returning();
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 21);
		ToMap();
		Engine.RunFrames(300);
		Assert.False(Engine.FindPath("LoadingSceneUI/Loading_img").activeSelf);
		// After 300 frames the loading image is hidden, every map chunk has loaded, and the China
		// sign-in panel has opened on arrival.
		Assert.Equal(MapController.controller.LoadMapCount, MapController.controller.mapLoadEndCount);
		Assert.NotNull(Engine.FindPath("Canvas/SignChinaPanel(Clone)"));
	}

	[Fact]
	public void LivesRefillByTheTimerAndTheHudCountsDown()
	{
		Fresh();
		Returning();
		PlayerPrefs.SetInt("DB_LoveCount", 3);
		// Three lives with the full time 1804 s away: at 1800 s per life, the next life is 4 s
		// off, so the HUD shows 00:03 or 00:04.
		PlayerPrefs.SetInt("DB_FullLoveTime", Util.GetNowTime() + 1800 + 4);
		ToMap();
		Assert.Equal(5, Singleton<DataManager>.Instance.iLoveMaxAll);
		Assert.Equal("3", Text("LevelSceneUI/LoveText"));
		Assert.Matches("^00:0[34]$", Text("LevelSceneUI/Time0"));
		// After five real seconds the fourth life has come in and the HUD counts down the last one
		// from about 29:5x.
		Thread.Sleep(5000);
		Engine.RunFrames(70);
		Assert.Equal("4", Text("LevelSceneUI/LoveText"));
		Assert.StartsWith("29:5", Text("LevelSceneUI/Time0"));
	}

	[Fact]
	public void ASecondStartKeepsTheProgress()
	{
		Fresh();
		Launch();
		Singleton<UserManager>.Instance.SetLevelStarAndScore(1, 2, 3000);
		Singleton<UserManager>.Instance.delPower(1);
		Restart();
		ToMap();
		Assert.Equal(1, Singleton<UserManager>.Instance.iNowPassLevelID);
		Assert.Equal(2, Stars(MapButton(1)));
		Assert.True(MapButton(2).levelText.gameObject.activeSelf);
		Assert.Equal("4", Text("LevelSceneUI/LoveText"));
		Assert.Equal("25", Text("LevelSceneUI/GoldGameParent"));
	}

	[Fact]
	public void ChinaTakesItsOwnLimitsAndLanguage()
	{
		Fresh(china: true);
		Launch();
		// The China first run grants 10 gold and shows the Chinese start label.
		Assert.Equal(10, PlayerPrefs.GetInt("db_gold", 0));
		Assert.Equal("开始游戏", Text("MainScene/Common_Start_S"));
		Restart();
		InitGame.isChina = true;
		ToMap();
		Assert.Equal("Simplified_Chinese", DataManager.Language);
		Assert.Equal("30", Text("LevelSceneUI/LoveText"));
		Singleton<UserManager>.Instance.delPower(1);
		Assert.Equal(25, Singleton<UserManager>.Instance.getPower());
		// The range allows up to two seconds between the call that set the time and this read.
		Assert.InRange(PlayerPrefs.GetInt("DB_FullLoveTime", 0) - Util.GetNowTime(), 5 * 300 - 2, 5 * 300);
	}

	[Fact]
	public void SpendingAndRegainingLivesMovesTheRefillTime()
	{
		Fresh();
		Launch();
		UserManager user = Singleton<UserManager>.Instance;
		int now = Util.GetNowTime();
		user.delPower(1);
		user.delPower(1);
		Assert.Equal(3, user.getPower());
		// Each missing life adds 1800 s: two lost give 3600, and one regained leaves 1800 (ranges
		// allow two seconds of drift).
		Assert.InRange(PlayerPrefs.GetInt("DB_FullLoveTime", 0) - now, 3600, 3602);
		user.RewordPower();
		Assert.Equal(4, user.getPower());
		Assert.InRange(PlayerPrefs.GetInt("DB_FullLoveTime", 0) - now, 1800, 1802);
		// addPower(3) from 4 stops at the maximum of 5, and a full count writes 0 to
		// DB_FullLoveTime; the -1 default tells that apart from a missing key.
		user.addPower(3);
		Assert.Equal(5, user.getPower());
		Assert.Equal(0, PlayerPrefs.GetInt("DB_FullLoveTime", -1));
		// With infinite lives active, delPower leaves the count at 5.
		user.AddLoveInfinite(1f);
		user.delPower(1);
		Assert.Equal(5, user.getPower());
	}

	[Fact]
	public void ReplayingALevelKeepsTheBestResultAndUnlocksOnce()
	{
		Fresh();
		Launch();
		UserManager user = Singleton<UserManager>.Instance;
		user.SetLevelStarAndScore(1, 3, 5000);
		Assert.True(user.OpenNewLevel);
		user.OpenNewLevel = false;
		// A worse replay keeps the best stars (3) and score (5000), does not unlock again, and
		// leaves the passed level at 1.
		user.SetLevelStarAndScore(1, 1, 2000);
		Assert.False(user.OpenNewLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("DB_LevelStar_1", 0));
		Assert.Equal(5000, PlayerPrefs.GetInt("DB_LevelScore_1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("DB_iNowPassLevelID", 0));
	}
}
