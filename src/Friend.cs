/*
 * Holds one leaderboard entry's id, name, score and picture URL, and links it to the FbFriendBox
 * that shows it. For the player's own entry, SetFriendBox swaps the box's first-child material for
 * a brown one and keeps the old one so that ResetFriendBox can put it back.
 */
using UnityEngine;

public class Friend {
    public FbFriendBox _friendBox;
    public FacebookUserInfo userInfo;
    public string userName;
    public string userProfileImageUrl;
    public int userScore;
    public string userId;
    public bool isMe;
    public int userIndex;

    public Sprite userPic;

    private Material originalMat;
    private Material isMeMat;

    /// <summary>
    /// userInfo stays null with this constructor.
    /// </summary>
    public Friend()
    {
        userName = "";
        isMeMat = Resources.Load("Color Brown") as Material;
    }

    public Friend(string id, string name, int score, bool _isme, string imageUrl)
    {
        userInfo = new FacebookUserInfo("");
        isMeMat = Resources.Load("Color Brown") as Material;
        userId = id;
        userProfileImageUrl = imageUrl;
        userName = name;
        userScore =  score;
        isMe = _isme;
        userInfo.id = id;
    }

    public void SetFriendBox(FbFriendBox _box)
    {
        _friendBox = _box;

        if (isMe)
        {
            GameObject obj = _box.gameObject;
            originalMat = obj.transform.GetChild(0).GetComponent<MeshRenderer>().materials[0];
            obj.transform.GetChild(0).GetComponent<MeshRenderer>().material = isMeMat;
        }
    }

    public void ResetFriendBox()
    {
        // Only SetFriendBox on an isMe entry sets originalMat, so for other entries this leaves
        // the box untouched.
        if(originalMat != null)
        {
            _friendBox.transform.GetChild(0).GetComponent<MeshRenderer>().material = originalMat;
        }
    }
}
