/*
 * Back button for the two friend-list screens. It reacts only while menuStatus is
 * "ListFacebookFriend" or "GlobalFriendList". On release it sends whichever list is showing away
 * and brings the Entry menu back in from the left.
 */
using UnityEngine;

public class ListBack : MonoBehaviour
{
	public AllPlayerList _globalPlayers;
	Vector3 firstPos;
	public FaceFriendList _fbFriendList;
	bool active = false;
	
	#region Objects n Scripts

	string menuStatus{get{return GamePlay.menuStatus;}}
	

	Entry _entry { get{return GameObject.Find("Entry").GetComponent<Entry>();} }

	info _info { get{return _entry.transform.Find("BTN_Info").GetChild(0).GetComponent<info>();} }

	GamePlay _gamePlay { get{return GameObject.Find("worker").GetComponent<GamePlay>();} }

	SlideMenu _slideMenu { get{return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();} }
	
	GameSound _gameSound { get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();} }

	#endregion

	// Use this for initialization
	void Awake () 
	{
		// Captured in Awake, before any press can occur, as the resting position that
		// ButtonEffectBack restores.
		firstPos = transform.localPosition;
	}
		
	void OnMouseDown ()
	{
		if(GamePlay.menuStatus == "ListFacebookFriend" || GamePlay.menuStatus == "GlobalFriendList")
		{
		active = true;
		_entry.ButtonEffectIn(gameObject);
		}
	}
	
	void OnMouseExit ()
	{
		if(active)
		{
		if(GamePlay.menuStatus == "ListFacebookFriend" || GamePlay.menuStatus == "GlobalFriendList")
		{
		active = false;
		_entry.ButtonEffectBack(gameObject, firstPos);
		}
	  }
	}
	
	void OnMouseUp ()
	{
		// Release does not recheck the menu state here. If the state matches neither list, only
		// the sound, the button restore and comeFromLeft run.
		if (active)
		{
		_gameSound.ButtonSound();	
		_entry.ButtonEffectBack(gameObject, firstPos);

		if(GamePlay.menuStatus == "ListFacebookFriend")
		{
		_fbFriendList.Go(0.8f, 0f, true);
		}
		else if(GamePlay.menuStatus == "GlobalFriendList")
		{
		_globalPlayers.Go(0.8f, 0f, true);
		}
		
		
		_entry.comeFromLeft(0.6f, 0.8f);
		}
	}
}
