/*
 * Drives the end-game menu. come slides the replay, back, top score and share buttons in from the
 * right and sets the shared GamePlay.menuStatus to "DontTouch"; the share button's finished tween
 * then sets it to "EndGame". go slides the buttons and the speech bubble out to the left and sets
 * "Entry". GameOverFiredAnim is a coroutine that plays the fired speech bubble, brings in the
 * slide menu and this menu, fills in the score texts, and finally calls FiredAds. RestartGame is a
 * coroutine that sends this menu out and restarts play through the slide menu and GamePlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGame : MonoBehaviour 
{
	public GameObject btn_back;			// back button
	public GameObject speech_bubble;	// speech button
	public GameObject btn_replay;		// replay button
	public GameObject btn_topScore;		// top score button
    public GameObject btn_Share;		// share button
	public GameObject spechhh;			// speech buble
	
	public GameObject bestScore;		// best score text
	public GameObject myScore;			// my score text
	public GameObject recordAndScores;	// record and scores
	
	GameObject entry;
	public GameObject firedText;
	
	
	GamePlay _gamePlay {
		get {
			return GameObject.Find("worker").GetComponent<GamePlay>();
		}
	}
	SlideMenu _slideMenu {
		get {
			return GameObject.Find("SlideMenu").GetComponent<SlideMenu>();
		}
	}
	GameSound _gameSound {
		get {
			return GameObject.Find("SOUNDS").GetComponent<GameSound>();
		}
	}
	
	void Start () 
	{
		entry = GameObject.Find("Entry"); 
		
		// These lookups replace any inspector-assigned references with children of exactly these
		// names.
		btn_back = gameObject.transform.Find("BTN_Back").gameObject;
		speech_bubble = gameObject.transform.Find("speech-bubble").gameObject;
		btn_replay = gameObject.transform.Find("BTN_Replay").gameObject;
		btn_topScore = gameObject.transform.Find("BTN_TopScore").gameObject;
		btn_Share = gameObject.transform.Find("BTN_Share").gameObject;
		// The inner bubble is a child of the speech bubble, so speech_bubble must be found first.
		spechhh = speech_bubble.transform.Find("speechH-bubble").gameObject;
		
		// With _v at 0, every tween time and delay is 0 and the slide sound is skipped. The menu
		// therefore starts out of view with menuStatus "Entry".
		go(0,0f);
	}
	
	/// <summary>
	/// _v scales tween times and staggered delays, and _d shifts every delay. For example, with _v
	/// 0.7 and _d 0 the slide sound plays after 0.28 s.
	/// </summary>
	public void come(float _v = 1, float _d = 0)					//	Menu in Methot		//////////////
	{
		// Holds back the button handlers, which act only on "EndGame", until the share button
		// arrives.
		GamePlay.menuStatus = "DontTouch";							// menu state
		
		if(_v != 0)
			_gameSound.Invoke("SlideMenuSound", 0.4f*_v + _d);							// the menu slide sound
		
		// Keeps x and y but puts the menu at z 0.
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,
		                                                 gameObject.transform.localPosition.y,
		                                                 0);
			
		//Anims
		MenuAnim("in", btn_replay, 1.4f*_v,0f+_d, false);
		MenuAnim("in", btn_back, 1.2f*_v,0.25f*_v+_d, false);
		MenuAnim("in", btn_topScore, 1.2f*_v,0.35f*_v+_d, false);
        // Only the share button, the last to arrive, reports completion. With _v 0.7 it starts at
        // 0.35 s and lasts 0.84 s, so menuStatus becomes "EndGame" at about 1.19 s.
        MenuAnim("in", btn_Share, 1.2f*_v, 0.5f*_v + _d, true);
	}
	
	public void go(float _v = 1f, float _d = 0f)						////////////
	{
		// Set at once, so the end-game buttons stop reacting as soon as the menu starts leaving.
		GamePlay.menuStatus = "Entry";								// menu state
		
		if(_v != 0)
			_gameSound.Invoke("SlideMenuSound", 0.6f*_v + _d);							// the menu slide sound
		
		// Only go animates the speech bubble. It slides out and tilts to -15 degrees within 70% of
		// its move time.
		MenuAnim("out", speech_bubble, 1.6f*_v, 0.1f*_v+_d, false);
		
		MenuAnim("out", btn_replay, 1.4f*_v,0f+_d, false);
		MenuAnim("out", btn_back, 1.2f*_v,0.25f*_v+_d, false);
		MenuAnim("out", btn_topScore, 1.2f*_v,0.4f*_v+_d, false);
        MenuAnim("out", btn_Share, 1.2f*_v, 0.5f*_v + _d, false);
	}

	/// <summary>
	/// Press feedback: moves the button 0.1 further along local z over 0.2 s.
	/// </summary>
	public void ButtonEffectIn (GameObject obj) 
	{
		Vector3 temp = new Vector3(obj.transform.localPosition.x,
		                           obj.transform.localPosition.y,
		                           obj.transform.localPosition.z+0.1f);
		
		Hashtable _hash = new Hashtable();
		
		_hash.Add(Vars.Tween.position, temp);
		_hash.Add(Vars.Tween.islocal, true);
		_hash.Add(Vars.Tween.time, 0.2f);
		iTween.MoveTo(obj, _hash);
	}
	
	/// <summary>
	/// Tweens to the caller's saved position rather than back by 0.1, so the button ends at rest
	/// even if the press tween had not finished.
	/// </summary>
	public void ButtonEffectBack (GameObject obj, Vector3 _pos) 
	{
		Hashtable _hash = new Hashtable();
		
		_hash.Add(Vars.Tween.position, _pos);
		_hash.Add(Vars.Tween.islocal, true);
		_hash.Add(Vars.Tween.time, 0.2f);
		iTween.MoveTo(obj, _hash);
	}
	
	/// <summary>
	/// Each object's rest position comes from its getStartPos component. "in" snaps 10 units right
	/// of rest and tweens 10 left; "out" snaps to rest and tweens 10 left. For rest x 2, "in" runs
	/// 12 to 2 and "out" runs 2 to -8.
	/// </summary>
	void MenuAnim(string _status, GameObject obj, float _time = 1.2f, float _delay = 0, bool _oncomplete = false)
	{
		Vector3 stPos = obj.GetComponent<getStartPos>().startPos;					// Button start position
		
		// The two branches differ only in the onComplete callback to MenuStateIsEndGame on this
		// object.
		if(_oncomplete == false)
		{
			if(_status == "in")
			{
				// Snapping first makes the tween independent of wherever the button currently
				// sits.
				obj.transform.localPosition = new Vector3(stPos.x+10, stPos.y, stPos.z);
				
				iTween.MoveTo(obj, iTween.Hash("position", new Vector3(obj.transform.localPosition.x-10,
				                                                       obj.transform.localPosition.y,
				                                                       obj.transform.localPosition.z), 
							  "islocal", true,
							  "time", _time,
							  "delay", _delay,
							  "easetype", "easeOutQuart" ));
			}
			else if(_status == "out")
			{
				obj.transform.localPosition = new Vector3(stPos.x, stPos.y, stPos.z);
				
				iTween.MoveTo(obj, iTween.Hash("position", new Vector3(obj.transform.localPosition.x-10,
				                                                       obj.transform.localPosition.y,
				                                                       obj.transform.localPosition.z), 
							  "islocal", true,
							  "time", _time,
							  "delay", _delay,
							  "easetype", "easeInQuart" ));
			}
		}else {
			if(_status == "in")
			{
				obj.transform.localPosition = new Vector3(stPos.x+10, stPos.y, stPos.z);
				
				iTween.MoveTo(obj, iTween.Hash("position", new Vector3(obj.transform.localPosition.x-10,
				                                                       obj.transform.localPosition.y,
				                                                       obj.transform.localPosition.z), 
							  "islocal", true,
							  "time", _time,
							  "delay", _delay,
							  "easetype", "easeOutQuart",
							  
							  "onComplete", "MenuStateIsEndGame",
							  "onCompleteTarget", gameObject ));
			}
			else if(_status == "out")
			{
				obj.transform.localPosition = new Vector3(stPos.x, stPos.y, stPos.z);
				
				iTween.MoveTo(obj, iTween.Hash("position", new Vector3(obj.transform.localPosition.x-10,
				                                                       obj.transform.localPosition.y,
				                                                       obj.transform.localPosition.z), 
							  "islocal", true,
							  "time", _time,
							  "delay", _delay,
							  "easetype", "easeInQuart",
							  
							  "onComplete", "MenuStateIsEndGame",
							  "onCompleteTarget", gameObject ));
			}
		}
		
		// The speech bubble also rotates, using the move's delay: upright on "in", and -15 degrees
		// around z on "out".
		if(obj == speech_bubble)
		{
			if(_status == "in")
				iTween.RotateTo(obj, iTween.Hash("rotation",      Vector3.zero, 
				                                 "time",           _time, 
				                                 "delay",          _delay,
				                                 "easetype","easeOutBack"));
			else if(_status == "out")
				iTween.RotateTo(obj, iTween.Hash("rotation",      new Vector3(0, 0, -15), 
				                                 "time",           _time*0.7f, 
				                                 "delay",          _delay,
				                                 "easetype","easeOutBack"));
		}
	}
	
	/// <summary>
	/// iTween calls this by its name string, so the name must match the onComplete value.
	/// </summary>
	void MenuStateIsEndGame()
	{
		GamePlay.menuStatus = "EndGame";	// menu state
	}
	
	/// <summary>
	/// Must run through StartCoroutine. StartButtonMethod is reached 1.7 s after the call: 0.4 s
	/// before the slide menu's go, then 1.3 s more.
	/// </summary>
	public IEnumerator RestartGame()					//	Restart Game		////
	{
		GamePlay.gameState = "Started";	// game state
		
		go(0.7f);										// go to entry menu
		
		yield return new WaitForSeconds(0.4f);	
		
		_slideMenu.go(1f);												// restart the slide menu
		
		yield return new WaitForSeconds(1.3f);
		
		_gamePlay.StartButtonMethod ();									// clear old objects
	}
	
	/// <summary>
	/// The waits total 4.5 s. The slide menu comes at 1 s, the bubble heads home at 1.2 s, the
	/// buttons come at 2.2 s, the inner bubble shrinks at 3.5 s, scores swap in at 4 s, and
	/// FiredAds is called at 4.5 s.
	/// </summary>
	public IEnumerator GameOverFiredAnim (bool isNewRecord)
	{
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,
		                                                 gameObject.transform.localPosition.y,
		                                                 0);
		// Clears the -15 degree tilt that go leaves on the bubble.
		speech_bubble.transform.eulerAngles = Vector3.zero;
		
		firedText.SetActive(true);
		recordAndScores.SetActive(false);
		spechhh.transform.localScale = Vector3.zero;
		
		// The bubble starts at its rest x and z but at local y -1.3. It then springs up to -0.5
		// over 0.2 s.
		Vector3 gameOverPos = new Vector3(speech_bubble.GetComponent<getStartPos>().startPos.x, -1.3f,
		                                  speech_bubble.GetComponent<getStartPos>().startPos.z);
		speech_bubble.transform.localPosition = gameOverPos;
		
		ScaleObject(new Vector3(0.7f, 0.7f, 0.7f), spechhh, "backout", 0.8f, 0);
		Hashtable moveUp = new Hashtable();
		
		moveUp.Add(Vars.Tween.position, new Vector3(gameOverPos.x, -0.5f, gameOverPos.z));
		moveUp.Add(Vars.Tween.time, 0.2f);
		moveUp.Add(Vars.Tween.islocal, true);
		moveUp.Add(Vars.Tween.easetype, iTween.EaseType.easeOutBack);
		
		iTween.MoveTo(speech_bubble, moveUp);
		yield return new WaitForSeconds(1f);	
		
		_slideMenu.come(1);			
		
		yield return new WaitForSeconds(0.2f);	
		
		// Carries the bubble from -0.5 back to its rest position over 1.8 s, while the inner
		// bubble grows from 0.7 to full scale.
		Hashtable moveFirstPos = new Hashtable();
		
		moveFirstPos.Add(Vars.Tween.position, speech_bubble.GetComponent<getStartPos>().startPos);	// fired move in
		moveFirstPos.Add(Vars.Tween.islocal, true);
		moveFirstPos.Add(Vars.Tween.time, 1.8f);
		moveFirstPos.Add(Vars.Tween.easetype, iTween.EaseType.easeInOutQuart);
		
		iTween.MoveTo(speech_bubble, moveFirstPos);
		
		ScaleObject(Vector3.one, spechhh, "inout", 1.8f, 0);	// fired speech out
		yield return new WaitForSeconds(1f);
		
		come(0.7f,0f);
		
		yield return new WaitForSeconds(1.3f);
		
		// Shrinking hides the text swap made 0.5 s later.
		ScaleObject(Vector3.zero, spechhh, "backin", 0.5f, 0);	// fired speech out
		
		
		yield return new WaitForSeconds(0.5f);
		recordAndScores.SetActive(true);
		firedText.SetActive(false);
		
		// A new record shows ReadXML.newRecordText alone. Otherwise the record label is followed
		// by the stored BestScore, which PlayerPrefs.GetInt returns as 0 when unset.
		if (isNewRecord)
		{
			bestScore.GetComponent<TextMesh>().text = ReadXML.newRecordText;
		}else{
			bestScore.GetComponent<TextMesh>().text = ReadXML.xmlRecordText + PlayerPrefs.GetInt("BestScore").ToString();

		}
		myScore.GetComponent<TextMesh>().text = GamePlay.score.ToString();
		
		ScaleObject(Vector3.one, spechhh, "backout", 0.5f, 0);

		yield return new WaitForSeconds(0.5f);
        // FiredAds shows an ad only once its one-minute timer has run out.
        FiredAds.ShowAdvertisement();
	}
	
	/// <summary>
	/// A _state other than the three names adds no easetype; the delay is added in every case.
	/// </summary>
	void ScaleObject(Vector3 _scl, GameObject _obj, string _state, float _t = 0.8f, float _d = 0)			// scale Methot
	{
		Hashtable _hash = new Hashtable();
		
		_hash.Add(Vars.Tween.scale, _scl);
		_hash.Add(Vars.Tween.time, _t);
		
		if(_state == "backout")
			_hash.Add(Vars.Tween.easetype, iTween.EaseType.easeOutBack);
		else if(_state == "backin")
			_hash.Add(Vars.Tween.easetype, iTween.EaseType.easeInBack);
		else if(_state == "inout")
			_hash.Add(Vars.Tween.easetype, iTween.EaseType.easeInOutQuart);
		
		_hash.Add(Vars.Tween.delay, _d);
		
		iTween.ScaleTo(_obj, _hash);
	}
}
