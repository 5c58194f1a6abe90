/*
 * Moves one piece of meat along the stand and judges how it is cut. While active it slides left at
 * GamePlay.standSpeed, CutMeat counts hits on its child pieces and raises the score, and the
 * sliceBoard child shows the required count, then flips to a success or failure face. Trigger
 * boxes drive its life: CheckBox compares the cuts with the required count, ending the game or
 * paying one gold, CreateMeat asks GamePlay for the next meats, and DeleteBox sends the meat back
 * to its start.
 */
using UnityEngine;
using System.Collections;

public class Meat : MonoBehaviour {

	public int sliceCount;
	public int soundCount;
	public float _imperativeSliceCount;
	public AudioClip[] _sound;
	private AudioSource _audio;
	public bool active;
	public bool trueCutValue = false;

    /// <summary>
    /// Setting the required count also redraws the board through SliceBoard, so assign through this
    /// property, not the backing field, when the board must change.
    /// </summary>
    public float imperativeSliceCount{
		get{ return _imperativeSliceCount;}
		set{_imperativeSliceCount = value;
			SliceBoard(_imperativeSliceCount);
		}
	}
	
	/// <summary>
	/// GameObject.Find runs on every read, so each use searches the scene for "worker".
	/// </summary>
	private GamePlay gamePlay
    {
        get { return GameObject.Find("worker").GetComponent<GamePlay>(); }
    }
	
	private GameObject player;
	public GameObject sliceBoard;
	public Vector3 startPos;
	
	void Start () {
		_sound = new AudioClip[4];
		_audio = GameObject.Find("worker").GetComponent<AudioSource>();
		soundCount = 0;
		startPos = gameObject.transform.localPosition;
		player = GameObject.Find("worker");
		// Only objects tagged "meat" get a board; for the rest sliceBoard stays null, which
		// SliceBoard, SuccessBoard and FailBoard check before use.
		if ( gameObject.tag == "meat"){
		   sliceBoard = gameObject.transform.FindChild("board").gameObject;
		}
		active = false;
		sliceCount = 0;
	}
	
	
	void Update () {
		if( active ){
		  gameObject.transform.position -= new Vector3(GamePlay.standSpeed,0,0) * Time.deltaTime;
       }
	}
	
	public void CutMeat(GameObject _obj){
		// A piece counts only while its scale is exactly one; flattening z to 0.5 marks it as cut,
		// so a second hit on the same piece adds no score. Restart sets the scales back to one.
		if(_obj.transform.localScale == Vector3.one ){
	     _obj.transform.localScale = new Vector3(1,1,0.5f);
	     sliceCount++;
		 GamePlay.score ++;
		 GamePlay.scoreText.text = GamePlay.score.ToString("D6");
		 trueCutValue = sliceCount == imperativeSliceCount; // only at the asked count: a cut past it earns no gold
		RunTimeCheckSlice();
		}
	    // The clips come from the Meat on the piece's parent, but the index soundCount belongs to
	    // this component; it steps 0, 1, 2 and wraps to 0 at that array's length.
	    Meat _meat = _obj.transform.parent.GetComponent<Meat>();
		
		if(_meat != null){
		    if (_meat._sound != null){
			   _audio.clip = _meat._sound[soundCount];
			   _audio.Play();
			   soundCount++;
		       if (soundCount >= _meat._sound.Length){
			     soundCount = 0;
		       }
	        }
			
		}
	}
	
	public void TakePosition(){
		gameObject.transform.localPosition = GamePlay.spawnPosition;
	}
	
	/// <summary>
	/// Required 3: the third cut calls SuccessBoard and returns true, a fourth calls FailBoard and
	/// returns false, and fewer than 3 change nothing and also return true.
	/// </summary>
	public bool RunTimeCheckSlice(){
	     if(sliceCount == imperativeSliceCount){
				SuccessBoard();
				return true;
				}else if(sliceCount > imperativeSliceCount){
					FailBoard();
					return false;
				}
				return true;
	}
	
	/// <summary>
	/// Only an exact match passes, so at CheckBox fewer cuts than required fail just as too many
	/// do.
	/// </summary>
	public bool CheckSlices(){
	     if(sliceCount == imperativeSliceCount){
				return true;
				}
	     return false;
	}
	
	public void Restart () {
		gameObject.transform.localPosition = startPos;
		active = false;	// set to not moving
		if (gameObject.tag == "meat"){
		   sliceBoard.transform.eulerAngles = new Vector3(0,-180,0);
		   sliceCount=0;
		   // Puts the board back to its starting face: turned to -180 on y, with material 2
		   // reloaded and narrowed to a tenth of its width, the scale SuccessBoard widens back to
		   // 1.
		   Texture _texture = Resources.Load("b-face-check") as Texture;
		   sliceBoard.GetComponent<MeshRenderer>().materials[2].mainTexture = _texture;
		   sliceBoard.GetComponent<MeshRenderer>().materials[2].mainTextureScale = new Vector2(0.1f,1);
		   Transform[] _children = gameObject.GetComponentsInChildren<Transform>();
		   foreach(Transform _child in _children){
		   	// Restores every cut piece so it can be counted again, leaving objects named "a" and
		   	// "slice-board" at their own scale.
		   	if(_child.gameObject.name != "a" && _child.gameObject.name != "slice-board" ){
		       _child.localScale = Vector3.one;
		        }
		     }
		}
	}
	
	void OnTriggerEnter (Collider other){
		if ( other.gameObject.tag == "DeleteBox"){    
			// Restart runs two seconds later through Invoke, so the meat keeps moving past the box
			// until then.
			Invoke("Restart", 2.0f);	
		}else if( other.gameObject.tag == "CreateMeat" ){
			// Once arrayCounter is past the last levelDesign index, NewLevelArrays is called;
			// otherwise the current levelDesign and levelProperties entries go to CreateMeats.
			if(GamePlay.arrayCounter > GamePlay.levelDesign.Length -1){
			  gamePlay.NewLevelArrays();
			}else{
			   gamePlay.CreateMeats(GamePlay.levelDesign[GamePlay.arrayCounter],GamePlay.levelProperties[GamePlay.arrayCounter]);
			}
			
        }else if(other.gameObject.tag == "CheckBox"){
			if(!CheckSlices() && gameObject.tag != "EmptyMeat"){
			  StartCoroutine (player.GetComponent<GamePlay>().GameOver());
			}
			// Pays at most one gold per check: the first Golds that isn't active plays its
			// animation, "myGold" in PlayerPrefs grows by one and is shown with four digits, and
			// the flag is cleared. If every gold is active, nothing is paid and the flag stays
			// set.
			if(	trueCutValue){
				 foreach(GameObject _gold in gamePlay.Golds){
				 if(!_gold.GetComponent<Golds>().active){
				    StartCoroutine(_gold.GetComponent<Golds>().GoldAnimCase());
				  	GamePlay.earnedGold++;
				 	PlayerPrefs.SetInt("myGold",PlayerPrefs.GetInt("myGold")+1);
					GamePlay.goldText.text = PlayerPrefs.GetInt("myGold").ToString("D4");
					trueCutValue = false;
					 break;
				   	}
				 }
			}
		}
    }
	
	public void SliceBoard(float _value){
		if(sliceBoard != null){
		   Material _material = sliceBoard.GetComponent<Renderer>().materials[0];
		    if(_material.mainTexture.name != "new-atlas"){
			   _material.mainTexture = Resources.Load("new-atlas") as Texture;
		   }
		   _material.mainTextureScale = new Vector2(0.1f,1);
		   // Shows a tenth of the texture width picked by the count: a value of 3 gives offset 3 *
		   // 0.1 - 0.1 = 0.2, the third tenth. A value of 0 also turns the board to success at
		   // once.
		   _material.mainTextureOffset = new Vector2(_value * 0.1f-0.1f, 0);
		   if(_value == 0){
		      SuccessBoard();
		   }
		}
	}
	
	private void SuccessBoard(){
    if ( sliceBoard != null){
		Hashtable _params = new Hashtable(); 
		_params.Add(Vars.Tween.rotation, Vector3.zero);
		_params.Add(Vars.Tween.time, 1.2f);
		iTween.RotateTo(sliceBoard,_params);
		sliceBoard.GetComponent<MeshRenderer>().materials[2].mainTextureScale = new Vector2(1,1); 
		}
	}
	
	
	/// <summary>
	/// Swaps material 0 to the failure texture at full scale and turns the board back to -180 on y.
	/// </summary>
	private void FailBoard(){
		if ( sliceBoard != null){
		Texture _texture = Resources.Load("b-face-wrong") as Texture;
		sliceBoard.GetComponent<MeshRenderer>().materials[0].mainTexture = _texture;
		sliceBoard.GetComponent<MeshRenderer>().materials[0].mainTextureOffset = new Vector2(0,-1);
		sliceBoard.GetComponent<MeshRenderer>().materials[0].mainTextureScale = new Vector2(1,1);
		Hashtable _params = new Hashtable(); 
		_params.Add(Vars.Tween.rotation, new Vector3(0,-180,0));
		_params.Add(Vars.Tween.time, 1.22f);
		iTween.RotateTo(sliceBoard,_params);
		}
	}
}
