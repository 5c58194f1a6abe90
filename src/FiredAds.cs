using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Limits video ads to one showing per minute. nextTime is static, so every instance and scene
/// shares the same limit.
/// </summary>
public class FiredAds : MonoBehaviour {

	public static DateTime nextTime; 			// value to control showing ads every specific seconds.
	static Action<ShowResult> Do;
	public static int gameOverCount = 0;

	// Get the corrent time.
	public static DateTime now{ get {
			return DateTime.Now;
		}
	}

	void Awake () 
	{
		Advertisement.Initialize ("YOUR_GAME_ID");		// Put your product ID hear.
		nextTime = now.AddMinutes (1);	// Set your time here for example : AddMinutes(2) --> 2 minutes.
	}

	void Start () 
	{
	
	}

	// Show ads.
	public static void ShowAdvertisement () 
	{
		TimeSpan timeRemaining = nextTime.Subtract (now); // Count remaining time.  
		
		// Show video every minute
		if(timeRemaining.TotalSeconds <= 0) 
		{				// show ads 
				if (Advertisement.isInitialized && Advertisement.IsReady())
				{
					// Handel the completed video ads with a call back method.
					var options = new ShowOptions();
					options.resultCallback = result => {
						Debug.Log("" + result.ToString());
					};
					
					Advertisement.Show (null, options);	// show the ads.
				}
				// This runs even when no ad was ready, so the next attempt still waits a full
				// minute.
				nextTime = now.AddMinutes(1); // reset the next limit value.
		}
	}
}
