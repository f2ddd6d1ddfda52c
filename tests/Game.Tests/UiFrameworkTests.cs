// The game's UI frameworks through its real panels and windows: the UI panel stack (open, pause and
// resume, queued panels, closing after the close animation), the UIManager windows, the buttons'
// BtnAnimationBase and the shared BaseUIAnimation.
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game's real UI through Engine: each test resets the world with TestWorld.Start,
/// either directly or through Level, loads MainScene and runs frames. It then opens panels through
/// UI.Instance, clicks object paths or calls scene methods. Afterwards it checks the UI stack
/// count, which objects exist under Canvas, and game state in DataManager, UserManager and the
/// panels' static fields. Frame counts are chosen so that press and close animations finish before
/// an assertion reads their result.
/// </summary>
public class UiFrameworkTests
{
	/// <summary>
	/// Reaches LevelScene by calling SceneManager.ChangeScene directly instead of through the menu.
	/// It then clears the UI stack and runs one frame, so each test starts from an empty stack.
	/// </summary>
	static void Level()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
		Engine.RunFrames(120);
		Assert.Equal("LevelScene", Engine.CurrentScene);
		UI.Instance.ClearUI();
		Engine.RunFrames(1);
	}

	[Fact]
	public void SettingOpensFromTheMenuAndItsButtonsAnswer()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Engine.Call("MainScene", "OpenSetting");
		Engine.RunFrames(15);
		Assert.Equal(1, UI.Instance.GetUICount());
		Assert.True(SettingPanel.panel);
		Assert.Equal("Settings", Engine.FindPath("Canvas/SettingPanel(Clone)/Panel/bg/Titlebg/Setting_Set").GetComponent<UnityEngine.UI.Text>().text);

		// The switch is read before the click, so the test holds whichever value it starts from
		// and only checks that it flips.
		bool sound = Singleton<DataManager>.Instance.SoundSwitch;
		Assert.True(Engine.Click("Canvas/SettingPanel(Clone)/Panel/bg/Scrollbar_Sound/S_Sound_Button"));
		Engine.RunFrames(15);
		Assert.Equal(!sound, Singleton<DataManager>.Instance.SoundSwitch);

		Assert.True(Engine.Click("Canvas/SettingPanel(Clone)/Panel/bg/S_CloseButton"));
		Assert.Equal(1, UI.Instance.GetUICount());   // the action waits for the button's press
		Engine.RunFrames(15);
		Assert.Equal(0, UI.Instance.GetUICount());
		// The count is already zero here; one more frame runs before checking that the clone is
		// gone from Canvas.
		Engine.RunFrames(1);
		Assert.Null(Engine.FindPath("Canvas/SettingPanel(Clone)"));
	}

	[Fact]
	public void ClosingTheTopPanelResumesThePanelBelow()
	{
		Level();
		UI.Instance.OpenPanel(UIPanelType.BuySkill);
		Engine.RunFrames(5);
		UI.Instance.OpenPanel(UIPanelType.GoogleVideo);
		Engine.RunFrames(5);
		Assert.Equal(2, UI.Instance.GetUICount());

		Singleton<UserManager>.Instance.addGold(37);
		string gold = Singleton<UserManager>.Instance.getGold().ToString();
		// Gold is added while BuySkill is paused under GoogleVideo, so its text must not match
		// yet. That makes the later match come from resuming.
		Assert.NotEqual(gold, BuySkillPanel.panel.GoldTexts.text);
		Assert.True(Engine.Click("Canvas/GoogleVideoPanel(Clone)/bg/S_CloseButton"));
		Engine.RunFrames(15);
		Assert.Equal(1, UI.Instance.GetUICount());
		Assert.Equal(gold, BuySkillPanel.panel.GoldTexts.text);   // BuySkillPanel.OnResume
	}

	[Fact]
	public void QueuedPanelsOpenOneAfterAnother()
	{
		Level();
		// as MapController does: open the last, pass the rest
		UI.Instance.OpenPanel(UIPanelType.GoogleVideo, new List<UIPanelType> { UIPanelType.Exit, UIPanelType.FreeDrops });
		Engine.RunFrames(5);
		Assert.True(Engine.Click("Canvas/GoogleVideoPanel(Clone)/bg/S_CloseButton"));
		Engine.RunFrames(15);
		// The passed list is used from its end: FreeDrops opens first after GoogleVideo closes,
		// then Exit.
		Assert.True(FreeDropsPanel.panel);
		Assert.True(Engine.Click("Canvas/FreeDropsPanel(Clone)/bg/Retryt_Button"));
		Engine.RunFrames(30);
		// After FreeDrops closes, Exit takes its place, so the stack holds one panel and not two.
		Assert.Equal(1, UI.Instance.GetUICount());
		Assert.True(ExitPanel.panel);
		Assert.True(Engine.Click("Canvas/ExitPanel(Clone)/bg/Continue_Button"));
		Engine.RunFrames(15);
		Assert.Equal(0, UI.Instance.GetUICount());
	}

	[Fact]
	public void APanelClosingItselfOnResumeDoesNotCloseThePanelBelowIt()
	{
		Level();
		UI.Instance.OpenPanel(UIPanelType.SaleChina);
		UI.Instance.OpenPanel(UIPanelType.BuyOneHLibao);
		UI.Instance.OpenPanel(UIPanelType.GoogleVideo);
		Engine.RunFrames(5);
		Assert.True(Engine.Click("Canvas/GoogleVideoPanel(Clone)/bg/S_CloseButton"));
		Engine.RunFrames(15);
		// BuyOneHLibao closes itself in OnResumeBase with ClosePanel(false): SaleChina, which closes
		// itself the same way, is only resumed.
		Assert.Equal(1, UI.Instance.GetUICount());
		Assert.Null(Engine.FindPath("Canvas/BuyOneHLibaoPanel(Clone)"));
		Assert.NotNull(Engine.FindPath("Canvas/SaleChinaPanel(Clone)"));
	}

	[Fact]
	public void LoveSaleCloseRunsOnExitAfterItsCloseAnimation()
	{
		Level();
		UI.Instance.OpenPanel(UIPanelType.LoveSale);
		Engine.RunFrames(5);
		// ClosePanel(true, true) is called before clickCloseBtn is set, which OnExit reads
		Assert.True(Engine.Click("Canvas/LoveSalePanel(Clone)/S_CloseButton"));
		Engine.RunFrames(15);
		// Right after the close the stack is empty but ChangeSceneType still reads LevelScene.
		// After 60 more frames it reads GameScene, which shows OnExit ran late.
		Assert.Equal(EnumSceneType.LevelScene, Singleton<DataManager>.Instance.ChangeSceneType);
		Assert.Equal(0, UI.Instance.GetUICount());
		Engine.RunFrames(60);
		Assert.Equal(EnumSceneType.GameScene, Singleton<DataManager>.Instance.ChangeSceneType);
	}

	[Fact]
	public void TheGameHudIsOpenedAsAWindow()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
		Engine.RunFrames(120);
		Assert.True(GamePanelUI.action);
		Assert.NotNull(Engine.FindPath("Canvas/GamePanelUI(Clone)"));
	}

	[Fact]
	public void TheTopPanelGetsOnUpdate()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Singleton<LevelManager>.Instance.iLevelIndex = 1;
		DataManager.iSelectNowLv = 1;
		// Cleared so that the loop below waits for a ReadyGoPanel made in this test, not one left
		// by an earlier test.
		ReadyGoPanel.panel = null;
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
		// Polls one frame at a time for up to 300 frames and stops as soon as the panel exists.
		for (int i = 0; i < 300 && !ReadyGoPanel.panel; i++) Engine.RunFrames(1);
		Assert.True(ReadyGoPanel.panel);
		Engine.RunFrames(130);   // past the banner's 2 s countdown, before its 3 s close
		Assert.Equal(1, UI.Instance.GetUICount());
		// A press at screen point (360, 640). After the next frame the panel must be gone and
		// PassLevel.isLevelStart set.
		Engine.Mouse(360, 640, true);
		Engine.RunFrames(1);   // ReadyGoPanel.OnUpdate sees the tap
		Assert.Equal(0, UI.Instance.GetUICount());
		Assert.True(PassLevel.isLevelStart);
	}

	[Fact]
	public void ClickButtonBlocksClicksWhileThePressPlays()
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		Engine.Call("MainScene", "PlayGame");
		// Right after the call, bClick is false; it turns true only after the press has played for
		// 15 frames.
		Assert.False(DataManager.bClick);
		Engine.RunFrames(15);
		Assert.True(DataManager.bClick);
	}

	[Fact]
	public void TheMapMenuCanBeToggledAfterItsAnimation()
	{
		Level();
		Engine.Call("LevelSceneUI", "OpenBtn");
		// Opening is set at once by OpenBtn. After 40 frames ExtendObj must be active and the flag
		// cleared again.
		Assert.True(LevelSceneUI.Opening);
		Engine.RunFrames(40);
		Assert.True(Engine.FindPath("LevelSceneUI/ExtendObj").activeSelf);
		Assert.False(LevelSceneUI.Opening);   // else OpenBtn would never answer again
	}
}
