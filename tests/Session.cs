using System;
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

	protected static bool On(string name) => Do("show " + name).StartsWith(name + " active");

	/// <summary>A shown component's value, e.g. Value("phealth", "fillAmount").</summary>
	protected static string Value(string name, string member) =>
		Do("show " + name).Split(' ', '\n').First(w => w.StartsWith(member + "=")).Substring(member.Length + 1).Trim();

	protected static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
