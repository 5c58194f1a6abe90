/*
 * End-screen replay button. A press arms it while menuStatus is "EndGame", while drag-off and
 * release act only when GamePlay.gameState is "Paused". Release sets firstPlay, plays sounds and
 * starts EndGame.RestartGame as a coroutine on this object.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour 
{
	bool active = false;
	Vector3 startPos;
	#region Objects n Scripts
	
	GamePlay _gamePlay { get{return GameObject.Find("worker").GetComponent<GamePlay>();} }
	
	EndGame _endGame { get{return GameObject.Find("EndGame").GetComponent<EndGame>();} }	
	
	GameSound _gameSound { get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();} }
	
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		startPos = transform.localPosition;
	}
	
	void OnMouseDown ()
	{
		if(!active)
		{
			
		if(GamePlay.menuStatus == "EndGame")
		{
			_endGame.ButtonEffectIn(gameObject);
			active = true;
		}
	  }
	}
	

	void OnMouseExit ()
	{
		if(active)
		{
		if(GamePlay.gameState == "Paused")
		{
			_endGame.ButtonEffectBack(gameObject, startPos);
			active = false;
		}
   	  }
	}
	
	void OnMouseUp ()
	{
		if(active)
		{
		if(GamePlay.gameState == "Paused")
		{
		GamePlay.firstPlay = true;

			_gameSound.MenuGo(1);		
			_gameSound.ButtonSound();	
			// The coroutine is hosted by this button, so it stops if this button's object is
			// disabled or destroyed.
			StartCoroutine(_endGame.RestartGame());
			_endGame.ButtonEffectBack(gameObject, startPos);
		}
	}
	}
}
