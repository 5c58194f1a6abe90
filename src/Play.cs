/*
 * Play button on the main menu: it reuses Entry's press effect and, on release, runs a coroutine
 * that slides the menu and the slide menu away before telling GamePlay to start. PlayToMsj and
 * BackToPlay chain two 180-degree flips of the button's parent, the first greying the button and
 * the second restoring its colour and rest position before unlocking menu input.
 */
using UnityEngine;
using System.Collections;

public class Play : MonoBehaviour
{
    bool active;
    Vector3 startPos;

    SlideMenu slide_Menu
    {
        get
        {
            return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
        }
    }

    Entry entry
    {
        get
        {
            return GameObject.Find("Entry").GetComponent<Entry>();
        }
    }

    GamePlay _gamePlay
    {
        get
        {
            return GameObject.Find("worker").GetComponent<GamePlay>();
        }

    }

    EndGame _endGame
    {
        get
        {
            return GameObject.Find("EndGame").GetComponent<EndGame>();
        }
    }

    SettingsMenu _settings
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
            entry.ButtonEffectBack(gameObject, startPos);
            // A release counts only if the press started here while the menu was idle and the
            // pointer has not left since.
            StartCoroutine(GameStart());
            _gameSound.MenuGo(1f);
        }
    }

    IEnumerator GameStart()
    {
        // Guards against a second start: once gameState is "Started", further releases do nothing
        // until other code changes it.
        if (GamePlay.gameState == "Started")
        {
            yield break;
        }
        GamePlay.gameState = "Started";
        GamePlay.menuStatus = "DontTouch";
        // Timeline with these waits: menu out at 0 s, slide menu out at 0.4 s, StartButtonMethod
        // at 1.7 s; input stays locked throughout.
        entry.go(0.7f, 0f);
        yield return new WaitForSeconds(0.4f);
        slide_Menu.go(0.7f, 0f);
        yield return new WaitForSeconds(1.3f);
        _gamePlay.StartButtonMethod();
    }

    public void PlayToMsj(float _t = 1)
    {
        GamePlay.menuStatus = "DontTouch";
        // Move the parent to its local origin, turn it 180 degrees about x and grey the button
        // from 0.8 * _t, then push it to z 0.45; completion calls BackToPlay with the same _t.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", Vector3.zero, "easetype", iTween.EaseType.easeInBack, "time", 1.2f * _t, "islocal", true));
        iTween.RotateAdd(transform.parent.gameObject, iTween.Hash("x", 180, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.8f * _t, "delay", 0.8f * _t));
        iTween.ColorTo(gameObject, iTween.Hash("r", 0.43f, "g", 0.43f, "b", 0.43f, "time", 0.8f * _t, "delay", 0.8f * _t));
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.45f), "easetype", iTween.EaseType.easeOutBack, "onComplete", "BackToPlay", "onCompleteTarget", gameObject, "onCompleteParams", _t, "time", 1.2f * _t, "islocal", true, "delay", 1.2f * _t));
    }

    void BackToPlay(float _t = 1)
    {
        // A second 180-degree turn makes 360 in total; the parent then returns to its getStartPos
        // position and MenuStatusEntry unlocks input.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", Vector3.zero, "easetype", iTween.EaseType.easeInBack, "time", 1.2f * _t, "islocal", true));
        iTween.RotateAdd(transform.parent.gameObject, iTween.Hash("x", 180, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.8f * _t, "delay", 0.8f * _t));
        iTween.ColorTo(gameObject, iTween.Hash("r", 0.28f, "g", 0.94f, "b", 0.50f, "time", 1.2f * _t, "delay", 0.8f * _t));
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", transform.parent.GetComponent<getStartPos>().startPos, "onComplete", "MenuStatusEntry", "onCompleteTarget", gameObject, "easetype", iTween.EaseType.easeOutBack, "time", 1.2f * _t, "islocal", true, "delay", 1.2f * _t));
    }

    void MenuStatusEntry()
    {
        GamePlay.menuStatus = "Entry";
    }
}
