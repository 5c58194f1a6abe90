/*
 * Connects the game to Facebook through the SPFacebook singleton. Awake subscribes the handlers
 * and starts Init, and a login, whether already present at init or completed through auth, calls
 * GetFriendsData. Its two Graph API callbacks parse the player and the friends into the shared
 * static fbFriends list. Each parse then fetches stored scores from a web service, posts the
 * player's own score, and rebuilds the on-screen list. ListAllUserByScore sorts fbFriends by score
 * and binds each entry to a FriendBox object, creating boxes when there are too few.
 */
using UnityEngine;
using System.Collections;
using SA;
using System.Collections.Generic;
using System.Linq;

public class fb : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read the player's name, id, score and photo url; these are
	/// filled only when the "me" response is parsed.
	/// </summary>
	public static string myName = null;
	public static string myId;
	public static int myScore;
	public static string myProfileImageUrl;
	/// <summary>
	/// Holds the player and the friends; it is reset in Awake and on each successful auth, appended
	/// to by ParseJsonFriend, and replaced by a sorted copy in ListAllUserByScore.
	/// </summary>
	public static List<Friend> fbFriends = null;
	public AllPlayerList allPlayerList;

	/// <summary>
	/// Set true only once GetUsersScoreById has walked a whole list; nothing here sets it back to
	/// false.
	/// </summary>
	public static bool fbFriendsReady = false;
	public FacebookBTN fb_Script;
	public ReadXML _readXml;
	public TextMesh isLooginText;
	public TextMesh friendCount;
	public TextMesh url;

	public FacebookBTN fb_btn;

	/// <summary>
	/// Handlers are attached before Init is called, so OnInit is already subscribed when
	/// initialization reports back.
	/// </summary>
	private void Awake()
	{	
		fbFriends = new List<Friend>();		
		SA_Singleton<SPFacebook>.Instance.OnInitCompleteAction += OnInit;
		SA_Singleton<SPFacebook>.Instance.OnAuthCompleteAction += OnAuthCompleteAction;
		SA_Singleton<SPFacebook>.Instance.OnLogOut += OnLogOut;
		SA_Singleton<SPFacebook>.Instance.OnUserDataRequestCompleteAction += OnUserDataRequest;
		SA_Singleton<SPFacebook>.Instance.OnSubmitScoreRequestCompleteAction += OnSubmitScoreRequest;
		SA_Singleton<SPFacebook>.Instance.OnPlayerScoresRequestCompleteAction += OnPlayerScoresRequestCompleteAction;
		SA_Singleton<SPFacebook>.Instance.OnAppScoresRequestCompleteAction += OnAppScoresRequestCompleteAction;
		SA_Singleton<SPFacebook>.Instance.OnDeleteScoresRequestCompleteAction += OnDeleteScoreRequestCompleteAction;
		SA_Singleton<SPFacebook>.Instance.Init();
	}

	private void OnLogOut()
	{
        // Logout reloads the XML with false, the counterpart of the true passed after login.
        _readXml.ReadXml(false);
        fb_Script.ListButtonToLogin();
	}

	private void OnUserDataRequest(FB_APIResult obj) {
		if(obj.IsSucceeded)  {
			Debug.Log ("User data Loaded!!");
			SA_Singleton<SPFacebook>.Instance.userInfo.LoadProfileImage(FacebookProfileImageSize.square);
		} else {
			Debug.Log(obj.Error);
		}
	}

    private void OnAuthCompleteAction(FB_APIResult obj)
    {
		// Success is judged by IsLoggedIn rather than by obj.IsSucceeded.
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn) 
		{		
			// Both lists are emptied before the fetch, so a repeated login does not duplicate
			// entries.
			fbFriends = new List<Friend>();
			AllPlayerList.globalPlayers = new List<Friend>();
			Debug.Log("Login Succesfully");
			Debug.Log(FB.IsLoggedIn.ToString());
			
			GetFriendsData();
			if( GamePlay.menuStatus == "Entry")
			{
				fb_btn.LoginToListButton(0.4f,0);
			}
			else
			{
				fb_btn.LoginToListButton(0f,0);	
			}
			_readXml.ReadXml(true);
		} 
		else 
		{
			Debug.Log(obj.Error);
		}
    }

	private void OnDeleteScoreRequestCompleteAction(FB_APIResult obj)	{
		Debug.Log("Score Deleted");		
	}

	void MyDataCallBack(FBResult obj)
	{
		string jsonData = obj.Text;
		// Escapes are replaced before parsing; the root object of this response itself holds
		// first_name, id and picture.
		jsonData = UpdateFriendJsonData(jsonData);		
		JSONObject json = new JSONObject(jsonData,-2,false,false);
		
		ParseJsonFriend(json, "me");
	}

	void FriendsDataCallBack(FBResult obj)
	{
		string jsonData = obj.Text;
		jsonData = UpdateFriendJsonData(jsonData);		
		JSONObject json = new JSONObject(jsonData,-2,false,false);
		
		// The first field of the root, and then that object's first field, is taken as the array
		// of friend objects.
		json = json.list[0].list[0];
		ParseJsonFriend(json, "friends");
	}
	
	void ApiCallBack(FBResult obj)
	{
		Debug.Log("ApiCallBack == >>  " + obj.Text);
	}
	
	private void OnInit()	
    {
		if(SA_Singleton<SPFacebook>.Instance.IsInited)	
	    {
			Debug.Log("Init Succesfully");
	    }
		// A session that is already logged in at init gets friends loaded here as well. Unlike the
		// auth path, fbFriends is not cleared first, and the button switches only on the Entry
		// menu.
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn) 
		{		
			_readXml.ReadXml(true);
			GetFriendsData();
			if( GamePlay.menuStatus == "Entry")
			{
				fb_btn.LoginToListButton(0.4f,0);
			}
		}
	}
	
	private void OnSubmitScoreRequest(FB_APIResult obj)
    {
		if(obj.IsSucceeded) 
			Debug.Log("Submit Succesfully Your Score : " + SA_Singleton<SPFacebook>.Instance.GetScoreByUserId(SA_Singleton<SPFacebook>.Instance.UserId));
    }
	
	private void OnPlayerScoresRequestCompleteAction(FB_APIResult obj)
    {
		if(obj.IsSucceeded) 
			Debug.Log("OnPlayerScoresRequestCompleteAction succesfully");
	}

	private void OnAppScoresRequestCompleteAction(FB_APIResult obj) 
	{
		if(obj.IsSucceeded) 
			Debug.Log("OnAppScoresRequestCompleteAction Succesfully");
	}


	#region Public Method
    public  void  Login()
    {
        if(SA_Singleton<SPFacebook>.Instance.IsInited && !SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
	    {
	        SA_Singleton<SPFacebook>.Instance.Login("email,publish_actions,user_friends,user_games_activity");
		}
	}
	
	public void Share(Texture2D _tex)
	{
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
		   SPShareUtility.FacebookShare("fired", _tex);
	}
	
	public  void  LogOut()
	{
		if(SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
			SA_Singleton<SPFacebook>.Instance.Logout();
	}	
	
	public void ListAllUserByScore()
	{	
		// Every existing box is reset before rebinding, so boxes beyond the current friend count
		// stay in their reset state.
		foreach (GameObject box in ListScore.friendBoxs)
	        box.GetComponent<FbFriendBox>().Restart();
		
		// The player's entry always shows the locally stored BestScore, whatever score was
		// fetched.
		Friend me = fbFriends.Where(friend => friend.isMe == true).FirstOrDefault();
		if( me != null) me.userScore =  PlayerPrefs.GetInt("BestScore");
		
		  
		// Sorted highest first; the rank i+1 given below follows this order.
		fbFriends = fbFriends.OrderByDescending(friend => friend.userScore).ToList();
		
		// With 5 entries and 3 boxes, difCount is 2 and two boxes are created; with fewer entries
		// than boxes, none are removed.
		int difCount = fbFriends.Count  - ListScore.friendBoxs.Count;
			
		if(difCount > 0)
			{
						for( int i = 0; i < difCount ; i++ )
					{
				   GameObject friendBox = (GameObject) Instantiate(Resources.Load("FriendBox"),Vector3.zero, Quaternion.identity);
					friendBox.transform.parent = ListScore.listBoxParentObj.transform;
					// Each new box sits 1.34 units below the one before it: the fourth box (Count
					// 3) gets y = -0.78 - 4.02 = -4.80.
					friendBox.transform.localPosition = new Vector3(7 , -0.78f - 1.34f * ListScore.friendBoxs.Count, 0.45f);
					ListScore.friendBoxs.Add (friendBox);
					}
		   }
			
		for( int i = 0; i < fbFriends.Count ; i++ )
		{
			fbFriends[i].SetFriendBox(ListScore.friendBoxs[i].GetComponent<FbFriendBox>());
			fbFriends[i]._friendBox.SetBoxVariables(fbFriends[i],fbFriends[i].userName, fbFriends[i].userScore.ToString(), (i+1).ToString(), "face");
		}		
		
	}
	#endregion  Public Method	
	
	
	#region Non Public Method
	/// <summary>
	/// Replaces twelve literal backslash-u escape sequences with the letters shown, so those names
	/// reach the JSON parser as plain characters; other escapes pass through unchanged.
	/// </summary>
	public static string  UpdateFriendJsonData(string data)
	{
		data = data.Replace("\\u011f" , "ğ");
		data = data.Replace("\\u011e" , "Ğ");
		
		data = data.Replace("\\u0131" , "ı");
		data = data.Replace("\\u0130" , "İ");
		
		data = data.Replace("\\u00f6" , "ö");
		data = data.Replace("\\u00d6" , "Ö");
		
		data = data.Replace("\\u015f" , "ş");
		data = data.Replace("\\u015e" , "Ş");
		
		data = data.Replace("\\u00e7" , "ç");
		data = data.Replace("\\u00c7" , "Ç");
		
		data = data.Replace("\\u00fc" , "ü");
		data = data.Replace("\\u00dc" , "Ü");
		
		return data;
	}

	public  void  GetFriendsData()
	{
		// Each callback appends to fbFriends and then triggers its own score fetch and list
		// rebuild.
		FB.API("/me?fields=friends.fields(first_name,id,picture)", Facebook.HttpMethod.GET, FriendsDataCallBack);
		FB.API("/me?fields=first_name,id,picture", Facebook.HttpMethod.GET, MyDataCallBack);
	}
	
	private void ParseJsonFriend(JSONObject json, string _who)
	{
		if( _who == "friends")
		{   
			foreach( JSONObject friendJson in json.list)
			{
				string firstName , userId;
				
				// ToString on a string field keeps its JSON quotes, so the quotes are stripped.
				firstName = friendJson.GetField("first_name").ToString().Replace("\"", string.Empty);
				userId = friendJson.GetField("id").ToString().Replace("\"", string.Empty);
				
				// The photo url is read as the second value inside the picture's first field, with
				// backslashes from escaped slashes removed.
				string userPhoto = friendJson.GetField("picture").list[0].list[1].ToString().Replace("\\", string.Empty).Replace("\"", string.Empty);
				// Friends start at 0 until GetUsersScoreById fills in their stored score.
				int score = 0;
				Friend friend = new Friend(userId,firstName,score , false ,userPhoto);
				fbFriends.Add(friend);
			}
		}
		else if( _who == "me")
		{
			
			string firstName , userId;
			
			firstName = json.GetField("first_name").ToString().Replace("\"", string.Empty);
			userId = json.GetField("id").ToString().Replace("\"", string.Empty);
			
			string userPhoto = json.GetField("picture").list[0].list[1].ToString().Replace("\\", string.Empty).Replace("\"", string.Empty);
			Debug.Log("DEBUG LOG : " + userPhoto);
			myName = firstName;
			myId = userId;
			myScore = PlayerPrefs.GetInt("BestScore");
			myProfileImageUrl = userPhoto;
			// Name, id and photo go through GamePlay.QueryValue, while the score is appended as a
			// plain integer.
			string setMeRequestUrl = "http://www.scores-host.example/fired/service.aspx?un="+ GamePlay.QueryValue(firstName)+"&ui="+GamePlay.QueryValue(userId)+"&sc="+myScore.ToString()+"&up="+GamePlay.QueryValue(userPhoto);
			Debug.Log("===>> My info ==>> "+ firstName + " / " + userId + " / " + myScore + " / " + userPhoto);
			
			Friend me = new Friend(userId,firstName,myScore, true ,userPhoto);
			fbFriends.Add(me);			
			StartCoroutine(SetMyScoreToServer(setMeRequestUrl));
		}
		
		// Runs after either branch, so each callback fetches scores again for the whole list as it
		// then stands, including entries added by the other callback.
		StartCoroutine(GetUsersScoreById(fbFriends));
		// The list is drawn at once with the current scores; the scores fetched later change
		// userScore but do not redraw the list here.
		ListAllUserByScore();
		// The global list is loaded only from the "me" branch, after myId has been set.
		if( _who == "me") StartCoroutine(allPlayerList.LoadGlobalPlayerList(myId));
	}

	private IEnumerator GetUsersScoreById (List<Friend> friends)
	{
		foreach( Friend _friend in friends)
		{
			WWW request = new WWW("http://scores-host.example/fired/service.aspx?id="+_friend.userId);
			// Requests run one after another, each waiting for the previous response.
			yield return request;
			
			// Only the text before the first doctype marker is treated as JSON; spaces and line
			// breaks are stripped, and an empty remainder leaves the score unchanged.
			string[] parts = System.Text.RegularExpressions.Regex.Split( request.text, "<!DOCTYPE html>");
			parts[0] = parts[0].Replace(" ", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
			if(parts[0] != string.Empty)
			{
				JSONObject scoreJson = new JSONObject(parts[0],-2,false,false);
			    int friendScore = int.Parse(scoreJson.GetField("Score").ToString());
				
				_friend.userScore = friendScore;
				Debug.Log("Friend Score :" + _friend.userId +"+ " + parts[0] + " + User Score " + _friend.userScore);
				// Raises the stored BestScore when the server holds a higher score for the player;
				// a lower server value never lowers it.
				if(_friend.isMe && _friend.userScore > PlayerPrefs.GetInt("BestScore"))
				{
			 	  PlayerPrefs.SetInt("BestScore",_friend.userScore);
				}
			}
		}
		 fbFriendsReady = true;
	}
	
	public static IEnumerator SetMyScoreToServer(string requestUrl)
	{
		WWW request = new WWW(requestUrl);
		yield return request;
		
		string[] parts = System.Text.RegularExpressions.Regex.Split( request.text, "<div>");
		// A response without a div marker ends the coroutine early.
		if (parts.Length < 2) yield break;
		parts = System.Text.RegularExpressions.Regex.Split( parts[1], "</div>");
		parts[0] = parts[0].Replace(" ", string.Empty).Replace("\n", string.Empty);
	}
	#endregion Non Public Method
}
