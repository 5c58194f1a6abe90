/*
 * Shares a screenshot of the end screen. A release in the "EndGame" menu calls shareImage, which
 * hides the end-game buttons, shows the tagged overlay objects found in Start, and starts
 * ShareScreenshot. That coroutine waits for the frame to finish and reads the screen through
 * GetScreenPixels. It saves a PNG under persistentDataPath and, outside the editor, sends it
 * through an Android intent, then restores the buttons.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class Share : MonoBehaviour 
{
	bool active = false;
	Vector3 startPos;
	GameObject _shareImage, facebookShareText;
	#region Objects n Scripts
	
	GamePlay _gamePlay { get{return GameObject.Find("worker").GetComponent<GamePlay>();} }
	
	EndGame _endGame { get{return GameObject.Find("EndGame").GetComponent<EndGame>();} }	

	fb _fb { get{return GameObject.Find("projected-scene-camera").GetComponent<fb>();} }

	GameSound _gameSound { get{return GameObject.Find("SOUNDS").GetComponent<GameSound>();} }
	
	#endregion
	
	// Use this for initialization
	void Start () 
	{
		_shareImage = GameObject.FindGameObjectWithTag("shareImage");
		facebookShareText = GameObject.FindGameObjectWithTag("faceIcon");
		// The overlay objects start hidden and are shown only while a capture is in progress.
		_shareImage.SetActive(false);
		facebookShareText.SetActive(false);
		startPos = transform.localPosition;
	}
	
	void OnMouseDown ()
	{
		
		if(GamePlay.menuStatus == "EndGame")
		{
			_endGame.ButtonEffectIn(gameObject);
			active = true;
		}
	}
	

	void OnMouseExit ()
	{
		if(active)
		{
		if(GamePlay.menuStatus == "EndGame")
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
		if(GamePlay.menuStatus == "EndGame")
		{
		_gameSound.ButtonSound();	
		_endGame.ButtonEffectBack(gameObject, startPos);
		shareImage();
		}
	}
	}
	
	/// <summary>
	/// Set by the coroutine's first statement, which runs inside StartCoroutine, so a second tap
	/// before the capture finishes is ignored.
	/// </summary>
	bool isProcessing = false;
    public void shareImage() {

		if(!isProcessing)
		{
		_endGame.btn_back.SetActive(false);
		_endGame.btn_replay.SetActive(false);
		_endGame.btn_Share.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		_endGame.btn_topScore.SetActive(false);
		_shareImage.SetActive(true);
		facebookShareText.SetActive(true);
	     StartCoroutine(ShareScreenshot());
		}

    }

	private IEnumerator ShareScreenshot() {

		isProcessing = true;
        //We should only read the screen buffer after rendering is complete
	    yield return new WaitForEndOfFrame();
	
	    //Create a Texture2D with the size of the rendered image on the screen.
		Texture2D screenTexture = GetScreenPixels();
				
		screenTexture.Apply();
	    //Save the Texture2D as a PNG in the local sandbox.
	    byte[] dataToSave = screenTexture.EncodeToPNG();
		// The PNG bytes are already encoded, so the texture can be freed before the file write.
		Destroy(screenTexture);
		// Named by local time to the second, in the pattern year-month-day-hhmmss.png.
		string destination = System.IO.Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
				
		Debug.Log (destination);
	
	    File.WriteAllBytes(destination, dataToSave);
		
	
	    // block to open android sharing pop up
	    if (!Application.isEditor){
	        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
	        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
	
	        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
	
	        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
	        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
	
	        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
	        intentObject.Call<AndroidJavaObject>("setType", "image/png");
	
	        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
	
	        currentActivity.Call("startActivity", intentObject);
	    }
		
		// No yield follows the first one, so the capture, save, share launch and restore all
		// happen in the same end-of-frame step.
		isProcessing = false;
		_endGame.btn_back.SetActive(true);
		_endGame.btn_replay.SetActive(true);
		_endGame.btn_Share.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
		_endGame.btn_topScore.SetActive(true);
		_shareImage.SetActive(false);
		facebookShareText.SetActive(false);
	}

private Texture2D GetScreenPixels() {
 
 
        // Create a texture the size of the screen
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height);
 
 		// ReadPixels copies from the current render target, so this must run after rendering;
 		// ShareScreenshot ensures this by waiting for the end of the frame.
 		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
 		screenTexture.Apply();
 
        return screenTexture;
    }

}
