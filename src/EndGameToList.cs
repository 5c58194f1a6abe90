/*
 * Animates the end-game panel's parent through a flip-out and flip-back sequence with iTween,
 * scaling every duration and delay by one factor. EndGameToMsj blocks input by setting menuStatus
 * to "DontTouch". Its last tween chains to BackToEndGame, whose last tween chains to
 * MenuStatusEndGame, which reopens input.
 */
using UnityEngine;

public class EndGameToList : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// With _t = 0.5 the drop takes 0.6 s, the flip and tint start at 0.4 s, and the rise to z 0.45
	/// starts at 0.6 s and ends at 1.2 s, when BackToEndGame is called with the same 0.5.
	/// </summary>
	public void EndGameToMsj(float _t = 1)
	{
	
		GamePlay.menuStatus = "DontTouch";
		
		
		iTween.MoveTo (transform.parent.gameObject, iTween.Hash ("position", Vector3.zero, "easetype", "easeInBack", "time", 1.2f*_t, "islocal", true));
		iTween.RotateAdd (transform.parent.gameObject, iTween.Hash ("x", 180, "easetype", "easeInOutQuad", "time", 0.8f*_t, "delay", 0.8f*_t));
		
		iTween.ColorTo (gameObject, iTween.Hash ("r", 0.43f, "g", 0.43f, "b", 0.43f, "time" ,0.8f*_t, "delay" ,0.8f*_t));
		
		iTween.MoveTo (transform.parent.gameObject, iTween.Hash ("position", new Vector3(0, 0, 0.45f), "easetype", "easeOutBack", "onComplete", "BackToEndGame", "onCompleteTarget", gameObject, "onCompleteParams", _t, "time", 1.2f*_t, "islocal", true, "delay", 1.2f*_t));

		
		return;
		
	}
	
	private void BackToEndGame(float _t = 1)
	{
	
		iTween.MoveTo (transform.parent.gameObject, iTween.Hash ("position", Vector3.zero, "easetype", "easeInBack", "time", 1.2f*_t, "islocal", true));
		// Together with the RotateAdd in EndGameToMsj this turns the parent 360 degrees in total,
		// back to its starting orientation.
		iTween.RotateAdd (transform.parent.gameObject, iTween.Hash ("x", 180, "easetype", "easeInOutQuad", "time", 0.8f*_t, "delay", 0.8f*_t));
		
		iTween.ColorTo (gameObject, iTween.Hash ("r", 0.28f, "g", 0.94f, "b", 0.50f, "time" ,1.2f*_t, "delay" ,0.8f*_t));
		
		iTween.MoveTo (transform.parent.gameObject, iTween.Hash ("position", transform.parent.GetComponent<getStartPos>().startPos, "onComplete", "MenuStatusEndGame", "onCompleteTarget", gameObject, "easetype", "easeOutBack", "time", 1.2f*_t, "islocal", true, "delay", 1.2f*_t));
	
	}
	
	private void MenuStatusEndGame()
	{
	
		GamePlay.menuStatus = "EndGame";
	
	}

}
