using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics and the engine stand-in is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the start does: a fresh PlayerPrefs file holding the given save,
/// the start's Boot, then the start's commands. What the game prints is kept in output.
/// </summary>
public abstract class Play : IDisposable {
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected Play() { Console.SetOut(output); }

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected void Boot(params string[] save) {
		File.WriteAllLines(prefs, save);
		Host.Reset(prefs, 1);
		typeof(GameVar).TypeInitializer.Invoke(null, null);
		Scenes.Boot();
	}

	/// <summary>The save of a player past the story intro.</summary>
	protected void BootPlayed(params string[] save) { Boot(save.Append("first_game=1").ToArray()); }

	protected void Do(params string[] commands) {
		foreach (string c in commands) Commands.Run(c);
	}

	protected static GameObject Obj(string path) { return Host.Live().Find(o => Host.PathOf(o) == path); }
	protected static bool Shown(string path) { return Obj(path) != null && Obj(path).activeInHierarchy; }
	protected static T Part<T>(string path) { return Obj(path).GetComponent<T>(); }

	protected static string Text(string path) {
		GameObject o = Obj(path);
		return o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text ?? o.GetComponent<tk2dTextMesh>()?.text;
	}

	protected Dictionary<string, string> Saved() {
		return File.ReadAllLines(prefs).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
	}
}
