/*
 * Acts as the end-game menu's back button. A press while GamePlay.menuStatus is "EndGame" pushes
 * the button 0.1 along local z. A release then plays the button sound, returns the button to its
 * saved start position, slides the end-game menu out and asks the entry menu to come in.
 */
using UnityEngine;

public class BackEntry : MonoBehaviour 
{
	bool active;
	Vector3 startPos;
	
	GamePlay _gamePlay {
		get {
			return GameObject.Find ("worker").GetComponent<GamePlay>();
		}
	}
	EndGame _endGame {
		get {
			return GameObject.Find("EndGame").GetComponent<EndGame>();
		}
	}
	SlideMenu _slideMenu {
		get {
			return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
		}
	}
	Entry _entry {
		get {
			return GameObject.Find("Entry").GetComponent<Entry>();
		}
	}
	GameSound _gameSound {
		get {
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}
	
	void Start () 
	{
		startPos = transform.localPosition;
	}

	void OnMouseDown () 
	{
		if(GamePlay.menuStatus == "EndGame")
		{
			_endGame.ButtonEffectIn(gameObject);
			// Marks that the press began here, so exit and release react only to it.
			active = true;
		}
	
	}

	void OnMouseExit () 
	{
		if(active && GamePlay.menuStatus == "EndGame")
		{
			_endGame.ButtonEffectBack(gameObject, startPos);
			active = false;
		}
		
	}

	void OnMouseUp () 
	{
		if(active && GamePlay.menuStatus == "EndGame")
		{
			_gameSound.ButtonSound();
			_endGame.ButtonEffectBack(gameObject, startPos);
			BackToEntryMenu();
		}
	}
		
	void BackToEntryMenu()
	{
		_endGame.go(0.7f, 0);
		_entry.comeFromRight(0.7f, 0.9f);
	}
}
