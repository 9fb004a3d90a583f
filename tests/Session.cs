/*
 * Runs the game host in the test process and turns its text output into values. Start clears
 * prefs, the paid flag and every writable static in the game's assembly before starting the host,
 * so no state carries over between tests. Do sends commands, and Take returns only the output
 * written since the last read. The helpers below parse the text printed by "show". Parallel runs
 * are turned off because this writer and the statics are shared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as the start does, from cleared prefs and fresh game statics.</summary>
public abstract class Session
{
	static readonly StringWriter output = new StringWriter();

	protected static string Start(int levelsCompleted = 0)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("LevelsCompleted", levelsCompleted);
		SupportService.Advertisement.AdsController.answerPaid = false;
		// Fields marked readonly and constants are left alone. Value-type fields are reset to
		// their default, such as 0 or false, and references to null.
		foreach (var field in typeof(MainManger).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!field.IsInitOnly && !field.IsLiteral)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		Program.Start(output);
		return Take();
	}

	protected static string Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
		return Take();
	}

	static string Take()
	{
		var text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>From the menu to GamePlay through the cutscene's end event.</summary>
	protected static void Play(int level, int hero = 0, int levelsCompleted = 10)
	{
		// By default 10 levels are completed, so every level is open. The hero is chosen before
		// the level, and one frame runs after the cutscene ends.
		Start(levelsCompleted);
		Do("send MainMenuHandler PlayerSelectionFunction " + hero, "send MainMenuHandler LeagueMode " + level, "send CutSceneEnd LoadSceneFunction", "frames 1");
	}

	/// <summary>
	/// The leading newline makes the name match only at the start of a line, so "Beam" does not
	/// match a line about some other object ending in "Beam".
	/// </summary>
	protected static bool On(string name) => ("\n" + Do("show " + name)).Contains("\n" + name + " active at");

	/// <summary>A shown component's value, e.g. Value("phealth", "fillAmount").</summary>
	protected static string Value(string name, string member) =>
		Do("show " + name).Split(' ', '\n').First(w => w.StartsWith(member + "=")).Substring(member.Length + 1).Trim();

	/// <summary>
	/// Parsing with the invariant culture reads "0.75" the same way whatever the machine's locale.
	/// </summary>
	protected static float Number(string name, string member) => float.Parse(Value(name, member), CultureInfo.InvariantCulture);

	/// <summary>
	/// The number of pieces minus one is the number of matches: "a x a" split on "a" gives 3
	/// pieces, so 2 matches.
	/// </summary>
	protected static int Count(string text, string line) => text.Split(line).Length - 1;

	protected static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
