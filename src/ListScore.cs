/*
 * Drives the end-screen score button and the vertical drag-scrolling of the friend list. Awake
 * fills the static friendBoxs list and the listBoxParentObj reference, which other code can read.
 * Start caches the list's child buttons. Update scrolls every frame while the static scrollActive
 * is set. On release in the "EndGame" menu, the button either swaps the end screen for the friend
 * list or, when not logged in, runs the end-game flip animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class ListScore : MonoBehaviour 
{	
	#region variabels
	bool active = false;
	Vector3 startPos; Vector3 listStartPos;
	public static GameObject listBoxParentObj;
	GameObject fbListButton, globalListButton, backButton;
	public static  List<GameObject> friendBoxs = null;
	GameObject speechBubble;
	public static bool scrollActive;
	public static float _scrollLimitY;
	
	#endregion
		
	
	#region Objects n Scripts
	
	public EndGameToList _endGameToList;
	
	public FaceFriendList _fbFriendList;
	
	GamePlay _gamePlay { get{return GameObject.Find("worker").GetComponent<GamePlay>();} }
	
	EndGame _endGame { get{return GameObject.Find("EndGame").GetComponent<EndGame>();} }	
	
	GameSound _gameSound { get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();} }

	Entry _entry { get{return GameObject.Find("Entry").GetComponent<Entry>();} }
	
	#endregion
	
	#region Initializing

    void Awake()
    {
		friendBoxs = new List<GameObject>();
		listBoxParentObj = GameObject.Find("GUI").transform.Find("FriendList").gameObject;
				
				// GetComponentInChildren<Transform> returns the FriendList root's own transform,
				// so this loop visits only its direct children; the Contains check skips repeats.
				foreach(Transform child in listBoxParentObj.GetComponentInChildren<Transform>()){
					
					if(child.tag == "FriendBox" && !friendBoxs.Contains(child.gameObject))
					{
						friendBoxs.Add(child.gameObject);
					}
				}
        
    }

	void Start () 
	{
		startPos = transform.localPosition;
		listStartPos = new Vector3(0, -0.78f, 0.45f);
		backButton = listBoxParentObj.transform.Find("Back").gameObject;
		fbListButton = listBoxParentObj.transform.Find("FbList").gameObject;
		
		globalListButton = listBoxParentObj.transform.Find("GlobalList").gameObject;
		
		speechBubble = listBoxParentObj.transform.Find("speech-bubble").gameObject;
	}
	
	#endregion
	// Update is called once per frame
	void Update () 
	{
	if(scrollActive)
	{
	ScrollUserScore (1);	
	}
	
	}
	
	void OnMouseDown ()
	{
		
			if(GamePlay.menuStatus == "EndGame")
			{
				_endGame.ButtonEffectIn(gameObject);
				active = true;
			}
	}
	

	void OnMouseExit ()
	{
		if(active)
		{
		if(GamePlay.menuStatus == "EndGame")
			{
				_endGame.ButtonEffectBack(gameObject, startPos);
				active = false;
			}
	  }
	}
	
	void OnMouseUp ()
	{
		
		if(active)
		{
		if(GamePlay.menuStatus == "EndGame")
		{
		_gameSound.ButtonSound();	
		_endGame.ButtonEffectBack(gameObject, startPos);
		// When logged in but no friend entry is marked isMe, release does nothing beyond the sound
		// and the button restore.
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
		{
			Friend me = fb.fbFriends.Where(a=>a.isMe).FirstOrDefault();
			if(me != null)
			{
			_endGame.go(0.6f, 0f);
			_fbFriendList.Come(1, 0.65f, true);
			}
		}
		else
		{
		_endGameToList.EndGameToMsj(0.5f);
		}
		
	}
	}
	}
	
	/// <summary>
	/// The first frame of a press applies no movement. While the button is held, the list follows
	/// the pointer, clamped to a local y between 0 and 8.65; the upper clamp applies once the Back
	/// button's world y reaches 6.
	/// </summary>
	public void ScrollUserScore (float _t = 1)
	{
		//Make sure not to be most down or up
		
		if(Input.GetMouseButtonDown(0))
		{
		}
		else if(Input.GetMouseButton(0))
		{
			if(backButton.transform.position.y >= 6 && Input.GetAxis("Mouse Y") >=0)
			{
				listBoxParentObj.transform.localPosition = new Vector3(listBoxParentObj.transform.localPosition.x, 8.65f, listBoxParentObj.transform.localPosition.z);
			}
			
			else if(listBoxParentObj.transform.localPosition.y <=0 && Input.GetAxis("Mouse Y") <= 0)
			{
				listBoxParentObj.transform.localPosition = new Vector3(listBoxParentObj.transform.localPosition.x, 0, listBoxParentObj.transform.localPosition.z);
			}
		
				else
		{
		// Screen-size scaling: a Mouse Y of 2 on a 1200-pixel screen and resolution gives 2 / 1200
		// * 400 * 1200 / 1200 ≈ 0.67 units of movement.
		listBoxParentObj.transform.Translate(listBoxParentObj.transform.TransformDirection(Vector3.up) * Input.GetAxis("Mouse Y") / Screen.height * 400 * 1200/ Screen.currentResolution.height);
		}
		
		}
		else if(backButton.transform.position.y > 6)
		{
			listBoxParentObj.transform.localPosition = new Vector3(listBoxParentObj.transform.localPosition.x, 8.65f, listBoxParentObj.transform.localPosition.z);
		}
		else if(listBoxParentObj.transform.localPosition.y < 0)
		{
			listBoxParentObj.transform.localPosition = new Vector3(listBoxParentObj.transform.localPosition.x, 0, listBoxParentObj.transform.localPosition.z);
		}
	}
}
