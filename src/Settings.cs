/*
 * Settings button on the main menu: press and release use Entry's shared push effect, and a
 * release slides the main menu out and brings in the settings menu.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    bool active;
    Vector3 startPos;
    GameObject settingsMenuItem;

    Entry entry
    {
        get
        {
            return GameObject.Find("Entry").GetComponent<Entry>();
        }
    }

    SettingsMenu _settingsMenu
    {
        get
        {
            return GameObject.Find("Settings").GetComponent<SettingsMenu>();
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
        startPos = transform.localPosition;
        // Cached once; the _settingsMenu property looks the same name up again on every access.
        settingsMenuItem = GameObject.Find("Settings");
    }

    void OnMouseDown()
    {
        if (GamePlay.menuStatus == "Entry")
        {
            entry.ButtonEffectIn(gameObject);
            active = true;
        }
    }

    void OnMouseExit()
    {
        if (active == true && GamePlay.menuStatus == "Entry")
        {
            entry.ButtonEffectBack(gameObject, startPos);
            active = false;
        }
    }

    void OnMouseUp()
    {
        if (active == true && GamePlay.menuStatus == "Entry")
        {
            _gameSound.ButtonSound();
            // Resetting the settings object to its local origin makes its entry animation start
            // from a known place.
            settingsMenuItem.transform.localPosition = Vector3.zero;
            entry.ButtonEffectBack(gameObject, startPos);
            entry.go(0.7f, 0f);
            // The 0.6 delay lets the settings menu follow the main menu's exit started just above.
            _settingsMenu.come(0.7f, 0.6f);
        }
    }
}
