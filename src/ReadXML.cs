/*
 * Loads the localisation XML from the Resources text asset "language" in Start. Each ReadXml call
 * copies strings into TextMesh fields, public strings and static strings that other scripts read.
 * The strings come from the child of each Language element named after the PlayerPrefs
 * "systemLanguage" value. That child holds sections (Entry, Settings, EndGame, about, popUp) of
 * named items. A languageOptions sibling sets the labels of the language choices. ReadXml relies
 * on Start having parsed the document first.
 */
using UnityEngine;
using System.Xml;

public class ReadXML : MonoBehaviour 
{
	
	SettingsMenu _settings
	{
		get
		{
			return GameObject.Find("Settings").GetComponent<SettingsMenu>();
		}
	}
	
	private XmlDocument gamoltXML;

	/// <summary>
	/// Section and tag names, compared exactly and case-sensitively with the XML node names.
	/// </summary>
	const string LanguageStr 	= "Language";
	const string Entry 			= "Entry";
	const string Settings 		= "Settings";
	const string About 			= "about";
	const string PopUp 			= "popUp";
	const string EndGame 		= "EndGame";

	public TextMesh giftGold, giftEarnedGold, comingSoon, fbLogOut, privacy, language, endGameRecourd, fbShare, infoNames, infoTopic, popUpText, turkceText, englishText;
	public string returnToMenu, exit, lng1, lng2;
	/// <summary>
	/// Static so other scripts, such as speech_bubble, can read the last loaded text. They stay
	/// null until ReadXml finds the matching item.
	/// </summary>
	public static string 
		xmlRecordText, 
		newRecordText, 
		xmlYourGolds, 
		xmlEarnedGolds, 
		notificationMessage;


	// Use this for initialization
	void Start () 
	{
		TextAsset languageFile = Resources.Load("language") as TextAsset;

		gamoltXML = new XmlDocument();
		// Parsed once and kept for every later ReadXml call, so a TextAsset named "language" must
		// exist under Resources.
		gamoltXML.LoadXml(languageFile.text);
	}

	public void ReadXml(bool _isLoggedIn = true)
	{
		// A true argument is replaced by the live SPFacebook login state; passing false forces the
		// logged-out text without querying it.
		if (_isLoggedIn)
		{
			_isLoggedIn =  SPFacebook.Instance.IsLoggedIn;	
		}

		XmlNodeList languageNodes = gamoltXML.GetElementsByTagName(LanguageStr);

		// The about lines are appended below, so both texts are cleared first to keep repeated
		// calls from duplicating them.
		infoNames.text = string.Empty;
		infoTopic.text = string.Empty;

		foreach (XmlNode node in languageNodes)
		{
			XmlNodeList languageChildren = node.ChildNodes;

			// Oyun dilini PlayerPrefs dan al.
			foreach (XmlNode languageChild in languageChildren)
			{
				// Only the child named exactly as the saved language is read; if no child matches,
				// no section text changes.
				if(languageChild.Name == PlayerPrefs.GetString("systemLanguage"))
				{
					XmlNodeList nodeList = languageChild.ChildNodes;
					foreach (XmlNode section in nodeList)
					{
#region ENTRY
						if(section.Name == Entry)
						{
							XmlNodeList items = section.ChildNodes;
							foreach (XmlNode item in items)
							{
								if(item.Name == "gift1")
								{
									giftGold.text = item.InnerText;
									xmlYourGolds = giftGold.text;
								}
								else if(item.Name == "gift2")
								{
									giftEarnedGold.text = item.InnerText;
									xmlEarnedGolds = giftEarnedGold.text;
								}
								else if(item.Name == "char")
								{
									comingSoon.text = item.InnerText;
								}
								else if(item.Name == "notification")
								{
									notificationMessage = item.InnerText;
								}
							}
						}
#endregion
#region SETTINGS
						else if(section.Name == Settings)
						{
							XmlNodeList items = section.ChildNodes;
							foreach (XmlNode item in items)
							{
								if(item.Name == "fbLogOut")
								{
									// The logout and login items write the same TextMesh, so it
									// shows the logout label when logged in and the login label
									// otherwise.
									if(_isLoggedIn)
										fbLogOut.text = item.InnerText;
								}
								else if(item.Name == "fbLogin")
								{
									if(!_isLoggedIn)
										fbLogOut.text = item.InnerText;
								}
								else if(item.Name == "Privacy")	
								{
									privacy.text = item.InnerText;
								}
								else if (item.Name == "lng1")
								{
									lng1 = item.InnerText;
								}
								else if (item.Name == "lng2")
								{
									lng2 = item.InnerText;
								}

								// Runs after every Settings item, so language.text ends with
								// whichever of lng1 or lng2 settingsStatus selects once the last
								// item is read.
								if(_settings.settingsStatus == "sound") language.text = lng1;

								else language.text = lng2;

							}
						}
#endregion					
#region ENDGAME						
						else if(section.Name == EndGame)
						{
							XmlNodeList items = section.ChildNodes;
							foreach (XmlNode item in items)
							{
								if(item.Name == "record")
								{
									xmlRecordText = item.InnerText;
								}
								else if(item.Name == "fbShare")
								{
									fbShare.text = item.InnerText;
								}
								else if(item.Name == "newRecord")
								{
									newRecordText = item.InnerText;
								}
							}
						}
#endregion
#region ABOUT
						else if(section.Name == About)
						{
							XmlNodeList items = section.ChildNodes;
							foreach (XmlNode item in items)
							{
								if(item.Name == "lft")
								{
									// Each lft or rgt item becomes one line, so topics and names
									// pair up row by row in XML order.
									infoTopic.text += item.InnerText + '\n';
								}
								else if(item.Name == "rgt")
								{
									infoNames.text += item.InnerText + '\n';
								}
							}
						}
#endregion
#region POPUP
						else if(section.Name == PopUp)
						{
							XmlNodeList items = section.ChildNodes;
							foreach (XmlNode item in items)
							{
								if (item.Name == "str1") returnToMenu = item.InnerText;
								else if (item.Name == "str2") exit = item.InnerText;
							}
						}
#endregion

					}
				}
#region LANGUAGE OPTIONS
				else if (languageChild.Name == "languageOptions")
				{
					// Read whatever language is chosen; with several Language elements, a later
					// one overwrites an earlier one.
					XmlNodeList nodeList = languageChild.ChildNodes;
					foreach (XmlNode option in nodeList)
					{
						if (option.Name == "turkce")
						{
							turkceText.text = option.InnerText;
						}
						if (option.Name == "english")
						{
							englishText.text = option.InnerText;
						}
					}
				}
#endregion

			}
		}
	}
}
