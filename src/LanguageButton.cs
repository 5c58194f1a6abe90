/*
 * Handles the settings menu's language button: pressing it applies the menu's press effect, and
 * leaving or releasing it undoes that. A release also swaps the sound options for the language
 * choices, or back. The status before the swap is kept so Update can reload the texts once
 * SettingsMenu reports a new settingsStatus.
 */
using UnityEngine;

/// <summary>
/// BTN_Languages in the settings menu: swaps the sound options for the language choices and back.
/// </summary>
public class LanguageButton : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Each read looks the object up by name again, so Settings and SOUNDS must exist whenever
    /// these properties are used.
    /// </summary>
    private SettingsMenu _settings
    {
        get
        {
            return GameObject.Find("Settings").GetComponent<SettingsMenu>();
        }
    }

    private ReadXML _readXml
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<ReadXML>();
        }
    }

    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    #endregion
    #region SETTINGSMENU
    private bool active;
    private Vector3 startPos;
    private string oldStatus; // degisimi beklenen settingsStatus, beklenmiyorsa null
    void Start()
    {
        startPos = transform.localPosition;
    }
    void Update()
    {
        // settingsStatus tween bitince ChangeStatu ile degisir; etiket (lng1/lng2) o zaman yenilenir.
        if (oldStatus != null && _settings.settingsStatus != oldStatus)
        {
            oldStatus = null;
            _readXml.ReadXml(true);
        }
    }
    void OnMouseDown()
    {
        if (GamePlay.menuStatus == "Settings")
        {
            _settings.ButtonEffectIn(gameObject);
            // Only a press that starts here while Settings shows counts, and leaving the button
            // clears it, so releasing elsewhere does nothing.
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
            // For any status other than "sound" or "language", no swap starts, yet oldStatus stays
            // set until settingsStatus next changes.
            oldStatus = _settings.settingsStatus;
            if (oldStatus == "sound")
            {
                _settings.SoundGo();
                _settings.LanguageCome();
            }
            else if (oldStatus == "language")
            {
                _settings.LanguageGo();
                _settings.SoundCome();
            }
        }
    }
    #endregion
}
