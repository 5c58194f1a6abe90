/*
 * Drives one row of a friend leaderboard. Awake looks up the row's child text meshes and
 * renderers. SetBoxVariables fills them from a Friend, shortens long names, shifts the picture and
 * name right for long rank numbers and starts the picture download, and Restart undoes the shift
 * and clears the row. Come and Go slide the row 7 local units left or right with iTween, and the
 * last animation of a sequence can write GamePlay.menuStatus when it finishes.
 */
using UnityEngine;
using System.Collections;

public class FbFriendBox : MonoBehaviour {

    private Friend _friend;

    private TextMesh nameText;
    private TextMesh scoreText;
    private TextMesh numberText;
    public MeshRenderer profilePic;
    public bool active;

    private Material defaultMat;

    public Texture defaultFriendPic;

    public float slideValue = 0.035f;

    private GameObject picBox;

    private Vector3 startPos;

	void Awake () {
        startPos = new Vector3(7, transform.localPosition.y, 0.45f);
        nameText = transform.Find("nameText").GetComponent<TextMesh>();
        scoreText = transform.Find("scoreText").GetComponent<TextMesh>();
        numberText = transform.Find("No").GetComponent<TextMesh>();
        profilePic = transform.Find("profilPic").GetComponent<MeshRenderer>();
        picBox = transform.Find("PicBox").gameObject;
        // Restart puts this material back on the first child, replacing the brown one that
        // Friend.SetFriendBox swaps in for the player's own row.
        defaultMat = Resources.Load<Material>("Color Yellow");
    }

    // Update is called once per frame
    void Update () {
	
	}

    public IEnumerator LoadImage(string url)
    {
        // An empty URL keeps the current picture. Otherwise the coroutine waits for the download,
        // and the image data replaces the contents of a fresh texture, which then becomes the
        // picture's main texture.
        if (url != string.Empty)
        {
            var www = new WWW(url);
            yield return www;

            Texture2D pic = new Texture2D(150, 150, TextureFormat.RGB24, false);
            www.LoadImageIntoTexture(pic);
            
            profilePic.material.mainTexture = pic;
        }
    }

    /// <summary>
    /// The target is relative to the position at call time, so Come followed by Go returns the row
    /// to where it began, e.g. local x 7 to 0 and back to 7.
    /// </summary>
    public void Come(float _v = 1, float _d=0, bool lastAnim = false , string status = "")
    {
        if (!lastAnim)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.localPosition - new Vector3(7, 0, 0), "time", 0.8f * _v, "delay", _d, "easetype", "easeOutQuart", "islocal", true));
        }
        else
        {
            // iTween finds ChangeMenuStatus by name through its completion callback, so renaming
            // it silently stops the status change.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.localPosition - new Vector3(7, 0, 0), "time", 0.8f * _v, "delay", _d, "easetype", "easeOutQuart", "islocal", true, "onCompleteTarget", this.gameObject, "onComplete", "ChangeMenuStatus", "onCompleteParams", status));
        }
    }

    public void Go(float _v = 1, float _d = 0, bool lastAnim =false , string status="")
    {
        if (!lastAnim)
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.localPosition + new Vector3(7, 0, 0), "time", 0.8f * _v, "delay", _d, "easetype", "easeInQuart", "islocal", true));
        }
        else {
            iTween.MoveTo(this.gameObject, iTween.Hash("position", this.transform.localPosition + new Vector3(7, 0, 0), "time", 0.8f * _v, "delay", _d, "easetype", "easeInQuart", "islocal", true, "onCompleteTarget",this.gameObject,"onComplete","ChangeMenuStatus","onCompleteParams",status));
        }
    }

    void ChangeMenuStatus(string str)
    {
        GamePlay.menuStatus = str;
    }

    public void SetBoxVariables(Friend friend, string _userName, string _userScore, string _userNumber, string whichFriend = "")
    {
        string userNameString = _userName;
        scoreText.text = _userScore;
        numberText.text = _userNumber;

        // Names over seven characters are cut to seven plus two dots, e.g. "Alexandra" becomes
        // "Alexand..".
        if (userNameString.Length > 7)
        {
            userNameString = userNameString.Substring(0, 7) + "..";
        }
        nameText.text =  userNameString;

       // Each rank character past two shifts the frame, picture and name right by slideValue, e.g.
       // "123" by 0.035 and "1000" by 0.07. Restart subtracts the amount for the text still in
       // numberText, so it must run before the row is filled again, or the offsets add up.
       if(numberText.text.Length > 2)
       {
            picBox.transform.localPosition += new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);

            profilePic.transform.localPosition += new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);
            nameText.transform.localPosition += new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);
        }

        _friend = friend;
        StartCoroutine(LoadImage(friend.userProfileImageUrl));

        active = true;

        // Only the "face" case records the friend in the shared FaceFriendList.faceFriends list,
        // and each call adds it again.
        if (whichFriend == "face")
        {
            FaceFriendList.faceFriends.Add(friend);
        }
    }

    public void Restart()
    {
        if (numberText.text.Length > 2)
        {
            picBox.transform.localPosition -= new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);
            profilePic.transform.localPosition -= new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);
            nameText.transform.localPosition -= new Vector3(slideValue * (numberText.text.Length - 2), 0, 0);
        }

        Debug.Log("Restart");
        nameText.text = string.Empty;
        scoreText.text = string.Empty;
        numberText.text = string.Empty;
        active = false;

        // Restores the default row colour on the first child, undoing the highlight of the
        // player's own entry.
        transform.GetChild(0).GetComponent<MeshRenderer>().material = defaultMat;
    }
}
