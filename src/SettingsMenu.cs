/*
 * Animates the settings screen and its sub-panels. Start finds the child buttons by name and calls
 * go(0) to place them off-screen. come slides each button in from the right to the start position
 * stored in its getStartPos component; go slides them out to the left, and goright out to the
 * right. settingsStatus, "sound" or "language", decides which extra buttons move. While tweens
 * run, GamePlay.menuStatus holds another value; tween callbacks set it back to "Settings", which
 * the button scripts check before reacting.
 */
using UnityEngine;
using System.Collections;

public class SettingsMenu : MonoBehaviour
{
    #region VARIABLES
    private GameObject disconnect_btn;
    private GameObject speech_bubble;
    private GameObject back_btn;
    private GameObject policy_btn;
    private GameObject music_onOff;
    private GameObject sound_btn;
    private GameObject entry;
    /// <summary>
    /// Either "sound" or "language"; it chooses whether come, go and goright move the music and
    /// sound buttons or the language buttons. It is changed here by ChangeStatu.
    /// </summary>
    public string settingsStatus;
    private GameObject language;
    private GameObject turkish;
    private GameObject english;
    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    #endregion
    #region SETTINGS MENU
    // Use this for initialization
    void Start()
    {
        // Set before go(0) so the first go takes the "sound" branch.
        settingsStatus = "sound";
        disconnect_btn = transform.Find("BTN_Disconnect").gameObject;
        speech_bubble = transform.Find("speech-bubble").gameObject;
        back_btn = transform.Find("BTN_Back").gameObject;
        policy_btn = transform.Find("BTN_Policy").gameObject;
        music_onOff = transform.Find("BTN_Music ONOF").gameObject;
        sound_btn = transform.Find("BTN_Sound").gameObject;
        language = transform.Find("BTN_Languages").gameObject;
        turkish = transform.Find("Turkish").gameObject;
        english = transform.Find("English").gameObject;
        entry = GameObject.Find("Entry");
        // With _v 0 the sound is skipped and every tween has zero time and delay, so the screen
        // starts hidden to the left.
        go(0);
    }
    public void ButtonEffectIn(GameObject obj)
    {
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

    /// <summary>
    /// Moves obj relative to its getStartPos position: "out" goes to x-10, "in" comes from x+10
    /// back to the start, and "outright" goes to x+10; any other value moves nothing. Only the
    /// speech bubble also rotates. Its rotation calls MenuStateIsSettings when it ends only if
    /// _oncomplete is true, which is why come passes true for the bubble alone.
    /// </summary>
    private void SettingsMenuAnim(string _status, GameObject obj, float _time = 1.2f, float _delay = 0, bool _oncomplete = false)
    {
        // Every child animated here must carry a getStartPos component.
        Vector3 _startPos = obj.GetComponent<getStartPos>().startPos;
        if (_status == "out")
        {
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x - 10f, _startPos.y, _startPos.z), "islocal", true, "time", _time, "delay", _delay, "easetype", "easeInQuart"));
        }
        else if (_status == "in")
        {
            // Snapping to x+10 first makes the slide-in start on the right even when the last exit
            // went left.
            obj.transform.localPosition = new Vector3(_startPos.x + 10f, _startPos.y, _startPos.z);
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x, _startPos.y, _startPos.z), "islocal", true, "time", _time, "delay", _delay, "easetype", "easeOutQuart"));
        }
        else if (_status == "outright")
        {
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(_startPos.x + 10f, _startPos.y, _startPos.z), "islocal", true, "time", _time, "delay", _delay, "easetype", "easeInQuart"));
        }
        if (_oncomplete == false)
        {
            if (obj == speech_bubble)
            {
                if (_status == "in")
                {
                    obj.transform.eulerAngles = new Vector3(0f, 0f, -15f);
                    // The bubble starts tilted -15 degrees and straightens after the first fifth
                    // of its slide. For example, _time 1.6 and _delay 0.1 give a 1.28 s turn that
                    // starts at 0.42 s.
                    iTween.RotateTo(obj, iTween.Hash("rotation", Vector3.zero, "time", _time * 0.8f, "delay", _delay + _time * 0.2f, "easetype", "easeOutBack"));
                }
                else if (_status == "outright")
                    iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0f, 0f, 10f), "time", _time * 0.7f, "delay", _delay, "easetype", "easeOutBack"));
            }
        }
        else
        {
            if (obj == speech_bubble)
            {
                if (_status == "in")
                {
                    obj.transform.eulerAngles = new Vector3(0f, 0f, -15f);
                    iTween.RotateTo(obj, iTween.Hash("rotation", Vector3.zero, "time", _time * 0.8f, "delay", _delay + _time * 0.2f, "easetype", "easeOutBack", "onComplete", "MenuStateIsSettings", "onCompleteTarget", gameObject));
                }
                else if (_status == "outright")
                    iTween.RotateTo(obj, iTween.Hash("rotation", new Vector3(0f, 0f, 15f), "time", _time * 0.7f, "delay", _delay, "easetype", "easeInBack", "onComplete", "MenuStateIsSettings", "onCompleteTarget", gameObject));
            }
        }
    }
    void MenuStateIsSettings()
    {
        GamePlay.menuStatus = "Settings";
    }
    /// <summary>
    /// menuStatus stays "DontTouch" until the bubble's rotation ends at 1.7·_v + _d. That is after
    /// every other tween here, each of which ends by 1.6·_v + _d, so buttons accept presses only
    /// once all have landed.
    /// </summary>
    public void come(float _v = 1, float _d = 0)
    {
        GamePlay.menuStatus = "DontTouch";
        if (settingsStatus == "sound")
        {
            SettingsMenuAnim("in", music_onOff, 1.2f * _v, 0.4f * _v + _d);
            SettingsMenuAnim("in", sound_btn, 1.4f * _v, 0f * _v + _d);
        }
        else if (settingsStatus == "language")
        {
            // The language buttons move to x 0 and keep their current y and z instead of using
            // their getStartPos position.
            iTween.MoveTo(turkish, iTween.Hash("position", new Vector3(0, turkish.transform.localPosition.y, turkish.transform.localPosition.z), "islocal", true, "time", 1.4f * _v, "delay", _d, "easetype", "easeOutQuart"));
            iTween.MoveTo(english, iTween.Hash("position", new Vector3(0, english.transform.localPosition.y, english.transform.localPosition.z), "islocal", true, "time", 1.2f * _v, "delay", 0.4f * _v + _d, "easetype", "easeOutQuart"));
        }
        SettingsMenuAnim("in", disconnect_btn, 1.1f * _v, 0.5f * _v + _d);
        SettingsMenuAnim("in", policy_btn, 1f * _v, 0.6f * _v + _d);
        SettingsMenuAnim("in", language, 1.2f * _v, 0.3f * _v + _d);
        SettingsMenuAnim("in", back_btn, 1.2f * _v, 0.25f * _v + _d);
        SettingsMenuAnim("in", speech_bubble, 1.6f * _v, 0.1f * _v + _d, true);
    }
    public void go(float _v = 1, float _d = 0)
    {
        if (_v != 0)
        {
            // Invoke calls GameSound's SlideMenuSound by name after the delay. It is skipped when
            // _v is 0, so the silent initial placement makes no sound.
            _gameSound.Invoke("SlideMenuSound", 0.6f * _v + _d);
        }
        if (settingsStatus == "sound")
        {
            SettingsMenuAnim("out", music_onOff, 1.2f * _v, 0.1f * _v + _d);
            SettingsMenuAnim("out", sound_btn, 1.3f * _v, 0 * _v + _d);
        }
        else if (settingsStatus == "language")
        {
            // In the language state the language buttons shift 10 to the left of where they are
            // now, and the music and sound buttons are also sent out.
            iTween.MoveTo(turkish, iTween.Hash("position", new Vector3(turkish.transform.localPosition.x - 10f, turkish.transform.localPosition.y, turkish.transform.localPosition.z), "islocal", true, "time", 1.3f * _v, "delay", _d, "easetype", "easeInQuart"));
            iTween.MoveTo(english, iTween.Hash("position", new Vector3(english.transform.localPosition.x - 10f, english.transform.localPosition.y, english.transform.localPosition.z), "islocal", true, "time", 1.1f * _v, "delay", 0.1f * _v + _d, "easetype", "easeInQuart"));
            SettingsMenuAnim("out", music_onOff, 1.2f * _v, 0.1f * _v + _d);
            SettingsMenuAnim("out", sound_btn, 1.3f * _v, 0 * _v + _d);
        }
        SettingsMenuAnim("out", disconnect_btn, 1.1f * _v, 0.2f * _v + _d);
        SettingsMenuAnim("out", policy_btn, 1f * _v, 0.3f * _v + _d);
        SettingsMenuAnim("out", language, 1.2f * _v, 0.1f * _v + _d);
        SettingsMenuAnim("out", back_btn, 1.2f * _v, 0.1f * _v + _d);
        SettingsMenuAnim("out", speech_bubble, 1.3f * _v, 0.1f * _v + _d);
    }
    /// <summary>
    /// Mirror of go toward the right; the settings back button calls it with _v 0.7 when returning
    /// to the entry screen. Here the bubble rotates to z 10 with no callback.
    /// </summary>
    public void goright(float _v = 1, float _d = 0)
    {
        if (_v != 0)
        {
            _gameSound.Invoke("SlideMenuSound", 0.6f * _v + _d);
        }
        if (settingsStatus == "sound")
        {
            SettingsMenuAnim("outright", music_onOff, 1.2f * _v, 0f * _v + _d);
            SettingsMenuAnim("outright", sound_btn, 1.0f * _v, 0.15f * _v + _d);
        }
        else if (settingsStatus == "language")
        {
            iTween.MoveTo(turkish, iTween.Hash("position", new Vector3(turkish.transform.localPosition.x + 10f, turkish.transform.localPosition.y, turkish.transform.localPosition.z), "islocal", true, "time", 1.3f * _v, "delay", _d, "easetype", "easeInQuart"));
            iTween.MoveTo(english, iTween.Hash("position", new Vector3(english.transform.localPosition.x + 10f, english.transform.localPosition.y, english.transform.localPosition.z), "islocal", true, "time", 1.1f * _v, "delay", 0.1f * _v + _d, "easetype", "easeInQuart"));
            // In the language state the music and sound buttons are moved with zero time and zero
            // delay.
            SettingsMenuAnim("outright", music_onOff, 0f * _v, 0f);
            SettingsMenuAnim("outright", sound_btn, 0f * _v, 0f);
        }
        SettingsMenuAnim("outright", speech_bubble, 1.3f * _v, 0.1f * _v + _d);
        SettingsMenuAnim("outright", language, 1.2f * _v, 0.1f * _v + _d);
        SettingsMenuAnim("outright", back_btn, 1f * _v, 0.2f * _v + _d);
        SettingsMenuAnim("outright", disconnect_btn, 1.1f * _v, 0.1f * _v + _d);
        SettingsMenuAnim("outright", policy_btn, 1.0f * _v, 0.2f * _v + _d);
    }
    #endregion
    #region LANGUAGE
    /// <summary>
    /// Opens the language sub-panel. The stored language's button goes to z 0.6 and the other to
    /// 0.45, at their start x and y, matching the depths Languages.CheckLanguage uses. When the
    /// English tween ends, ChangeStatu("language") records the panel and reopens input.
    /// </summary>
    public void LanguageCome(float _v = 1, float _d = 0)
    {
        GamePlay.menuStatus = "Dont Touch";
        Vector3 _turkGoToLocalPos;
        Vector3 _engGoToLocalPos;
        if (PlayerPrefs.GetString("systemLanguage") == "Turkish")
        {
            _turkGoToLocalPos = new Vector3(turkish.GetComponent<getStartPos>().startPos.x, turkish.GetComponent<getStartPos>().startPos.y, 0.6f);
            _engGoToLocalPos = new Vector3(english.GetComponent<getStartPos>().startPos.x, english.GetComponent<getStartPos>().startPos.y, 0.45f);
        }
        else
        {
            _turkGoToLocalPos = new Vector3(turkish.GetComponent<getStartPos>().startPos.x, turkish.GetComponent<getStartPos>().startPos.y, 0.45f);
            _engGoToLocalPos = new Vector3(english.GetComponent<getStartPos>().startPos.x, english.GetComponent<getStartPos>().startPos.y, 0.6f);
        }

        iTween.MoveTo(turkish, iTween.Hash("position", _turkGoToLocalPos, "time", 0.8f * _v, "delay", _d + 0 * _v, "islocal", true, "easetype", "easeOutQuart"));
        iTween.MoveTo(english, iTween.Hash("position", _engGoToLocalPos, "time", 0.8f * _v, "delay", _d + 0.1f * _v, "islocal", true, "easetype", "easeOutQuart", "oncomplete", "ChangeStatu", "oncompletetarget", gameObject, "oncompleteparams", "language"));
    }
    /// <summary>
    /// Returns both language buttons to their getStartPos positions; it changes neither
    /// settingsStatus nor menuStatus.
    /// </summary>
    public void LanguageGo(float _v = 1, float _d = 0)
    {
        iTween.MoveTo(turkish, iTween.Hash("position", turkish.GetComponent<getStartPos>().startPos, "time", 0.8f * _v, "delay", _d + 0 * _v, "islocal", true, "easetype", "easeInQuart"));
        iTween.MoveTo(english, iTween.Hash("position", english.GetComponent<getStartPos>().startPos, "time", 0.8f * _v, "delay", _d + 0.1f * _v, "islocal", true, "easetype", "easeInQuart"));
    }
    #endregion
    #region SOUND
    public void SoundCome(float _v = 1, float _d = 0)
    {
        GamePlay.menuStatus = "Dont Touch";
        // Subtracting (0,0,-0.6) adds 0.6 to z, so the buttons start 0.6 deeper than their start
        // position (a start z of 0.2 becomes 0.8) and then spring back with easeOutBack.
        music_onOff.transform.localPosition = music_onOff.GetComponent<getStartPos>().startPos - new Vector3(0, 0, -0.6f);
        sound_btn.transform.localPosition = sound_btn.GetComponent<getStartPos>().startPos - new Vector3(0, 0, -0.6f);
        iTween.MoveTo(music_onOff, iTween.Hash("position", music_onOff.GetComponent<getStartPos>().startPos, "time", 0.5f * _v, "delay", _d, "islocal", true, "easetype", "easeOutBack"));
        // Only the later of the two tweens carries the callback, so input reopens once both
        // buttons have landed.
        iTween.MoveTo(sound_btn, iTween.Hash("position", sound_btn.GetComponent<getStartPos>().startPos, "time", 0.5f * _v, "delay", _d + 0.05f * _v, "islocal", true, "easetype", "easeOutBack", "oncomplete", "ChangeStatu", "oncompletetarget", gameObject, "oncompleteparams", "sound"));
    }
    public void SoundGo(float _v = 1, float _d = 0)
    {
        // Sends the sound buttons back to the 0.6-deeper z that SoundCome starts them from; no
        // state is changed.
        iTween.MoveTo(music_onOff, iTween.Hash("position", music_onOff.GetComponent<getStartPos>().startPos - new Vector3(0, 0, -0.6f), "time", 0.5f * _v, "islocal", true, "delay", _d, "easetype", "easeInBack"));
        iTween.MoveTo(sound_btn, iTween.Hash("position", sound_btn.GetComponent<getStartPos>().startPos - new Vector3(0, 0, -0.6f), "time", 0.5f * _v, "islocal", true, "delay", _d + 0.05f * _v, "easetype", "easeInBack"));
    }
    /// <summary>
    /// Target of the sub-panel tween callbacks. It stores which panel is showing and sets
    /// menuStatus to "Settings" so the buttons accept presses again.
    /// </summary>
    void ChangeStatu(string _value)
    {
        settingsStatus = _value;
        GamePlay.menuStatus = "Settings";
    }
    #endregion
}
