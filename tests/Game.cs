/*
 * Sets the save file path, launches the Host and gives tests typed access to the game: Run passes
 * text commands to the host, Wait and WaitFor step frames, Show returns the screen as text, and
 * Obj, Get and Count look objects up by name. The engine's objects, input and sounds are static,
 * so parallel test runs are turned off for the whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example does, with a save file of the tests' own.
public class Game
{
	public static readonly string SaveFile = Path.Combine(Path.GetTempPath(), "medal-pusher-tests.prefs");
	public readonly StringWriter Out = new StringWriter();
	readonly Host host;

	public Game(bool freshSave = true)
	{
		// Set before the host launches; PlayerPrefs reads PLAYERPREFS_FILE each time it needs the
		// path.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", SaveFile);
		if (freshSave) File.Delete(SaveFile);
		host = new Host(Out);
		host.Launch();
	}

	public GameManager Gm { get { return GameObject.FindWithTag("GameManager").GetComponent<GameManager>(); } }
	/// <summary>
	/// Both are looked up by tag on every call, so Pm throws a NullReferenceException once the
	/// PlayManager is gone, which is why tests then call FindWithTag directly.
	/// </summary>
	public PlayManager Pm { get { return GameObject.FindWithTag("PlayManager").GetComponent<PlayManager>(); } }

	public void Run(params string[] commands) { foreach (string c in commands) host.Run(c); }
	public void Wait(float seconds) { host.Wait(seconds); }

	public Game Dive()
	{
		Run("click Start", "wait 0.1");
		return this;
	}

	// Runs frames until the condition holds, for at most that long.
	public bool WaitFor(Func<bool> condition, float seconds)
	{
		// The condition is checked before every frame, and at most seconds / Engine.Step frames
		// run; the final check means a condition met on the last frame still counts.
		for (int i = 0; i < seconds / Engine.Step && !condition(); i++) Engine.Frame();
		return condition();
	}

	public string Show()
	{
		// A frame runs first so that the output reflects the commands given just before, and Out
		// is cleared so the returned text holds only this show.
		Engine.Frame();
		Out.GetStringBuilder().Clear();
		Run("show");
		return Out.ToString();
	}

	public static GameObject Obj(string name) { return Engine.Objects.Find(o => o.name == name); }
	public static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }
	/// <summary>
	/// Names must match exactly, so clones are counted under their "(Clone)" suffix.
	/// </summary>
	public static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
}
