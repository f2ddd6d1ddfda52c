// Playing a level (GameScene): the board's jobs, each driven through the game's own code as Host
// runs it: the level is chosen as the Play button does (DataManager.iSelectNowLv), GameScene is
// built by Host's builder, and swaps are made with the mouse on the candies' screen points.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class BoardTests
{
	static void StartLevel(int level)
	{
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		DataManager.iSelectNowLv = level;
		Engine.LoadScene("GameScene");
		// ReadyGo closes by itself after its countdown; the animals walk in; the board settles.
		Assert.True(RunUntil(() => Ready(), 1200), "level never became playable\n" + Errors());
	}

	static string Errors() => string.Join("\n----\n", Engine.Errors.Take(3));

	static bool RunUntil(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			if (done()) return true;
			Engine.RunFrames(1);
		}
		return done();
	}

	static int H => LevelManager.Instance.GribVisibleSize.height;
	static int W => LevelManager.Instance.GribVisibleSize.width;
	static CandyObj At(int r, int c) => CandySpawner.spawn.CandyObjArray[r, c];

	static bool Full()
	{
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				if (GribSpawner.spawn.CellObjArray[r, c] != null && At(r, c) == null) return false;
		return true;
	}

	// Input is taken: no panel open, the level started, the board idle and full.
	static bool Ready() =>
		GameLogic.action != null && GameLogic.action.GameReday && PassLevel.isLevelStart && UI.Instance.GetUICount() == 0
		&& GameLogic.action.isTouch && !GameLogic.action.isUserMove && !DropController.Controlle.isUserTransfer
		&& PassLevel.action.CheckStartMove() && PassLevel.action.isCanUseSkill(true) && Full();

	static Vector3 Screen(int r, int c) => Camera.main.WorldToScreenPoint(At(r, c).transform.position);

	// Press on (r,c), drag 60 px toward (r+dr, c+dc) (row up = screen up), release.
	static void Swap(int r, int c, int dr, int dc)
	{
		Vector3 p = Screen(r, c);
		Engine.Mouse(p.x, p.y, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x + dc * 60, p.y + dr * 60, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x + dc * 60, p.y + dr * 60, false);
		Engine.RunFrames(1);
	}

	static int Type(int[,] t, int r, int c) => r < 0 || c < 0 || r >= H || c >= W ? -1 - r * 100 - c : t[r, c];

	static int[,] Types()
	{
		var t = new int[H, W];
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				t[r, c] = At(r, c) != null && At(r, c).candy.skillType == SkillType.NONE && At(r, c).candy.CandyType <= 6
					&& TopSpawner.spawn.TopObjArray[r, c] == null ? At(r, c).candy.CandyType : -1000 - r * 100 - c;
		return t;
	}

	static int Run(int[,] t, int r, int c, int dr, int dc)
	{
		int n = 0;
		for (int i = 1; Type(t, r + dr * i, c + dc * i) == t[r, c]; i++) n++;
		return n;
	}

	// Longest line through (r,c) on the grid t.
	static int Line(int[,] t, int r, int c) =>
		Math.Max(1 + Run(t, r, c, 0, 1) + Run(t, r, c, 0, -1), 1 + Run(t, r, c, 1, 0) + Run(t, r, c, -1, 0));

	// A swap of two plain candies whose result has a line of at least min (and, with exact, of exactly min).
	static (int r, int c, int dr, int dc)? FindSwap(int min, bool exact = false)
	{
		var t = Types();
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				foreach (var (dr, dc) in new[] { (0, 1), (1, 0) })
				{
					int r2 = r + dr, c2 = c + dc;
					if (r2 >= H || c2 >= W || t[r, c] < 0 || t[r2, c2] < 0 || t[r, c] == t[r2, c2]) continue;
					(t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
					int best = Math.Max(Line(t, r, c), Line(t, r2, c2));
					(t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
					if (exact ? best == min : best >= min) return (r, c, dr, dc);
				}
		return null;
	}

	[Fact]
	public void SwapThatMatchesRemovesDropsRefillsAndCountsScoreAndMoves()
	{
		StartLevel(2);
		var s = FindSwap(3, true);
		Assert.True(s.HasValue, "no matching swap on the board");
		var (r, c, dr, dc) = s.Value;
		CandyObj a = At(r, c), b = At(r + dr, c + dc);
		int moves = LevelManager.iNowMove;
		Swap(r, c, dr, dc);
		Assert.True(RunUntil(() => Ready(), 600), "board never settled\n" + Errors());
		Assert.Equal(moves - 1, LevelManager.iNowMove);
		Assert.True(LevelManager.Instance.GetScore() > 0);
		Assert.True(Full());
		Assert.True(!a || !b, "the matched candies are still there");
		Assert.True(Engine.Errors.Count == 0, Errors());
	}
}
