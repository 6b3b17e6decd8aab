using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game would: every static of the game (the engine
/// stand-in, the ad and billing stand-ins, the singletons) back to its first value, and a list
/// that started empty, empty again; then the start opens Menu Home.
/// </summary>
public abstract class Fresh
{
	private static Dictionary<FieldInfo, object> s_first;

	protected Fresh()
	{
		if (s_first == null)
		{
			s_first = typeof(MenuMain).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> first in s_first)
		{
			object value = first.Value;
			first.Key.SetValue(null, value is IList && !(value is Array) ? Activator.CreateInstance(value.GetType()) : value);
		}
		Host.Start();
	}

	/// <summary>
	/// Types each command into the start; returns what the last one printed.
	/// </summary>
	protected static string Run(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
		{
			output = Host.Run(command);
		}
		return output;
	}

	protected static string Scene
	{
		get { return UnityEngine.Application.loadedLevelName; }
	}
}
