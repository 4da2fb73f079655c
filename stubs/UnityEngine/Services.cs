// Stand-in for the Unity engine: time, screen, input, immediate-mode GUI, physics queries, saved
// preferences, web requests and level loading, as far as the scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
		internal static float time;
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		/// <summary>Debug lines are an editor view; the stand-in draws none.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum KeyCode { Return, KeypadEnter }

	/// <summary>The state of one frame's keys and mouse, set by the host (see FrameInput).</summary>
	public static class Input
	{
		internal static FrameInput now = new FrameInput();
		internal static FrameInput before = new FrameInput();

		public static bool GetKey(string name) { return now.keys.Contains(name); }

		public static bool GetKeyDown(string name) { return now.keys.Contains(name) && !before.keys.Contains(name); }

		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key == KeyCode.Return ? "return" : "enter"); }

		public static bool GetMouseButton(int button) { return now.mouseButtons.Contains(button); }

		public static bool GetMouseButtonDown(int button) { return now.mouseButtons.Contains(button) && !before.mouseButtons.Contains(button); }

		/// <summary>Pixels from the bottom left, as in the engine.</summary>
		public static Vector3 mousePosition { get { return new Vector3(now.mouse.x, Screen.height - now.mouse.y, 0); } }
	}

	/// <summary>Immediate-mode GUI: each call is recorded for the screen print; a button is pressed when this frame's click falls in it.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		static Stack<Vector2> groups = new Stack<Vector2>();
		internal static List<string> drawn = new List<string>();

		internal static void BeginFrame()
		{
			groups.Clear();
			drawn.Clear();
		}

		static Rect Absolute(Rect r)
		{
			Vector2 offset = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		static bool Clicked(Rect r) { return Input.now.click.HasValue && Absolute(r).Contains(Input.now.click.Value); }

		public static void BeginGroup(Rect position, Texture image)
		{
			if (image != null) DrawTexture(position, image);
			BeginGroup(position, "");
		}

		public static void BeginGroup(Rect position, string text)
		{
			groups.Push(new Vector2(Absolute(position).x, Absolute(position).y));
		}

		public static void EndGroup() { groups.Pop(); }

		public static void Label(Rect position, string text) { drawn.Add("label " + Absolute(position) + " \"" + text + "\""); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + Absolute(position) + " \"" + text + "\"");
			return Clicked(position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + Absolute(position) + " " + (image == null ? "(none)" : image.name));
		}

		/// <summary>This frame's typed text is appended (a backspace removes a character) and the result cut to maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			foreach (char c in Input.now.typed)
			{
				if (c == '\b') text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				else text += c;
			}
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			drawn.Add("field " + Absolute(position) + " \"" + text + "\"");
			return text;
		}

		/// <summary>A click in the slider sets the value for that height, topValue at the top.</summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			if (Clicked(position))
			{
				value = Mathf.Lerp(topValue, bottomValue, (Input.now.click.Value.y - Absolute(position).y) / position.height);
			}
			drawn.Add("slider " + Absolute(position) + " " + value.ToString("0.00"));
			return value;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;

		public Vector3 direction
		{
			get { return dir; }
			set { dir = value.normalized; }
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 normal;
	}

	/// <summary>Queries on the ground plane: colliders are circles in x, z.</summary>
	public static class Physics
	{
		/// <summary>Kept as set; bodies stay on the ground plane here.</summary>
		public static Vector3 gravity;

		/// <summary>The nearest solid (non-trigger) collider that the ray enters within distance; one that holds the origin is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = new Vector3(ray.direction.x, 0, ray.direction.z).normalized;
			if (d.magnitude == 0) return false;
			float best = distance;
			bool found = false;
			foreach (Collider c in Engine.LiveColliders())
			{
				if (c.isTrigger) continue;
				Vector3 m = new Vector3(ray.origin.x - c.transform.position.x, 0, ray.origin.z - c.transform.position.z);
				float b = m.x * d.x + m.z * d.z;
				float e = m.x * m.x + m.z * m.z - c.radius * c.radius;
				if (e <= 0 || b > 0) continue;
				float disc = b * b - e;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t > best) continue;
				best = t;
				found = true;
				hit.transform = c.transform;
				hit.normal = (m + d * t).normalized;
			}
			return found;
		}

		public static void IgnoreCollision(Collider a, Collider b)
		{
			a.ignored.Add(b);
			b.ignored.Add(a);
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Application
	{
		/// <summary>The level is loaded at the end of this frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	/// <summary>Saved in a file: the PLAYERPREFS_PATH setting, or PlayerPrefs.json in the working folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedPath;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json"; } }

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedPath != path)
			{
				loadedPath = path;
				values = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
					: new Dictionary<string, string>();
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static string GetString(string key)
		{
			return Values().TryGetValue(key, out string v) ? v : "";
		}

		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// <summary>
	/// An HTTP GET through HttpClient, which honours the http_proxy setting. The request runs in
	/// the background; reading isDone, error or data waits for it (at most the timeout), so a
	/// request is always finished by the frame after it was made.
	/// </summary>
	public class WWW
	{
		static readonly TimeSpan timeout = TimeSpan.FromSeconds(5);
		readonly Task<string> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		static async Task<string> Get(string url)
		{
			using (HttpClient client = new HttpClient { Timeout = timeout })
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					response.EnsureSuccessStatusCode();
					return await response.Content.ReadAsStringAsync();
				}
			}
		}

		public bool isDone
		{
			get
			{
				try { request.Wait(timeout + timeout); } catch (AggregateException) { }
				return request.IsCompleted;
			}
		}

		public string error
		{
			get
			{
				if (!isDone) return null;
				return request.IsFaulted ? request.Exception.InnerException.Message : (request.IsCanceled ? "timed out" : null);
			}
		}

		public string data { get { return isDone && request.IsCompletedSuccessfully ? request.Result : ""; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
	}
}
