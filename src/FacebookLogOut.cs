/*
 * Settings-menu button that toggles the Facebook session through the fb component. A press sinks
 * the button, leaving the pointer restores it, and a release logs out when SPFacebook reports a
 * logged-in user and starts a login otherwise. Every handler first checks that GamePlay.menuStatus
 * is "Settings", so the button ignores input while menus are animating.
 */
using UnityEngine;

public class FacebookLogOut : MonoBehaviour
{
    private SettingsMenu _settings
    {
        get
        {
            return GameObject.Find("Settings").GetComponent<SettingsMenu>();
        }
    }

    private Entry entry
    {
        get
        {
            return GameObject.Find("Entry").GetComponent<Entry>();
        }
    }

    private fb _fb
    {
        get
        {
            return GameObject.Find("projected-scene-camera").GetComponent<fb>();
        }
    }

    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    #region FACEBOOK
    /// <summary>
    /// Set by a press and cleared on exit, so a release after dragging off the button does nothing.
    /// </summary>
    private bool active;
    private Vector3 startPos;
    /// <summary>
    /// The resting position is captured in Start, before any press can move the button.
    /// </summary>
    void Start()
    {
        startPos = transform.localPosition;
    }
    void OnMouseDown()
    {
        if (GamePlay.menuStatus == "Settings")
        {
            _settings.ButtonEffectIn(gameObject);
            active = true;
        }
    }
    void OnMouseExit()
    {
        if (active == true && GamePlay.menuStatus == "Settings")
        {
            _settings.ButtonEffectBack(gameObject, startPos);
            active = false;
        }
    }
    void OnMouseUp()
    {
        if (active == true && GamePlay.menuStatus == "Settings")
        {
            _gameSound.ButtonSound();
            _settings.ButtonEffectBack(gameObject, startPos);
            if (SPFacebook.Instance.IsLoggedIn)
            {
                _fb.LogOut();
            }
            else
            {
                _fb.Login();
            }

        }
    }
    #endregion
}
