/*
 * Main-menu button that, only while GamePlay.menuStatus is "Entry", shrinks in on press, springs
 * back on drag-off, and on release plays a click and starts Play's transition with a time scale of
 * 0.5.
 */
using UnityEngine;


public class Char_Button : MonoBehaviour
{
	
	#region Character Variables
	bool active;
	Vector3 startPos;
	
	#endregion
	
	
	#region Objects n Scripts
	
	/// <summary>
	/// Each access searches the scene again, so the Entry object must exist whenever a handler
	/// runs.
	/// </summary>
	Entry entry { get{return GameObject.Find("Entry").GetComponent<Entry>();} }	
	Play playScript { get { return entry.transform.Find("BTN_Play").Find("BTNH_Play").GetComponent<Play>(); } }	
	GameSound _gameSound { get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();} }
	#endregion
		
	#region Functions
	// Use this for initialization
	void Start ()
	{
		startPos = transform.localPosition;
	}
	
	void OnMouseDown ()
	{
		
		if(GamePlay.menuStatus == "Entry")
		{
			entry.ButtonEffectIn(gameObject);
			active = true;
		}
	}
	

	void OnMouseExit ()
	{
		if(active)
		{
		if(GamePlay.menuStatus == "Entry")
		{
			entry.ButtonEffectBack(gameObject, startPos);
			active = false;
		}
   	  }
	}
	
	void OnMouseUp ()
	{
		if(active)
		{
		if(GamePlay.menuStatus == "Entry")
		{
			_gameSound.ButtonSound();	
			entry.ButtonEffectBack(gameObject, startPos);
			playScript.PlayToMsj(0.5f);
		}
	}
	}

	#endregion
}
