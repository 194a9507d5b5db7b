using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part for the game's scripts. It builds the scenes (Scenes.cs), reads
/// one command a line from standard input, runs frames, and prints what changed on the screen.
/// </summary>
public static class Program {
	public static int Main() {
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Boot();
		View view = new View();
		view.Print();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			Commands.Run(line);
			view.Print();
		}
		if (!Host.quit) Application.Quit();
		return 0;
	}
}

/// <summary>The commands of the start, one a line; each is delivered in one frame, and the next frame follows.</summary>
public static class Commands {
	public static void Run(string line) {
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (w.Length == 0) return;
		if (w[0] == "quit") {
			Application.Quit();
			return;
		}
		if (w[0] == "wait") {
			if (w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run(seconds);
			else Console.WriteLine("wait takes a number of seconds");
			return;
		}
		if (w[0] == "tap") Host.Touch(new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f));
		else if (w[0] == "back") Host.Press(KeyCode.Escape);
		else if (!Press(w)) return;
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// A button press: METHOD called on the behaviour that has it, of the active object named
	/// OBJECT (or of the active behaviour of that type), with ARG converted to its parameter.
	/// </summary>
	static bool Press(string[] w) {
		if (w.Length < 2) {
			Console.WriteLine("unknown command: " + w[0]);
			return false;
		}
		List<MonoBehaviour> targets = Host.Live().Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<MonoBehaviour>())
			.Where(b => b.gameObject.name == w[0] || b.GetType().Name == w[0]).ToList();
		if (targets.Count == 0) {
			Console.WriteLine("no active object " + w[0]);
			return false;
		}
		foreach (MonoBehaviour b in targets) {
			MethodInfo m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == w[1] && x.GetParameters().Length == (w.Length > 2 ? 1 : 0));
			if (m == null) continue;
			try {
				object[] args = w.Length > 2 ? new[] { Convert.ChangeType(string.Join(" ", w.Skip(2)), m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) } : new object[0];
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Host.Report(e.InnerException);
			} catch (FormatException e) {
				Console.WriteLine(w[1] + ": " + e.Message);
				return false;
			}
			return true;
		}
		Console.WriteLine(w[0] + " has no method " + w[1]);
		return false;
	}
}

/// <summary>Prints what changed on the screen since the last print: objects shown and hidden, and texts.</summary>
public class View {
	Dictionary<GameObject, string> paths = new Dictionary<GameObject, string>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<GameObject, string> texts = new Dictionary<GameObject, string>(ReferenceEqualityComparer.Instance);

	public void Print() {
		List<GameObject> now = Host.Live().Where(o => o.activeInHierarchy && !Silent(o)).ToList();
		Dictionary<GameObject, string> shown = now.ToDictionary<GameObject, GameObject, string>(o => o, Host.PathOf, ReferenceEqualityComparer.Instance);
		foreach (KeyValuePair<GameObject, string> p in paths) {
			if (!shown.ContainsKey(p.Key)) Console.WriteLine("hidden " + p.Value);
		}
		foreach (GameObject o in now) {
			bool appeared = !paths.ContainsKey(o);
			if (appeared) Console.WriteLine("shown " + shown[o]);
			string text = TextOf(o), before;
			if (text != null && (appeared || !texts.TryGetValue(o, out before) || before != text)) {
				Console.WriteLine(shown[o] + ": " + text.Replace("\n", "\\n"));
			}
			texts[o] = text;
		}
		paths = shown;
	}

	/// <summary>Sounds are heard, not seen.</summary>
	static bool Silent(GameObject o) { return o.GetComponent<AudioSource>() != null || o.GetComponent<SoundManager>() != null; }

	static string TextOf(GameObject o) {
		Text t = o.GetComponent<Text>();
		TextMesh m = o.GetComponent<TextMesh>();
		tk2dTextMesh k = o.GetComponent<tk2dTextMesh>();
		return t != null ? t.text : m != null ? m.text : k != null ? k.text : null;
	}
}
