// Stand-in for the engine's application settings and web requests: a plain replacement so the game's scripts run; not the engine.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	public static class Application {
		// Host.dataPath, else GAME_DATA_PATH, else ~/.local/share/slicer.
		public static string persistentDataPath {
			get {
				string path = Host.dataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "slicer");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static bool isEditor { get { return false; } }

		// The language of the machine's culture; English when none is set or it is not known.
		public static SystemLanguage systemLanguage {
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && c.Parent != c && c.Parent.Name != "") c = c.Parent;
				string word = c.EnglishName.Split(' ', '(')[0];
				return Enum.TryParse(word, out SystemLanguage l) && l != SystemLanguage.Unknown ? l : SystemLanguage.English;
			}
		}

		public static void OpenURL(string url) { Host.Print("OpenURL: " + url); }
		public static void Quit() { Host.quit = true; }
	}

	// A GET done at once (so it is complete before the next frame); http_proxy is honoured, read at each request.
	public class WWW {
		public byte[] bytes { get; } = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string error { get; }

		public WWW(string url) {
			if (!url.Contains("://")) url = "http://" + url;
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy.Contains("://") ? proxy : "http://" + proxy);
			try {
				using (var client = new HttpClient(handler)) {
					var response = client.GetAsync(url).GetAwaiter().GetResult();
					bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		// No decoding: a PNG gives the texture its size.
		public void LoadImageIntoTexture(Texture2D tex) {
			if (error != null) return;
			if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
				tex.Size(bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19], bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23]);
		}
	}
}
