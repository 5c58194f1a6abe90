// Stand-in for the game's score server (".../fired/service.aspx" in GamePlay.cs, fb.cs, AllPlayerList.cs): a small
// HTTP server on 127.0.0.1 that keeps the scores it is sent while it runs; not the real service.
// Requests come through http_proxy, so the request line may name any host; only the path and query count.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class ScoreServer
{
	public class Player
	{
		public string Id, Name, Picture;
		public int Score;
	}

	// Best score per user id, with the name and picture last sent (lock it while requests may come).
	public readonly Dictionary<string, Player> scores = new Dictionary<string, Player>();
	public int Port;
	TcpListener listener;

	// dotnet run --project stubs/ScoreServer -- [PORT]
	public static void Main(string[] args)
	{
		ScoreServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 5080);
		Console.WriteLine("score server on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	// Port 0 takes a free port.
	public static ScoreServer Start(int port)
	{
		var server = new ScoreServer { listener = new TcpListener(IPAddress.Loopback, port) };
		server.listener.Start();
		server.Port = ((IPEndPoint)server.listener.LocalEndpoint).Port;
		Task.Run(server.Accept);
		return server;
	}

	async Task Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Serve(client));
			}
		}
		catch (Exception)
		{
			// stopped
		}
	}

	// One GET per connection; the answer closes it.
	void Serve(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.UTF8);
			string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string page = requestLine.Length > 1 ? Answer(requestLine[1]) : null;
			byte[] body = Encoding.UTF8.GetBytes(page ?? "Not Found");
			string head = "HTTP/1.1 " + (page == null ? "404 Not Found" : "200 OK") + "\r\nContent-Type: text/html; charset=utf-8\r\n"
				+ "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body);
		}
	}

	// The target is absolute ("http://host/fired/service.aspx?..") through a proxy, else a path.
	string Answer(string target)
	{
		var uri = new Uri(new Uri("http://127.0.0.1/"), target);
		if (uri.AbsolutePath != "/fired/service.aspx") return null;
		var query = new Dictionary<string, string>();
		foreach (string pair in uri.Query.TrimStart('?').Split('&'))
		{
			int i = pair.IndexOf('=');
			if (i > 0) query[pair.Substring(0, i)] = Uri.UnescapeDataString(pair.Substring(i + 1));
		}
		string id;
		Player player;
		lock (scores)
		{
			// ?scs=ID: the top list (AllPlayerList.LoadGlobalPlayerList reads it between <div> and </div>)
			if (query.TryGetValue("scs", out id))
				return Page("", TopList(id));
			// ?id=ID: {"Score":N} before the page, nothing for an unknown user
			if (query.TryGetValue("id", out id))
				return Page(scores.TryGetValue(id, out player) ? "{\"Score\":" + player.Score + "}" : "", "");
			// ?un=NAME&ui=ID&sc=SCORE&up=PICTURE: keeps the best score; a player with no id (logged out) is not kept
			if (query.TryGetValue("ui", out id) && query.ContainsKey("sc"))
			{
				if (id != "")
				{
					if (!scores.TryGetValue(id, out player))
						scores[id] = player = new Player { Id = id, Score = int.MinValue };
					player.Name = query.GetValueOrDefault("un", "");
					player.Picture = query.GetValueOrDefault("up", "");
					player.Score = Math.Max(player.Score, int.Parse(query["sc"]));
				}
				return Page("", "OK");
			}
		}
		return Page("", "");
	}

	static string Page(string before, string inside)
	{
		return before + "<!DOCTYPE html>\r\n<html><body><div>" + inside + "</div></body></html>";
	}

	// The top ten, best first, Index 1..10, and the asking player as Index 11 when below them
	// (the scene has eleven global boxes).
	string TopList(string me)
	{
		List<Player> ranked = scores.Values.OrderByDescending(p => p.Score).ToList();
		var items = new List<string>();
		for (int i = 0; i < ranked.Count; i++)
		{
			Player p = ranked[i];
			if (i < 10 || p.Id == me)
				items.Add("{\"Score\":\"" + p.Score + "\",\"IsMe\":\"" + (p.Id == me ? "true" : "false") + "\",\"UserId\":" + Quote(p.Id)
					+ ",\"UserName\":" + Quote(Html(p.Name)) + ",\"Index\":\"" + Math.Min(i + 1, 11) + "\"}");
		}
		return "[" + string.Join(",", items) + "]";
	}

	// Letters 160-255 as "&#NNN;" (AllPlayerList.DecodeHtmltoUtf8 turns ö Ö ç Ç ü Ü back); others stay as they are.
	static string Html(string s)
	{
		var sb = new StringBuilder();
		foreach (char c in s)
		{
			if (c >= 160 && c <= 255) sb.Append("&#").Append((int)c).Append(';');
			else sb.Append(c);
		}
		return sb.ToString();
	}

	static string Quote(string s)
	{
		return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
	}
}
