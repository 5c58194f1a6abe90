/*
 * Switches from the global list to the Facebook friend list. Press and release count only while
 * GamePlay.menuStatus is "GlobalFriendList", with Entry supplying the press and release effects.
 * On release, if fb.fbFriends has more than one entry, the global list leaves at 0.7 speed and the
 * friend list enters 0.5 s later. Neither list moves the shared buttons or the bubble.
 */
using UnityEngine;

public class FacebookListButton : MonoBehaviour {
	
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
	void Start () {
		// Read in Start so that ButtonEffectBack returns the button here after each press.
		startPos = transform.localPosition;
		tempPos = startPos;
	}
	
	void OnMouseDown()
	{
		if (GamePlay.menuStatus == "GlobalFriendList")
		{
			_entry.ButtonEffectIn(gameObject);
			active = true;
		}
	}
	
	void OnMouseExit()
	{
		if (active && GamePlay.menuStatus == "GlobalFriendList")
		{
			_entry.ButtonEffectBack(gameObject, startPos);
			active = false;
		}
	}
	
	void OnMouseUp()
	{
		if (active && GamePlay.menuStatus == "GlobalFriendList")
		{
			_gameSound.ButtonSound();
			_entry.ButtonEffectBack(gameObject, startPos);
			
			if (fb.fbFriends.Count > 1)
			{
				_globalList.Go(0.7f,0,false);
				_fbFriendList.Come(0.7f, 0.5f,false);
			}
		}
	}
	
}
