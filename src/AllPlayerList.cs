using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Facebook;


/// <summary>
/// All player list class. 
/// </summary>
public class AllPlayerList : MonoBehaviour {

    public static List<Friend> globalPlayers; //for the take global friend
    public static GameObject[] globalFriendBoxs;  // for the spawn friend box
    GameObject listBoxParentObj { get { return FaceFriendList.listBoxParentObj; } } // get the parent object 
    GameObject facebookListButton;  
    GameObject backButton;
    GameObject speechBubble;
    fb _fb // GET fb generally
    {
        get { return GameObject.Find("projected-scene-camera").GetComponent<fb>(); }
    }
	
	public FaceFriendList _fbFriendList;     // take fb friend list

    Vector3 backButtonFirstPos; // to save the first position of the backbutton

    /// <summary>
    /// game start awake
    /// </summary>
    void Awake()
    {
        globalPlayers = new List<Friend>();
    }

    /// <summary>
    /// gane start
    /// </summary>
    void Start()
    {
        backButton = listBoxParentObj.transform.Find("Back").gameObject;
        facebookListButton = listBoxParentObj.transform.Find("FbList").gameObject;
        speechBubble = listBoxParentObj.transform.Find("speech-bubble").gameObject;

        globalFriendBoxs = new GameObject[11];

        for (int i = 0; i < globalFriendBoxs.Length; i++)
        {
            globalFriendBoxs[i] = GameObject.Find("GlobalBox" + (i + 1));
        }
    }

    /// <summary>
    /// for the come animation
    /// </summary>
    /// <param name="_v">_v defult value is 1</param>
    /// <param name="_d">_d defult value is 0</param>
    public void Come(float _v = 1, float _d = 0) // Animation when FacebookList come
    {
        GamePlay.menuStatus = "DontTouch";
        ButtonIn();

        // "come" animation for every global player box
        for (int i = 0; i < globalPlayers.Count; i++ )
        {
            Friend player = globalPlayers[i];
            if (i == globalPlayers.Count - 1)
            {
                player._friendBox.Come(_v, _d, true, "GlobalFriendList");
            }
            else
            {
                player._friendBox.Come(_v, _d, false);
            }
        }
        backButtonFirstPos = backButton.transform.localPosition;
        iTween.MoveTo(backButton, iTween.Hash("position", new Vector3(0, -0.78f - 1.34f * (globalPlayers.Count - 1) - 1.66f, 0.45f), "time", 0.5f, "delay", globalPlayers.Count * 0.02f, "easetype", "easeOutQuart", "islocal", true));
    }

    /// <summary>
    /// for the go animation
    /// </summary>
    /// <param name="_v">_v defult value is 1</param>
    /// <param name="_d">_d defult value is 0</param>
    /// <param name="whichPart">if whichParte is true for the FaceBook Player Öist is false fro the Friend Main list</param>
    public void Go(float _v = 1, float _d = 0, bool whichPart = true) // Animation when FacebookList go
    {
        GamePlay.menuStatus = "DontTouch";
        ButtonBack();

        // click "go" animation when you clicking back trom facebook list for facebook player
        if (whichPart == true)
        {
            AnimObj(facebookListButton, facebookListButton.transform.localPosition + new Vector3(7, 0, 0), "go", 1.1f * _v, _d);
            AnimObj(gameObject, gameObject.transform.localPosition + new Vector3(7, 0, 0), "go", 1.1f * _v, 0.15f * _v + _d);
        }

        // click "go" animation when you clicking back trom facebook list for Friend Main list

        for (int i = 0; i < globalPlayers.Count; i++)
        {
            Friend player = globalPlayers[i];
            if (i == globalPlayers.Count - 1 )
            {
                player._friendBox.Go(_v, _d, true, "ListFacebookFriend");
            }
            else
            {
                player._friendBox.Go(_v, _d, false);
            }
        }

        int diff = 0;

        if (whichPart == true)
        {
            if (diff <= 5)
            {
                AnimObj(backButton, backButton.transform.localPosition + new Vector3(7, 0, 0), "go", 0.9f * _v, _d);
            }
            else
            {
                AnimObj(backButton, backButton.transform.localPosition + new Vector3(7, 0, 0), "go", 0f, 0f);
            }

            //animation for the speech bubble object going
            iTween.MoveTo(speechBubble, iTween.Hash("position", speechBubble.transform.localPosition + new Vector3(7, 0, 0), "time", 1.3f * _v, "delay", 0.3f * _v + _d, "easetype", "easeInOutQuart", "islocal", true, "oncompletetarget", gameObject, "oncomplete", "SpeechBubbleParent", "oncompleteparams", false));
            //animation for the big bubble
            iTween.RotateTo(speechBubble, iTween.Hash("rotation", new Vector3(0, 0, 10), "time", 0.7f * _v, "delay", (0f) * _v + _d, "easetype", "easeOutBack"));
        }
        else
        {
            iTween.MoveTo(backButton, iTween.Hash("position", backButtonFirstPos, "islocal", true, "easetype", "easeInQuart", "time", 0.5f , "delay", Mathf.Abs(fb.fbFriends.Count - globalPlayers.Count) * 0.05f));
        }
    }

    /// <summary>
    /// to decode the html character codes of the names
    /// </summary>
    /// <param name="value">_val = string</param>
    /// <returns>_ val</returns>
    public static string DecodeHtmltoUtf8(string value)
    {
        value = value.Replace("&#246;", "ö");
        value = value.Replace("&#214;", "Ö");
        value = value.Replace("&#231;", "ç");
        value = value.Replace("&#199;", "Ç");
        value = value.Replace("&#252;", "ü");
        value = value.Replace("&#220;", "Ü");
        value = System.Net.WebUtility.HtmlDecode(value);
        return value;
    }

    /// <summary>
    /// to animation that can be use all animation basicly with iTween
    /// 
    /// if you want to add more Animation it just work to the animation.
    /// 
    /// you need to add more "if" cycle after "go" or "come"
    /// 
    /// default easetype is "go" == "easeInQuart", "come" == "easeOutQuart"
    /// 
    /// 
    /// </summary>
    /// <param name="_obj">_obj for object</param>
    /// <param name="_pos">_pos for position</param>
    /// <param name="_direction">animation direction, "come" or "go"</param>
    /// <param name="_t">_t for time</param>
    /// <param name="_d">_d for delay</param>
    /// <param name="onComplete">_oncompate false/true</param>
    void AnimObj(GameObject _obj, Vector3 _pos, string _direction = "", float _t = 0.8f, float _d = 0, bool onComplete = false)
    {
        if (onComplete == true)
        {
            if (_direction == "come")
            {
                iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeOutQuart", "onCompleteTarget", gameObject, "onComplete", "MenuStateIsFacebookListFriend"));
            }
            else if (_direction == "go")
            {
                iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeInQuart", "onCompleteTarget", gameObject, "onComplete", "MenuStateIsEntry"));
            }
        }
        else if (_direction == "come")
        {
            iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeOutQuart"));
        }
        else if (_direction == "go")
        {
            iTween.MoveTo(_obj, iTween.Hash("position", _pos, "time", _t, "delay", _d, "islocal", true, "easetype", "easeInQuart"));
        }
    }

    /// <summary>
    /// Loads the global player list from the score service
    /// </summary>
    /// <param name="id">_ID</param>
    /// <returns></returns>
    public IEnumerator LoadGlobalPlayerList(string id)
    {
        string requestUrl = "http://www.scores.example/fired/service.aspx?scs=" + id;
        var request = new WWW(requestUrl.Replace("\"", string.Empty));

        yield return request;

        string [] array = Regex.Split(request.text, "<div>");
        if (array.Length < 2) yield break;
        array = Regex.Split(array[1], "</div>");
        var globalJson = new JSONObject(array[0]);

        foreach (JSONObject user in globalJson.list)
        {
            Friend player = new Friend();
            player.userScore = int.Parse(user.GetField("Score").ToString().Replace("\"",string.Empty)); 
            player.isMe = bool.Parse(user.GetField("IsMe").ToString().Replace("\"",string.Empty));
            player.userId = user.GetField("UserId").ToString().Replace("\"", string.Empty);
            player.userName = user.GetField("UserName").ToString().Replace("\"",string.Empty);
            player.userName = DecodeHtmltoUtf8(player.userName);
            player.userIndex = int.Parse(user.GetField("Index").ToString().Replace("\"", string.Empty));
            Friend currentFriend = globalPlayers.Where(a => a.userId == player.userId).FirstOrDefault();
            if (currentFriend == null && player.userId != string.Empty)
            {
                globalPlayers.Add(player);
                FB.API("/" + player.userId + "?fields=picture", Facebook.HttpMethod.GET, ReadUserJsonData);
            }
        }
     }

    /// <summary>
    /// parses the profile picture response of a player
    /// </summary>
    /// <param name="_data">_data</param>
    private void ReadUserJsonData(FBResult _data)
    {
        var json = new JSONObject(_data.Text);
        string _url = json.list[0].list[0].list[1].ToString().Replace("\"", string.Empty).Replace("\\", string.Empty);
        var id = json.list[1].ToString().Replace("\"", string.Empty);
        Friend currentFriend = globalPlayers.Where(a => a.userId == id).FirstOrDefault();

        if(currentFriend != null){
            currentFriend.userProfileImageUrl = _url;
            print("Global Friend : " + currentFriend.userName + " : " + currentFriend.userProfileImageUrl + " : " + currentFriend.userIndex);
            currentFriend.SetFriendBox(globalFriendBoxs[currentFriend.userIndex - 1].GetComponent<FbFriendBox>());
            currentFriend._friendBox.SetBoxVariables(currentFriend, currentFriend.userName, currentFriend.userScore.ToString(), currentFriend.userIndex.ToString());
        }
     }

     /// <summary>
     /// sets the menu state
     /// </summary>
     /// <param name="_val">_val</param>
    public static void DoLast(string _val)
    {
        GamePlay.menuStatus = _val;
    }

    /// <summary>
    /// for the button is in
    /// </summary>
    public void ButtonIn()
    {
        //with itween just fo its position
    iTween.MoveTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash("position", new Vector3(0,0,0.2f), "time", 0.3f, "islocal", true));
    }

    /// <summary>
    /// for the back button 
    /// </summary>
    public void ButtonBack()
    {
        //with itween just fo its position
        iTween.MoveTo(gameObject.transform.GetChild(0).gameObject, iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true));
    }
}
