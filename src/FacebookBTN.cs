/*
 * Handles the Facebook button on the main menu: press and release use Entry's shared push effect,
 * and a release either starts a login or, once logged in with a loaded friend list, swaps the menu
 * for that list. LoginToListButton and ListButtonToLogin flip and recolour the button between its
 * login and list forms, with LoginToListButton locking menu input until its last tween completes.
 */
using UnityEngine;

public class FacebookBTN : MonoBehaviour
{
    bool active;
    Vector3 startPos, tempPos;

    fb _fb
    {
        get
        {
            return GameObject.Find("projected-scene-camera").GetComponent<fb>();
        }

    }

    Entry _entry
    {
        get
        {
            return GameObject.Find("Entry").GetComponent<Entry>();
        }
    }

    GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }

    public FaceFriendList _fbFriendList;

    // Use this for initialization
    void Start()
    {
        // Saved once, so the button must be at rest when Start runs.
        startPos = transform.localPosition;
        tempPos = startPos;
    }

    void OnMouseDown()
    {
        if (GamePlay.menuStatus == "Entry")
        {
            _entry.ButtonEffectIn(gameObject);
            active = true;
        }
    }

    void OnMouseExit()
    {
        if (active == true && GamePlay.menuStatus == "Entry")
        {
            _entry.ButtonEffectBack(gameObject, startPos);
            active = false;
        }
    }

    void OnMouseUp()
    {
        // Sound and return tween run on every release, even if the press began while input was
        // locked or the pointer left earlier.
        _gameSound.ButtonSound();
        _entry.ButtonEffectBack(gameObject, startPos);
        if (active == true && GamePlay.menuStatus == "Entry" && SA_Singleton<SPFacebook>.Instance.IsLoggedIn == false)
        {
            _fb.Login();
        }
        else if (active == true && GamePlay.menuStatus == "Entry" && SA_Singleton<SPFacebook>.Instance.IsLoggedIn == true && fb.fbFriendsReady == true && fb.fbFriends.Count > 1)
        {
            // Needs more than one entry in fb.fbFriends; the menu slides out at 0.8 and the friend
            // list follows after a 0.9 delay.
            _entry.go(0.8f, 0.0f);
            _fbFriendList.Come(0.8f, 0.9f, true);
        }
    }

    public void LoginToListButton(float _t = 1, float _d = 0.0f)
    {
        // The status is kept so the instant (_t = 0) path can restore it instead of forcing
        // "Entry".
        string _status = GamePlay.menuStatus;
        GamePlay.menuStatus = "DontTouch";
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y, 0.0f), "easetype", iTween.EaseType.easeInBack, "time", 1.2f * _t, "islocal", true));
        // The 180-degree flip about x and the colour change start at 0.8 * _t, inside the 1.2 * _t
        // move to z 0; the move back to z 0.45 waits 1.2 * _t.
        iTween.RotateAdd(transform.parent.gameObject, iTween.Hash("x", 180, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.8f * _t, "delay", 0.8f * _t));
        iTween.ColorTo(gameObject, iTween.Hash("r", 0.1f, "g", 0.82f, "b", 0.97f, "time", 0.8f * _t, "delay", 0.8f * _t));
        if (_t != 0.0f)
        {
            iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y, 0.45f), "easetype", iTween.EaseType.easeOutBack, "onComplete", "MenuStatusEntry", "onCompleteTarget", gameObject, "time", 1.2f * _t, "islocal", true, "delay", 1.2f * _t));
        }
        else
        {
            // With _t = 0 every tween is zero-length and the callback passes the saved status to
            // MenuStatusSettings.
            iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y, 0.45f), "easetype", iTween.EaseType.easeOutBack, "onComplete", "MenuStatusSettings", "onCompleteTarget", gameObject, "onCompleteParams", _status, "time", 1.2f * _t, "islocal", true, "delay", 1.2f * _t));
        }
    }

    public void ListButtonToLogin()
    {
        // Undoes the flip at once by zeroing the parent's rotation and setting the login colour
        // with a zero-time tween.
        transform.parent.gameObject.transform.eulerAngles = Vector3.zero;
        iTween.ColorTo(gameObject, iTween.Hash("r", 0.43f, "g", 0.55f, "b", 0.85f, "time", 0));
    }

    void MenuStatusEntry()
    {
        GamePlay.menuStatus = "Entry";
    }

    void MenuStatusSettings(string value)
    {

        Debug.Log(value);
        GamePlay.menuStatus = value;
    }
}
