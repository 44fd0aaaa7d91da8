// Stand-in for the Unity engine: time, levels, input, saved preferences and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Time and input are set by the host, and loading a level only records its name.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		// Loaded at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the host.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard error, unlike Unity, which logs to its own console.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	// Kept in a plain text file, one "key=value" a line; the path comes from PLAYERPREFS_FILE.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;
		static bool dirty;

		internal static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
				{
					data = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (string line in File.ReadAllLines(Path))
						{
							int eq = line.IndexOf('=');
							if (eq > 0) data[line.Substring(0, eq)] = line.Substring(eq + 1);
						}
				}
				return data;
			}
		}

		/// <summary>
		/// A value that isn't integer text throws here, while Unity gives 0 for a key saved as
		/// another type.
		/// </summary>
		public static int GetInt(string key) { return Data.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return Data.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			Data[key] = value;
			dirty = true;
		}

		internal static void Save()
		{
			if (!dirty) return;
			List<string> lines = new List<string>();
			foreach (var kv in data) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(Path, lines);
			dirty = false;
		}

		internal static void Reload()
		{
			data = null;
			dirty = false;
		}
	}
}
