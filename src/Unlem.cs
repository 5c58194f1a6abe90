/*
 * A scrolling piece with no cutting: while active it moves left at GamePlay.standSpeed, goes back
 * to its start two seconds after touching DeleteBox, and on CreateMeat either starts new level
 * arrays or spawns the next meats.
 */
using UnityEngine;

public class Unlem : MonoBehaviour {
	
	private GamePlay gamePlay
    {
        get { return GameObject.Find("worker").GetComponent<GamePlay>(); }
    }
	
	public bool active;
	
	private Vector3 startPos;
	
	void Start () {
		active = false;
		startPos = gameObject.transform.localPosition;
	}
	
	
	void Update () {
		if( active ){
		  gameObject.transform.position -= new Vector3(GamePlay.standSpeed,0,0) * Time.deltaTime;
       }
	}
	
	public void Restart () {
		gameObject.transform.localPosition = startPos;
		active = false;
	}
	
	
	void OnTriggerEnter (Collider other){
		if ( other.gameObject.tag == "DeleteBox"){
		 Invoke("Restart", 2.0f);
		}else if( other.gameObject.tag == "CreateMeat" ){
		 if(GamePlay.arrayCounter > GamePlay.levelDesign.Length -1){
			  Debug.Log("+");
			  gamePlay.NewLevelArrays();
			}else{
			   gamePlay.CreateMeats(GamePlay.levelDesign[GamePlay.arrayCounter],GamePlay.levelProperties[GamePlay.arrayCounter]);
			}
        }
	}
	
}
