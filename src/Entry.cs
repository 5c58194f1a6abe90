/*
 * Drives the main menu's slide-in and slide-out animations with iTween and supplies the press and
 * release tween that the menu buttons share. Start caches the buttons, the gold display and the
 * speech bubble with its three texts, so later calls assume those objects exist. Each public
 * transition calls PlayMenuAnims once per element, scaling times and stagger by _v and adding _d
 * as a delay. The static GamePlay.menuStatus works as an input lock: entry transitions set it to
 * "DontTouch", and the speech bubble's rotation callback sets it back to "Entry".
 */
using UnityEngine;
using System.Collections;

public class Entry : MonoBehaviour
{
    GameObject gold_Box;
    GameObject speech_Bubble;
    GameObject play_Button;
    GameObject char_Button;
    GameObject facebook_Button;
    GameObject info_Button;
    GameObject settings_Button;
    GameObject gift_Button;
    GameObject slide_Menu;
    GameObject golds;
    GameObject settings;
    GameObject endGame;

    public GameObject firedTextinBubble;
    public GameObject totalGold, earnededGold;
    GameObject goldText, earnedGoldText, firedText;

    GamePlay _gamePlay
    {
        get
        {
            return GameObject.Find("worker").GetComponent<GamePlay>();
        }

    }

    GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }

    // Use this for initialization
    void Start()

    {
        // Children are found by exact name under this transform; a missing or renamed child makes
        // Find return null and the .gameObject access throw.
        golds = transform.Find("GOLDS").gameObject;
        gold_Box = transform.Find("BTN_Gold Box").gameObject;
        speech_Bubble = transform.Find("speech-bubble").gameObject;
        play_Button = transform.Find("BTN_Play").gameObject;
        char_Button = transform.Find("BTN_Char").gameObject;
        facebook_Button = transform.Find("BTN_Facebook").gameObject;
        info_Button = transform.Find("BTN_Info").gameObject;
        settings_Button = transform.Find("BTN_Settings").gameObject;
        gift_Button = transform.Find("BTN_Gift").gameObject;
        // The three texts sit under the bubble's first child, not the bubble itself, so the
        // bubble's child order matters.
        goldText = speech_Bubble.transform.GetChild(0).Find("GoldText").gameObject;
        earnedGoldText = speech_Bubble.transform.GetChild(0).Find("EarnedGoldText").gameObject;
        firedText = speech_Bubble.transform.GetChild(0).Find("fired_text_plane").gameObject;
        settings = GameObject.Find("Settings");
        endGame = GameObject.Find("EndGame");
        slide_Menu = GameObject.Find("SlideMenu");
    }

    //ButtonEffectIn
    public void ButtonEffectIn(GameObject obj)
    {
        // Press effect: tween the button 0.1 units further along local z over 0.2 seconds;
        // ButtonEffectBack later returns it to the position the caller saved.
        Vector3 _pos = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, (obj.transform.localPosition.z + 0.1f));
        // For the Facebook button's first child the offset is reversed while the user is logged
        // in; LoginToListButton turns the button's parent 180 degrees about x, and such a turn
        // reverses local z for everything beneath it.
        if (obj == facebook_Button.transform.GetChild(0).gameObject && SA_Singleton<SPFacebook>.Instance.IsLoggedIn)
        {
            _pos = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, (obj.transform.localPosition.z - 0.1f));
        }
        Hashtable _parametersTo = new Hashtable();
        _parametersTo.Add(Vars.Tween.position, _pos);
        _parametersTo.Add(Vars.Tween.islocal, true);
        _parametersTo.Add(Vars.Tween.time, 0.2f);
        iTween.MoveTo(obj, _parametersTo);
    }

    //ButtonEffectBack
    public void ButtonEffectBack(GameObject obj, Vector3 _pos)
    {
        // Same 0.2-second local tween as ButtonEffectIn, but to an explicit target, normally the
        // startPos each button records in its own Start.
        Hashtable _parametersTo = new Hashtable();
        _parametersTo.Add(Vars.Tween.position, _pos);
        _parametersTo.Add(Vars.Tween.islocal, true);
        _parametersTo.Add(Vars.Tween.time, 0.2f);
        iTween.MoveTo(obj, _parametersTo);
    }

    /// <summary>
    /// Slides one element along local x relative to the startPos of its getStartPos component,
    /// which every animated object needs. "out" eases 10 units left of that start; "in" and
    /// "infromRight" snap 10 units right and ease back; "infromleft" eases from wherever the object
    /// is now, so after an "out" it returns from the left. Any other status moves nothing.
    /// </summary>
    void PlayMenuAnims(string _status, GameObject obj, float _time = 1.2f, float _delay = 0.0f, bool _oncomplete = false)
    {
        // Every duration and delay is scaled by 0.8: come(1, 0) gives the play button a 1.4 * 0.8
        // = 1.12 second slide.
        float _timeCoef = 0.8f;
        Vector3 _startPos = obj.GetComponent<getStartPos>().startPos;
        if (_status == "out")
        {
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x - 10.0f, _startPos.y, _startPos.z), "islocal", true, "time", _time * _timeCoef, "delay", _delay * _timeCoef, "easetype", iTween.EaseType.easeInQuart));
        }
        else if (_status == "in")
        {
            obj.transform.localPosition = new Vector3(_startPos.x + 10.0f, _startPos.y, _startPos.z);
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x, _startPos.y, _startPos.z), "islocal", true, "time", _time * _timeCoef, "delay", _delay * _timeCoef, "easetype", iTween.EaseType.easeOutQuart));
        }
        else if (_status == "infromRight")
        {
            obj.transform.localPosition = new Vector3(_startPos.x + 10.0f, _startPos.y, _startPos.z);
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x, _startPos.y, _startPos.z), "islocal", true, "time", _time * _timeCoef, "delay", _delay * _timeCoef, "easetype", iTween.EaseType.easeOutQuart));
        }
        else if (_status == "infromleft")
        {
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x, _startPos.y, _startPos.z), "islocal", true, "time", _time * _timeCoef, "delay", _delay * _timeCoef, "easetype", iTween.EaseType.easeOutQuart));
        }

        // Only the speech bubble gets a tilt; for any other object neither branch does anything,
        // so _oncomplete matters only for the bubble.
        if (_oncomplete == false)
        {
            if (obj == speech_Bubble)
            {
                if (_status == "in" || _status == "infromleft")
                {
                    obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 15.0f);
                    iTween.RotateTo(obj, iTween.Hash("rotation", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.8f * _timeCoef, "delay", _delay * _timeCoef + _time * 0.2f));
                }
                else if (_status == "out")
                {
                    iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0.0f, 0.0f, -15.0f), "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.7f * _timeCoef, "delay", _delay * _timeCoef));
                }
                else if (_status == "infromRight")
                {
                    obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, -15.0f);
                    iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0.0f, 0.0f, -15.0f), "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.7f * _timeCoef, "delay", _delay * _timeCoef));
                }
            }
        }
        else if (_oncomplete == true)
        {
            if (obj == speech_Bubble)
            {
                if (_status == "in" || _status == "infromleft")
                {
                    // When the tilt ends, iTween calls MenuStateIsEntry here, which releases the
                    // lock. With come(1, 0) the bubble (time 1.6, delay 0.1) starts rotating at
                    // 0.1 * 0.8 + 1.6 * 0.2 = 0.4 s, the second term left unscaled, and turns for
                    // 1.6 * 0.8 * 0.8 = 1.024 s.
                    obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 10.0f);
                    iTween.RotateTo(obj, iTween.Hash("rotation", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.8f * _timeCoef, "delay", _delay * _timeCoef + _time * 0.2f, "onComplete", "MenuStateIsEntry", "onCompleteTarget", gameObject));
                }
                else if (_status == "out")
                {
                    iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0.0f, 0.0f, -15.0f), "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.7f * _timeCoef, "delay", _delay * _timeCoef, "onComplete", "MenuStateIsEntry", "onCompleteTarget", gameObject));
                }
                else if (_status == "infromRight")
                {
                    obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, -15.0f);
                    // The 0.3 is added before scaling: comeFromRight(1, 0) starts the swing at
                    // (0.3 + 0.1) * 0.8 = 0.32 s.
                    iTween.RotateTo(obj, iTween.Hash("rotation", Vector3.zero, "easetype", iTween.EaseType.easeOutBack, "time", _time * 0.7f * _timeCoef, "delay", (0.3f + _delay) * _timeCoef, "onComplete", "MenuStateIsEntry", "onCompleteTarget", gameObject));
                }
            }
        }
    }

    void MenuStateIsEntry()
    {
        // Re-enables the button handlers, which react only while the status is "Entry".
        GamePlay.menuStatus = "Entry";
    }


    /// <summary>
    /// Slides the whole menu off to the left; _v = 0 makes every tween zero-length and skips the
    /// sound. It does not change menuStatus.
    /// </summary>
    public void go(float _v = 1, float _d = 0)
    {
        if (_v != 0.0f)
        {
            // Invoke calls GameSound's SlideMenuSound by name; go(0.7, 0) plays it at 0.42 s.
            _gameSound.Invoke("SlideMenuSound", 0.6f * _v + _d);
        }
        // Gold box and counter have zero duration, so they jump after _d; the rest stagger from 0
        // to 0.7 * _v seconds.
        PlayMenuAnims("out", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("out", golds, 0.0f * _v, _d, false);
        PlayMenuAnims("out", speech_Bubble, 1.6f * _v, 0.1f * _v + _d, false);
        PlayMenuAnims("out", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("out", char_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("out", settings_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("out", gift_Button, 1.1f * _v, 0.5f * _v + _d, false);
        PlayMenuAnims("out", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("out", info_Button, 1.0f * _v, 0.7f * _v + _d, false);
    }

    public void come(float _v = 1, float _d = 0)
    {
        // Input stays locked until the bubble's tilt finishes; the bubble call is the only one
        // here passing _oncomplete true.
        GamePlay.menuStatus = "DontTouch";
        firedText.SetActive(true);
        goldText.SetActive(false);
        earnedGoldText.SetActive(false);
        PlayMenuAnims("in", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("in", golds, 0.0f * _v, _d, false);
        PlayMenuAnims("in", speech_Bubble, 1.6f * _v, 0.1f * _v + _d, true);
        PlayMenuAnims("in", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("in", char_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("in", settings_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("in", gift_Button, 1.1f * _v, 0.5f * _v + _d, false);
        PlayMenuAnims("in", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("in", info_Button, 1.0f * _v, 0.7f * _v + _d, false);
    }

    public void comeFromRight(float _v = 1, float _d = 0)
    {
        GamePlay.menuStatus = "DontTouch";
        firedText.SetActive(true);
        goldText.SetActive(false);
        earnedGoldText.SetActive(false);
        PlayMenuAnims("in", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("in", golds, 0.0f * _v, _d, false);
        // Only the bubble differs from come: its tilt starts at -15 degrees and swings upright
        // before unlocking input.
        PlayMenuAnims("infromRight", speech_Bubble, 1.6f * _v, 0.1f * _v + _d, true);
        PlayMenuAnims("in", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("in", char_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("in", settings_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("in", gift_Button, 1.1f * _v, 0.5f * _v + _d, false);
        PlayMenuAnims("in", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("in", info_Button, 1.0f * _v, 0.7f * _v + _d, false);
    }

    public void comeFromLeft(float _v = 1, float _d = 0)
    {
        GamePlay.menuStatus = "DontTouch";
        firedText.SetActive(true);
        goldText.SetActive(false);
        earnedGoldText.SetActive(false);
        // Elements return from wherever an earlier "out" left them; the char/settings and
        // gift/info delays are swapped relative to come, reversing the stagger.
        PlayMenuAnims("infromleft", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("infromleft", golds, 0.0f * _v, _d, false);
        PlayMenuAnims("infromleft", speech_Bubble, 1.6f * _v, 0.1f * _v + _d, true);
        PlayMenuAnims("infromleft", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("infromleft", char_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("infromleft", settings_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("infromleft", gift_Button, 1.1f * _v, 0.7f * _v + _d, false);
        PlayMenuAnims("infromleft", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("infromleft", info_Button, 1.0f * _v, 0.5f * _v + _d, false);
    }

    public void goToInfo(float _v = 1, float _d = 0)
    {
        if (_v != 0.0f)
        {
            _gameSound.Invoke("SlideMenuSound", 0.6f * _v + _d);
        }
        PlayMenuAnims("out", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("out", golds, 0.0f * _v, _d, false);
        PlayMenuAnims("out", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("out", char_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("out", settings_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("out", gift_Button, 1.1f * _v, 0.5f * _v + _d, false);
        PlayMenuAnims("out", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("out", info_Button, 1.0f * _v, 0.7f * _v + _d, false);
    }


    public void comeFromInfo(float _v = 1, float _d = 0)
    {
        // Unlike the other entry transitions, input is unlocked at once rather than by a tween
        // callback.
        GamePlay.menuStatus = "Entry";
        if (_v != 0.0f)
        {
            _gameSound.Invoke("SlideMenuSound", 0.0f * _v + _d);
        }
        firedText.SetActive(true);
        goldText.SetActive(false);
        earnedGoldText.SetActive(false);
        PlayMenuAnims("infromleft", gold_Box, 0.0f * _v, _d, false);
        PlayMenuAnims("infromleft", golds, 0.0f * _v, _d, false);
        // BubbleBack runs with _v fixed at 3, so the bubble returns over 1.5 s whatever this
        // method's _v is.
        BubbleBack(3.0f, 0.0f);
        PlayMenuAnims("infromleft", play_Button, 1.4f * _v, _d, false);
        PlayMenuAnims("infromleft", char_Button, 1.2f * _v, 0.4f * _v + _d, false);
        PlayMenuAnims("infromleft", settings_Button, 1.2f * _v, 0.25f * _v + _d, false);
        PlayMenuAnims("infromleft", gift_Button, 1.1f * _v, 0.7f * _v + _d, true);
        PlayMenuAnims("infromleft", facebook_Button, 1.0f * _v, 0.6f * _v + _d, false);
        PlayMenuAnims("infromleft", info_Button, 1.0f * _v, 0.5f * _v + _d, false);
    }

    void BubbleBack(float _v = 1, float _d = 0)
    {

        // Moves the bubble to its getStartPos position with an overshoot lasting 0.5 * _v seconds
        // after _d; it resets neither rotation nor menuStatus.
        iTween.MoveTo(speech_Bubble, iTween.Hash("position", speech_Bubble.GetComponent<getStartPos>().startPos, "islocal", true, "time", 0.5f * _v, "delay", _d + 0.0f * _v, "easetype", iTween.EaseType.easeOutBack));
    }

}
