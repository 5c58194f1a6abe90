// Stand-in for the engine's resources and player preferences: a plain replacement so the game's scripts run; not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {

	public class TextAsset : Object {
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	// Prefabs the host registered, else files in the Resources folder beside the program; the same path gives the same object.
	public static class Resources {
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path) {
			if (loaded.TryGetValue(path, out Object o)) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
			// The texture is 0 by 0 and the material empty: neither file is read, unlike Unity,
			// which loads the image's pixels and the material's settings.
			if (File.Exists(file + ".png")) o = new Texture2D(0, 0) { name = name };
			else if (File.Exists(file + ".mat")) o = new Material { name = name };
			else if (File.Exists(file + ".xml")) o = new TextAsset(File.ReadAllText(file + ".xml")) { name = name };
			if (o != null) loaded[path] = o;
			return o;
		}
	}

	// Kept in a file of "key<TAB>type<TAB>value" lines under Application.persistentDataPath, written on each set.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath)) {
						string[] f = line.Split('\t');
						if (f.Length == 3) values[Unescape(f[0])] = f[1] == "i" ? int.Parse(f[2]) : (object)Unescape(f[2]);
					}
				return values;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value) {
			Values[key] = value;
			var b = new StringBuilder();
			foreach (var kv in values)
				b.Append(Escape(kv.Key)).Append(kv.Value is int ? "\ti\t" : "\ts\t").Append(Escape(kv.Value.ToString())).Append('\n');
			// Each set rewrites the whole file; Unity writes PlayerPrefs to disk only on
			// PlayerPrefs.Save or when the application quits.
			File.WriteAllText(FilePath, b.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s) {
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
				b.Append(c);
			}
			return b.ToString();
		}
	}
}
