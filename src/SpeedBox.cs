/*
 * A marker that scrolls with the meats and sets the speed for what follows. On DeleteBox it writes
 * nextSpeed into GamePlay.newSpeed, only while gameState is "Playing", and returns to its start at
 * once rather than after a delay; on CreateMeat it either starts new level arrays or spawns the
 * next meats.
 */
using UnityEngine;

public class SpeedBox : MonoBehaviour {
	
	private GamePlay gamePlay
    {
        get { return GameObject.Find("worker").GetComponent<GamePlay>(); }
    }
	
	public bool active;
	public float nextSpeed;
	
	private Vector3 startPos;
	
	void Start () {
		startPos = gameObject.transform.localPosition;
	}
	
	
	void Update () {
       if( active ){
		  gameObject.transform.position -= new Vector3(GamePlay.standSpeed,0,0) * Time.deltaTime;
       }
	}
	
	public void Restart () {
		active = false;	
		gameObject.transform.localPosition = startPos;
	}
	
	public void TakePosition(){ 
		gameObject.transform.localPosition = GamePlay.spawnPosition;
	}
	
	void OnTriggerEnter (Collider other){
		if ( other.gameObject.tag == "DeleteBox"){
			ChangeSpeed();	
			Restart();
		}else if( other.gameObject.tag == "CreateMeat" ){
	        if(GamePlay.arrayCounter > GamePlay.levelDesign.Length -1){
			  gamePlay.NewLevelArrays();
			}else{
			   gamePlay.CreateMeats(GamePlay.levelDesign[GamePlay.arrayCounter],GamePlay.levelProperties[GamePlay.arrayCounter]);
			}
        }
 }
	
	private void ChangeSpeed(){
		if(GamePlay.gameState == "Playing"){
		   GamePlay.newSpeed = nextSpeed;
		   }
    }    
}
