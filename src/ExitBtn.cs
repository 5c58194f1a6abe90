/*
 * Opens the in-game menu from an on-screen button. A press arms it while GamePlay.gameState is
 * "Playing" or "Started", but release acts only in "Playing", where it plays sounds and brings in
 * the slide menu and the pop-up.
 */
using UnityEngine;

public class ExitBtn : MonoBehaviour 
{
	bool active;

	PopUp _popUp
	{
		get
		{
			// Uses transform.Find under GUI, which also finds PopUp while that child is inactive.
			return GameObject.Find("GUI").transform.Find("PopUp").GetComponent<PopUp>();
		}
	}

	SlideMenu _slideMenu
	{
		get
		{
			return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
		}
	}
	
	GameSound _gameSound
	{
		get
		{
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}

	void OnMouseDown()
	{
		if (GamePlay.gameState == "Playing" || GamePlay.gameState == "Started")
		{
			active = true;
		}
	}

	void OnMouseExit()
	{
		if (active)
		{
			if (GamePlay.gameState == "Playing" || GamePlay.gameState == "Started")
			{
				active = false;
			}
		}
	}

	void OnMouseUp()
	{
		if (active && GamePlay.gameState == "Playing")
		{
			_gameSound.ButtonSound();
			_gameSound.MenuCome(1f);
			_slideMenu.come(0.5f, 0f);
			_popUp.come(1f, 0.4f, string.Empty);
		}
	}
}
