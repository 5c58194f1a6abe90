/*
 * Handles the back button on the pop-up. A press sinks the button through PopUp.ButtonEffectIn and
 * leaving the pointer restores it. A release closes the pop-up and then brings back either the
 * slide menu or the entry screen, depending on GamePlay.menuStatus. The active flag links the
 * three mouse events, so a release only acts after a press that began while the pop-up accepted
 * input.
 */
using UnityEngine;

public class BackBtninPopUp : MonoBehaviour
{
    /// <summary>
    /// Each access looks the object up by name, so an object named PopUp must exist whenever one of
    /// these handlers runs.
    /// </summary>
    private PopUp _popUp
    {
        get
        {
            return GameObject.Find("PopUp").GetComponent<PopUp>();
        }
    }
    /// <summary>
    /// PopUp sets this to "popUp" or "Exit" only after its entry tween ends, so presses made during
    /// the animation are ignored.
    /// </summary>
    private string menuStatus
    {
        get
        {
            return GamePlay.menuStatus;
        }
    }
    private Entry _entry
    {
        get
        {
            return GameObject.Find("Entry").GetComponent<Entry>();
        }
    }

    private SlideMenu _slideMenu
    {
        get
        {
            return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
        }
    }

    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    private Vector3 firstPos;
    private bool active;
    void Awake()
    {
        // Cached in Awake so every press and release tween returns the button to this resting
        // local position.
        firstPos = transform.localPosition;
    }
    void OnMouseDown()
    {
        if (menuStatus == "popUp" || menuStatus == "Exit")
        {
            active = true;
            _popUp.ButtonEffectIn(gameObject);
        }
    }
    void OnMouseExit()
    {

        if (active == true)
        {
            if (menuStatus == "popUp" || menuStatus == "Exit")
            {
                active = false;
                _popUp.ButtonEffectBack(gameObject, firstPos);
            }
        }

    }
    void OnMouseUp()
    {
        if (active == true)
        {
            _gameSound.ButtonSound();
            _popUp.ButtonEffectBack(gameObject, firstPos);
            // With "popUp" the pop-up leaves and the slide menu returns. With "Exit" the pop-up
            // leaves with _active true and the entry screen slides in from the right after a 0.9
            // delay.
            if (menuStatus == "popUp")
            {
                _gameSound.MenuGo(1);
                _popUp.go(1, 0, "continue", false);
                _slideMenu.go(1, 0);
            }
            else if (menuStatus == "Exit")
            {
                _popUp.go(1, 0, "continue", true);
                _entry.comeFromRight(0.7f, 0.9f);
            }

        }
    }

}
