/*
 * Switches from the Facebook friend list to the global player list. Press and release count only
 * while GamePlay.menuStatus is "ListFacebookFriend", and Entry supplies the press and release
 * effects.
 */
using UnityEngine;

public class GlobalListButton : MonoBehaviour {

	private fb _fb
	{
		get
		{			
			return GameObject.Find("projected-scene-camera").GetComponent<fb>();
		}
	}

	private Entry _entry
	{
		get
		{			
			return GameObject.Find("Entry").GetComponent<Entry>();
		}
	}

	private GameSound _gameSound
	{
		get
		{			
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}
	
	private bool active;
	private Vector3 startPos;
	private Vector3 tempPos;

	public FaceFriendList _fbFriendList;
	public AllPlayerList _globalList;
	
	void Awake()
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		startPos = transform.localPosition;
		tempPos = startPos;
	}
	
	void OnMouseDown()
	{
		if (GamePlay.menuStatus == "ListFacebookFriend")
		{
			_entry.ButtonEffectIn(gameObject);
			active = true;
		}
	}
	
	void OnMouseExit()
	{
		if (active && GamePlay.menuStatus == "ListFacebookFriend")
		{
			
			_entry.ButtonEffectBack(gameObject, startPos);
			active = false;
		}
	}
	
	void OnMouseUp()
	{
		
		if (active && GamePlay.menuStatus == "ListFacebookFriend")
		{
			_gameSound.ButtonSound();
			_entry.ButtonEffectBack(gameObject, startPos);
			// With at least one cached global player, the friend list leaves, keeping the shared
			// buttons, and the global list comes in 0.5 s later. With none, LoadGlobalPlayerList
			// starts as a coroutine for fb.myId, and no list animation starts here.
			if(AllPlayerList.globalPlayers.Count >= 1)
			{
				_fbFriendList.Go(0.7f,0,false);
				_globalList.Come(0.7f, 0.5f);
			}
			else
			{
				StartCoroutine(_globalList.LoadGlobalPlayerList(fb.myId));
			}
		}
	}
}
