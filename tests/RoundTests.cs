// A round as the player plays it. The first level is fixed: a speed box, then the beef (asked for 1 cut) whose
// first slice comes under the knife 11.3 s after the play button, two empty meats, the fish (2 cuts), ...
// Left uncut, the beef reaches the CheckBox at 14 s; 19 s after the play button the end menu is in place.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundTests : GameTest
{
	const string PlayButton = "click Entry/BTN_Play/BTNH_Play", Login = "click Entry/BTN_Facebook/BTNH_Facebook";

	static Transform Find(string path) { return Scene.Find(path); }

	static Meat Beef { get { return Find("stand/Beef0").GetComponent<Meat>(); } }

	static Material Board(Meat meat) { return meat.sliceBoard.GetComponent<MeshRenderer>().materials[0]; }

	static void ToTheEndMenu()
	{
		Play(PlayButton, "wait 19");
		Assert.Equal("EndGame", GamePlay.menuStatus);
	}

	[Fact]
	public void PlayStartsARoundWhoseItemsComeOneAfterAnother()
	{
		Launch();
		Play(PlayButton, "wait 1");
		Assert.Equal("Started", GamePlay.gameState);
		Assert.Equal(-10, Find("Entry/BTN_Play").localPosition.x, 3);
		Play("wait 4");
		Assert.Equal("Playing", GamePlay.gameState);
		Assert.Equal(-10, Find("GetReady").position.x, 3);
		Assert.Equal(new[] { 9, 1, 0, 0, 2, 0, 0, 3, 0, 0 }, GamePlay.levelDesign);
		Assert.True(Find("stand/SpeedBox0").GetComponent<SpeedBox>().active);
		Assert.False(Beef.active);
		Play("wait 2"); // the speed box has entered the CreateMeat box
		Assert.True(Beef.active);
		Assert.Equal(1, Beef.imperativeSliceCount);
		Assert.InRange(Beef.transform.position.x, GamePlay.spawnPosition.x - 0.5f, GamePlay.spawnPosition.x);
	}

	[Fact]
	public void TapCutsTheSliceUnderTheKnifeOnce()
	{
		Launch();
		Play(PlayButton, "wait 5", "tap", "wait 0.3"); // nothing under the knife yet
		Assert.Equal("empty-knife0", Host.played.Last().name);
		Assert.Equal(-180, Beef.sliceBoard.transform.eulerAngles.y, 3);
		Play("wait 5.933333", "tap", "tap", "wait 0.3"); // two cuts on the first slice
		Assert.Equal("000001", Text("score"));
		Assert.Equal(new Vector3(1, 1, 0.5f), Find("stand/Beef0/slice").localScale);
		Assert.True(Beef.sliceBoard.transform.eulerAngles.y > -180, "the board turns to its check face");
		Play("tap", "wait 0.3"); // the next slice: one cut too many
		Assert.Equal("000002", Text("score"));
		Assert.Equal("b-face-wrong", Board(Beef).mainTexture.name);
	}

	[Fact]
	public void BeefCutToItsCountEarnsAGold()
	{
		PlayerPrefs.SetInt("myGold", 5);
		Launch();
		Play(PlayButton, "wait 11.3", "tap", "wait 3");
		Assert.Equal("0006", Text("GoldScore"));
		Assert.Equal(6, PlayerPrefs.GetInt("myGold"));
		Assert.True(Find("stand/Gold0").localPosition.y > 0, "a gold jumps");
	}

	[Fact]
	public void BeefCutTooOftenGetsTheWorkerFired()
	{
		Launch();
		Play(Login, "wait 3");
		FiredAds.nextTime = DateTime.Now; // a minute has passed since the last ad
		Play(PlayButton, "wait 11.3", "tap", "wait 0.3", "tap", "wait 2.5");
		Assert.Equal("GameOver", GamePlay.gameState);
		Assert.Equal("boss-angry", Find("worker").GetComponent<GamePlay>().bossMountMat.mainTexture.name);
		Assert.Contains(Host.played, c => c.name == "fired");
		Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
		ScoreServer.Player me;
		lock (server.scores) me = server.scores["100001"];
		Assert.Equal(("Deniz", 2, "http://pictures.example/100001.jpg"), (me.Name, me.Score, me.Picture));
		Assert.True(Find("EndGame/speech-bubble/speechH-bubble/fired_text").gameObject.activeSelf);
		Play("wait 5");
		Assert.Equal("EndGame", GamePlay.menuStatus);
		Assert.Equal("New record!", Text("EndGame/speech-bubble/speechH-bubble/recordAndScores/bestScore"));
		Assert.Equal("2", Text("EndGame/speech-bubble/speechH-bubble/recordAndScores/myScore"));
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void ReplayStartsANewRound()
	{
		Launch();
		ToTheEndMenu();
		Play("click EndGame/BTN_Replay/BTNH_Replay", "wait 1");
		Assert.Equal("Started", GamePlay.gameState);
		Assert.Equal(-10, Find("EndGame/BTN_Replay").localPosition.x, 3);
		Play("wait 4");
		Assert.Equal("Playing", GamePlay.gameState);
		Assert.True(Find("stand/SpeedBox0").GetComponent<SpeedBox>().active);
	}

	[Fact]
	public void BackReturnsToTheEntryMenu()
	{
		Launch();
		ToTheEndMenu();
		Play("click EndGame/BTN_Back/BTNH_Back", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal(0, Find("Entry/BTN_Play").localPosition.x, 3);
		Assert.Equal(-11.2f, Find("EndGame/BTN_Back").localPosition.x, 3);
	}

	[Fact]
	public void ShareSavesTheScreenAndSendsTheShareIntent()
	{
		Launch();
		ToTheEndMenu();
		Play("click EndGame/BTN_Share/BTNH_Share");
		Assert.False(Find("EndGame/BTN_Replay").gameObject.activeSelf);
		Play("wait 0.1");
		Assert.True(Find("EndGame/BTN_Replay").gameObject.activeSelf);
		string png = Assert.Single(Directory.GetFiles(Host.dataPath, "*.png"));
		Assert.Contains(AndroidJavaObject.calls, c => c.Contains("EXTRA_STREAM") && c.Contains(png));
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", AndroidJavaObject.calls.Last());
	}

	// Logged out the button flips to its message and back; logged in it opens the friends ranking (its own job).
	[Theory]
	[InlineData(false, "EndGame")]
	[InlineData(true, "ListFacebookFriend")]
	public void TopScoreFlipsToItsMessageOrOpensTheRanking(bool loggedIn, string menu)
	{
		Launch();
		if (loggedIn) Play(Login, "wait 3");
		ToTheEndMenu();
		Play("click EndGame/BTN_TopScore/BTNH_TopScore", "wait 1");
		Assert.Equal("DontTouch", GamePlay.menuStatus);
		if (!loggedIn) Assert.Equal(180, Find("EndGame/BTN_TopScore").eulerAngles.x, 3);
		Play("wait 4");
		Assert.Equal(menu, GamePlay.menuStatus);
	}
}
