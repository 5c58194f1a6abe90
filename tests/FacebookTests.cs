/*
 * Drives the Facebook login and the friend and global rankings end to end: each test seeds the
 * score server's table, sets PlayerPrefs or a login setting, launches the scene and plays input
 * lines, then checks the game's static lists, the server's table and scene texts and positions. A
 * first Facebook click logs in and a second opens the friend ranking. LoginWith changes one
 * environment setting only around launch and login and restores it in finally, so later tests keep
 * GameTest's proxy.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class FacebookTests : GameTest
{
	const string FacebookButton = "click Entry/BTN_Facebook/BTNH_Facebook", List = "GUI/FriendList/";

	static void Seed(string id, string name, int score)
	{
		// Writes straight into the server's table under the same lock GameTest takes to clear it;
		// an existing id is overwritten, so a seed can set the player's own server score (100001).
		lock (server.scores) server.scores[id] = new ScoreServer.Player { Id = id, Name = name, Picture = "", Score = score };
	}

	static string Box(int i, string field = "nameText")
	{
		// Reads one text of the box at rank i; field picks the child, such as "No" for the rank
		// number.
		return ListScore.friendBoxs[i].transform.Find(field).GetComponent<TextMesh>().text;
	}

	// Launches and logs in as Deniz (100001) with this picture and these friends, through an account file.
	void LoginAs(string picture, params string[] friends)
	{
		string file = Path.Combine(Host.dataPath, "account.json");
		// Friends come as ready JSON objects joined by commas inside the array; the picture goes
		// in as is, so it must hold no quote.
		File.WriteAllText(file, "{\"first_name\":\"Deniz\",\"id\":\"100001\",\"picture\":\"" + picture + "\",\"friends\":[" + string.Join(",", friends) + "]}");
		LoginWith("FACEBOOK_ACCOUNT", file);
	}

	// Launches and logs in with the setting at this value, then puts it back.
	void LoginWith(string setting, string value)
	{
		string old = Environment.GetEnvironmentVariable(setting);
		Environment.SetEnvironmentVariable(setting, value);
		try
		{
			Launch();
			Play(FacebookButton, "wait 3");
		}
		finally { Environment.SetEnvironmentVariable(setting, old); }
	}

	[Fact]
	public void LoginReadsFriendsSendsOwnScoreAndFlipsTheButton()
	{
		PlayerPrefs.SetInt("BestScore", 8);
		Seed("100002", "Gökhan", 30);
		Launch();
		Play(FacebookButton, "wait 3");
		Assert.True(SPFacebook.Instance.IsLoggedIn);
		// The saved best of 8 is what the server gets, since the table held no row for 100001
		// before login.
		Assert.Equal(8, server.scores["100001"].Score);
		Assert.Equal("Deniz", server.scores["100001"].Name);
		Assert.Equal(4, fb.fbFriends.Count);
		Assert.Equal(30, fb.fbFriends.Single(f => f.userId == "100002").userScore);
		// Precision 1 compares to one decimal place; 180 about x is the flipped button.
		Assert.Equal(180, Scene.Find("Entry/BTN_Facebook").localEulerAngles.x, 1);
		Assert.Equal(2, AllPlayerList.globalPlayers.Count);
		Assert.Equal("Log out", Text("Settings/BTN_Disconnect/BTNH_Disconnect/text"));
		Assert.Equal("Entry", GamePlay.menuStatus);
	}

	// A picture address with its own query reaches the score server whole.
	[Fact]
	public void LoginSendsThePictureAddressWhole()
	{
		LoginAs("http://pictures.example/100001.jpg?height=50&width=50");
		Assert.Equal("http://pictures.example/100001.jpg?height=50&width=50", server.scores["100001"].Picture);
	}

	// With the score service down the login still ends, and no answer is read as a list.
	[Fact]
	public void LoginWithTheScoreServiceDownLogsInWithNoList()
	{
		// Port 0 lets the system pick a free port; stopping the listener at once leaves nothing
		// listening there, so every request through this proxy is refused.
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		LoginWith("http_proxy", "http://127.0.0.1:" + port);
		Assert.Equal(180, Scene.Find("Entry/BTN_Facebook").localEulerAngles.x, 1);
		Assert.Empty(AllPlayerList.globalPlayers);
		Assert.DoesNotContain(Host.log, line => line.Contains("Exception"));
	}

	[Fact]
	public void FriendsRankingSortsScrollsAndGoesBack()
	{
		PlayerPrefs.SetInt("BestScore", 20);
		Seed("100002", "Gökhan", 30);
		Seed("100003", "Ayşe", 12);
		Launch();
		Play(FacebookButton, "wait 3", FacebookButton, "wait 3");
		Assert.Equal("ListFacebookFriend", GamePlay.menuStatus);
		// By score: Gökhan 30, Deniz 20 (the saved best), Ayşe 12, then Mert, who has no row on
		// the server.
		Assert.Equal(new[] { "Gökhan", "Deniz", "Ayşe", "Mert" }, Enumerable.Range(0, 4).Select(i => Box(i)));
		Assert.Equal("4", Box(3, "No"));
		Assert.Equal(0, ListScore.friendBoxs[3].transform.localPosition.x, 3);
		// The player's own box, second here, wears the shared material; Same holds because
		// Resources.Load gives one object per path.
		Assert.Same(Resources.Load("Color Brown"), ListScore.friendBoxs[1].transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial);
		Play("drag 20");
		Assert.True(Scene.Find("GUI/FriendList").localPosition.y > 1);
		Play("click " + List + "Back/BTNH_Back", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
	}

	// Fewer than four boxes: going back still marks every box as no longer shown.
	[Fact]
	public void RankingOfTwoGoesBackWithNoBoxLeftActive()
	{
		LoginAs("", "{\"first_name\":\"Ayşe\",\"id\":\"100003\",\"picture\":\"\"}");
		Play(FacebookButton, "wait 3");
		Assert.Equal("ListFacebookFriend", GamePlay.menuStatus);
		// The player and one friend, so only two boxes are active.
		Assert.Equal(2, ListScore.friendBoxs.Count(b => b.GetComponent<FbFriendBox>().active));
		Play("click " + List + "Back/BTNH_Back", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.DoesNotContain(ListScore.friendBoxs, b => b.GetComponent<FbFriendBox>().active);
	}

	[Fact]
	public void GlobalRankingShowsTheTopListAndSwitchesBack()
	{
		Seed("100002", "Gökhan", 90);
		Launch();
		Play(FacebookButton, "wait 3", FacebookButton, "wait 3", "click " + List + "GlobalList/BTNH_GlobalList", "wait 3");
		Assert.Equal("GlobalFriendList", GamePlay.menuStatus);
		Assert.Equal("Gökhan", Text(List + "GlobalBox1/nameText"));
		Assert.Equal("90", Text(List + "GlobalBox1/scoreText"));
		Assert.Equal(0, Scene.Find(List + "GlobalBox1").localPosition.x, 3);
		Play("click " + List + "FbList/BTNH_FbList", "wait 3");
		Assert.Equal("ListFacebookFriend", GamePlay.menuStatus);
		// Switching back slides the global boxes out to x 7 while the friend boxes return to x 0.
		Assert.Equal(7, Scene.Find(List + "GlobalBox1").localPosition.x, 3);
		Assert.Equal(0, ListScore.friendBoxs[0].transform.localPosition.x, 3);
		Play("click " + List + "GlobalList/BTNH_GlobalList", "wait 3", "click " + List + "Back/BTNH_Back", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
	}

	[Fact]
	public void NamesGetTheirTurkishLettersBack()
	{
		Assert.Equal("ğĞıİöÖşŞçÇüÜ", fb.UpdateFriendJsonData(@"\u011f\u011e\u0131\u0130\u00f6\u00d6\u015f\u015e\u00e7\u00c7\u00fc\u00dc"));
		Assert.Equal("Gökhan ÖÇçüÜ", AllPlayerList.DecodeHtmltoUtf8("G&#246;khan &#214;&#199;&#231;&#252;&#220;"));
	}

	// Six friends and the player: two boxes more than the scene has, each made one row below the last.
	[Fact]
	public void RankingOrdersByScoreAndAddsBoxesBelow()
	{
		var friends = Enumerable.Range(1, 6).Select(i => "{\"first_name\":\"Friend" + i + "Long\",\"id\":\"20" + i + "\",\"picture\":\"\"}");
		for (int i = 1; i <= 6; i++) Seed("20" + i, "", i * 10);
		PlayerPrefs.SetInt("BestScore", 35);
		LoginAs("", friends.ToArray());
		Play(FacebookButton, "wait 3");
		// The player's 35 falls between 40 and 30, so Deniz comes fourth; each long name is
		// expected cut to its first seven letters plus two dots.
		string[] names = { "Friend6..", "Friend5..", "Friend4..", "Deniz", "Friend3..", "Friend2..", "Friend1.." };
		Assert.Equal(7, ListScore.friendBoxs.Count);
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(names[i], Box(i));
			Assert.Equal((i + 1).ToString(), Box(i, "No"));
			// Rows 1.34 apart from -0.78: box 0 at -0.78, box 6 at -0.78 - 8.04 = -8.82.
			Assert.Equal(-0.78f - 1.34f * i, ListScore.friendBoxs[i].transform.localPosition.y, 3);
		}
	}

	// The saved best against the server's: the higher one ends on both sides. The player, below the
	// top ten, comes 11th in the global list.
	[Theory]
	[InlineData(45, 60)]
	[InlineData(70, 60)]
	public void ScoreServerAnswersAsTheGameReadsThem(int saved, int onServer)
	{
		// 45 against 60 and 70 against 60 end at the higher: 60 and 70.
		int best = Math.Max(saved, onServer);
		Seed("100001", "Deniz", onServer);
		Seed("100002", "Gökhan", 30);
		// Ids 90 to 99 with 100 to 109 points fill the top ten, P9 first; the player, at most 70,
		// comes 11th.
		for (int i = 0; i < 10; i++) Seed("9" + i, "P" + i, 100 + i);
		PlayerPrefs.SetInt("BestScore", saved);
		Launch();
		Play(FacebookButton, "wait 3");
		Assert.Equal(best, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(best, server.scores["100001"].Score);
		Assert.Equal(30, fb.fbFriends.Single(f => f.userId == "100002").userScore);
		Assert.Equal(11, AllPlayerList.globalPlayers.Count);
		Friend me = AllPlayerList.globalPlayers[10];
		Assert.True(me.isMe);
		Assert.Equal("Deniz", Text(List + "GlobalBox11/nameText"));
		Assert.Equal("P9", Text(List + "GlobalBox1/nameText"));
	}
}
