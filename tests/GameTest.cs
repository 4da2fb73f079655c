// Plays the example's scenes through its input lines, as a player would: PlayerPrefs go to a new
// file per test, the score server stand-in runs once for all tests, and the game reaches it
// through the proxy setting. Script exceptions (printed by the engine stand-in) fail the test.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static int port;
	readonly StringWriter errors = new StringWriter();

	protected GameTest()
	{
		if (port == 0)
		{
			port = 18000 + Environment.ProcessId % 1000;
			ScoreServer.ScoreServerApp.Start(port);
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
			Scenes.Register();
		}
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
		Time.timeScale = 1;
		UnityEngine.Random.seed = 7;
		Console.SetError(errors);
	}

	public void Dispose()
	{
		File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
		Assert.DoesNotContain("Exception", errors.ToString());
	}

	/// <summary>Runs the script's lines; returns what its show lines printed.</summary>
	protected static string Run(string script)
	{
		return string.Concat(script.Split('\n').Select(Program.Play));
	}

	/// <summary>Runs the line's frames until the condition holds; fails after max frames.</summary>
	protected static void RunUntil(string line, Func<bool> condition, int max = 1500)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < max, "not reached after " + max + " frames of: " + line);
			Program.Play(line);
		}
	}

	/// <summary>Loads the level, clicks Start, New Game, Next and Begin, aiming right, and plays past the first frames' invincibility.</summary>
	protected static void Begin(int level)
	{
		Engine.LoadLevel(level);
		Run("at:700,384 click:730,625\nclick:730,625\nclick:600,110\nclick:600,110\n5*");
	}

	/// <summary>Walks with WSAD (and the held extras) until the player is within reach of x, z on both axes.</summary>
	protected static void WalkTo(float x, float z, float reach = 0.5f, string extra = "")
	{
		for (int i = 0; ; i++)
		{
			Vector3 d = new Vector3(x, 0, z) - Player.transform.position;
			if (Math.Abs(d.x) < reach && Math.Abs(d.z) < reach) return;
			Assert.True(i < 1500, "did not reach " + x + "," + z);
			Program.Play((d.x > reach / 2 ? "d " : d.x < -reach / 2 ? "a " : "") + (d.z > reach / 2 ? "w " : d.z < -reach / 2 ? "s " : "") + extra);
		}
	}

	protected static string Screen() { return Engine.Render(); }

	protected static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

	protected static int Count(string name) { return Engine.objects.Count(o => o.name == name); }

	protected static AIScript Player { get { return (AIScript)GameObject.FindWithTag("Player").GetComponent(typeof(AIScript)); } }

	protected static VariableScript Vars { get { return (VariableScript)Find("Variables").GetComponent(typeof(VariableScript)); } }

	protected static SpawnMasterScript Spawner { get { return (SpawnMasterScript)Find("SpawnMaster").GetComponent(typeof(SpawnMasterScript)); } }

	protected static AIScript Spawn(GameObject prefab, float x, float z)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
		return (AIScript)go.GetComponent(typeof(AIScript));
	}

	/// <summary>Stands for the player fighting off every alien there is.</summary>
	protected static void KillAliens()
	{
		foreach (GameObject go in Engine.objects)
		{
			AIScript ai = (AIScript)go.GetComponent(typeof(AIScript));
			if (ai != null && !ai.isFriendly) ai.health = 0;
		}
	}

	protected static string Md5(string s)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
	}

	/// <summary>A GET to the score host, as the game sends it; returns the status and text.</summary>
	protected static (HttpStatusCode, string) Get(string pathAndQuery)
	{
		using (HttpClient client = new HttpClient())
		{
			HttpResponseMessage response = client.GetAsync("http://scores.example/" + pathAndQuery).Result;
			return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
		}
	}
}
