/*
 * Plays a gold reward inside a speech bubble. FiredToScores shrinks the bubble, swaps its
 * fired_text_plane for the gold texts and grows it back. It then counts the player's gold up by 20
 * and the earned amount down to 0, shrinks it again and restores the original text. iTween calls
 * GoldTextUpdate and EarnedGoldTextUpdate on every step. ReadXML's static strings supply the label
 * prefixes.
 */
using UnityEngine;
using System.Collections;

public class speech_bubble : MonoBehaviour {

	private GameObject goldText;
	private GameObject earnedGoldText;
	private GameObject firedText;

	void Start () 
	{
		goldText 		= transform.Find("GoldText").gameObject;
		earnedGoldText 	= transform.Find("EarnedGoldText").gameObject;
		firedText 		= transform.Find("fired_text_plane").gameObject;
		// The gold texts stay hidden until a reward plays.
		goldText.SetActive(false);
		earnedGoldText.SetActive(false);
	}

	public IEnumerator FiredToScores(float _timeScale = 1)
	{
		iTweenScale("small", this.gameObject, Vector3.zero, 0.8f * _timeScale, 0);
		// Each wait matches its 0.8·_timeScale tween, so every text swap happens while the bubble
		// is at zero scale.
		yield return new WaitForSeconds(0.8f*_timeScale);

		firedText.SetActive(false);
		goldText.SetActive(true);
		earnedGoldText.SetActive(true);

		earnedGoldText.GetComponent<TextMesh>().text = ReadXML.xmlEarnedGolds + "20";
		goldText.GetComponent<TextMesh>().text = ReadXML.xmlYourGolds + PlayerPrefs.GetInt("myGold").ToString();

		iTweenScale("big", this.gameObject, Vector3.one, 0.8f * _timeScale, 0);
		// 2.8·_timeScale covers the 0.8 grow plus 2 of showing before the count starts.
		yield return new WaitForSeconds(2.8f*_timeScale);
		
		// The count lasts 2 s times _timeScale, as the wait below.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", PlayerPrefs.GetInt("myGold"), "to", (PlayerPrefs.GetInt("myGold")+20), "time", 2*_timeScale, "onupdate", "GoldTextUpdate"));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 20, "to", 0, "time", 2*_timeScale, "onupdate", "EarnedGoldTextUpdate"));
		// Must follow both ValueTo calls, which read the old total; with 100 saved, the count runs
		// 100 to 120 and 120 is stored at once.
		PlayerPrefs.SetInt("myGold", PlayerPrefs.GetInt("myGold")+20);
		
		yield return new WaitForSeconds(2f*_timeScale);

		iTweenScale("small", this.gameObject, Vector3.zero, 0.8f * _timeScale, 0);
		yield return new WaitForSeconds(0.8f*_timeScale);
		
		iTweenScale("big", this.gameObject, Vector3.one, 0.8f * _timeScale, 0);
		
		firedText.SetActive(true);
		goldText.SetActive(false);
		earnedGoldText.SetActive(false);
	}

	public void EarnedGoldTextUpdate(float val)
	{
		// Truncates the tweened float so the label shows whole numbers.
		int value = (int)val;
		earnedGoldText.GetComponent<TextMesh>().text = ReadXML.xmlEarnedGolds + value.ToString();
	}

	public void GoldTextUpdate(float val)
	{
		int value = (int)val;
		goldText.GetComponent<TextMesh>().text = ReadXML.xmlYourGolds + value.ToString();
	}

	private void iTweenScale(string _status, GameObject _obj, Vector3 _scale, float _t, float _d = 0)
	{
		Hashtable _h = new Hashtable();

		_h.Add(Vars.Tween.scale, _scale);
		_h.Add(Vars.Tween.time, _t);
		_h.Add(Vars.Tween.delay, _d);

		// Any other status adds no easetype, which leaves iTween's default easing.
		if(_status == "big")			_h.Add(Vars.Tween.easetype, iTween.EaseType.easeOutBack);
		else if (_status == "small")	_h.Add(Vars.Tween.easetype, iTween.EaseType.easeInBack);

		iTween.ScaleTo(_obj, _h);
	}
}
