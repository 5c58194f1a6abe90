// Entry-menu jobs (info, daily gift, character button), the in-game pause and the exit pop-up, and the gift
// button's countdown rule.
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Gift is the entry-menu gift button, and GiftTime is its countdown text, which is hidden
	/// while the gift is ready. PopUpText is the one label that both the pause pop-up and the exit
	/// pop-up write to.
	/// </summary>
	const string Gift = "Entry/BTN_Gift/BTNH_Gift", GiftTime = Gift + "/giftTime", PopUpText = "GUI/PopUp/BTN_AreYouSure/popUpText";

	/// <summary>
	/// Positions are local, so an x of 0 means a button sits in place and an x of -10 means it has
	/// slid off to the left.
	/// </summary>
	static Vector3 At(string path) { return Scene.Find(path).localPosition; }

	/// <summary>
	/// The red channel of the slide menu's first piece reads 0.85 on the entry menu and 0.54 while
	/// another menu covers it.
	/// </summary>
	static float Tint() { return Scene.Find("SlideMenu/piece0").GetComponent<Renderer>().material.color.r; }

	[Fact]
	public void InfoScrollsTheCreditsAndItsBackRestoresTheEntryMenu()
	{
		Launch();
		Play("click Entry/BTN_Info/BTNH_Info", "wait 2");
		Assert.Equal("info", GamePlay.menuStatus);
		Assert.Equal(-10, At("Entry/BTN_Play").x, 3);
		Assert.Equal(0.54, Tint(), 3);
		// The credits' height is sampled twice so the test can show they rise on their own and
		// then follow a drag.
		float y = At("Info/texts").y;
		Play("wait 1");
		Assert.True(At("Info/texts").y > y, "credits scroll up by themselves");
		y = At("Info/texts").y;
		// A drag of -30 pulls the credits down more than 3 units, against their own upward scroll.
		Play("drag -30");
		Assert.True(At("Info/texts").y < y - 3, "credits follow the drag");
		Play("click Info/infoBack", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal(0, At("Entry/BTN_Play").x, 3);
		// Back puts the credits back at y -8, so the next visit starts the scroll from the top.
		Assert.Equal(-8, At("Info/texts").y, 3);
		Assert.Equal(0.85, Tint(), 3);
	}

	[Fact]
	public void DailyGiftCountsTwentyGoldsThenShowsTheCountdown()
	{
		// Starting from 5 golds makes the count readable: 5 before it runs, then 5 + 20 = 25 after
		// it.
		PlayerPrefs.SetInt("myGold", 5);
		Launch();
		Play("click " + Gift, "wait 3");
		// Claiming the gift schedules exactly one notification, three hours ahead.
		Assert.Equal(3 * 3600, Assert.Single(LocalNotification.sent).delay);
		Assert.Equal("Your golds: 5", Text("Entry/speech-bubble/speech/GoldText"));
		Assert.Equal("Earned golds: 20", Text("Entry/speech-bubble/speech/EarnedGoldText"));
		Assert.True(At("Entry/GOLDS/gold0").y > 1, "golds jump");
		// The count ends within 5.8 s of the click, and only then is the new total saved.
		Play("wait 2.8");
		Assert.Equal("Your golds: 25", Text("Entry/speech-bubble/speech/GoldText"));
		Assert.Equal(25, PlayerPrefs.GetInt("myGold"));
		Play("wait 2");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.True(Scene.Find(GiftTime).gameObject.activeSelf);
		// Three hours less the seconds that have passed shows as 02:59, in hours and minutes.
		Assert.Equal("02:59", Text(GiftTime));
	}

	// sysTime is written with the culture's DateTime.ToString() and read back by Convert.ToDateTime, as the game does.
	// The countdown shows hours and minutes, or under an hour minutes and seconds; a gift not ready ignores clicks.
	[Theory]
	[InlineData(-60, null)]
	[InlineData(2 * 3600 + 30 * 60 + 30, "^02:30$")]
	[InlineData(12 * 60 + 30, @"^12:\d\d$")]
	public void GiftButtonIsReadyOrCountsDown(int seconds, string shown)
	{
		// The saved time is the moment the gift becomes ready. At -60 s it is already past, so the
		// button is ready and shows no countdown.
		PlayerPrefs.SetString("sysTime", DateTime.Now.AddSeconds(seconds).ToString());
		Launch();
		Play("wait 1");
		Assert.Equal(shown != null, Scene.Find(GiftTime).gameObject.activeSelf);
		if (shown != null) Assert.Matches(shown, Text(GiftTime));
		Play("click " + Gift);
		// A click on a ready gift sends one notification, and a click during the countdown sends
		// none.
		Assert.Equal(shown == null ? 1 : 0, LocalNotification.sent.Count);
	}

	[Fact]
	public void CharacterButtonFlipsThePlayButtonToTheMessageAndBack()
	{
		Launch();
		Play("click Entry/BTN_Char/BTNH_Char", "wait 1");
		// The cosine of the x angle is -1 once the button has turned half over, whichever way the
		// angle wraps.
		Assert.Equal(-1, Math.Cos(Scene.Find("Entry/BTN_Play").localEulerAngles.x * Math.PI / 180), 3);
		Assert.Equal("DontTouch", GamePlay.menuStatus);
		Play("wait 2");
		// Two seconds later the button has turned back, and the menu accepts input again.
		Assert.Equal(1, Math.Cos(Scene.Find("Entry/BTN_Play").localEulerAngles.x * Math.PI / 180), 3);
		Assert.Equal("Entry", GamePlay.menuStatus);
	}

	// The back key pauses; the pop-up's Back resumes at the speed the stand had (PopUp.tempStandSpeed);
	// the pause button pauses again and Agree goes back to the entry menu with the round reset.
	[Fact]
	public void PauseResumesAtTheOldSpeedOrReturnsToTheMenu()
	{
		Launch();
		// A tap 12 s after play cuts a slice, which gives a score of 1 and a stand that is moving.
		Play("click Entry/BTN_Play/BTNH_Play", "wait 12", "tap", "wait 1");
		float speed = GamePlay.newSpeed;
		Assert.Equal(1, GamePlay.score);
		Play("key Escape", "wait 3");
		Assert.Equal("Paused", GamePlay.gameState);
		Assert.Equal("popUp", GamePlay.menuStatus);
		Assert.Equal("Return to menu?", Text(PopUpText));
		// While paused the stand is stopped, and the slide menu's piece moves in to x 0.
		Assert.Equal(0, GamePlay.standSpeed);
		Assert.Equal(0, At("SlideMenu/piece0").x, 3);
		Play("click GUI/PopUp/BTN_Back/BTNH_Back", "wait 2");
		Assert.Equal("Playing", GamePlay.gameState);
		// This makes sure the saved speed is not 1, so a match below shows the old speed came
		// back.
		Assert.NotEqual(1, speed);
		Assert.Equal(speed, GamePlay.standSpeed);
		// ExitBtn is the in-game pause button. Agree on its pop-up ends the round.
		Play("click ExitBtn", "wait 3", "click GUI/PopUp/BTN_Agree/BTNH_Agree", "wait 4");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal(0, At("Entry/BTN_Play").x, 3);
		// Back on the entry menu, the score text is reset to six zeros.
		Assert.Equal("000000", Text("score"));
	}

	[Fact]
	public void BackKeyOnTheEntryMenuAsksToQuit()
	{
		Launch();
		Play("key Escape", "wait 3");
		Assert.Equal("Exit", GamePlay.menuStatus);
		Assert.Equal("Quit the game?", Text(PopUpText));
		Play("click GUI/PopUp/BTN_Back/BTNH_Back", "wait 4");
		Assert.Equal("Entry", GamePlay.menuStatus);
		// A second Escape while the quit pop-up is open closes it, just as Back does.
		Play("key Escape", "wait 3", "key Escape", "wait 4");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal(0, At("Entry/BTN_Play").x, 3);
		Assert.False(Host.quit);
		Play("key Escape", "wait 3", "click GUI/PopUp/BTN_Agree/BTNH_Agree");
		Assert.True(Host.quit);
	}
}
