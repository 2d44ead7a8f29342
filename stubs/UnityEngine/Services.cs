// Stand-in for Unity 4's engine (UnityEngine): time, input, application, saved settings, random
// numbers, logging, quality and sound settings, and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)now; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480 here, whereas Unity gives the current window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>Typed input: keys last one frame, buttons stay held until released, axes keep their value.</summary>
	public static class Input
	{
		internal static HashSet<string> keysNext = new HashSet<string>(), keys = new HashSet<string>();
		internal static HashSet<string> held = new HashSet<string>(), downNext = new HashSet<string>(), down = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Press(string button, bool on)
		{
			if (on && held.Add(button)) downNext.Add(button);
			if (!on) held.Remove(button);
		}

		internal static void BeginFrame()
		{
			keys = new HashSet<string>(keysNext); keysNext.Clear();
			down = new HashSet<string>(downNext); downNext.Clear();
		}

		internal static void EndFrame() { keys.Clear(); down.Clear(); }
		internal static void Clear() { keysNext.Clear(); keys.Clear(); held.Clear(); downNext.Clear(); down.Clear(); axes.Clear(); }

		/// <summary>
		/// Typed keys last only one frame here, so GetKey answers the same as GetKeyDown, whereas
		/// in Unity GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		/// <summary>
		/// An axis that was never set gives 0 in this stub, whereas Unity throws for an axis that
		/// is not set up in the input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		/// <summary>
		/// The platform is fixed at LinuxPlayer here, whereas Unity reports the platform the game
		/// is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void Quit() { Engine.quit = true; }
		/// <summary>Writes what the text screen shows.</summary>
		public static void CaptureScreenshot(string file) { File.WriteAllLines(file, Engine.screen); }
	}

	/// <summary>Saved settings, kept as key, tab, value lines in a text file in the working folder.</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		internal static void Reload() { values = null; }

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = File.Exists(FilePath)
					? File.ReadAllLines(FilePath).Where(l => l.Contains('\t')).ToDictionary(l => l.Split('\t')[0], l => l.Split('\t')[1])
					: new Dictionary<string, string>();
			return values;
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : string.Empty; }
		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
		public static void LogWarning(object message) { Engine.Out.WriteLine("warning: " + message); }
		public static void LogError(object message) { Engine.Error("error: " + message); }
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static string[] names { get { return new[] { "Low", "Normal", "High", "Ultra" }; } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Clamp(index, 0, 3); }
		internal static void Reset() { level = 2; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>No sound device here: clips are silent.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	/// <summary>A form POST started when it is made; HTTP_PROXY, where set, carries it.</summary>
	public sealed class WWW
	{
		readonly Task<string> request;
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public WWW(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			request = Post(client, url, form);
		}

		async Task<string> Post(HttpClient client, string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; text = string.Empty; }
			finally { client.Dispose(); }
			return text;
		}

		/// <summary>Lets the frame wait for the reply, at most ten seconds.</summary>
		internal bool Finish() { request.Wait(TimeSpan.FromSeconds(10)); return isDone; }
	}
}
