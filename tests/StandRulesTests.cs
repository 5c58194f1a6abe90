// The stand's rules: the cut count checked at the CheckBox, the items CreateMeats makes, the levels, the stand
// speed and the ads. Random choices are checked for what holds for every value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StandRulesTests : GameTest
{
	const string PlayButton = "click Entry/BTN_Play/BTNH_Play";

	static GamePlay Game { get { return Scene.Find("worker").GetComponent<GamePlay>(); } }

	static int Active(List<GameObject> pool) { return pool.Count(g => g.GetComponent<Meat>().active); }

	// A fish (or an empty meat) made 5 s into the first round, cut at once, reaches the CheckBox before the
	// level's beef does.
	[Theory]
	[InlineData(2, 2, 2, false, 1)]  // exact
	[InlineData(2, 2, 1, true, 0)]   // too few
	[InlineData(2, 2, 3, true, 0)]   // too many: the wrong face shows at the third cut
	[InlineData(0, 0, 0, false, 1)]  // an empty meat, asked for none
	[InlineData(0, 1, 0, false, 0)]  // an empty meat asked for a cut it has no slice for
	public void MeatIsCheckedByItsCutCount(int type, int asked, int cuts, bool fired, int golds)
	{
		Launch();
		Play(PlayButton, "wait 5");
		Game.CreateMeats(type, asked);
		Meat meat = (type == 2 ? Game.Fish : Game.EmptyMeat)[0].GetComponent<Meat>();
		foreach (Transform slice in meat.transform.Cast<Transform>().Where(t => t.tag == "slice").Take(cuts))
			meat.CutMeat(slice.gameObject);
		if (type == 2)
			Assert.Equal(cuts > asked, meat.sliceBoard.GetComponent<MeshRenderer>().materials[0].mainTexture.name == "b-face-wrong");
		Play("wait 7.5");
		Assert.Equal(fired ? "GameOver" : "Playing", GamePlay.gameState);
		Assert.Equal(golds, PlayerPrefs.GetInt("myGold"));
	}

	[Fact]
	public void CreateMeatsMakesTheAskedTypeWithItsSliceCount()
	{
		Launch();
		Game.CreateMeats(1, 3); // no round yet
		Assert.Equal(0, Active(Game.Beef));
		Play(PlayButton);
		Game.CreateMeats(1, 3);
		Game.CreateMeats(1, 2);
		Meat[] beef = Game.Beef.Take(2).Select(g => g.GetComponent<Meat>()).ToArray();
		Assert.Equal((true, 3f, GamePlay.spawnPosition), (beef[0].active, beef[0].imperativeSliceCount, beef[0].transform.localPosition));
		Assert.Equal((true, 2f), (beef[1].active, beef[1].imperativeSliceCount));
		Assert.Same(Game.BeefSounds, beef[0]._sound);
		Game.CreateMeats(9, 1.3f);
		Assert.Equal((true, 1.3f), (Game.SpeedBox[0].GetComponent<SpeedBox>().active, Game.SpeedBox[0].GetComponent<SpeedBox>().nextSpeed));
		Game.CreateMeats(6, 0);
		Assert.True(Game.Unlem[0].GetComponent<Unlem>().active);
		Game.CreateMeats(0, 0);
		Assert.True(Game.EmptyMeat[0].GetComponent<Meat>().trueCutValue);
		Game.CreateMeats(3, 9); // above 5: a random count from 0 to 4
		float count = Game.Biftek[0].GetComponent<Meat>().imperativeSliceCount;
		Assert.True(count == Math.Round(count) && count >= 0 && count <= 4, "count " + count);
		Game.CreateMeats(7, 1); // any of the three meats
		Game.CreateMeats(7, 1);
		Assert.Equal(1, Active(Game.EmptyMeat));
		Assert.Equal(5, Active(Game.Beef) + Active(Game.Fish) + Active(Game.Biftek));
		Game.CreateMeats(8, 1); // any of the three, or an empty meat
		Game.CreateMeats(8, 1);
		Assert.Equal(8, Active(Game.Beef) + Active(Game.Fish) + Active(Game.Biftek) + Active(Game.EmptyMeat));
		Assert.Equal(10, GamePlay.arrayCounter);
	}

	// A game after one that reached level 4 starts at level 3. Levels 1-3 go up one at a time; 4-7 move at random
	// to one of the next three or back one, and mark that level 4 was reached; 8-10 go back 2 or 5 and take the
	// new level's speed.
	[Fact]
	public void LevelsFollowOneAnother()
	{
		PlayerPrefs.SetString("firstPlay", "play");
		Launch();
		Play(PlayButton, "wait 3");
		GamePlay game = Game;
		Assert.Equal(3, game._difficulty);
		Assert.Equal(new[] { 9, 8, 8, 8, 0, 3, 2, 0, 1, 0, 8, 8, 8, 0, 8, 0, 0, 0 }, GamePlay.levelDesign);
		for (int level = 1; level <= 10; level++)
		{
			game._difficulty = level;
			Assert.Equal(GamePlay.levelDesign.Length, GamePlay.levelProperties.Length);
			Assert.All(GamePlay.levelDesign, id => Assert.Contains(id, new[] { 0, 1, 2, 3, 6, 7, 8, 9 }));
		}
		game._difficulty = 2;
		game.NewLevelArrays();
		Assert.Equal((3, 1), (game._difficulty, GamePlay.arrayCounter));
		PlayerPrefs.SetString("firstPlay", "");
		game._difficulty = 5;
		game.NewLevelArrays();
		Assert.Contains(game._difficulty, new[] { 4, 6, 7, 8 });
		Assert.Equal("play", PlayerPrefs.GetString("firstPlay"));
		game._difficulty = 9;
		game.NewLevelArrays();
		Assert.Contains(game._difficulty, new[] { 4, 7 });
		Assert.Equal(GamePlay.levelProperties[0], GamePlay.newSpeed);
	}

	// A speed box made as the round starts sets its speed when it reaches the DeleteBox and goes back to rest. The
	// stand speed moves 2 units a second toward the speed asked, up or down.
	[Fact]
	public void SpeedBoxesRampTheStandSpeed()
	{
		Launch();
		Play(PlayButton);
		Game.CreateMeats(9, 2.5f);
		var speeds = new List<float>();
		for (int i = 0; i < 12 * 30; i++)
		{
			Host.Frame();
			speeds.Add(GamePlay.standSpeed);
		}
		Assert.Equal(2.5f, speeds.Max());
		Assert.Equal(0, speeds.Last()); // the uncut beef got the worker fired: the stand stops
		Assert.All(speeds.Zip(speeds.Skip(1), (a, b) => Math.Abs(b - a)), step => Assert.True(step <= 2 / 30f + 1e-5f));
		Assert.False(Game.SpeedBox[0].GetComponent<SpeedBox>().active);
		Assert.True(Game.SpeedBox[0].transform.localPosition.x > 0, "back at rest, off the stand");
	}

	[Fact]
	public void AdsShowAtMostOnceAMinute()
	{
		Launch();
		FiredAds.ShowAdvertisement(); // within a minute of the start
		Assert.Equal(0, Advertisement.shown);
		FiredAds.nextTime = DateTime.Now.AddSeconds(-1);
		FiredAds.ShowAdvertisement();
		FiredAds.ShowAdvertisement();
		Assert.Equal(1, Advertisement.shown);
		Assert.InRange((FiredAds.nextTime - DateTime.Now).TotalSeconds, 59, 60);
		FiredAds.nextTime = DateTime.Now.AddSeconds(30);
		FiredAds.ShowAdvertisement();
		Assert.Equal(1, Advertisement.shown);
	}
}
