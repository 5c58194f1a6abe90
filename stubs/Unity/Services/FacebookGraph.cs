// Stand-in for the Facebook Graph calls (FB.API in fb.cs and AllPlayerList.cs): answers the game's three queries
// from the signed-in account of facebook-account.json, shaped as the game's parsers read them; not the real service.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Facebook
{
	public enum HttpMethod { GET }
}

public class FBResult
{
	public string Text { get; private set; }

	public FBResult(string text)
	{
		Text = text;
	}
}

public static class FB
{
	public static bool IsLoggedIn
	{
		get { return SPFacebook.Instance.IsLoggedIn; }
	}

	// The callback runs at once; signed out or an unknown query gives Text null.
	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback)
	{
		callback(new FBResult(Answer(query, SPFacebook.Instance.account)));
	}

	// Field order matters: the game reads some fields by position (JSONObject.list).
	static string Answer(string query, FacebookAccount me)
	{
		if (me == null) return null;
		if (query == "/me?fields=first_name,id,picture")
			return Person(me);
		if (query == "/me?fields=friends.fields(first_name,id,picture)")
			return "{\"friends\":{\"data\":[" + string.Join(",", me.friends.Select(Person)) + "]},\"id\":" + Quote(me.id) + "}";
		Match m = Regex.Match(query, "^/([^/?]+)\\?fields=picture$");
		if (!m.Success) return null;
		string id = m.Groups[1].Value;
		FacebookAccount known = me.friends.Prepend(me).FirstOrDefault(a => a.id == id);
		return "{\"picture\":" + Picture(known != null ? known.picture : "http://pictures.example/" + id + ".jpg") + ",\"id\":" + Quote(id) + "}";
	}

	static string Person(FacebookAccount a)
	{
		return "{\"first_name\":" + Quote(a.first_name) + ",\"id\":" + Quote(a.id) + ",\"picture\":" + Picture(a.picture) + "}";
	}

	static string Picture(string url)
	{
		return "{\"data\":{\"is_silhouette\":false,\"url\":" + Quote(url) + "}}";
	}

	// Letters beyond ASCII as lower-case \u escapes, as the game's fb.UpdateFriendJsonData expects them.
	static string Quote(string s)
	{
		var sb = new StringBuilder("\"");
		foreach (char c in s)
		{
			if (c == '"' || c == '\\') sb.Append('\\').Append(c);
			else if (c > 127) sb.Append("\\u").Append(((int)c).ToString("x4"));
			else sb.Append(c);
		}
		return sb.Append('"').ToString();
	}
}
