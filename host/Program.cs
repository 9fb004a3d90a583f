// The example that does the engine's part: it registers the game's four scenes (built in code in
// Scenes.cs), starts on MAINMENU and runs one frame of 1/60 s after each typed command.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Program
{
	static TextWriter output;

	public static void Main()
	{
		Start(Console.Out);
		// Stops at end of input or at a line that is "quit" after trimming.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			Command(line);
	}

	public static void Start(TextWriter writer)
	{
		output = writer;
		Engine.Start(writer, ("MAINMENU", MainMenu), ("MainScene", MainScene), ("GamePlay", GamePlay), ("TutorialScene", TutorialScene));
		// The starting scene gets one frame before the first command.
		Frames(1);
	}

	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Most commands then run this many frames. show and objects run one frame and return
		// early; unknown words run none.
		int frames = 1;
		try
		{
			switch (words.FirstOrDefault())
			{
				case "send":
					var target = Active(words[1]);
					// Words after the method are joined with single spaces into one argument; with
					// none, null is sent.
					target.SendMessage(words[2], words.Length > 3 ? Argument(target, words[2], string.Join(" ", words.Skip(3))) : null);
					break;
				case "click":
					var button = Active(words[1]).GetComponent<Button>();
					// A locked button prints a note instead, and the frame still runs.
					if (button.interactable) button.onClick.Invoke();
					else Print(words[1] + " is not interactable");
					break;
				case "slide":
					Active(words[1]).GetComponent<Slider>().value = Number(words[2]);
					break;
				case "move":
					Active(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					break;
				case "key":
					// Only names in KeyCode, which lists four keys, parse. The key stays held for
					// as many frames as the command runs and is down only on the first.
					var key = Enum.Parse<KeyCode>(words[1]);
					frames = words.Length > 2 ? int.Parse(words[2]) : 1;
					Input.held[key] = frames;
					Input.down.Add(key);
					break;
				case "frames":
					frames = int.Parse(words[1]);
					break;
				case "show":
					Frames(1);
					Show(Any(words[1]));
					return;
				case "objects":
					Frames(1);
					Print(string.Join(" ", Engine.Active().Select(o => o.name)));
					return;
				default:
					Print("commands: send <object> <method> [arg], click <object>, slide <object> <value>, move <object> <x> <y> <z>, key <KeyCode> [frames], frames <n>, show <object>, objects, quit");
					return;
			}
		}
		catch (Exception e)
		{
			// After an error the frames still run, with frames as it was before the throw.
			Print("error: " + e.Message);
		}
		Frames(frames);
	}

	static void Frames(int count)
	{
		// A fixed step of 1/60 s, whatever the real time.
		for (int i = 0; i < count; i++) Engine.Frame(1f / 60f);
		Engine.Flush();
	}

	static void Print(string line)
	{
		// Engine.Flush goes first, so anything it writes comes before this line.
		Engine.Flush();
		output.WriteLine(line);
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same on every locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	/// <summary>
	/// Falls back to all objects, inactive ones included, when no active object has the name.
	/// </summary>
	static GameObject Any(string name) =>
		GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

	/// <summary>The word as the receiving method takes it: a number, a word, an object or its Collider.</summary>
	static object Argument(GameObject target, string method, string word)
	{
		// The first component with a one-parameter instance method of that name, of any access,
		// decides the type. None leaves the word a string; an overloaded name makes GetMethod
		// throw.
		var type = target.components.Select(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.FirstOrDefault(m => m != null && m.GetParameters().Length == 1)?.GetParameters()[0].ParameterType;
		if (type == typeof(GameObject)) return Any(word);
		if (type == typeof(Collider)) return Any(word).GetComponent<Collider>();
		return Convert.ChangeType(word, type ?? typeof(string), CultureInfo.InvariantCulture);
	}

	static void Show(GameObject o)
	{
		Print(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " rotation " + o.transform.rotation.eulerAngles);
		// Skip(1) drops the Transform, which is always component 0.
		foreach (var c in o.components.Skip(1))
		{
			var line = "  " + c.GetType().Name + (c is Animator a ? " state=" + a.state : "");
			foreach (var m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Only members declared below Component are listed. Of those, only Unity objects,
				// floats, bools, ints, strings and Vector3 values print.
				if (!m.DeclaringType.IsSubclassOf(typeof(Component)) || m.DeclaringType == typeof(Component)) continue;
				var value = m is FieldInfo f ? f.GetValue(c) : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.GetValue(c) : null;
				if (value is UnityEngine.Object u) line += " " + m.Name + "=" + (u ? u.name : "null");
				else if (value is float x) line += " " + m.Name + "=" + x.ToString("0.###", CultureInfo.InvariantCulture);
				else if (value is bool || value is int || value is string || value is Vector3) line += " " + m.Name + "=" + value;
			}
			Print(line);
		}
	}
}
