/*
 * Slides the tagged menu pieces across the screen and tints them with iTween. Start gathers every
 * object tagged SlideMenuItems under this one, itself included, and come, go, MakeBlack and
 * ColorReset then work on the first 16 of them, so at least 16 must be found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// SlideMenu slides the menu pieces in and out of the screen and tints them.
/// </summary>
public class SlideMenu : MonoBehaviour {
	
	private List<GameObject> childObjects;
	
	/// <summary>
	/// At the start, collects all children of the menu tagged SlideMenuItems.
	/// </summary>
	void Start () {
		childObjects = new List<GameObject>();
		Transform[] _children = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform _child in _children){
			if(_child.gameObject.tag == "SlideMenuItems"){
				childObjects.Add(_child.gameObject);
			}
		}
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Also sets GamePlay.gameState to "Paused". Each piece jumps to x = 12 and eases to x = 0 at
	/// its own y, with random parts up to 0.5 in time and delay, all scaled by _value: _value 2
	/// with a random 0.2 gives (1.5 + 0.2) * 2 = 3.4 seconds.
	/// </summary>
	public void come(float _value = 1,float _d = 0){
	GamePlay.gameState = "Paused";
    for(int i = 0;i<16;i++){ // Moves all of the 16 child objects in.
		float _rndDelay = Random.Range(0.0f,0.5f);
		float _rndTime = Random.Range(0.0f,0.5f);
		GameObject _child;
		Vector3 _from;
		Vector3 _vector;
		_child = childObjects[i];
		_from = new Vector3(12,_child.transform.localPosition.y,0); // Pieces start from this position.
		_child.transform.localPosition = _from;
		_vector = new Vector3(0,_child.transform.localPosition.y,0);
			Hashtable _params = new Hashtable();
			_params.Add(Vars.Tween.position, _vector);
			_params.Add(Vars.Tween.islocal, true);
			_params.Add(Vars.Tween.easetype, iTween.EaseType.easeInOutQuad);
			_params.Add(Vars.Tween.time, (1.5f + _rndTime) * _value);
			_params.Add(Vars.Tween.delay, (_rndDelay + _d)*_value);
			iTween.MoveTo(_child, _params);
	  }
    }
	
	/// <summary>
	/// Sends each piece from wherever it is to x = -12 with the same random timing as come, without
	/// changing gameState.
	/// </summary>
	public void go(float _value = 1,float _d = 0) {
		for(int i = 0;i<16;i++){
		float _rndDelay = Random.Range(0.0f,0.5f);
		float _rndTime = Random.Range(0.0f,0.5f);
		GameObject _child;
		Vector3 _vector;
		_child = childObjects[i];
		
		_vector = new Vector3(-12,_child.transform.localPosition.y,0);
			Hashtable _params = new Hashtable();
			_params.Add(Vars.Tween.position, _vector);
			_params.Add(Vars.Tween.islocal, true);
			_params.Add(Vars.Tween.easetype, iTween.EaseType.easeInOutQuad);
			_params.Add(Vars.Tween.time, (1.5f + _rndTime) * _value);
			_params.Add(Vars.Tween.delay, (_rndDelay + _d)*_value);
			iTween.MoveTo(_child, _params);
	  }
    }
	
	/// <summary>
	/// Unlike come and go, the delay _d isn't scaled by _v here; MakeBlack tints toward the darker
	/// colour and ColorReset back to the lighter one.
	/// </summary>
	public void MakeBlack(float _v = 1,float _d = 0){
		for(int i = 0;i<16;i++){ 
	     GameObject _child;
         _child = childObjects[i];
		
		iTween.ColorTo(_child, iTween.Hash(
      "r", 0.54f, "g", 0.37f, "b", 0.31f,
      "time", 0.8f*_v,
      "delay", _d));
		}
	}
	
	public void ColorReset(float _v = 1, float _d = 0){
		for(int i = 0;i<16;i++){ 
	     GameObject _child;
         _child = childObjects[i];
		
		iTween.ColorTo(_child, iTween.Hash(
      "r", 0.85f, "g", 0.57f, "b", 0.48f,
      "time", 0.8f*_v,
      "delay", _d));
		}
	}
}
