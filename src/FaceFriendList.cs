/*
 * Animates the Facebook friend list in and out with iTween, sliding its parts 7 units along local
 * x. Come empties faceFriends, has fb.ListAllUserByScore refill it, then slides each friend box
 * left. Go slides the active boxes of ListScore.friendBoxs right. Both set GamePlay.menuStatus to
 * "DontTouch" first, and a completion callback on one tween later sets "ListFacebookFriend" (Come)
 * or clears the boxes' active flags (Go). whichPart also moves the global-list button, back button
 * and speech bubble; the list-switch buttons pass false so that only the boxes move.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FaceFriendList : MonoBehaviour 
{
	private fb _fb
	{
		get
		{
			return GameObject.Find("projected-scene-camera").GetComponent<fb>();
		}
	}

	/// <summary>
	/// Shared through statics; faceFriends is replaced by a new list in Awake and again on each
	/// Come.
	/// </summary>
	public static GameObject listBoxParentObj;
	public static List<Friend> faceFriends;
	private GameObject globalListButton;
	private GameObject backButton;
	private GameObject speechBubble;
	
	private bool active;
	private Vector3 startPos;
	private Vector3 tempPos;

	public FaceFriendList _fbFriendList;
	public AllPlayerList _allPlayerList;

	void Awake()
	{
		faceFriends = new List<Friend>();
		listBoxParentObj = GameObject.Find("GUI").transform.Find("FriendList").gameObject;
	}

	void Start () 
	{
		// Start runs after every Awake of the scene's objects, so listBoxParentObj is already set
		// here.
		backButton = listBoxParentObj.transform.Find("Back").gameObject;
		globalListButton	= listBoxParentObj.transform.Find("GlobalList").gameObject;
		speechBubble	= listBoxParentObj.transform.Find("speech-bubble").gameObject;
	}

	public void Come(float _v = 1, float _d = 0, bool whichPart = true)
	{
		ButtonIn();
		// A fresh list is made before ListAllUserByScore, so the loop below sees only what that
		// call adds before it returns.
		faceFriends = new List<Friend>();
		_fb.ListAllUserByScore();

		Debug.Log("Facefriend Count : " + faceFriends.Count);

		int boxCount = 0;
		GamePlay.menuStatus = "DontTouch";

		if (whichPart)
		{
			// herseyi eski pozisyonuna tasi.
			listBoxParentObj.transform.localPosition = Vector3.zero;
			// The global-list button aims 7 left of the position getStartPos saved in Awake, not
			// its current one, so repeated calls land in the same place. This object starts
			// 0.15·_v later.
			AnimObj(globalListButton, globalListButton.GetComponent<getStartPos>().startPos - new Vector3(7f, 0, 0), "come", 1.1f * _v, _d, false);
			AnimObj(this.gameObject, this.transform.localPosition - new Vector3(7f, 0, 0), "come", 1.1f * _v, 0.15f * _v + _d, false);
		}

		// Only the last box carries the completion callback. With an empty list no tween carries
		// it, and menuStatus stays "DontTouch".
		for(int i = 0; i < faceFriends.Count; i++)
		{
			// Son objeye OnComplete yukleyelim.
			if(i == faceFriends.Count - 1)
				AnimObj(faceFriends[i]._friendBox.gameObject, faceFriends[i]._friendBox.transform.localPosition + new Vector3(-7f, 0, 0), "come", 0.8f * _v, _d, true);
			else
				AnimObj(faceFriends[i]._friendBox.gameObject, faceFriends[i]._friendBox.transform.localPosition + new Vector3(-7f, 0, 0), "come", 0.8f * _v, _d, false);
			boxCount++;
		}

		if (whichPart)
		{
			// merkezleme ayari
			backButton.transform.localPosition = new Vector3(7f, (-0.78f) - 1.34f*(boxCount-1) - 1.66f, 0.45f);
			// The back button sits 1.34 below per box; with 3 boxes y = -0.78 - 2.68 - 1.66 =
			// -5.12. Up to 5 boxes, its delay grows 0.01·_v per box of difference from
			// globalPlayers.Count; with more it moves at time and delay 0.
			if (boxCount <= 5)
				AnimObj(backButton, backButton.transform.localPosition - new Vector3(7f, 0, 0), "come", 0.8f * _v, Mathf.Abs(boxCount - AllPlayerList.globalPlayers.Count) * 0.01f * _v + _d, false);
			else
				AnimObj(backButton, backButton.transform.localPosition - new Vector3(7f, 0, 0), "come", 0, 0, false);


			// When the bubble arrives it calls SpeechBubbleParent(true), which turns list
			// scrolling on.
			iTween.MoveTo(speechBubble, iTween.Hash("position", speechBubble.transform.localPosition + new Vector3(-7f, 0, 0), "time", 1.4f * _v, "delay", _d, "easetype", "easeOutQuart", "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "SpeechBubbleParent", "oncompleteparams", true));
			// Tilted to -15 degrees before RotateTo brings it back to level 0.2·_v after the move
			// starts.
			speechBubble.transform.eulerAngles = new Vector3(0,0,-15);
			iTween.RotateTo(speechBubble, iTween.Hash("rotation", Vector3.zero, "time", 1.1*_v, "delay", _d + 0.2f * _v, "easetype", "easeOutBack"));
		}

	}
	
	public void Go(float _v = 1, float _d = 0, bool whichPart = true)
	{
		ButtonBack();
		int boxCount = 0;
		GamePlay.menuStatus= "DontTouch";

		if (whichPart)
		{		
			// herseyi eski pozisyonuna tasi.
			AnimObj(globalListButton, globalListButton.transform.localPosition + new Vector3(7f, 0, 0), "go", 1.1f * _v, 0.15f * _v + _d, false);
			// The delays are the reverse of Come: this object leaves first and the global-list
			// button leaves 0.15·_v later.
			AnimObj(this.gameObject,  this.transform.localPosition + new Vector3(7f, 0, 0), "go", 1.1f * _v, _d, false);
		}

		// Walks ListScore.friendBoxs, not faceFriends, and moves only active boxes. The first
		// active box carries the "go" callback, so MenuStateIsEntry runs whenever a box moves.
		// Boxes from index 6 move instantly.
		for(int i = 0; i < ListScore.friendBoxs.Count; i++)
		{
			if (ListScore.friendBoxs[i].GetComponent<FbFriendBox>().active)
			{
				if (i < 6)
				{
					if (boxCount == 0)
						AnimObj(ListScore.friendBoxs[i], ListScore.friendBoxs[i].transform.localPosition + new Vector3(7f, 0, 0), "go", 0.8f * _v, _d, true);
					else
						AnimObj(ListScore.friendBoxs[i], ListScore.friendBoxs[i].transform.localPosition + new Vector3(7f, 0, 0), "go", 0.8f * _v, _d, false);
				}
				else
					AnimObj(ListScore.friendBoxs[i], ListScore.friendBoxs[i].transform.localPosition + new Vector3(7f, 0, 0), "go", 0, 0, false);
				boxCount++;
			}
		}

		if (whichPart)
		{
			AnimObj(backButton, backButton.transform.localPosition + new Vector3(7f, 0, 0), "go", 0.9f * _v, _d, false);
			// The bubble waits 0.3·_v, and on arrival it calls SpeechBubbleParent(false), turning
			// scrolling off.
			iTween.MoveTo(speechBubble, iTween.Hash("position", speechBubble.transform.localPosition + new Vector3(7f, 0, 0), "time", 1.3f * _v, "delay", 0.3f * _v + _d, "easetype", "easeInOutQuart", "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "SpeechBubbleParent", "oncompleteparams", false));
			iTween.RotateTo(speechBubble, iTween.Hash("rotation", new Vector3(0,0,10), "time", 0.7f*_v, "delay", _d-0.0f, "easetype", "easeOutBack"));
		}
	}
	
	// ** Coming Functions **
	private void AnimObj(GameObject _obj, Vector3 _pos, string _direction = "", float _t = 0.8f, float _d = 0, bool onComplete = false)
	{
		// Direction picks the easing and the callback: "come" eases out and can call
		// MenuStateIsFacebookListFriend, "go" eases in and can call MenuStateIsEntry. Any other
		// direction starts no tween. Positions are local.
		if (onComplete)
		{
				if (_direction == "come")	iTween.MoveTo(_obj, iTween.Hash("position",_pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeOutQuart", "onCompleteTarget", this.gameObject,"onComplete","MenuStateIsFacebookListFriend"));
				else if(_direction == "go") iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeInQuart","onCompleteTarget", this.gameObject, "onComplete", "MenuStateIsEntry"));
		}
		else
		{
				if (_direction == "come")	iTween.MoveTo(_obj, iTween.Hash("position",_pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeOutQuart"));
				else if(_direction == "go")	iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeInQuart"));
		}
	}

	private void SpeechBubbleParent(bool _scroll)
	{
		// The limit is the list height minus the visible span at 1.34 per box: 10 boxes give 13.4
		// - 7.4 = 6.0, and 5 or fewer give a negative value.
		ListScore.scrollActive = _scroll;
		ListScore._scrollLimitY = ListScore.friendBoxs.Count * 1.34f - 7.4f;
		Debug.Log("Scroll Limit : " + ListScore._scrollLimitY);
	}

	private void MenuStateIsFacebookListFriend()
	{
		GamePlay.menuStatus = "ListFacebookFriend";
	}

	private void MenuStateIsEntry()
	{
		// Clearing the flags means a later Go skips these boxes until they are flagged active
		// again.
		List<GameObject> activeBoxes = ListScore.friendBoxs.Where(a => a.GetComponent<FbFriendBox>().active == true).ToList();

		foreach (GameObject box in activeBoxes)
		{
			box.GetComponent<FbFriendBox>().active = false;
		}
	}

	// BACK BUTTON
	public void ButtonIn()
	{
		// Moves the first child to local z 0.2 over 0.3 s; ButtonBack returns it to the origin.
		iTween.MoveTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("position", new Vector3(0, 0, 0.2f), "time", 0.3f, "islocal", true));
	}

	public void ButtonBack()
	{
		iTween.MoveTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true));
	}
}
