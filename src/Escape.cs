/*
 * Turns the Escape key into a back action chosen from the shared GamePlay state. During play it
 * opens the slide menu and the pop-up. Otherwise it steps back one screen according to
 * GamePlay.menuStatus. gameState is tested first, so a "Playing" game always opens the menu
 * whatever menuStatus holds. Every referenced component is found by name again on each key press.
 */
using UnityEngine;

public class Escape : MonoBehaviour {

	private string menuStatus
	{
		get
		{
			return GamePlay.menuStatus;
		}
	}	

	private string gameStatus
	{
		get
		{
			return GamePlay.gameState;
		}
	}	

	private PopUp _popUp
	{
		get
		{
			return GameObject.Find("PopUp").GetComponent<PopUp>();
		}
	}

	private Entry _entry
	{
		get
		{
			return GameObject.Find("Entry").GetComponent<Entry>();
		}
	}

	private SlideMenu _slideMenu
	{
		get
		{
			return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
		}
	}

	private info _info
	{
		get
		{
			// Reaches the info component as the first child of BTN_Info under Entry, so it depends
			// on that hierarchy.
			return _entry.transform.Find("BTN_Info").GetChild(0).GetComponent<info>();
		}
	}

	private GamePlay _gamePlay
	{
		get
		{
			return GameObject.Find("worker").GetComponent<GamePlay>();
		}
	}

	private GameSound _gameSound
	{
		get
		{
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			_gameSound.ButtonSound();
			// kucuk menu
			if (gameStatus == "Playing")
			{
				_gameSound.MenuCome(1f);
				_slideMenu.come(1f, 0f);
				_popUp.come(1f, 0.9f, string.Empty);
			}
			// exit popUp
			else if (menuStatus == "popUp")
			{
				// Set before the closing animations start, so handlers gated on "popUp", such as
				// the confirm button, ignore input during the transition.
				GamePlay.menuStatus = "DontTouch";
				_gameSound.MenuGo(1f);
				_popUp.go(1f, 0f, "continue", false);
				_slideMenu.go(1f, 0f);
			}
			// info
			else if (menuStatus == "info")
			{
				_info.go(1f, 0f);
				_entry.comeFromInfo(0.7f, 0.6f);
				_slideMenu.ColorReset(1f, 0f);
			}
			// entry
			else if (menuStatus == "Entry")
			{
				_entry.go(0.7f, 0f);
				_popUp.come(1f, 0.9f, "Exit");
			}
			else if (menuStatus == "Exit")
			{
				_popUp.go(1f,0,"continue", true);
				_entry.comeFromRight(0.7f, 0.9f);
			}
		}
	}
	
	
}
