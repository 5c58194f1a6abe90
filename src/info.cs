/*
 * Runs the info button on the entry menu and the scrolling info page it opens. A completed click
 * in "Entry" plays a sound, sets GamePlay.menuStatus to "info", asks Entry to show the page and
 * darkens the slide menu. While the status is "info" and names holds text, Update calls
 * ScrollTexts every frame. ScrollTexts scrolls the texts upward on its own or follows a mouse
 * drag, stops them at local y 6.4, and attaches the speech bubble once they reach y 0. go sends
 * both back to their stored start positions.
 */
using UnityEngine;
using System.Xml;

public class info : MonoBehaviour
{
    bool active;
    Vector3 startPos;

    public TextMesh topic;
    public TextMesh names;
    public GameObject bubble;
    public GameObject texts;
    public GameObject gamolt;

    public static XmlDocument xmlDoc;

    private GameObject bubbleParentGameObject;

    float posY;
    float infoSpeed = 1.7f;
    float currentMousePos
    {
        get { return Input.mousePosition.y; }
    }

    float speechBetweenInfoText
    {
        get { return bubble.transform.position.y - texts.transform.position.y; }
    }

    //get
    Entry entry
    {
        get { return GameObject.Find("Entry").GetComponent<Entry>(); }
    }
    SlideMenu _slideMenu
    {
        get { return GameObject.Find("SlideMenu").GetComponent<SlideMenu>(); }
    }
    GameSound _gameSound
    {
        get { return GameObject.Find("SOUNDS").GetComponent<GameSound>(); }
    }


    void Start()
    {
        bubbleParentGameObject = bubble.transform.parent.gameObject;
        startPos = this.transform.localPosition;
    }

    void Update()
    {
        if (GamePlay.menuStatus == "info" && names.text != string.Empty)
        {
            ScrollTexts(1);
        }
    }

    void OnMouseDown()
    {
        if (GamePlay.menuStatus == "Entry")
        {
            entry.ButtonEffectIn(this.gameObject);
            active = true;
        }
    }

    void OnMouseExit()
    {
        if (active && GamePlay.menuStatus == "Entry")
        {
            entry.ButtonEffectBack(this.gameObject, startPos);
            active = false;
        }
    }

    void OnMouseUp()
    {
        if (active && GamePlay.menuStatus == "Entry")
        {
            _gameSound.ButtonSound();
            GamePlay.menuStatus = "info";
            entry.goToInfo(0.7f);
            entry.ButtonEffectBack(this.gameObject, startPos);
            _slideMenu.MakeBlack();
        }
    }

    public void ScrollTexts(float _t = 1)
    {
        // The frame of the press itself does nothing, so dragging takes effect from the next frame
        // on.
        if (Input.GetMouseButtonDown(0))
        {
        }
        else if (Input.GetMouseButton(0))
        {
            // At the top limit an upward drag snaps to 6.4 and returns, which skips the bubble
            // update for that frame. Dragging down has no limit here.
            if (texts.transform.localPosition.y >= 6.4f && Input.GetAxis("Mouse Y") >= 0)
            {
                texts.transform.localPosition = new Vector3(texts.transform.localPosition.x, 6.4f, texts.transform.localPosition.z);
                return;
            }

            // Drag distance is scaled by screen size. On a 1200-pixel screen at a 1200-pixel
            // resolution, one unit of Mouse Y moves 1 / 1200 * 400 * 1200 / 1200 ≈ 0.33 units.
            texts.transform.Translate(texts.transform.TransformDirection(Vector3.up) * Input.GetAxis("Mouse Y") / Screen.height * 400 * 1200 / Screen.currentResolution.height);
        }
        else
        {
            if (texts.transform.localPosition.y < 6.4f)
            {
                // Auto-scrolls at infoSpeed * _t units a second, e.g. 1.7 / 60 ≈ 0.028 per frame
                // at 60 fps. An overshoot past 6.4 is pulled back on a later frame.
                texts.transform.position = new Vector3(texts.transform.position.x, texts.transform.position.y + ((infoSpeed * _t) * Time.deltaTime), texts.transform.position.z);
            }
            else if (texts.transform.localPosition.y > 6.4f)
            {
                texts.transform.localPosition = new Vector3(texts.transform.localPosition.x, 6.4f, texts.transform.localPosition.z);
            }
        }

        if (texts.transform.localPosition.y >= 0)
        {
            // Parenting the bubble to texts makes it ride one unit above them. Below 0 it goes
            // back to its own parent and start spot.
            bubble.transform.parent = texts.transform;
            bubble.transform.position = new Vector3(bubble.transform.position.x, texts.transform.position.y + 1, bubble.transform.position.z);
        }
        else
        {
            bubble.transform.parent = bubbleParentGameObject.transform;
            bubble.transform.localPosition = bubble.GetComponent<getStartPos>().startPos;
        }
    }

    public void go(float _v = 1, float _d = 0)
    {
        // Reparenting first makes the bubble's stored start position local to its own parent
        // again. With _v = 1 and _d = 0, the texts move from 0 to 0.6 s and the bubble from 0.4 to
        // 1.0 s.
        bubble.transform.parent = bubbleParentGameObject.transform;
        iTween.MoveTo(bubble, iTween.Hash("position", bubble.GetComponent<getStartPos>().startPos, "islocal", true, "time", 0.6f * _v, "delay", _d + (0.4f * _v), "easetype", "easeOutQuad"));
        iTween.MoveTo(texts, iTween.Hash("position", texts.GetComponent<getStartPos>().startPos, "islocal", true, "time", 0.6f * _v, "delay", _d + (0f * _v), "easetype", "easeInBack"));
    }
}
