/*
 * Drives the pop-up's confirm button, and acts only while GamePlay.menuStatus is "popUp" or
 * "Exit". A press arms the button and plays PopUp.ButtonEffectIn. Dragging off disarms it and
 * moves it back to its Awake position. Release in "popUp" closes the pop-up, brings the entry menu
 * back and resets the meats. Release in "Exit" quits the application.
 */
using UnityEngine;

public class AgreeBtninPopUp : MonoBehaviour 
{
	private string menuStatus
	{
		get
		{
			return GamePlay.menuStatus;
		}
	}	

	/// <summary>
	/// Each access runs GameObject.Find, so the lookup repeats on every use, and an active object
	/// named "PopUp" must be in the scene.
	/// </summary>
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
	
	private Vector3 firstPos;
	
	private bool active;

	// Use this for initialization
	void Awake () 
	{
		// Stored before any press so that each ButtonEffectBack returns the button to the same
		// place.
		firstPos = this.transform.localPosition;
	}
	
	#region OnMouse Functions
	void OnMouseDown()
	{
		if (menuStatus == "popUp" || menuStatus == "Exit")
		{
			active = true;
			_popUp.ButtonEffectIn(this.gameObject);
		}
	}
	
	void OnMouseExit()
	{
		if (active)
		{
			if (menuStatus == "popUp" || menuStatus == "Exit")
			{
				active = false;
				_popUp.ButtonEffectBack(this.gameObject, firstPos);
			}
		}
	}

	/// <summary>
	/// Release does anything only if the press began on this button in an allowed state.
	/// </summary>
	void OnMouseUp()
	{
		if (active && menuStatus == "popUp")
		{
			_gameSound.ButtonSound();
			_popUp.ButtonEffectBack(this.gameObject, firstPos);
			_popUp.go(1f,0, string.Empty, false);
			_entry.comeFromRight(0.7f, 0.7f);
			_gamePlay.ResetMeats();
		}
		else if (active && menuStatus == "Exit")
		{
			_gameSound.ButtonSound();
			_popUp.ButtonEffectBack(this.gameObject, firstPos);
			Application.Quit();
		}
	}
	#endregion
}
