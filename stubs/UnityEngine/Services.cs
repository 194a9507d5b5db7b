// Part of the Unity engine stand-in: time, input, PlayerPrefs, Application, Resources, Random,
// Mathf, Debug, Screen, SystemInfo and Social, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>Scales the simulated time of every frame; 0 stops it.</summary>
		public static float timeScale = 1f;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Fed by Host.Touch and Host.Press, which the start and the tests call.</summary>
	public static class Input {
		public static bool multiTouchEnabled = true;
		public static int touchCount { get { return Host.touch.HasValue ? 1 : 0; } }

		public static Touch GetTouch(int index) {
			if (index != 0 || !Host.touch.HasValue) throw new ArgumentException("Index out of bounds.");
			return new Touch { phase = TouchPhase.Began, position = Host.touch.Value };
		}

		public static bool GetKey(KeyCode key) { return Host.key == key; }
		// The host holds a key down for one frame only, so that frame is also the one it goes down on.
		public static bool GetKeyDown(KeyCode key) { return Host.key == key; }
	}

	/// <summary>
	/// Kept in a plain text file, one key=value a line: the file named by the environment variable
	/// PLAYERPREFS_FILE, else playerprefs.txt in the working folder. Read at first use, written on
	/// every set.
	/// </summary>
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, string> values;

		internal static void Open(string file) {
			path = file;
			values = null;
		}

		static Dictionary<string, string> Values {
			get {
				if (values != null) return values;
				path = path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
				values = new Dictionary<string, string>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				}
				return values;
			}
		}

		static void Set(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) {
			string s;
			int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue) {
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Application {
		/// <summary>The scene switches at the end of the frame, with the builder registered for that name.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static void Quit() { Host.Quit(); }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public static class Resources {
		public static Object Load(string path) {
			Object asset;
			return Host.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public static class Random {
		/// <summary>The maximum is left out, as in Unity.</summary>
		public static int Range(int min, int max) { return min < max ? Host.random.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)Host.random.NextDouble() * (max - min); }
	}

	public static class Mathf {
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float MoveTowards(float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) {
			Host.errors.Add(message.ToString());
			Console.WriteLine("error: " + message);
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	/// <summary>Hands on to the platform that the game activates (GooglePlayGames here).</summary>
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
