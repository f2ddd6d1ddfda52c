// Playing a level (GameScene): the board's jobs, each driven through the game's own code as Host
// runs it: the level is chosen as the Play button does (DataManager.iSelectNowLv), GameScene is
// built by Host's builder, and swaps are made with the mouse on the candies' screen points.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh world and plays one level through the game's own input. The helpers
/// read the board from the spawners' arrays indexed [row, column], where row 0 is the bottom row
/// and a higher row is higher on screen.
/// </summary>
public class BoardTests
{
	/// <summary>
	/// Waits up to 1200 frames for Ready and fails with the first logged errors if the level never
	/// reaches it.
	/// </summary>
	static void StartLevel(int level, Action save = null)
	{
		TestWorld.Start();
		// save runs after the reset but before MainScene loads, so the PlayerPrefs and static
		// flags it sets are in place when the game first reads them.
		save?.Invoke();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		DataManager.iSelectNowLv = level;
		Engine.LoadScene("GameScene");
		// ReadyGo closes by itself after its countdown; the animals walk in; the board settles.
		Assert.True(RunUntil(() => Ready(), 1200), "level never became playable\n" + Errors());
	}

	/// <summary>
	/// Joins at most the first three engine errors for assertion messages; gives an empty string
	/// when nothing was logged.
	/// </summary>
	static string Errors() => string.Join("\n----\n", Engine.Errors.Take(3));

	/// <summary>
	/// Checks done before each frame, so it returns true without running a frame if the condition
	/// already holds, and checks once more after the last frame. It returns false on timeout rather
	/// than asserting, so each caller decides whether a timeout fails the test.
	/// </summary>
	static bool RunUntil(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			if (done()) return true;
			Engine.RunFrames(1);
		}
		return done();
	}

	/// <summary>
	/// H and W are read from the current level on every use, so they follow whichever level
	/// StartLevel loaded.
	/// </summary>
	static int H => LevelManager.Instance.GribVisibleSize.height;
	static int W => LevelManager.Instance.GribVisibleSize.width;
	/// <summary>
	/// Null where a cell holds no candy, as in a hole or a cleared cell before refill.
	/// </summary>
	static CandyObj At(int r, int c) => CandySpawner.spawn.CandyObjArray[r, c];

	/// <summary>
	/// Cells with no CellObjArray entry are holes and are skipped, so a level with holes can still
	/// count as full.
	/// </summary>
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

	/// <summary>
	/// World position through the main camera to screen pixels; needs a candy at (r,c), since At
	/// returns null otherwise.
	/// </summary>
	static Vector3 Screen(int r, int c) => Camera.main.WorldToScreenPoint(At(r, c).transform.position);

	// Press on (r,c), drag 60 px toward (r+dr, c+dc) (row up = screen up), release.
	static void Swap(int r, int c, int dr, int dc)
	{
		// Press, drag and release each get their own frame so the game sees them as separate input
		// events. dc moves the pointer along x and dr along y, so Swap(1,2,-1,0) drags 60 px down
		// from (1,2).
		Vector3 p = Screen(r, c);
		Engine.Mouse(p.x, p.y, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x + dc * 60, p.y + dr * 60, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x + dc * 60, p.y + dr * 60, false);
		Engine.RunFrames(1);
	}

	/// <summary>
	/// Off-grid cells get a value built from the position instead of an array read, so a run ends
	/// at the board's edge without an index error.
	/// </summary>
	static int Type(int[,] t, int r, int c) => r < 0 || c < 0 || r >= H || c >= W ? -1 - r * 100 - c : t[r, c];

	/// <summary>
	/// Snapshot of the board for the swap search. A cell keeps its colour only for a plain candy
	/// (no skill, type 1..6, no top object over it). Every other cell, including empty ones, gets
	/// -1000 - r*100 - c, for example -1203 at (2,3). These values are negative and different per
	/// cell, so they never match each other or a colour.
	/// </summary>
	static int[,] Types()
	{
		var t = new int[H, W];
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				t[r, c] = At(r, c) != null && At(r, c).candy.skillType == SkillType.NONE && At(r, c).candy.CandyType <= 6
					&& TopSpawner.spawn.TopObjArray[r, c] == null ? At(r, c).candy.CandyType : -1000 - r * 100 - c;
		return t;
	}

	/// <summary>
	/// Counts equal cells beyond (r,c) in one direction, not counting (r,c) itself. On a row A A A
	/// seen from its left end, the run to the right is 2.
	/// </summary>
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
	static (int r, int c, int dr, int dc)? FindSwap(int min, bool exact = false, Func<int, int, bool> skip = null)
	{
		// Works on a snapshot and never touches the real board; each cell is paired with its right
		// neighbour (0,1) and with the one a row up (1,0).
		var t = Types();
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				foreach (var (dr, dc) in new[] { (0, 1), (1, 0) })
				{
					int r2 = r + dr, c2 = c + dc;
					// The bounds test comes before any t[r2,c2] read. Pairs holding a non-plain
					// cell are skipped, and so are pairs of equal colour, since swapping them
					// changes nothing.
					if (r2 >= H || c2 >= W || t[r, c] < 0 || t[r2, c2] < 0 || t[r, c] == t[r2, c2]) continue;
					if (skip != null && (skip(r, c) || skip(r2, c2))) continue;
					(t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
					// Only the two moved cells are measured, since any new line has to pass
					// through one of them. The swap is undone on the next line so later pairs see
					// the board as it is.
					int best = Math.Max(Line(t, r, c), Line(t, r2, c2));
					(t[r, c], t[r2, c2]) = (t[r2, c2], t[r, c]);
					// With exact and min 1 or 2 this finds a swap that makes no line of three.
					// FindSwap(3, true) finds one making a plain three, which is too short to
					// create a special. The result is null when no pair qualifies.
					if (exact ? best == min : best >= min) return (r, c, dr, dc);
				}
		return null;
	}


	/// <summary>
	/// Colour k gets key Keys[k - 1], so colour 1 is "A" and colour 2 is "B". Keys.IndexOf(key) + 1
	/// maps a key back to its colour.
	/// </summary>
	static readonly string Keys = "ABCDEF";

	// Recolours the plain candies: a background where no two neighbours match, with the given cells
	// set; the first background whose result holds no line of three is used. Specials keep their colour.
	static void Paint(Dictionary<(int, int), int> cells)
	{
		// Background colour is (r + 2c + off) % 5 + 1, always 1..5. Along a row it steps by 2 mod
		// 5 and up a column by 1, so neighbours differ. With off = 0, (0,0)=1, (0,1)=3 and
		// (1,0)=2. The set cells can still form a line with this background, and then the next of
		// the five offsets is tried.
		for (int off = 0; off < 5; off++)
		{
			var t = new int[H, W];
			for (int r = 0; r < H; r++)
				for (int c = 0; c < W; c++)
				{
					CandyObj o = At(r, c);
					// Empty cells get a different negative value each, so they never join a line.
					if (o == null) t[r, c] = -1000 - r * 100 - c;
					else if (cells.TryGetValue((r, c), out int k)) t[r, c] = k;
					else if (o.candy.skillType != SkillType.NONE || o.candy.CandyType > 6) t[r, c] = o.candy.CandyType;
					else t[r, c] = (r + 2 * c + off) % 5 + 1;
				}
			bool line = false;
			for (int r = 0; r < H && !line; r++)
				for (int c = 0; c < W && !line; c++)
					if (t[r, c] > 0 && Line(t, r, c) >= 3) line = true;
			if (line) continue;
			for (int r = 0; r < H; r++)
				for (int c = 0; c < W; c++)
				{
					CandyObj o = At(r, c);
					// Only plain candies are repainted; specials and empty cells keep what they
					// have.
					if (o == null || o.candy.skillType != SkillType.NONE || o.candy.CandyType > 6) continue;
					// The key follows the colour, so a painted candy of colour 2 counts toward a
					// target keyed "B".
					o.candy.Key = Keys[t[r, c] - 1].ToString();
					o.ChangeCandyType(t[r, c]);
				}
			return;
		}
		// Reached only when every one of the five offsets leaves a line of three.
		throw new Exception("no background fits");
	}

	// A row of n candies of colour k at (r, c..c+n-1) but for its middle one, which waits one row
	// up (from = 1) or down (from = -1): swapping it in completes the line.
	static (int r, int c, int dr, int dc) PaintLine(int r, int c, int n, int k, int from = 1)
	{
		// mid = c + n/2: with c = 1, n = 3 it is 2, and with n = 4 it is 3.
		int mid = c + n / 2;
		var cells = new Dictionary<(int, int), int>();
		for (int i = 0; i < n; i++) cells[(r, c + i)] = k;
		// The gap gets a different colour in 1..5 (k % 5 + 1, so 5 becomes 1).
		cells[(r, mid)] = k % 5 + 1;
		cells[(r + from, mid)] = k;
		Paint(cells);
		// Returns a swap of the waiting candy back onto the gap. PaintLine(0,1,3,2) paints colour
		// 2 at (0,1), (0,3) and (1,2), colour 3 at (0,2), and returns (1,2,-1,0).
		return (r + from, mid, -from, 0);
	}

	/// <summary>
	/// Candies of one skill type in row-by-row order; empty when there are none.
	/// </summary>
	static List<CandyObj> Specials(SkillType type)
	{
		var list = new List<CandyObj>();
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
				if (At(r, c) != null && At(r, c).candy.skillType == type) list.Add(At(r, c));
		return list;
	}

	/// <summary>
	/// Swaps and then insists the board settles back to Ready within 900 frames.
	/// </summary>
	static void Play(int r, int c, int dr, int dc)
	{
		Swap(r, c, dr, dc);
		Assert.True(RunUntil(() => Ready(), 900), "board never settled\n" + Errors());
	}

	[Fact]
	public void SwapThatMatchesRemovesDropsRefillsAndCountsScoreAndMoves()
	{
		StartLevel(2);
		// An exact three is used so the move creates no special to muddy the checks.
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
		// !a relies on Unity's bool test, which is false for a destroyed object, so this passes
		// when at least one of the two swapped candies was removed.
		Assert.True(!a || !b, "the matched candies are still there");
		Assert.True(Engine.Errors.Count == 0, Errors());
	}

	[Fact]
	public void ADumpShowsEachCandysColourAndTheMovesLeftAsDigits()
	{
		StartLevel(2);
		// One move is played first so the moves counter has changed from its starting value.
		var (r0, c0, dr0, dc0) = PaintLine(0, 1, 3, 2);
		Play(r0, c0, dr0, dc0);
		string dump = Engine.Dump();
		int moves = LevelManager.iNowMove;
		// The moves left are drawn as tens and units digit sprites (23 shows MoveNum2 and
		// MoveNum3), with no third digit sprite.
		Assert.Contains("/iMove_Num1 [sprite MoveNum" + moves / 10 + "]\n", dump);
		Assert.Contains("/iMove_Num2 [sprite MoveNum" + moves % 10 + "]\n", dump);
		Assert.DoesNotContain("/iMove_Num3 [sprite", dump);
		// a candy's line holds its screen point; its picture's line names one sprite a colour
		var lines = dump.Split('\n');
		var byType = new Dictionary<int, string>();
		for (int r = 0; r < H; r++)
			for (int c = 0; c < W; c++)
			{
				if (At(r, c) == null || At(r, c).candy.skillType != SkillType.NONE || At(r, c).candy.CandyType > 6) continue;
				Vector3 p = Screen(r, c);
				// Invariant formatting keeps the culture from changing the " @x,y" suffix, which
				// must match the dump's rounded screen point.
				string at = FormattableString.Invariant($" @{Math.Round(p.x)},{Math.Round(p.y)}");
				string candy = lines.First(l => l.StartsWith("Grib/CandyParent/") && l.EndsWith(at));
				// The candy's line gives its object path; its render child's line carries the
				// sprite.
				string render = lines.First(l => l.StartsWith(candy.Substring(0, candy.Length - at.Length) + "/render [sprite "));
				string sprite = render.Substring(render.IndexOf("[sprite "));
				// Two candies of one colour must show the same sprite.
				if (byType.TryGetValue(At(r, c).candy.CandyType, out string seen)) Assert.Equal(seen, sprite);
				else byType[At(r, c).candy.CandyType] = sprite;
			}
		// More than two colours must be seen, and no two colours may share a sprite.
		Assert.True(byType.Count > 2);
		Assert.Equal(byType.Count, byType.Values.Distinct().Count());
	}

	[Fact]
	public void SwapWithoutMatchIsUndone()
	{
		StartLevel(2);
		// Either a swap that makes nothing at all or one that makes only a pair; neither forms a
		// line.
		var s = FindSwap(1, true) ?? FindSwap(2, true);
		Assert.True(s.HasValue);
		var (r, c, dr, dc) = s.Value;
		CandyObj a = At(r, c), b = At(r + dr, c + dc);
		int moves = LevelManager.iNowMove;
		Vector3 home = a.transform.localPosition;
		Swap(r, c, dr, dc);
		bool moved = false;
		// moved records any frame where the candy left home, so the wait can't pass before the
		// swap animation has started.
		Assert.True(RunUntil(() => { moved |= a.transform.localPosition != home; return moved && Ready(); }, 600), "the candy never moved");
		Assert.Same(a, At(r, c));
		Assert.Same(b, At(r + dr, c + dc));
		Assert.Equal(moves, LevelManager.iNowMove);
		// The candy is back on the exact grid position of (r,c) and did not stop mid-way.
		Assert.Equal(Ulti.GetPositionByRowCol(r, c), a.transform.localPosition);
	}

	[Fact]
	public void FourInARowMakesAStripedCandyThatClearsItsLine()
	{
		StartLevel(2);
		// Four of colour 1 on (0,1..4); the candy for (0,3) waits at (1,3).
		var (r, c, dr, dc) = PaintLine(0, 1, 4, 1);
		Play(r, c, dr, dc);
		// A four may come out as a row or a column stripe, so both kinds are counted.
		var striped = Specials(SkillType.H_SKILL).Concat(Specials(SkillType.V_SKILL)).ToList();
		Assert.True(striped.Count == 1, "striped candies: " + striped.Count + "\n" + Errors());

		// Fire it: a line of three through it.
		CandyObj s = striped[0];
		// Position.x holds the row and Position.y the column.
		int sr = (int)s.candy.Position.x, sc = (int)s.candy.Position.y, k = s.candy.CandyType;
		bool rowSkill = s.candy.skillType == SkillType.H_SKILL;
		// side picks the direction with two cells of room, and up picks a row that exists.
		int side = sc + 2 < W ? 1 : -1;
		int up = sr + 1 < H ? 1 : -1;
		// A candy of its colour goes beside it, a different colour two cells away, and colour k
		// just above or below that gap. Swapping that candy in makes a line of three through the
		// striped candy.
		Paint(new Dictionary<(int, int), int> { [(sr, sc + side)] = k, [(sr, sc + 2 * side)] = k % 5 + 1, [(sr + up, sc + 2 * side)] = k });
		// The whole row (H_SKILL) or column (V_SKILL) is captured before firing, since cleared
		// cells refill with new candies.
		var line = new List<CandyObj>();
		for (int i = 0; i < (rowSkill ? W : H); i++)
			line.Add(rowSkill ? At(sr, i) : At(i, sc));
		Play(sr + up, sc + 2 * side, -up, 0);
		Assert.True(line.All(o => !o), "a candy of the striped line survived\n" + Errors());
		Assert.True(Full());
	}

	[Fact]
	public void FiveInARowMakesAColourBombThatClearsAColour()
	{
		StartLevel(2);
		// Five of colour 2 on (0,1..5); the gap is at (0,3).
		var (r, c, dr, dc) = PaintLine(0, 1, 5, 2);
		Play(r, c, dr, dc);
		var bombs = Specials(SkillType.C_SKILL);
		Assert.True(bombs.Count == 1, "colour bombs: " + bombs.Count + "\n" + Errors());

		CandyObj bomb = bombs[0];
		int br = (int)bomb.candy.Position.x, bc = (int)bomb.candy.Position.y;
		// The neighbour one row up if that row exists, otherwise the one below.
		int nr = br + 1 < H ? br + 1 : br - 1;
		int colour = At(nr, bc).candy.CandyType;
		// Every candy of the neighbour's colour except the bomb, captured before the swap.
		var same = new List<CandyObj>();
		for (int i = 0; i < H; i++)
			for (int j = 0; j < W; j++)
				if (At(i, j) != null && At(i, j).candy.CandyType == colour && At(i, j) != bomb) same.Add(At(i, j));
		Play(br, bc, nr - br, 0);
		Assert.True(same.Count >= 3);
		Assert.True(same.All(o => !o), "a candy of the bomb's colour survived\n" + Errors());
		Assert.True(!bomb);
	}

	/// <summary>
	/// Sums the remaining count across NowTarget entries with this key; 0 when the level has none.
	/// </summary>
	static int Target(string key) => PassLevel.action.NowTarget.Where(t => t.key == key).Sum(t => t.value);

	[Fact]
	public void ObstacleLevelWearsItsBarriersDown()
	{
		StartLevel(4);
		Assert.Equal("CO1", GribSpawner.spawn.BarrierArray[2, 2].barrier.Key);
		Assert.Equal("CO2", GribSpawner.spawn.BarrierArray[3, 3].barrier.Key);
		// A line on the single-layer barriers of row 2 clears them.
		var (r, c, dr, dc) = PaintLine(2, 2, 3, 1);
		Play(r, c, dr, dc);
		Assert.Null(GribSpawner.spawn.BarrierArray[2, 2]);
		Assert.Null(GribSpawner.spawn.BarrierArray[2, 4]);
		// A line over the double ones of row 3 wears them to one layer.
		(r, c, dr, dc) = PaintLine(3, 3, 3, 2);
		Play(r, c, dr, dc);
		Assert.Equal("CO1", GribSpawner.spawn.BarrierArray[3, 3].barrier.Key);
		Assert.Equal("CO1", GribSpawner.spawn.BarrierArray[3, 4].barrier.Key);
		Assert.Null(GribSpawner.spawn.BarrierArray[3, 5]);
		Assert.True(Engine.Errors.Count == 0, Errors());
	}

	[Fact]
	public void MeetingTheTargetsWinsAndSavesStarsScoreAndTheNextLevel()
	{
		StartLevel(2);
		int before = Target("B");
		// At most ten lines of colour 2; the loop stops as soon as the level is won.
		for (int i = 0; i < 10 && !PassLevel.isWinFlag; i++)
		{
			var (r, c, dr, dc) = PaintLine(0, 1, 3, 2);
			Swap(r, c, dr, dc);
			// The wait's result is not asserted, because a winning move may never return the board
			// to Ready.
			RunUntil(() => Ready() || PassLevel.isWinFlag, 900);
			// a line of three target candies counts the target down by three
			if (i == 0)
			{
				// Only the first move is checked, and with <= since cascades may remove more than
				// three.
				Assert.True(Target("B") <= before - 3, "target B " + before + " -> " + Target("B"));
			}
		}
		Assert.True(PassLevel.isWinFlag, "not won; target B " + Target("B") + "\n" + Errors());
		// the win layer comes in with the score on it
		Assert.True(RunUntil(() => PassLevel.action.ScoreText.text != "", 3600), "no win layer\n" + Errors());
		Assert.Equal(LevelManager.Instance.GetScore().ToString(), PassLevel.action.ScoreText.text);
		// Stars and score are saved under keys ending in the level number.
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("DB_LevelStar_2", 0) > 0, 3600), "stars never saved\n" + Errors());
		Assert.Equal(LevelManager.Instance.GetScore(), PlayerPrefs.GetInt("DB_LevelScore_2", 0));
		Assert.True(Singleton<UserManager>.Instance.iNowPassLevelID >= 2);
	}

	[Fact]
	public void AChinaWinThatCompletesAStarRowOpensItsBoxWhichPaysOnce()
	{
		StartLevel(2, () =>
		{
			InitGame.isChina = true;
			int[] stars = { 3, 3, 3, 1 };   // 10 stars: the first row of the star line (10) is complete
			for (int i = 0; i < stars.Length; i++) PlayerPrefs.SetInt("DB_LevelStar_" + (i + 1), stars[i]);
			// Levels up to 4 count as passed.
			PlayerPrefs.SetInt("DB_iNowPassLevelID", 4);
		});
		// Spoon count before the win, to check the box pays exactly one.
		int spoon = Singleton<UserManager>.Instance.getSkill_spoon(false);
		for (int i = 0; i < 10 && !PassLevel.isWinFlag; i++)
		{
			var (r, c, dr, dc) = PaintLine(0, 1, 3, 2);
			Swap(r, c, dr, dc);
			RunUntil(() => Ready() || PassLevel.isWinFlag, 900);
		}
		Assert.True(PassLevel.isWinFlag, "not won\n" + Errors());
		// The box has paid once ChinaBoxID reaches 2.
		Assert.True(RunUntil(() => PlayerPrefs.GetInt("ChinaBoxID", 0) == 2, 3600), "the box never paid\n" + Errors());
		// 600 more frames with the ID still 2 and one extra spoon show the box paid only once.
		Engine.RunFrames(600);
		Assert.Equal(2, PlayerPrefs.GetInt("ChinaBoxID", 0));
		Assert.Equal(spoon + 1, Singleton<UserManager>.Instance.getSkill_spoon(false));
	}

	[Fact]
	public void WinningLevelThreeUnlocksTheSpoonWhenItsBoxOpensAndGoesOnToTheMap()
	{
		StartLevel(3, () => PlayerPrefs.SetInt("DB_iNowPassLevelID", 2));
		for (int i = 0; i < 30 && !PassLevel.isWinFlag; i++)
		{
			// Paints a line in the colour of the first target still needed; key "A" gives colour
			// 1.
			string key = PassLevel.action.NowTarget.First(t => t.value > 0).key;
			var (r, c, dr, dc) = PaintLine(0, 1, 3, Keys.IndexOf(key) + 1);
			Swap(r, c, dr, dc);
			RunUntil(() => Ready() || PassLevel.isWinFlag, 900);
		}
		Assert.True(PassLevel.isWinFlag, "not won\n" + Errors());
		const string panel = "Canvas/UnlookPanel(Clone)";
		Assert.True(RunUntil(() => Engine.FindPath(panel) != null, 3600), "no Unlook panel\n" + Errors());
		Engine.RunFrames(1);
		// The claim button waits for the box's event "use".
		GameObject claim = Engine.FindPath(panel + "/Panel/S_ClaimButton");
		// The claim button starts hidden and shows up within 120 frames.
		Assert.False(claim.activeSelf);
		Assert.True(RunUntil(() => claim.activeSelf, 120));
		Assert.True(Engine.Click(panel + "/Panel/S_ClaimButton"));
		Assert.True(RunUntil(() => PassLevel.action.ScoreText.text != "", 600), "no win layer\n" + Errors());
		// Read with default 1, so 0 means the key was written as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("DB_SkillOpen_1", 1));
		Assert.True(GamePanelUI.action.Skill1_Btn.GetComponent<UnityEngine.UI.Button>().enabled);
		// Calls the Next button's handler directly rather than clicking it.
		PassLevel.action.NextBtnCallBack();
		Assert.True(RunUntil(() => Engine.FindPath("Canvas/PlayPanel(Clone)") != null, 600), "no Play panel on the map\n" + Errors());
		Assert.Equal("LevelScene", Engine.CurrentScene);
		// The map's selected level has moved on to the next one.
		Assert.Equal(4, DataManager.iSelectNowLv);
	}

	/// <summary>
	/// Null while no LoseBuyStepPanel exists.
	/// </summary>
	static LoseBuyStepPanel BuyMoves() => UnityEngine.Object.FindObjectOfType<LoseBuyStepPanel>();

	[Fact]
	public void RunningOutOfMovesOffersFiveMoreForCoins()
	{
		StartLevel(2);
		// One move left, so the next match spends the last one.
		LevelManager.iNowMove = 1;
		var (r, c, dr, dc) = PaintLine(0, 1, 3, 1);
		Swap(r, c, dr, dc);
		Assert.True(RunUntil(() => BuyMoves() != null, 1200), "no LoseBuyStep\n" + Errors());
		Assert.Equal(0, LevelManager.iNowMove);
		Assert.False(PassLevel.isWinFlag);

		// the level's first purchase costs 30 coins; the panel closes and play goes on
		Engine.RunFrames(30);
		UserManager user = Singleton<UserManager>.Instance;
		// Adds the difference, which may be negative, to leave exactly 40 coins whatever the
		// balance was.
		user.addGold(40 - user.getGold());
		BuyMoves().OnBuy_Button();
		Engine.RunFrames(60);   // the panel's close animation, then its exit
		Assert.True(RunUntil(() => Ready(), 900), "board never settled\n" + Errors());
		// Five moves bought for 30 coins: 40 - 30 leaves 10.
		Assert.Equal(5, LevelManager.iNowMove);
		Assert.Equal(10, user.getGold());

		// out again with too few coins: the coin shop opens instead
		LevelManager.iNowMove = 0;
		GamePanelUI.action.SetMovesView(0);
		Assert.True(RunUntil(() => BuyMoves() != null, 1200), "no LoseBuyStep\n" + Errors());
		Engine.RunFrames(30);
		Singleton<DataManager>.Instance.SaveDBKey("DB_BuyMoenyLast", 0);   // the button's 2-second double-tap guard
		BuyMoves().OnBuy_Button();
		Engine.RunFrames(10);
		// With 10 coins the coin shop opens, and neither moves nor gold change.
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<BuyGoldPanel>());
		Assert.Equal(0, LevelManager.iNowMove);
		Assert.Equal(10, user.getGold());
	}

	[Fact]
	public void IceUnderAMatchBreaks()
	{
		StartLevel(5);
		int before = Target("ICE1");
		Assert.Equal("ICE2", GribSpawner.spawn.IceArray[1, 1].ice.Key);
		// Line of colour 3 on (1,0..2): (1,0) loses its only layer and (1,1) goes from ICE2 to
		// ICE1.
		var (r, c, dr, dc) = PaintLine(1, 0, 3, 3);
		Play(r, c, dr, dc);
		Assert.Null(GribSpawner.spawn.IceArray[1, 0]);
		Assert.Equal("ICE1", GribSpawner.spawn.IceArray[1, 1].ice.Key);
		Assert.True(Target("ICE1") < before);
		Assert.True(Engine.Errors.Count == 0, Errors());
	}

	[Fact]
	public void BoxesBreakFromAMatchBesideThem()
	{
		StartLevel(6);
		Assert.Equal("X1", TopSpawner.spawn.TopObjArray[3, 1].top.Key);
		Assert.Equal("X2", TopSpawner.spawn.TopObjArray[4, 2].top.Key);
		// The candy under a box can't be moved.
		CandyObj boxed = At(3, 1);
		// Tries to drag the boxed candy left; the result of the wait is not asserted because the
		// swap is refused.
		Swap(3, 1, 0, -1);
		RunUntil(() => Ready(), 300);
		Assert.Same(boxed, At(3, 1));
		// A line on row 2 breaks the boxes on row 3 above it.
		var (r, c, dr, dc) = PaintLine(2, 0, 3, 2, -1);
		Play(r, c, dr, dc);
		Assert.Null(TopSpawner.spawn.TopObjArray[3, 1]);
		Assert.Null(TopSpawner.spawn.TopObjArray[3, 2]);
		// (4,2) is not beside the line, so its box keeps its key.
		Assert.Equal("X2", TopSpawner.spawn.TopObjArray[4, 2].top.Key);
		Assert.True(Engine.Errors.Count == 0, Errors());
	}

	[Fact]
	public void WallsBlockSwapsAcrossThemAndBreakFromAMatchBeside()
	{
		StartLevel(10);
		// Uses Unity's bool test: (3,4) has a wall between it and the row above.
		Assert.True(TopSpawner.spawn.TopObjArray[3, 4].top1);
		CandyObj below = At(3, 4), above = At(4, 4);
		int moves = LevelManager.iNowMove;
		// Drags (3,4) up across the wall; neither candy moves and no move is spent.
		Swap(3, 4, 1, 0);
		RunUntil(() => Ready(), 300);
		Assert.Same(below, At(3, 4));
		Assert.Same(above, At(4, 4));
		Assert.Equal(moves, LevelManager.iNowMove);
		int walls = Target("W");
		// Line of colour 4 on (4,0..2); the missing candy comes from row 5.
		var (r, c, dr, dc) = PaintLine(4, 0, 3, 4);
		Play(r, c, dr, dc);
		Assert.Null(TopSpawner.spawn.TopObjArray[3, 0]);
		Assert.Null(TopSpawner.spawn.TopObjArray[3, 2]);
		Assert.NotNull(TopSpawner.spawn.TopObjArray[3, 4]);
		// Exactly three walls came off the target.
		Assert.Equal(walls - 3, Target("W"));
	}

	[Fact]
	public void ConveyorsMoveOneCellAfterEachMove()
	{
		StartLevel(7);
		var row3 = Enumerable.Range(0, W).Select(c => At(3, c)).ToArray();
		var row4 = Enumerable.Range(0, W).Select(c => At(4, c)).ToArray();
		// Line of colour 1 on row H-2, columns 2..4.
		var (r, c, dr, dc) = PaintLine(H - 2, 2, 3, 1);
		Play(r, c, dr, dc);
		for (int i = 0; i < W; i++)
		{
			// Row 3 moved one cell right and wrapped around, and row 4 moved one cell left. With W
			// = 9, row 4's candy from column 0 ends in column 8.
			Assert.Same(row3[i], At(3, (i + 1) % W));
			Assert.Same(row4[i], At(4, (i + W - 1) % W));
		}
		Assert.True(Engine.Errors.Count == 0, Errors());
	}

	[Fact]
	public void CandiesFallThroughHoles()
	{
		StartLevel(8);
		// (3,0) has no cell, so it can never hold a candy.
		Assert.Null(GribSpawner.spawn.CellObjArray[3, 0]);
		Assert.Null(At(3, 0));
		CandyObj falling = At(5, 0);
		// Line of colour 5 on (2,0..2) with the missing candy from row 1; clearing (2,0) lets the
		// candy from (5,0) fall past the empty rows 3 and 4.
		var (r, c, dr, dc) = PaintLine(2, 0, 3, 5, -1);
		Play(r, c, dr, dc);
		Assert.Same(falling, At(2, 0));
		Assert.Null(At(3, 0));
		Assert.Null(At(4, 0));
	}

	[Fact]
	public void AboveLevelFortyAPlayerBackAfterThreeDaysGetsTheEasierFile()
	{
		StartLevel(41, () =>
		{
			PlayerPrefs.SetInt("DB_iNowPassLevelID", 40);
			// The last-play date is written three days back in yyyyMMdd form.
			PlayerPrefs.SetString("DB_PlayGame", DateTime.Now.AddDays(-3).ToString("yyyyMMdd"));
		});
		// The level number stays 41 while the file loaded is lv41_1.
		Assert.Equal("lv41_1", LevelManager.Instance.LevelName);
		Assert.Equal(41, LevelManager.Instance.iLevelIndex);
	}

	[Fact]
	public void PandaFillsFromTheLevelsScoreAndItsTapGivesOneFreeSwap()
	{
		StartLevel(3);
		// Good moves (a line of five, then the colour bomb it makes) fill the panda to the level's iPandaScore.
		for (int i = 0; i < 4 && !pandaSkill.action.skillReady; i++)
		{
			var bombs = Specials(SkillType.C_SKILL);
			if (bombs.Count > 0)
			{
				int br = (int)bombs[0].candy.Position.x, bc = (int)bombs[0].candy.Position.y;
				// The bomb is swapped with the neighbour a row up, or a row down on the top row.
				Play(br, bc, br + 1 < H ? 1 : -1, 0);
			}
			else
			{
				var (r, c, dr, dc) = PaintLine(0, 1, 5, 4);
				Play(r, c, dr, dc);
			}
		}
		Assert.True(pandaSkill.action.skillReady, "score " + LevelManager.Instance.GetScore() + " of " + LevelManager.Instance.iPandaScore);
		Assert.True(pandaSkill.action.pandaSkilliCon.activeInHierarchy);
		// Taps the panda icon at its screen point.
		Vector3 p = Camera.main.WorldToScreenPoint(pandaSkill.action.pandaSkilliCon.transform.position);
		Engine.Mouse(p.x, p.y, true);
		Engine.RunFrames(1);
		Engine.Mouse(p.x, p.y, false);
		Engine.RunFrames(1);
		Assert.True(DataManager.isPanda);
		// A swap that matches nothing stays, and costs no move.
		var (sr, sc, sdr, sdc) = FindSwap(1, true) ?? FindSwap(2, true).Value;
		CandyObj a = At(sr, sc), b = At(sr + sdr, sc + sdc);
		int moves = LevelManager.iNowMove;
		Play(sr, sc, sdr, sdc);
		// With the panda's free swap the two candies stay exchanged.
		Assert.Same(a, At(sr + sdr, sc + sdc));
		Assert.Same(b, At(sr, sc));
		Assert.Equal(moves, LevelManager.iNowMove);
	}

	/// <summary>
	/// Null while the guide UI is not on screen.
	/// </summary>
	static string GuideText() => Engine.FindPath("Guide/GuideUI(Clone)/GuideText")?.GetComponent<UnityEngine.UI.Text>().text;

	[Fact]
	public void TutorialLetsOnlyItsMarkedSwapThroughAndThenGoesOn()
	{
		StartLevel(1);
		Assert.True(RunUntil(() => GuideText() == "Swap the two candies to line up three of a kind!", 300), "guide text: " + GuideText());
		Assert.True(Guide.action.isOpenGuide);
		int moves = LevelManager.iNowMove;
		// A swap that would make a line, but not on the marked cells, is refused.
		var other = FindSwap(3, false, (r, c) => r <= 1 && c == 2);
		Assert.True(other.HasValue);
		var (or, oc, odr, odc) = other.Value;
		CandyObj a = At(or, oc), b = At(or + odr, oc + odc);
		Swap(or, oc, odr, odc);
		RunUntil(() => Ready(), 300);
		Assert.Same(a, At(or, oc));
		Assert.Same(b, At(or + odr, oc + odc));
		Assert.Equal(moves, LevelManager.iNowMove);
		// The marked pair: (1,2) down onto (0,2) lines up three A on the bottom row.
		Swap(1, 2, -1, 0);
		Assert.True(RunUntil(() => GuideText() != null && GuideText().StartsWith("Collect"), 600), "guide text: " + GuideText() + "\n" + Errors());
		Assert.Equal(moves - 1, LevelManager.iNowMove);
	}

	[Fact]
	public void ATutorialTapDuringAnotherButtonsPressIsTakenByTheNextTap()
	{
		StartLevel(1);
		Assert.True(RunUntil(() => GuideText() == "Swap the two candies to line up three of a kind!", 300), "guide text: " + GuideText());
		Swap(1, 2, -1, 0);
		Assert.True(RunUntil(() => GuideText() != null && GuideText().StartsWith("Collect") && GuideUI.action.bClickBtn, 600), "guide text: " + GuideText());
		// a tap while some button's press animation runs is ignored...
		BaseUIAnimation.action.ClickButton(GuideUI.action.BtnObjF);
		// Taps at (360,640) and gives the guide 30 frames to react.
		Engine.Mouse(360, 640, true);
		Engine.RunFrames(1);
		Engine.Mouse(360, 640, false);
		Engine.RunFrames(30);
		Assert.True(Guide.action.isOpenGuide);
		// ...and the next tap goes on and closes the tutorial
		Engine.Mouse(360, 640, true);
		Engine.RunFrames(1);
		Engine.Mouse(360, 640, false);
		// The second tap closes the guide within 120 frames.
		Assert.True(RunUntil(() => !Guide.action.isOpenGuide, 120));
	}

	[Fact]
	public void AfterLeavingTheTutorialADeadBoardIsStillReshuffled()
	{
		// a first start goes straight into level 1 and its tutorial, which the player leaves by Retry
		TestWorld.Start();
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		// Calls MainScene's PlayGame the way a first start does.
		Engine.Call("MainScene", "PlayGame");
		Assert.True(RunUntil(() => GuideText() == "Swap the two candies to line up three of a kind!", 900), "guide text: " + GuideText());
		// Pause, Reset, then confirm on the exit panel leaves the level for the map.
		Engine.Call("Canvas/GamePanelUI(Clone)", "Pause");
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/PausePanel(Clone)/Reset"));
		Engine.RunFrames(30);
		Assert.True(Engine.Click("Canvas/ExitPanel(Clone)/bg/Sure_Button"));
		Engine.RunFrames(200);
		Assert.Equal("LevelScene", Engine.CurrentScene);
		// in the next level a board left without any move is reshuffled
		DataManager.iSelectNowLv = 2;
		Engine.LoadScene("GameScene");
		Assert.True(RunUntil(() => Ready(), 1200), "level never became playable\n" + Errors());
		// An empty set paints every plain candy with the background pattern, which holds no line
		// of three.
		Paint(new Dictionary<(int, int), int>());
		// No swap makes a line of three: the board is dead.
		Assert.Null(FindSwap(3));
		// Within 900 frames the game reshuffles the board until a line can be made again.
		Assert.True(RunUntil(() => FindSwap(3) != null, 900), "the dead board stayed\n" + Errors());
	}
}
