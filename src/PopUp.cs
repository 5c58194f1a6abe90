/*
 * Confirmation pop-up made of a text box, an agree button and a back button. come pauses play: it
 * sets menuStatus to "DontTouch" and gameState to "Paused", saves GamePlay.newSpeed into the
 * static tempStandSpeed, sets the speed to 0, tweens the three parts to z 0.5 and writes the exit
 * or return-to-menu text. Once the back button lands, ChangeMenuStatus reopens input as "Exit" or
 * "popUp". go pushes the parts back to z -15 and, for the "continue" type, restores the saved
 * speed when the text box tween ends.
 */
using UnityEngine;
using System.Collections;

public class PopUp : MonoBehaviour
{
    private GameObject agree_btn;
    private GameObject cancel_btn;
    private GameObject textBox;
    private TextMesh popUpText;

    #region POPUP TEXTs
    private ReadXML _readXml
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<ReadXML>();
        }
    }
    #endregion
    // Use this for initialization
    void Start()
    {
        agree_btn = transform.Find("BTN_Agree").gameObject;
        cancel_btn = transform.Find("BTN_Back").gameObject;
        textBox = transform.Find("BTN_AreYouSure").gameObject;
        popUpText = textBox.transform.Find("popUpText").GetComponent<TextMesh>();
        // go(0) scales every time and delay to zero, so the parts are moved out to z -15 at start.
        go(0);
    }

    #region ANIM FUNCTIONS
    /// <summary>
    /// Called by iTween when the text box tween completes. It restores the speed saved by come and,
    /// when passed true, sets gameState back to "Playing".
    /// </summary>
    private void ResetStandSpeed(bool active = false)
    {
        GamePlay.newSpeed = tempStandSpeed;
        if (active == true)
            GamePlay.gameState = "Playing";
    }
    /// <summary>
    /// _v scales durations and _d is the base delay. For example, _v 0.5 gives the agree button 0.6
    /// s and the text box 0.55 s.
    /// </summary>
    public void go(float _v = 1, float _d = 0, string _type = "", bool _active = false)
    {
        iTween.MoveTo(agree_btn, iTween.Hash("position", new Vector3(agree_btn.transform.localPosition.x, agree_btn.transform.localPosition.y, -15f), "islocal", true, "time", 1.2f * _v, "delay", _d * _v, "easetype", "easeInQuart"));
        iTween.MoveTo(cancel_btn, iTween.Hash("position", new Vector3(cancel_btn.transform.localPosition.x, cancel_btn.transform.localPosition.y, -15f), "islocal", true, "time", 1f * _v, "delay", _d + 0.05f * _v, "easetype", "easeInQuart"));
        // Only the "continue" type restores the saved speed; other types leave GamePlay.newSpeed
        // at 0.
        if (_type == "continue")
        {
            if (_active == true)
            {
                iTween.MoveTo(textBox, iTween.Hash("position", new Vector3(textBox.transform.localPosition.x, textBox.transform.localPosition.y, -15f), "islocal", true, "time", 1.1f * _v, "delay", _d + 0.1f * _v, "easetype", "easeInQuart", "onComplete", "ResetStandSpeed", "onCompleteTarget", gameObject));
            }
            else
                iTween.MoveTo(textBox, iTween.Hash("position", new Vector3(textBox.transform.localPosition.x, textBox.transform.localPosition.y, -15f), "islocal", true, "time", 1.1f * _v, "delay", _d + 0.1f * _v, "easetype", "easeInQuart", "onComplete", "ResetStandSpeed", "onCompleteTarget", gameObject, "onCompleteParams", true));
        }
        else
            iTween.MoveTo(textBox, iTween.Hash("position", new Vector3(textBox.transform.localPosition.x, textBox.transform.localPosition.y, -15f), "islocal", true, "time", 1.1f * _v, "delay", _d + 0.1f * _v, "easetype", "easeInQuart"));
    }
    public void come(float _v = 1, float _d = 0, string _state = "")
    {
        GamePlay.menuStatus = "DontTouch";
        GamePlay.gameState = "Paused";
        // Kept in a static field so ResetStandSpeed can restore the speed from before the pause.
        tempStandSpeed = GamePlay.newSpeed;
        GamePlay.newSpeed = 0;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        iTween.MoveTo(textBox, iTween.Hash("position", new Vector3(textBox.transform.localPosition.x, textBox.transform.localPosition.y, 0.5f), "islocal", true, "time", 0.8f * _v, "delay", _d * _v, "easetype", "easeOutQuart"));
        iTween.MoveTo(agree_btn, iTween.Hash("position", new Vector3(agree_btn.transform.localPosition.x, agree_btn.transform.localPosition.y, 0.5f), "islocal", true, "time", 0.9f * _v, "delay", _d + 0.05f * _v, "easetype", "easeOutQuart"));
        // Both branches tween the back button the same way and pass _state to ChangeMenuStatus;
        // only the text taken from ReadXML differs.
        if (_state == "Exit")
        {
            iTween.MoveTo(cancel_btn, iTween.Hash("position", new Vector3(cancel_btn.transform.localPosition.x, cancel_btn.transform.localPosition.y, 0.5f), "islocal", true, "time", 1f * _v, "delay", _d + 0.15f * _v, "easetype", "easeOutQuart", "onComplete", "ChangeMenuStatus", "onCompleteParams", _state, "onCompleteTarget", gameObject));
            popUpText.text = _readXml.exit;
        }
        else
        {
            iTween.MoveTo(cancel_btn, iTween.Hash("position", new Vector3(cancel_btn.transform.localPosition.x, cancel_btn.transform.localPosition.y, 0.5f), "islocal", true, "time", 1f * _v, "delay", _d + 0.15f * _v, "easetype", "easeOutQuart", "onComplete", "ChangeMenuStatus", "onCompleteParams", _state, "onCompleteTarget", gameObject));
            popUpText.text = _readXml.returnToMenu;
        }
    }

    /// <summary>
    /// Runs when the back button's entry tween ends, so the buttons ignore clicks until the pop-up
    /// has arrived. Any value other than "Exit" becomes "popUp".
    /// </summary>
    void ChangeMenuStatus(string _msj)
    {
        if (_msj == "Exit")
            GamePlay.menuStatus = "Exit";
        else
            GamePlay.menuStatus = "popUp";
    }

    #endregion

    #region BUTTON EFFECTS

    public void ButtonEffectIn(GameObject obj)
    {
        // A pressed button moves 0.1 deeper in local z over 0.2 s, and ButtonEffectBack returns it
        // to the position the caller saved.
        Vector3 _newVec = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z + 0.1f);
        Hashtable _hash = new Hashtable();
        _hash.Add(Vars.Tween.position, _newVec);
        _hash.Add(Vars.Tween.islocal, true);
        _hash.Add(Vars.Tween.time, 0.2f);
        iTween.MoveTo(obj, _hash);
    }
    public void ButtonEffectBack(GameObject obj, Vector3 _pos)
    {
        Hashtable _hash = new Hashtable();
        _hash.Add(Vars.Tween.position, _pos);
        _hash.Add(Vars.Tween.islocal, true);
        _hash.Add(Vars.Tween.time, 0.2f);
        iTween.MoveTo(obj, _hash);
    }
    #endregion
    /// <summary>
    /// Static, so one saved speed is shared by every PopUp instance.
    /// </summary>
    public static float tempStandSpeed;
}
