using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LaunchTests : GameTest
{
	// The system's language is Turkish here: a saved language wins over it, with none saved it is taken and saved.
	// A gift taken less than three hours ago shows its countdown, else the button is ready.
	[Theory]
	[InlineData("English", "Coming soon", "Privacy", "01:59")]
	[InlineData(null, "Çok yakında", "Gizlilik", null)]
	public void LaunchShowsTheEntryMenuFromSavedValues(string saved, string comingSoon, string privacy, string giftTime)
	{
		CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
		if (saved != null) PlayerPrefs.SetString("systemLanguage", saved);
		if (giftTime != null) PlayerPrefs.SetString("sysTime", DateTime.Now.AddHours(2).ToString());
		PlayerPrefs.SetInt("BestScore", 12);
		PlayerPrefs.SetInt("myGold", 7);
		Launch();
		float customerX = GameObject.Find("Customer").transform.position.x;
		Play("wait 1");
		Assert.Equal("Entry", GamePlay.menuStatus);
		Assert.Equal(12, GamePlay.bestScore);
		Assert.Equal("0007", Text("GoldScore"));
		Assert.Equal(saved ?? "Turkish", PlayerPrefs.GetString("systemLanguage"));
		Assert.Equal(comingSoon, Text("Entry/BTN_Play/comingSoon"));
		Assert.Equal(privacy, Text("Settings/BTN_Policy/BTNH_Policy/text"));
		Assert.Equal(1.2f - 10, Scene.Find("Settings/BTN_Policy").localPosition.x, 3);
		Assert.Equal(-10, Scene.Find("EndGame/BTN_Replay").localPosition.x, 3);
		Assert.Equal(-15, Scene.Find("GUI/PopUp/BTN_Agree").localPosition.z, 3);
		Assert.True(GameObject.Find("Customer").transform.position.x < customerX - 0.5f, "the customer walks");
		Assert.True(SPFacebook.Instance.IsInited);
		Assert.True(Advertisement.isInitialized);
		Transform timer = Scene.Find("Entry/BTN_Gift/BTNH_Gift/giftTime");
		Assert.Equal(giftTime != null, timer.gameObject.activeSelf);
		if (giftTime != null) Assert.Equal(giftTime, timer.GetComponent<TextMesh>().text);
	}
}
