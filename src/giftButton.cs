/*
 * Runs a gift button that pays out once every three hours. The next allowed time is kept as text
 * in PlayerPrefs under "sysTime". CheckAvailable compares it with the clock: when the gift is
 * ready, it centres the gift sprite and then shakes the button; otherwise it writes a countdown
 * and slides the sprite aside before showing the timer. Releasing the pressed button while the
 * gift is ready and the menu is in "Entry" schedules a local notification, saves a time three
 * hours ahead and plays TakeGift. GamePlay.menuStatus is shared: "DontTouch" blocks this button
 * during the payout until TakeGift restores "Entry".
 */
using UnityEngine;
using System.Collections;

public class giftButton : MonoBehaviour
{
    bool active;
    bool available;
    bool isShake;
    Vector3 startPos;
    float shakeValue;
    /// <summary>
    /// Upper bound of the shake jitter. ShakeAnim decays it on each step and restarts it at 8 once
    /// it reaches zero.
    /// </summary>
    float shakeMaxValue = 10f;
    GameObject play_btn;
    GameObject gold_btn;
    GameObject entry;
    GameObject goldBox;
    GameObject giftSprite;

    public GameObject firedText;
    public GameObject bestScoreText;
    public GameObject myScore;
    public GameObject spechhh;

    System.Collections.Generic.List<GameObject> gamolt_golds;

    private TextMesh timeCount;
    System.DateTime currentTime;
    System.DateTime nextTime;

    //get
    Entry _entry
    {
        // Looked up by name on every access, so an object named "Entry" must exist whenever a
        // button handler runs.
        get { return GameObject.Find("Entry").GetComponent<Entry>(); }
    }
    GameSound _gameSound
    {
        get { return GameObject.Find("SOUNDS").GetComponent<GameSound>(); }
    }

    void Start()
    {
        startPos = this.transform.localPosition;
        gamolt_golds = new System.Collections.Generic.List<GameObject>();
        entry = this.transform.parent.parent.gameObject;
        play_btn = entry.transform.Find("BTN_Play").gameObject;
        gold_btn = entry.transform.Find("BTN_Gold Box").gameObject;
        goldBox = entry.transform.Find("GOLDS").gameObject;
        timeCount = this.transform.Find("giftTime").GetComponent<TextMesh>();
        giftSprite = this.transform.Find("plane_gold").gameObject;

        // Collects every object tagged "giftGolds" under GOLDS. TakeGift indexes the first ten, so
        // fewer than ten tagged objects makes it throw.
        foreach (Transform child in goldBox.transform.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.tag == "giftGolds")
            {
                gamolt_golds.Add(child.gameObject);
            }
        }

        CheckAvailable();
    }

    void Update()
    {
        // While the gift is not ready, the check repeats every frame in these two states, which
        // keeps the countdown text current and flips the button to ready once the saved time
        // passes.
        if (GamePlay.menuStatus == "Entry" || GamePlay.menuStatus == "DontTouch")
        {
            if (!available)
            {
                CheckAvailable();
            }
        }

        // Each call advances the shake by one step. ShakeAnim does nothing unless isShake is set
        // and the menu is in "Entry" or "DontTouch".
        StartCoroutine(ShakeAnim());
    }

    void OnMouseDown()
    {

        // Pressing pushes the button 0.2 back in z. active marks a press that started on this
        // button, so that release or exit can act on it.
        if (available && GamePlay.menuStatus == "Entry")
        {
            ButtonEffectIn(this.gameObject);
            active = true;
        }
    }

    void OnMouseExit()
    {
        // Leaving the button before release tweens it back to startPos and cancels the press, so
        // OnMouseUp then does nothing.
        if (active && available && GamePlay.menuStatus == "Entry")
        {
            _entry.ButtonEffectBack(this.gameObject, startPos);
            active = false;
        }
    }

    void OnMouseUp()
    {
        if (active && available && GamePlay.menuStatus == "Entry")
        {
            _gameSound.ButtonSound();
            // Schedules a reminder 3 * 3600 = 10800 seconds ahead. Only the "Turkish" and
            // "English" settings send one, with ids 1 and 2; any other value skips it.
            if (PlayerPrefs.GetString("systemLanguage") == "Turkish")
            {
                LocalNotification.SendNotification(1, 3*3600, "Fired: Butcher", "Hediye altınlar seni bekliyor!", new Color(0.43f, 0.43f, 0.43f, 0f), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
            }
            else if (PlayerPrefs.GetString("systemLanguage") == "English")
            {
                LocalNotification.SendNotification(2, 3 * 3600, "Fired: Butcher", "Time to get free golds!", new Color(0.43f, 0.43f, 0.43f, 0f), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
            }
            StartCoroutine(TakeGift());
            nextTime = System.DateTime.Now.AddHours(3);
            // Written with the current culture's DateTime.ToString and read back by CheckAvailable
            // with Convert.ToDateTime, so both sides rely on the same culture format.
            PlayerPrefs.SetString("sysTime", nextTime.ToString());
            // Clearing available makes Update poll CheckAvailable again, which starts the
            // countdown.
            available = false;
        }
    }

    void ButtonEffectIn(GameObject obj)
    {
        Vector3 tempPos = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z + 0.2f);
        Hashtable htable = new Hashtable();
        htable.Add(Vars.Tween.position, tempPos);
        htable.Add(Vars.Tween.islocal, true);
        htable.Add(Vars.Tween.time, 0.2f);
        iTween.MoveTo(obj, htable);
    }

    public void CheckAvailable()
    {
        // An empty "sysTime" means no gift has been taken yet, so the gift counts as ready.
        if (PlayerPrefs.GetString("sysTime") != string.Empty)
        {
            nextTime = System.Convert.ToDateTime(PlayerPrefs.GetString("sysTime"));
            currentTime = System.DateTime.Now;

            System.TimeSpan remainTime = nextTime.Subtract(currentTime);

            if (currentTime >= nextTime)
            {
                available = true;
                timeCount.gameObject.SetActive(false);
                // Puts the button back at its saved spot, because ShakeAnim overwrites its x and
                // y.
                this.transform.localPosition = new Vector3(startPos.x, startPos.y, startPos.z);

                GiftReadyAnim();
            }
            else
            {
                // Shows hours and minutes when at least an hour remains, otherwise minutes and
                // seconds. For example, 1 h 5 min 30 s gives "01:05" and 4 min 9 s gives "04:09".
                if (remainTime.Hours > 0)
                {
                    timeCount.text = remainTime.Hours.ToString("D2") + ":" + remainTime.Minutes.ToString("D2");
                }
                else
                {
                    timeCount.text = remainTime.Minutes.ToString("D2") + ":" + remainTime.Seconds.ToString("D2");
                }
                GiftAnimStop();
            }
        }
        else
        {
            available = true;
            timeCount.gameObject.SetActive(false);
            this.transform.localPosition = new Vector3(startPos.x, startPos.y, startPos.z);

            GiftReadyAnim();
        }
    }

    void GiftReadyAnim(float _v = 1)
    {
        // Centres the gift sprite at local x 0 and y 0, keeping its z. iTween calls ShakeGift by
        // name on completion.
        iTween.MoveTo(giftSprite, iTween.Hash("position", new Vector3(0, 0, giftSprite.transform.localPosition.z), "time", 0.4f * _v, "islocal", true, "easetype", "easeInOutBack", "onCompleteTarget", this.gameObject, "onComplete", "ShakeGift"));
    }

    void GiftAnimStop(float _v = 1)
    {
        // Slides the sprite to local x 0.28. ShowTime, called by name when the move ends, stops
        // the shake and shows the timer.
        iTween.MoveTo(giftSprite, iTween.Hash("position", new Vector3(0.28f, 0, giftSprite.transform.localPosition.z), "time", 0.4f * _v, "islocal", true, "easetype", "easeInOutBack", "onCompleteTarget", this.gameObject, "onComplete", "ShowTime"));
    }

    void ShowTime()
    {
        isShake = false;
        Debug.Log("AdASDASDd");
        timeCount.gameObject.SetActive(true);
    }

    void ShakeGift()
    {
        isShake = true;
        timeCount.gameObject.SetActive(false);
    }

    IEnumerator ShakeAnim()
    {
        if (GamePlay.menuStatus == "Entry" || GamePlay.menuStatus == "DontTouch")
        {
            if (isShake)
            {
                // Each step scales the jitter by 0.97 and snaps it to zero below 0.005, so from 10
                // it takes about 250 steps to die out (10 * 0.97^250 ≈ 0.0049).
                if (Mathf.Abs(shakeMaxValue) <= 0.005f)
                {
                    shakeMaxValue = 0f;
                }
                else
                {
                    shakeMaxValue = shakeMaxValue * 0.97f;
                }

                // The button jitters around local x 0, y 0 by at most shakeMaxValue * 0.01, e.g.
                // ±0.1 units at the start value 10, keeping its z.
                this.gameObject.transform.localPosition = new Vector3(Random.Range(-shakeMaxValue, shakeMaxValue) * 0.01f, Random.Range(-shakeMaxValue, shakeMaxValue) * 0.01f, this.transform.localPosition.z);
                if (shakeMaxValue == 0f)
                {
                    // After one frame at rest the amplitude restarts at 8, which gives repeated
                    // bursts of shaking.
                    yield return null;
                    shakeMaxValue = 8f;
                }
            }
        }
    }

    IEnumerator TakeGift()
    {
        // Blocks this button until the last step restores "Entry". The whole sequence takes 0.4 +
        // 0.4 + 3 + 2.7 = 6.5 seconds.
        GamePlay.menuStatus = "DontTouch";
        StartCoroutine(spechhh.GetComponent<speech_bubble>().FiredToScores(1f));
        yield return new WaitForSeconds(0.4f);
        iTweenPos("out", play_btn, new Vector3(0, 0, 5), 0.8f);
        // The gold button and gold box start moving in after 0.8 s, as the play button finishes
        // moving out.
        iTweenPos("in", gold_btn, new Vector3(0, 0, -0.6f), 1, 0.8f);
        iTweenPos("in", goldBox, new Vector3(0, 0, -0.6f), 1, 0.8f);
        yield return new WaitForSeconds(0.4f);
        // Coin ii starts its path 0.8 + 0.2 * ii seconds after the loop. It flies along five
        // points for 1.6 s, then for 0.4 s to a shared end point, shrinks to zero over 2 s
        // starting at 1.8 + 0.2 * ii, and spins toward y 1000 over 4 s. For ii = 9 the shrink ends
        // 0.8 + 3.6 + 2 = 6.4 s into the sequence, just before the reset.
        for (int ii = 0; ii < 10; ii++)
        {
            GameObject obj = gamolt_golds[ii];

            Vector3[] animPos = new Vector3[5];
            Vector3 animPos2;


            // The path points are offsets from the coin's current local position, so the curve has
            // the same shape for every coin.
            animPos[0] = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
            animPos[1] = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y) + 1.090739f, (obj.transform.localPosition.z - 0.1779608f));

            animPos[2] = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y) + 2.549063f, (obj.transform.localPosition.z - 0.9357226f));
            animPos[3] = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y) + 3.094925f, (obj.transform.localPosition.z - 1.095455f));
            animPos[4] = new Vector3(obj.transform.localPosition.x, (obj.transform.localPosition.y) + 3.405951f, (obj.transform.localPosition.z - 0.71279f));
            animPos2 = new Vector3(0.95f, 2.5f, 0.9f);

            GamoltGoldsAnim(obj, animPos, animPos2, 2, 0.8f + (0.2f * ii));
            ScaleObject(Vector3.zero, obj, 2, 1.8f + (0.2f * ii));
            iTweenRotate(obj, new Vector3(0, 1000, 0), 4, 0.8f + (0.2f * ii));
        }

        yield return new WaitForSeconds(3f);
        iTweenPos("out", gold_btn, new Vector3(0, 0, 1.5f), 0.8f);
        iTweenPos("in", play_btn, play_btn.GetComponent<getStartPos>().startPos, 0.8f, 0.8f);
        yield return new WaitForSeconds(2.7f);
        GamePlay.menuStatus = "Entry";

        // Returns every coin and the gold box to their starting layout, using the position and
        // rotation stored on each Golds component, so the next payout starts the same way.
        for (int ii = 0; ii < 10; ii++)
        {
            GameObject obj = gamolt_golds[ii];
            goldBox.transform.localPosition = new Vector3(0, 0, 1.2f);
            obj.transform.localPosition = obj.GetComponent<Golds>().startPos;
            obj.transform.eulerAngles = obj.GetComponent<Golds>().startRot;
            obj.transform.localScale = new Vector3(2f, 0.7f, 0.7f);
        }
    }

    void iTweenPos(string _status, GameObject _obj, Vector3 _pos, float _t, float _d = 0)
    {
        Hashtable htable = new Hashtable();

        htable.Add(Vars.Tween.position, _pos);

        htable.Add(Vars.Tween.islocal, true);
        // "in" eases with an overshoot at the end and "out" with a pull-back at the start. Any
        // other value leaves iTween's default easing.
        if (_status == "in")
        {
            htable.Add(Vars.Tween.easetype, iTween.EaseType.easeOutBack);
        }
        else if (_status == "out")
        {
            htable.Add(Vars.Tween.easetype, iTween.EaseType.easeInBack);
        }
        htable.Add(Vars.Tween.time, _t);
        htable.Add(Vars.Tween.delay, _d);

        iTween.MoveTo(_obj, htable);
    }

    void iTweenRotate(GameObject _obj, Vector3 _rot, float _t, float _d = 0)
    {
        Hashtable htable = new Hashtable();
        htable.Add(Vars.Tween.rotation, _rot);
        htable.Add(Vars.Tween.time, _t);
        htable.Add(Vars.Tween.delay, _d);
        iTween.RotateTo(_obj, htable);
    }

    void GamoltGoldsAnim(GameObject _obj, Vector3[] _animPos, Vector3 _animPos2, float _t, float _d)
    {
        // Splits _t into a path move taking 80% and a straight move taking 20%, delayed to start
        // as the path ends. With _t = 2 that is 1.6 s, then 0.4 s.
        Hashtable htable = new Hashtable();
        htable.Add(Vars.Tween.path, _animPos);
        htable.Add(Vars.Tween.islocal, true);
        htable.Add(Vars.Tween.movetopath, false);
        htable.Add(Vars.Tween.easetype, iTween.EaseType.easeOutQuad);
        htable.Add(Vars.Tween.time, _t * 0.8f);
        htable.Add(Vars.Tween.delay, _d);

        iTween.MoveTo(_obj, htable);

        Hashtable htable2 = new Hashtable();
        htable2.Add(Vars.Tween.position, _animPos2);
        htable2.Add(Vars.Tween.islocal, true);
        htable2.Add(Vars.Tween.movetopath, false);
        htable2.Add(Vars.Tween.easetype, iTween.EaseType.easeInQuad);
        htable2.Add(Vars.Tween.time, _t * 0.2f);
        htable2.Add(Vars.Tween.delay, _d + (_t * 0.8f));

        iTween.MoveTo(_obj, htable2);
    }

    void ScaleObject(Vector3 _scl, GameObject _obj, float _t = 0.8f, float _d = 0)
    {
        Hashtable htable = new Hashtable();
        htable.Add(Vars.Tween.scale, _scl);
        htable.Add(Vars.Tween.time, _t);
        htable.Add(Vars.Tween.easetype, iTween.EaseType.easeInOutExpo);
        htable.Add(Vars.Tween.delay, _d);

        iTween.ScaleTo(_obj, htable);
    }
}
