/*
 * Settings-menu button that opens the privacy policy page with Application.OpenURL on release. A
 * press sinks it through SettingsMenu.ButtonEffectIn and leaving the pointer restores it. All
 * three handlers act only while GamePlay.menuStatus is "Settings".
 */
using UnityEngine;

public class Policy : MonoBehaviour
{
    #region VARIABLES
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

    private GameSound _gameSound
    {
        get
        {
            return GameObject.Find("SOUNDS").GetComponent<GameSound>();
        }
    }
    #endregion
    #region SETTINGSMENU
    /// <summary>
    /// Set on a press and cleared when the pointer leaves, so a release opens the page only if the
    /// press began on this button and the pointer stayed on it.
    /// </summary>
    private bool active;
    private Vector3 startPos;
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
            Application.OpenURL("http://www.gamestudio.example/privacy.html");
        }
    }
    #endregion
}
