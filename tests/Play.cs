using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
	// GameVar's statics and TouchManager's once-a-launch flag as the process began, for each launch to start from.
	static readonly Dictionary<FieldInfo, object> fresh = typeof(GameVar).GetFields(BindingFlags.Static | BindingFlags.Public)
		.Concat(typeof(TouchManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => !f.IsLiteral)).ToDictionary(f => f, f => f.GetValue(null));

	protected Play() { Console.SetOut(output); }

	public void Dispose() {
		Console.SetOut(console);
		AndroidManager.Instance.NetWorkAutoTime = true;
		File.Delete(prefs);
	}

	protected void Boot(params string[] save) {
		File.WriteAllLines(prefs, save);
		Relaunch();
	}

	/// <summary>A new run of the start from the save as the last run left it.</summary>
	protected void Relaunch() {
		Host.Reset(prefs, 1);
		foreach (KeyValuePair<FieldInfo, object> f in fresh) f.Key.SetValue(null, f.Value);
		Scenes.Boot();
	}

	/// <summary>
	/// The save of a player past the story intro and back within the hour, on a device whose
	/// clock is set by hand: no offline reward comes.
	/// </summary>
	protected void BootPlayed(params string[] save) {
		AndroidManager.Instance.NetWorkAutoTime = false;
		Boot(save.Concat(new[] { "first_game=1", "end_time=" + Stamp(DateTime.Now) }).ToArray());
	}

	/// <summary>A time as the game writes its "end_time" stamp.</summary>
	protected static string Stamp(DateTime t) { return t.ToString("MM/dd/yyyy h:mm:ss tt"); }

	protected void Do(params string[] commands) {
		foreach (string c in commands) Commands.Run(c);
	}

	protected static GameObject Obj(string path) { return Host.Live().Find(o => Host.PathOf(o) == path); }
	protected static bool Shown(string path) {
		GameObject o = Obj(path);
		return o != null && o.activeInHierarchy;
	}
	protected static T Part<T>(string path) { return Obj(path).GetComponent<T>(); }

	/// <summary>The text of the message popup, which is then closed for the next one.</summary>
	protected string Message(string popup = "MomentMessagePopObj") {
		string text = Shown(popup) ? Text(popup + "/txt") : null;
		Obj(popup).SetActive(false);
		return text;
	}

	protected static string Text(string path) {
		GameObject o = Obj(path);
		return o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text ?? o.GetComponent<tk2dTextMesh>()?.text;
	}

	protected Dictionary<string, string> Saved() {
		return File.ReadAllLines(prefs).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
	}
}
