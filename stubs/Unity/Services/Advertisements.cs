// Stand-in for the video-ad service (FiredAds.cs): records and prints each ad asked for, shows none; not the real service.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static int shown;	// ads asked for by Show

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Console.WriteLine("Ads: initialised for " + gameId);
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		// The ad counts as watched to the end at once.
		public static void Show(string placement, ShowOptions options)
		{
			shown++;
			Console.WriteLine("Ads: video ad shown");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
