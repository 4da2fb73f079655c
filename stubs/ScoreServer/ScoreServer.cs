// Stand-in for the game's high-score server (addscore.php and topten_and_myranking.php).
// Scores are kept in memory only (lost on exit); the server listens on 127.0.0.1 only.
// The game reaches it through an HTTP proxy setting (http_proxy=http://127.0.0.1:PORT),
// so requests arrive in proxy (absolute-URI) form and are routed by path.
// Usage: dotnet run --project stubs/ScoreServer -- [PORT]   (default port 8080)

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ScoreServer
{
	public static class ScoreServerApp
	{
		// Must match HighScoreScript.secretKey in the game.
		const string secretKey = "YOUR_SECRET_KEY";

		static readonly object tablesLock = new object();
		static readonly Dictionary<string, List<KeyValuePair<string, int>>> tables = new Dictionary<string, List<KeyValuePair<string, int>>>();

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
			Start(port).WaitForShutdown();
		}

		public static WebApplication Start(int port)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder();
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			WebApplication app = builder.Build();
			app.Urls.Add("http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture));

			app.MapGet("/games/highscores/addscore.php", (HttpRequest req) => AddScore(req));
			app.MapGet("/games/highscores/topten_and_myranking.php", (HttpRequest req) => TopTen(req.Query["table"].ToString(), req.Query["score"].ToString()));
			app.MapGet("/menu/topten_and_myranking.php", (HttpRequest req) => TopTen(null, req.Query["score"].ToString()));

			app.Start();
			return app;
		}

		static IResult AddScore(HttpRequest req)
		{
			string name = req.Query["name"].ToString();
			string scoreText = req.Query["score"].ToString();
			string hash = req.Query["hash"].ToString();
			string table = req.Query["table"].ToString();

			int score;
			if (!int.TryParse(scoreText, NumberStyles.Integer, CultureInfo.InvariantCulture, out score) || hash != Md5Sum(name + scoreText + secretKey))
				return Results.Text("Refused: bad hash or score", "text/plain", statusCode: 403);

			lock (tablesLock)
			{
				List<KeyValuePair<string, int>> entries;
				if (!tables.TryGetValue(table, out entries))
				{
					entries = new List<KeyValuePair<string, int>>();
					tables[table] = entries;
				}
				entries.Add(new KeyValuePair<string, int>(name, score));
			}
			return Results.Text("OK", "text/plain");
		}

		// The menu's page (no table) lists the scores of every table together.
		static IResult TopTen(string table, string scoreText)
		{
			int score;
			int.TryParse(scoreText, NumberStyles.Integer, CultureInfo.InvariantCulture, out score);

			StringBuilder sb = new StringBuilder();
			int ranking = 1;
			lock (tablesLock)
			{
				List<KeyValuePair<string, int>> entries = null;
				if (table == null)
				{
					entries = tables.Values.SelectMany(t => t).ToList();
				}
				if ((table != null && !tables.TryGetValue(table, out entries)) || entries.Count == 0)
				{
					sb.Append("No scores yet\n");
				}
				else
				{
					// OrderByDescending is stable, so ties keep the earlier entry first.
					int place = 1;
					foreach (KeyValuePair<string, int> e in entries.OrderByDescending(x => x.Value).Take(10))
						sb.Append(place++).Append(". ").Append(e.Key).Append(' ').Append(e.Value).Append('\n');
					ranking = 1 + entries.Count(x => x.Value > score);
				}
			}
			sb.Append("\nYour ranking: ").Append(ranking).Append('\n');
			return Results.Text(sb.ToString(), "text/plain");
		}

		// Same as HighScoreScript.Md5Sum: lowercase hex md5 of the UTF-8 bytes.
		static string Md5Sum(string s)
		{
			return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s)));
		}
	}
}
