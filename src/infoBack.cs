/*
 * Works the back button on the info screen while GamePlay.menuStatus is "info". A press highlights
 * it through Entry, and dragging off restores it. Release plays a sound, sends the info panel
 * away, brings the entry menu back and resets the slide menu colours. These are the same steps as
 * the Escape key's info branch, so the two must change together.
 */
using UnityEngine;

public class infoBack : MonoBehaviour 
{
	private string menuStatus
	{
		get
		{
			return GamePlay.menuStatus;
		}
	}	

	private Entry _entry
	{
		get
		{
			return GameObject.Find("Entry").GetComponent<Entry>();
		}
	}
	
	private info _info
	{
		get
		{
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
	private SlideMenu _slideMenu
	{
		get
		{
			return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
		}
	}

	private GameSound _gameSound
	{
		get
		{
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}

	private Vector3 firstPos;

	private bool active;


	void Awake () 
	{
		// Stored once so each ButtonEffectBack returns the button to the same place.
		firstPos = this.transform.localPosition;
	}
	
	#region OnMouse Functions
	void OnMouseDown()
	{
		if (menuStatus == "info")
		{
			active = true;
			_entry.ButtonEffectIn(this.gameObject);
		}
	}
	
	void OnMouseExit()
	{
		if (active && menuStatus == "info")
		{
			active = false;
			_entry.ButtonEffectBack(this.gameObject, firstPos);
		}
	}

	void OnMouseUp()
	{
		if (active && menuStatus == "info")
		{
			_gameSound.ButtonSound();
			_entry.ButtonEffectBack(this.gameObject, firstPos);
			_info.go(1f,0);
			_entry.comeFromInfo(0.7f, 0.6f);
			_slideMenu.ColorReset(1f,0);
		}
	}
	#endregion
}
