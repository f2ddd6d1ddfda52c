// Playing a level (GameScene): the board's jobs, each driven through the game's own code as Host
// runs it: the level is chosen as the Play button does (DataManager.iSelectNowLv), GameScene is
// built by Host's builder, and swaps are made with the mouse on the candies' screen points.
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
		Engine.RunFrames(30);
	}

	[Fact]
	public void Smoke()
	{
		StartLevel(2);
		Assert.True(Engine.Errors.Count == 0, string.Join("\n----\n", Engine.Errors));
		Assert.NotNull(CandySpawner.spawn.CandyObjArray);
	}
}
