using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void LaunchShowsTheEntryMenuWithSavedScores()
	{
		PlayerPrefs.SetInt("BestScore", 12);
		PlayerPrefs.SetInt("myGold", 7);
		Launch();
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal("0007", Text("GoldScore"));
		Assert.Equal(12, GamePlay.bestScore);
	}
}
