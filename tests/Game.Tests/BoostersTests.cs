// In-level boosters, pre-level boosters, targets flying to their animals and bosses, and the
// end of a level (the China win's coins, buy-moves, lose), played in GameScene as Host builds it.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Booster and end-of-level tests. Each starts from a fresh world with levels up to 20 passed,
/// waits for an idle board, then triggers boosters or targets through GamePanelUI, PassLevel and
/// UserManager and checks the counts those keep.
/// </summary>
public class BoostersTests
{
	// A player who has passed 20 levels (every booster slot unlocked) and owns the start-up gifts,
	// in a level that has started: banner closed, animals in, pre-level lock over, board still.
	static void StartLevel(int level, Action beforeScene = null)
	{
		TestWorld.Start();
		// Levels up to 20 count as passed, and DB_FirstLogin is set to 0.
		PlayerPrefs.SetInt("DB_iNowPassLevelID", 20);
		PlayerPrefs.SetInt("DB_FirstLogin", 0);
		Engine.LoadScene("MainScene");
		Engine.RunFrames(60);
		DataManager.iSelectNowLv = level;
		// beforeScene runs after MainScene and before GameScene, so flags it sets are read as the
		// level builds.
		if (beforeScene != null) beforeScene();
		Engine.LoadScene("GameScene");
		// Until asserts, so a level that never starts fails here.
		Until(() => PassLevel.isLevelStart && PassLevel.action.CheckStartMove() && Idle(), 1800);
	}

	/// <summary>
	/// Touch is allowed, no booster is running, the pre-level booster lock is off, skills can be
	/// used and no reshuffle is under way.
	/// </summary>
	static bool Idle()
	{
		return GameLogic.action.isTouch && !DataManager.bSkillIng && !Singleton<DataManager>.Instance.bplayGameSkill
			&& PassLevel.action.isCanUseSkill(true) && !PassLevel.action.isRestChange;
	}

	/// <summary>
	/// Unlike a plain wait it asserts; on timeout the message lists each state flag and every
	/// logged engine error.
	/// </summary>
	static void Until(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done(); i++) Engine.RunFrames(1);
		// The && on Unity objects uses their bool test, so a missing action reads as false instead
		// of throwing.
		Assert.True(done(), "timed out: start " + PassLevel.isLevelStart + " in " + (PassLevel.action && PassLevel.action.CheckStartMove())
			+ " touch " + (GameLogic.action && GameLogic.action.isTouch) + " skilling " + DataManager.bSkillIng + " lock " + Singleton<DataManager>.Instance.bplayGameSkill
			+ " ui " + UI.Instance.GetUICount() + " rest " + (PassLevel.action && PassLevel.action.isRestChange) + "\n" + string.Join("\n--\n", Engine.Errors));
	}

	/// <summary>
	/// Press and release on one screen point, one frame each.
	/// </summary>
	static void Tap(Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		Engine.Mouse(p.x, p.y, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x, p.y, false);
		Engine.RunFrames(1);
	}

	/// <summary>
	/// foreach over the 2D array visits cells row by row.
	/// </summary>
	static List<CandyObj> Candies(Func<CandyObj, bool> which)
	{
		var list = new List<CandyObj>();
		foreach (CandyObj c in CandySpawner.spawn.CandyObjArray)
			if (c != null && which(c)) list.Add(c);
		return list;
	}

	/// <summary>
	/// The first plain candy; indexing throws if the board has none.
	/// </summary>
	static CandyObj PlainCandy()
	{
		return Candies(c => c.candy.CandyType <= 6 && c.candy.skillType == SkillType.NONE)[0];
	}

	[Fact]
	public void SpoonWaitsForATapAndRemovesThatCandy()
	{
		StartLevel(2);
		int owned = Singleton<UserManager>.Instance.getSkill_spoon(false);
		GamePanelUI.action.spoonSkill();
		// The spoon waits in its armed state until a candy is tapped.
		Until(() => SkillLevel.action.bskill_spoon_Switch, 60);
		CandyObj target = PlainCandy();
		Tap(target.transform.position);
		Until(Idle, 600);
		// == null is true for a destroyed Unity object.
		Assert.True(target == null);
		Assert.False(SkillLevel.action.bskill_spoon_Switch);
		Assert.Equal(owned - 1, Singleton<UserManager>.Instance.getSkill_spoon(false));
	}

	[Fact]
	public void DropperRemovesEveryCandyOfOneColour()
	{
		StartLevel(2);
		int owned = Singleton<UserManager>.Instance.getSkill_dropper(false);
		var before = Candies(c => c.candy.CandyType <= 6);
		// Colours are recorded up front, paired by index with before.
		var types = before.ConvertAll(c => c.candy.CandyType);
		GamePanelUI.action.skill_dropper();
		// Waits for the booster to start, then for the board to come back to idle.
		Until(() => DataManager.bSkillIng, 60);
		Until(Idle, 1200);
		// Every candy that was on the board in one colour is gone.
		Assert.Contains(types, t => before.FindAll(c => types[before.IndexOf(c)] == t).TrueForAll(c => c == null));
		Assert.Equal(owned - 1, Singleton<UserManager>.Instance.getSkill_dropper(false));
	}

	[Fact]
	public void BrushAndCreamTurnCandiesIntoSpecials()
	{
		StartLevel(2);
		GamePanelUI.action.skill_brush();
		Until(() => DataManager.bSkillIng, 60);
		Until(Idle, 1200);
		Assert.True(Candies(c => c.candy.skillType == SkillType.H_SKILL || c.candy.skillType == SkillType.V_SKILL).Count >= 1);
		GamePanelUI.action.skill_cream();
		Until(() => DataManager.bSkillIng, 60);
		Until(Idle, 1200);
		Assert.Single(Candies(c => c.candy.skillType == SkillType.L_SKILL));
		// After use both counts are 0.
		Assert.Equal(0, Singleton<UserManager>.Instance.getSkill_brush(false));
		Assert.Equal(0, Singleton<UserManager>.Instance.getSkill_cream(false));
	}

	[Fact]
	public void ShuffleMovesTheCandies()
	{
		StartLevel(2);
		var before = new Dictionary<CandyObj, Vector2>();
		// Positions before the shuffle, keyed by candy object.
		foreach (CandyObj c in Candies(c => true)) before[c] = c.candy.Position;
		GamePanelUI.action.skill_xipai();
		Until(() => DataManager.bSkillIng, 60);
		Until(Idle, 1200);
		int moved = 0;
		foreach (var kv in before)
			if (kv.Key != null && kv.Key.candy.Position != kv.Value) moved++;
		Assert.True(moved > 0);
		Assert.Equal(0, Singleton<UserManager>.Instance.getSkill_xipai(false));
	}

	[Fact]
	public void ABoosterNotOwnedOpensBuySkill()
	{
		StartLevel(2);
		// Clears the spoon count so pressing it opens the buy panel instead.
		Singleton<UserManager>.Instance.DelSkillConut(Put_SkillType.skill_spoon);
		GamePanelUI.action.spoonSkill();
		Until(() => UI.Instance.GetUICount() > 0, 60);
		Assert.Equal(Put_SkillType.skill_spoon, Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType);
		Assert.False(SkillLevel.action.bskill_spoon_Switch);
	}

	[Fact]
	public void PreLevelBoostersApply()
	{
		int moves = 0;
		StartLevel(2, () =>
		{
			// The three pre-level boosters are selected before GameScene loads.
			Singleton<DataManager>.Instance.bSelectPlaySkill1 = true;
			Singleton<DataManager>.Instance.bSelectPlaySkill2 = true;
			Singleton<DataManager>.Instance.bSelectPlaySkill3 = true;
		});
		Until(() => !Singleton<DataManager>.Instance.bplayGameSkill && Idle(), 1200);
		moves = LevelManager.iNowMove;
		// Moves are the level's configured count plus five.
		Assert.Equal(Singleton<LevelManager>.Instance.iConfigMove + 5, moves);
		Assert.NotEmpty(Candies(c => c.candy.skillType == SkillType.H_SKILL || c.candy.skillType == SkillType.V_SKILL));
		Assert.NotEmpty(Candies(c => c.candy.skillType == SkillType.C_SKILL));
	}

	[Fact]
	public void RemovedTargetsFlyToTheirAnimalAndCountDown()
	{
		StartLevel(2);
		Sprite_cow cow = PassLevel.action.lSprite_cow[0];
		int left = cow.iSpriteNumber;
		CandyObj target = Candies(c => c.candy.Key == cow.sBoxKey)[0];
		// Destroyed directly, with no swap, as if the candy had been matched away.
		target.Destroy();
		Engine.RunFrames(2);
		// Any count above zero means a candy is flying to its animal.
		Assert.True(BaseUIAnimation.action.flyCount > 0);
		Until(() => BaseUIAnimation.action.flyCount == 0 && Idle(), 600);
		Engine.RunFrames(2);
		Assert.True(cow.iSpriteNumber < left);
		// The bubble shows what is left.
		Assert.Equal((cow.iSpriteNumber).ToString(), cow.BubbleScript.BubbleNumber.text);
	}

	[Fact]
	public void TheTigerEatsADoneTargetAndAsksForTheNext()
	{
		StartLevel(9);
		Sprite_cow boss = PassLevel.action.Sprite_boss;
		string first = boss.sBoxKey;
		// One left on the first target, so destroying one candy completes it.
		PassLevel.action.NowTarget[0] = new LevelManager.LevelObject { key = first, value = 1 };
		Candies(c => c.candy.Key == first)[0].Destroy();
		Until(() => boss.sBoxKey != first && boss.isMoveing, 600);
		// The boss now asks for the second target, and its bubble shows that target's count.
		Assert.Equal(PassLevel.action.AllTarget[1].key, boss.sBoxKey);
		Assert.Equal(PassLevel.action.AllTarget[1].value.ToString(), boss.BubbleScript.BubbleNumber.text);
		Assert.False(PassLevel.isWinFlag);
	}

	[Fact]
	public void TheWolfsHealthBarGoesDownAsItsTargetsAreCleared()
	{
		StartLevel(26);
		WolfUI bar = PassLevel.action.wolfui;
		Assert.Same(WolfUI.action, bar);
		Assert.Equal("100%", bar.txtwolfBlood.text);
		// Each cleared A hurts the wolf; the bar runs down to its share of health left, twice.
		int health = 100;
		for (int i = 0; i < 2; i++)
		{
			Candies(c => c.candy.Key == "A")[0].Destroy();
			// Waits until the bar's update has finished and its text has changed from the last
			// value.
			Until(() => !bar.isUpdateSwtich && bar.txtwolfBlood.text != health + "%" && Idle(), 600);
			int now = int.Parse(bar.txtwolfBlood.text.TrimEnd('%'));
			Assert.True(now < health, bar.txtwolfBlood.text);
			// The fill matches the percent within about one point; for 85% it must lie between
			// 0.839 and 0.861.
			Assert.InRange(bar.wolfBlood.fillAmount, now / 100f - 0.011f, now / 100f + 0.011f);
			health = now;
		}
		Assert.False(PassLevel.isWinFlag);
	}

	[Fact]
	public void ChinaWinPaysTwoThousandCnGbForEachNewStar()
	{
		StartLevel(2, () => InitGame.isChina = true);
		Singleton<DataManager>.Instance.SaveDBKey("DB_RewardGBForWin2Start_1", 1);   // the first star was paid before
		int gb = Singleton<UserManager>.Instance.GetcnGb();
		// The score passes the third mastery threshold, giving three stars.
		Singleton<LevelManager>.Instance.AddScore(Singleton<LevelManager>.Instance.levelMasteryScore3 + 1);
		// the first animal's last target candy goes; MoveWin brings in the win layer and its China coins
		Sprite_cow cow = PassLevel.action.lSprite_cow[0];
		// The animal takes up its dish half a second after it has walked in.
		Until(() => cow.SpriteTmpBox.GetComponent<Box>() != null, 120);
		// One candy left on the first animal's target, with the bubble showing 1, so one destroyed
		// candy completes it.
		PassLevel.action.NowTarget[0] = new LevelManager.LevelObject { key = cow.sBoxKey, value = 1 };
		cow.SetBubbleNumber(1);
		Candies(c => c.candy.Key == cow.sBoxKey)[0].Destroy();
		Until(() => PassLevel.action.ScoreText.text != "", 3000);
		// Three stars with the first already paid leaves two new stars, which pay 4000 in all.
		Assert.Equal("x4000", PassLevel.action.ChinaAddText.text);
		Assert.Equal(gb + 4000, Singleton<UserManager>.Instance.GetcnGb());
	}

	[Fact]
	public void ClosingBuyMovesLosesTheLevel()
	{
		StartLevel(2);
		int lives = Singleton<UserManager>.Instance.getPower();
		// Moves at 0 with the view refreshed bring up the buy-moves panel.
		LevelManager.iNowMove = 0;
		GamePanelUI.action.SetMovesView(0);
		Until(() => LoseBuyStepPanel.panel != null, 600);
		// Closing that panel without buying leads to LosePanel.
		LoseBuyStepPanel.panel.OnS_CloseButton();
		Engine.RunFrames(60);
		Assert.NotNull(LosePanel.panel);
		// the level's life was spent at its start: losing takes no other
		Assert.Equal(lives, Singleton<UserManager>.Instance.getPower());
	}
}
