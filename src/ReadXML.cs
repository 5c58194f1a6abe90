using UnityEngine;
using System.Xml;

/// <summary>
/// Fills menu texts from the "language" TextAsset. Under each Language element, the child named
/// like the saved language holds the sections, and "languageOptions" holds the language names.
/// </summary>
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

	const string LanguageStr 	= "Language";
	const string Entry 			= "Entry";
	const string Settings 		= "Settings";
	const string About 			= "about";
	const string PopUp 			= "popUp";
	const string EndGame 		= "EndGame";

	public TextMesh giftGold, giftEarnedGold, comingSoon, fbLogOut, privacy, language, endGameRecourd, fbShare, infoNames, infoTopic, popUpText, turkceText, englishText;
	public string returnToMenu, exit, lng1, lng2;
	public static string 
		xmlRecordText, 
		newRecordText, 
		xmlYourGolds, 
		xmlEarnedGolds, 
		notificationMessage;


	// Use this for initialization
	void Start () 
	{
		TextAsset temp = Resources.Load("language") as TextAsset;
		string systemLanguage = Application.systemLanguage.ToString();

		gamoltXML = new XmlDocument();
		gamoltXML.LoadXml(temp.text);
	}

	/// <summary>
	/// Needs Start to have loaded the document first. false forces the login text, while true
	/// defers to SPFacebook's login state.
	/// </summary>
	public void ReadXml(bool _isLoggin = true)
	{
		if (_isLoggin)
		{
			_isLoggin =  SPFacebook.Instance.IsLoggedIn;	
		}

		XmlNodeList lngNode = gamoltXML.GetElementsByTagName(LanguageStr);

		// About lines are appended below, so they are cleared first or every call would repeat
		// them.
		infoNames.text = string.Empty;
		infoTopic.text = string.Empty;

		foreach (XmlNode node in lngNode)
		{
			XmlNodeList lngChild = node.ChildNodes;

			// Oyun dilini PlayerPrefs dan al.
			foreach (XmlNode lngNodechild in lngChild)
			{
				// Only the child matching the saved language is read, and other language children
				// are skipped.
				if(lngNodechild.Name == PlayerPrefs.GetString("systemLanguage"))
				{
					XmlNodeList nodeList = lngNodechild.ChildNodes;
					foreach (XmlNode node2 in nodeList)
					{
#region ENTRY
						if(node2.Name == Entry)
						{
							XmlNodeList chars = node2.ChildNodes;
							foreach (XmlNode xmlNodes in chars)
							{
								if(xmlNodes.Name == "gift1")
								{
									giftGold.text = xmlNodes.InnerText;
									// Static copies let speech_bubble prefix its numbers with
									// these texts.
									xmlYourGolds = giftGold.text;
								}
								else if(xmlNodes.Name == "gift2")
								{
									giftEarnedGold.text = xmlNodes.InnerText;
									xmlEarnedGolds = giftEarnedGold.text;
								}
								else if(xmlNodes.Name == "char")
								{
									comingSoon.text = xmlNodes.InnerText;
								}
								else if(xmlNodes.Name == "notification")
								{
									notificationMessage = xmlNodes.InnerText;
								}
							}
						}
#endregion
#region SETTINGS
						else if(node2.Name == Settings)
						{
							XmlNodeList chars = node2.ChildNodes;
							foreach (XmlNode xmlNodes in chars)
							{
								if(xmlNodes.Name == "fbLogOut")
								{
									// fbLogOut and fbLogin write the same TextMesh, and only one
									// applies per login state.
									if(_isLoggin)
										fbLogOut.text = xmlNodes.InnerText;
								}
								else if(xmlNodes.Name == "fbLogin")
								{
									if(!_isLoggin)
										fbLogOut.text = xmlNodes.InnerText;
								}
								else if(xmlNodes.Name == "Privacy")	
								{
									privacy.text = xmlNodes.InnerText;
								}
								else if (xmlNodes.Name == "lng1")
								{
									lng1 = xmlNodes.InnerText;
								}
								else if (xmlNodes.Name == "lng2")
								{
									lng2 = xmlNodes.InnerText;
								}

								// Evaluated after every Settings child, so the final text uses
								// whichever of lng1 or lng2 had been read by the last child.
								if(_settings.settingsStatus == "sound") language.text = lng1;

								else language.text = lng2;

							}
						}
#endregion					
#region ENDGAME						
						else if(node2.Name == EndGame)
						{
							XmlNodeList chars = node2.ChildNodes;
							foreach (XmlNode xmlNodes in chars)
							{
								if(xmlNodes.Name == "record")
								{
									xmlRecordText = xmlNodes.InnerText;
								}
								else if(xmlNodes.Name == "fbShare")
								{
									fbShare.text = xmlNodes.InnerText;
								}
								else if(xmlNodes.Name == "newRecord")
								{
									newRecordText = xmlNodes.InnerText;
								}
							}
						}
#endregion
#region ABOUT
						else if(node2.Name == About)
						{
							XmlNodeList chars = node2.ChildNodes;
							foreach (XmlNode xmlNodes in chars)
							{
								if(xmlNodes.Name == "lft")
								{
									// One line per element, so lft and rgt entries line up as two
									// columns when they come in pairs.
									infoTopic.text += xmlNodes.InnerText + '\n';
								}
								else if(xmlNodes.Name == "rgt")
								{
									infoNames.text += xmlNodes.InnerText + '\n';
								}
							}
						}
#endregion
#region POPUP
						else if(node2.Name == PopUp)
						{
							XmlNodeList chars = node2.ChildNodes;
							foreach (XmlNode xmlNodes in chars)
							{
								// Kept as fields rather than shown, for the pop-up to pick up.
								if (xmlNodes.Name == "str1") returnToMenu = xmlNodes.InnerText;
								else if (xmlNodes.Name == "str2") exit = xmlNodes.InnerText;
							}
						}
#endregion

					}
				}
#region LANGUAGE OPTIONS
				else if (lngNodechild.Name == "languageOptions")
				{
					XmlNodeList nodeList = lngNodechild.ChildNodes;
					foreach (XmlNode node2 in nodeList)
					{
						// Read whatever the selected language is, so both option labels are always
						// filled.
						if (node2.Name == "turkce")
						{
							turkceText.text = node2.InnerText;
						}
						if (node2.Name == "english")
						{
							englishText.text = node2.InnerText;
						}
					}
				}
#endregion

			}
		}
	}
}
