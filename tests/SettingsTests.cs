/*
 * Drives the settings menu opened from the entry menu: the policy link, the account button that
 * logs in and out, the language list and the Back button. The theory checks which texts the saved
 * systemLanguage and the login state select at launch. Each test writes PlayerPrefs before Launch,
 * because the texts are read at start.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// The account button's text child shows either Log in or Log out.
	/// </summary>
	const string Account = "Settings/BTN_Disconnect/BTNH_Disconnect";

	[Fact]
	public void SettingsOpensPolicyLogsInAndOutAndGoesBack()
	{
		Launch();
		Play("click Entry/BTN_Settings/BTNH_Settings", "wait 3");
		Assert.Equal("Settings", GamePlay.menuStatus);
		Play("click Settings/BTN_Policy/BTNH_Policy");
		// The policy button only records an OpenURL call in Host.log, and the menu stays on
		// Settings.
		Assert.Contains("OpenURL: http://www.gamestudio.example/privacy.html", Host.log);
		Play("click " + Account, "wait 3");
		Assert.True(SPFacebook.Instance.IsLoggedIn);
		Assert.Equal("Log out", Text(Account + "/text"));
		Assert.Equal("Settings", GamePlay.menuStatus);
		Play("click " + Account, "wait 1");
		Assert.False(SPFacebook.Instance.IsLoggedIn);
		Assert.Equal("Log in", Text(Account + "/text"));
		// After logging out, the entry menu's login button is back at an x angle of 0.
		Assert.Equal(0, Scene.Find("Entry/BTN_Facebook").localEulerAngles.x, 1);
		Play("click Settings/BTN_Back/BTNH_Back", "wait 3");
		Assert.Equal("Entry", GamePlay.menuStatus);
	}

	[Fact]
	public void LanguageChoiceSavesItAndReloadsTheTexts()
	{
		// English is saved first, so choosing Turkish is a real change of language.
		PlayerPrefs.SetString("systemLanguage", "English");
		Launch();
		Play("click Entry/BTN_Settings/BTNH_Settings", "wait 3", "click Settings/BTN_Languages/BTNH_Languages", "wait 2");
		// Opening the language list moves the Sound button down to z 1.05 and places the Turkish
		// entry at z 0.45.
		Assert.Equal(1.05f, Scene.Find("Settings/BTN_Sound").localPosition.z, 3);
		Assert.Equal(0.45f, Scene.Find("Settings/Turkish").localPosition.z, 3);
		Assert.Equal("Sound", Text("Settings/BTN_Languages/BTNH_Languages/text"));
		Play("click Settings/Turkish/BTNH_Turkish", "wait 1");
		Assert.Equal("Turkish", PlayerPrefs.GetString("systemLanguage"));
		Assert.Equal("Gizlilik", Text("Settings/BTN_Policy/BTNH_Policy/text"));
		Assert.Equal("Çok yakında", Text("Entry/BTN_Play/comingSoon"));
		Assert.True(Scene.Find("Settings/Turkish/agree").gameObject.activeSelf);
		Assert.False(Scene.Find("Settings/English/agree").gameObject.activeSelf);
		Play("click Settings/BTN_Languages/BTNH_Languages", "wait 2");
		// Closing the list sends the Turkish entry back to z 1.2, with the button's label now in
		// the chosen language.
		Assert.Equal(1.2f, Scene.Find("Settings/Turkish").localPosition.z, 3);
		Assert.Equal("Dil", Text("Settings/BTN_Languages/BTNH_Languages/text"));
	}

	// The texts of the saved language; the account button's text by the login state; the credits read
	// again on each call, not added twice.
	[Theory]
	[InlineData("English", false, "Log in", "Coming soon", "Programming\nSound\n")]
	[InlineData("English", true, "Log out", "Coming soon", "Programming\nSound\n")]
	[InlineData("Turkish", false, "Giriş yap", "Çok yakında", "Programlama\nSes\n")]
	[InlineData("Turkish", true, "Çıkış yap", "Çok yakında", "Programlama\nSes\n")]
	public void MenuTextsComeInTheSavedLanguage(string language, bool login, string account, string comingSoon, string credits)
	{
		PlayerPrefs.SetString("systemLanguage", language);
		Launch();
		if (login) Play("click Entry/BTN_Facebook/BTNH_Facebook", "wait 3");
		Assert.Equal(account, Text(Account + "/text"));
		Assert.Equal(comingSoon, Text("Entry/BTN_Play/comingSoon"));
		Assert.Equal(credits, Text("Info/texts/topic"));
		// The Turkish entry reads Türkçe whatever the saved language is.
		Assert.Equal("Türkçe", Text("Settings/Turkish/text"));
	}
}
