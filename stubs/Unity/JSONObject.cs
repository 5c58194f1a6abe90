// Stand-in for the JSONObject plug-in: a small JSON reader written from the game's calls
// (fb.cs, AllPlayerList.cs); only what they use.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
	// The values of an object or an array, in the order of the text.
	public List<JSONObject> list = new List<JSONObject>();
	List<string> keys = new List<string>();
	char kind;		// 'o' object, 'a' array, 's' string, 'v' number/true/false/null
	string value;	// a string's text (escapes decoded), or a number/literal as written

	public JSONObject(string text) : this(text, -2, false, false) { }

	// The depth and strictness arguments the callers pass change nothing here.
	public JSONObject(string text, int maxDepth, bool storeExcessLevels, bool strict)
	{
		int i = 0;
		Parse(text ?? "", ref i);
	}

	JSONObject() { }

	public JSONObject GetField(string name)
	{
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	// JSON text again: a string with its quotes, a number or literal as written.
	public override string ToString()
	{
		if (kind == 's') return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		if (kind == 'v') return value;
		var sb = new StringBuilder(kind == 'o' ? "{" : "[");
		for (int i = 0; i < list.Count; i++)
		{
			if (i > 0) sb.Append(',');
			if (kind == 'o') sb.Append('"').Append(keys[i]).Append("\":");
			sb.Append(list[i].ToString());
		}
		return sb.Append(kind == 'o' ? '}' : ']').ToString();
	}

	static void Skip(string t, ref int i)
	{
		while (i < t.Length && char.IsWhiteSpace(t[i])) i++;
	}

	void Parse(string t, ref int i)
	{
		Skip(t, ref i);
		if (i >= t.Length) { kind = 'v'; value = "null"; return; }
		char c = t[i];
		if (c == '{' || c == '[')
		{
			kind = c == '{' ? 'o' : 'a';
			char close = c == '{' ? '}' : ']';
			i++;
			while (true)
			{
				Skip(t, ref i);
				if (i >= t.Length) return;
				if (t[i] == close) { i++; return; }
				if (t[i] == ',') { i++; continue; }
				if (kind == 'o')
				{
					keys.Add(ReadString(t, ref i));
					Skip(t, ref i);
					if (i < t.Length && t[i] == ':') i++;
				}
				var item = new JSONObject();
				item.Parse(t, ref i);
				list.Add(item);
			}
		}
		if (c == '"')
		{
			kind = 's';
			value = ReadString(t, ref i);
			return;
		}
		kind = 'v';
		int start = i;
		while (i < t.Length && ",}] \t\r\n".IndexOf(t[i]) < 0) i++;
		if (i == start) i++;	// a stray mark: step over it
		value = t.Substring(start, i - start);
	}

	// Reads a quoted string at t[i] and decodes its escapes.
	static string ReadString(string t, ref int i)
	{
		var sb = new StringBuilder();
		if (i < t.Length && t[i] == '"') i++;
		while (i < t.Length && t[i] != '"')
		{
			char c = t[i++];
			if (c == '\\' && i < t.Length)
			{
				c = t[i++];
				if (c == 'n') c = '\n';
				else if (c == 't') c = '\t';
				else if (c == 'r') c = '\r';
				else if (c == 'b') c = '\b';
				else if (c == 'f') c = '\f';
				else if (c == 'u' && i + 4 <= t.Length)
				{
					c = (char)int.Parse(t.Substring(i, 4), NumberStyles.HexNumber);
					i += 4;
				}
			}
			sb.Append(c);
		}
		i++;
		return sb.ToString();
	}
}
