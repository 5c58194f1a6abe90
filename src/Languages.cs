/*
 * Language toggle button; there is one per language, and each is paired with the other through
 * _otherLanguage. The button whose tag matches the saved "systemLanguage" preference is locked
 * (active false), shows its agree sprite and is tinted with its language colour. The other button
 * is grey and clickable. A release stores this button's tag as the preference, reloads texts
 * through ReadXML and runs CheckLanguage on both buttons so they swap states, with the selected
 * parent at z 0.6 and the other at 0.45.
 */
using UnityEngine;

public class Languages : MonoBehaviour
{
    public TextMesh _lng;
    private bool active = true;
    private GameObject parentObj;
    private bool pressed;
    private Vector3 startPos;
    private Vector3 startLngTextPos;
    public Languages _otherLanguage;
    public GameObject agreeSprite;
    private ReadXML _readXml
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<ReadXML>();
        }
    }
    private SettingsMenu _settings
    {
        get
        {
            return GameObject.Find("Settings").GetComponent<SettingsMenu>();
        }
    }
    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    // Use this for initialization
    void Start()
    {
        // On first run the preference is seeded from the device language name, such as "English".
        // A device language that matches neither button's tag leaves both buttons grey and
        // clickable.
        if (PlayerPrefs.GetString("systemLanguage") == string.Empty)
        {
            PlayerPrefs.SetString("systemLanguage", Application.systemLanguage.ToString());
        }
        parentObj = transform.parent.gameObject;
        startPos = transform.localPosition;
        startLngTextPos = _lng.transform.localPosition;
        // Unlike CheckLanguage, start-up does not move the parent in z.
        if (tag == PlayerPrefs.GetString("systemLanguage"))
        {
            active = false;
            agreeSprite.SetActive(true);
            if (tag == "English")
            {
                iTween.ColorTo(gameObject, iTween.Hash("r", 1, "g", 0.86f, "b", 0.3f, "time", 0.8f));
            }
            else if (tag == "Turkish")
            {
                iTween.ColorTo(gameObject, iTween.Hash("r", 0.1f, "g", 0.82f, "b", 0.97f, "time", 0.8f));
            }
        }
        else
        {
            active = true;
            iTween.ColorTo(gameObject, iTween.Hash("r", 0.74f, "g", 0.74f, "b", 0.74f, "time", 0.8f));
            agreeSprite.SetActive(false);
        }
        // Reloads the localized texts for the stored language; each button does this in its own
        // Start.
        _readXml.ReadXml(true);
    }
    #region LANGUAGE
    void OnMouseDown()
    {
        if (active == true && GamePlay.menuStatus == "Settings")
        {
            _settings.ButtonEffectIn(gameObject);
            _settings.ButtonEffectIn(_lng.gameObject);
            pressed = true;
        }
    }
    void OnMouseExit()
    {
        if (active == true && GamePlay.menuStatus == "Settings" && pressed == true)
        {
            _settings.ButtonEffectBack(gameObject, startPos);
            _settings.ButtonEffectBack(_lng.gameObject, startLngTextPos);
            pressed = false;
        }
    }
    void OnMouseUp()
    {
        if (active == true && GamePlay.menuStatus == "Settings" && pressed == true)
        {
            _gameSound.ButtonSound();
            _settings.ButtonEffectBack(gameObject, startPos);
            _settings.ButtonEffectBack(_lng.gameObject, startLngTextPos);
            ChangeLanguage();
        }
    }
    void ChangeLanguage()
    {
        // The GameObject tag doubles as the stored language value, so each button's tag must equal
        // the strings CheckLanguage and SettingsMenu.LanguageCome compare with, such as "Turkish".
        PlayerPrefs.SetString("systemLanguage", gameObject.tag);
        _readXml.ReadXml(true);
        CheckLanguage();
        // Refreshing the partner as well keeps one button locked and highlighted and the other
        // clickable.
        _otherLanguage.CheckLanguage();
    }
    public void CheckLanguage()
    {
        if (tag == PlayerPrefs.GetString("systemLanguage"))
        {
            active = false;
            // The selected language sits at z 0.6 and the unselected one at 0.45, the same depths
            // SettingsMenu.LanguageCome tweens to.
            parentObj.transform.localPosition = new Vector3(parentObj.transform.localPosition.x, parentObj.transform.localPosition.y, 0.6f);
            agreeSprite.SetActive(true);
            if (tag == "English")
            {
                iTween.ColorTo(gameObject, iTween.Hash("r", 1, "g", 0.86f, "b", 0.3f, "time", 0.8f));
            }
            else if (tag == "Turkish")
            {
                iTween.ColorTo(gameObject, iTween.Hash("r", 0.1f, "g", 0.82f, "b", 0.97f, "time", 0.8f));
            }
        }
        else
        {
            active = true;
            agreeSprite.SetActive(false);
            parentObj.transform.localPosition = new Vector3(parentObj.transform.localPosition.x, parentObj.transform.localPosition.y, 0.45f);
            iTween.ColorTo(gameObject, iTween.Hash("r", 0.74f, "g", 0.74f, "b", 0.74f, "time", 0.8f));
        }
    }
    #endregion
}
