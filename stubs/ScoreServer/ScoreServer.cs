// Stand-in for the game's score server, reached through HTTP_PROXY: it listens on 127.0.0.1 only,
// records each posted score under its hash (request.php), and answers a leaderboard request
// (answer.php) with the ten best "name id score" triples, best first, then the asking player's
// own triple as row 11 when it is not among them. It answers only what was posted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class ScoreServer
{
	public const int DefaultPort = 8765;

	class Entry { public string name, platform; public int score; }

	readonly Dictionary<string, Entry> scores = new Dictionary<string, Entry>();
	readonly TcpListener listener;

	public ScoreServer(int port) { listener = new TcpListener(IPAddress.Loopback, port); }

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public static void Main(string[] args)
	{
		ScoreServer server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : DefaultPort);
		server.Start();
		Console.WriteLine("score server on 127.0.0.1:" + server.Port);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(client));
			}
		});
	}

	public void Stop() { listener.Stop(); }

	/// <summary>The posted name, platform and best score kept under a hash, or null.</summary>
	public string Record(string hash)
	{
		lock (scores) return scores.TryGetValue(hash, out Entry e) ? e.name + " " + e.platform + " " + e.score : null;
	}

	void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				string head = ReadHead(stream);
				string[] lines = head.Split("\r\n");
				string path = new Uri(new Uri("http://localhost/"), lines[0].Split(' ')[1]).AbsolutePath;
				int length = lines.Skip(1).Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					.Select(l => int.Parse(l.Substring(15).Trim())).FirstOrDefault();
				byte[] body = new byte[length];
				for (int read = 0; read < length;) read += Math.Max(1, stream.Read(body, read, length - read));
				Dictionary<string, string> form = Encoding.UTF8.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries)
					.Select(p => p.Split('=')).GroupBy(p => WebUtility.UrlDecode(p[0]))
					.ToDictionary(g => g.Key, g => WebUtility.UrlDecode(g.First().Length > 1 ? g.First()[1] : string.Empty));
				string reply = Answer(path, form, out int status);
				byte[] content = Encoding.UTF8.GetBytes(reply);
				byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
					"\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(header, 0, header.Length);
				stream.Write(content, 0, content.Length);
			}
			catch (IOException) { }
		}
	}

	static string ReadHead(Stream stream)
	{
		StringBuilder head = new StringBuilder();
		while (!head.ToString().EndsWith("\r\n\r\n"))
		{
			int b = stream.ReadByte();
			if (b < 0) throw new IOException("connection closed");
			head.Append((char)b);
		}
		return head.ToString();
	}

	string Answer(string path, Dictionary<string, string> form, out int status)
	{
		status = 200;
		form.TryGetValue("hash", out string hash);
		lock (scores)
		{
			if (path.EndsWith("/request.php") && !string.IsNullOrEmpty(hash))
			{
				if (!scores.TryGetValue(hash, out Entry e)) scores[hash] = e = new Entry { score = int.MinValue };
				e.name = form.GetValueOrDefault("name", string.Empty);
				e.platform = form.GetValueOrDefault("platform", string.Empty);
				int.TryParse(form.GetValueOrDefault("score", "0"), out int score);
				e.score = Math.Max(e.score, score);
				return "ok";
			}
			if (path.EndsWith("/answer.php"))
			{
				List<KeyValuePair<string, Entry>> best = scores.OrderByDescending(p => p.Value.score).ToList();
				List<KeyValuePair<string, Entry>> rows = best.Take(10).ToList();
				if (hash != null && scores.ContainsKey(hash) && !rows.Any(p => p.Key == hash)) rows.Add(best.First(p => p.Key == hash));
				return string.Concat(rows.Select(p => p.Value.name + " " + p.Key + " " + p.Value.score + "\n"));
			}
		}
		status = 404;
		return "not found";
	}
}
