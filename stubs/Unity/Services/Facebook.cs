// Stand-in for the Facebook sign-in plug-in (fb.cs, Entry.cs, FacebookBTN.cs, FacebookLogOut.cs, ListScore.cs,
// ReadXML.cs, Friend.cs): signs in the account of facebook-account.json at once; not the real service.
using System;
using System.IO;
using System.Text.Json;
using SA;

// One shared instance per type (no "using SA" in most callers, so it sits in the global namespace).
public class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
	static T instance;

	public static T Instance
	{
		get { return instance ?? (instance = new T()); }
	}

	// Drops the instance with its state and subscribers (for a fresh scene in tests).
	public static void Reset()
	{
		instance = null;
	}
}

// The signed-in user and friends, as the account file holds them.
public class FacebookAccount
{
	public string first_name, id, picture;
	public FacebookAccount[] friends = new FacebookAccount[0];

	// The account file: FACEBOOK_ACCOUNT when set, else facebook-account.json beside the assembly.
	public static FacebookAccount Load()
	{
		string path = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
		if (string.IsNullOrEmpty(path))
			path = Path.Combine(AppContext.BaseDirectory, "facebook-account.json");
		var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
		return JsonSerializer.Deserialize<FacebookAccount>(File.ReadAllText(path), options);
	}
}

// Events are raised at once, inside the call that causes them.
public class SPFacebook : SA_Singleton<SPFacebook>
{
	public Action OnInitCompleteAction, OnLogOut;
	public Action<FB_APIResult> OnAuthCompleteAction, OnUserDataRequestCompleteAction, OnSubmitScoreRequestCompleteAction,
		OnPlayerScoresRequestCompleteAction, OnAppScoresRequestCompleteAction, OnDeleteScoresRequestCompleteAction;

	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }
	public FacebookUserInfo userInfo;
	public FacebookAccount account;		// the signed-in account, null when signed out

	public string UserId
	{
		get { return account == null ? null : account.id; }
	}

	public void Init()
	{
		IsInited = true;
		if (OnInitCompleteAction != null) OnInitCompleteAction();
	}

	public void Login(string scopes)
	{
		account = FacebookAccount.Load();
		userInfo = new FacebookUserInfo(account.id);
		IsLoggedIn = true;
		Console.WriteLine("Facebook: signed in as " + account.first_name + " (" + account.id + ")");
		if (OnAuthCompleteAction != null) OnAuthCompleteAction(new FB_APIResult(true, null));
	}

	public void Logout()
	{
		account = null;
		IsLoggedIn = false;
		Console.WriteLine("Facebook: signed out");
		if (OnLogOut != null) OnLogOut();
	}

	public int GetScoreByUserId(string id)
	{
		return 0;
	}
}

public class FacebookUserInfo
{
	public string id;

	public FacebookUserInfo(string id)
	{
		this.id = id;
	}

	// No picture is fetched: the game shows pictures from their URLs (FbFriendBox).
	public void LoadProfileImage(FacebookProfileImageSize size)
	{
	}
}

// Types that only fb.cs names (it says "using SA;").
namespace SA
{
	public class FB_APIResult
	{
		public bool IsSucceeded { get; private set; }
		public string Error { get; private set; }

		public FB_APIResult(bool succeeded, string error)
		{
			IsSucceeded = succeeded;
			Error = error;
		}
	}

	public enum FacebookProfileImageSize { square }

	public static class SPShareUtility
	{
		public static void FacebookShare(string caption, UnityEngine.Texture2D image)
		{
			Console.WriteLine("Facebook: shared \"" + caption + "\" with a picture");
		}
	}
}
