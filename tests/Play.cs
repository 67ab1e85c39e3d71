/*
 * Gives the tests a player's controls over the static engine. Each test object resets it and
 * records scene loads. The helpers press keys, click, enter triggers, step time and capture
 * console output, finding objects by name among the active ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes on the stand-in as a player would.</summary>
public abstract class Play
{
	protected readonly List<string> loaded = new List<string>();

	protected Play()
	{
		Engine.Reset();
		// Scenes loaded by game code go through sceneBuilder and are recorded in loaded; Start
		// calls Scenes.Build itself, so the first scene is never listed.
		Engine.sceneBuilder = name =>
		{
			loaded.Add(name);
			Scenes.Build(name);
		};
	}

	protected static string Start(string scene)
	{
		return Printed(() =>
		{
			Scenes.Build(scene);
			Engine.Frame();
		});
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static GameObject Player
	{
		get { return Find("(GJ)Player(Clone)"); }
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static GlobalScript Global
	{
		get { return Get<GlobalScript>("GlobalObject"); }
	}

	protected static string Enter(string name)
	{
		return Printed(() =>
		{
			Engine.Trigger(Player, Find(name));
			Engine.Frame();
		});
	}

	protected static string Run(float seconds)
	{
		return Printed(() => Engine.Run(seconds));
	}

	protected static void Hold(KeyCode key, float seconds)
	{
		Input.Hold(key);
		Engine.Run(seconds);
		Input.Release(key);
	}

	protected static void Press(KeyCode key)
	{
		Hold(key, Time.deltaTime);
	}

	protected static void Click(float x, float y)
	{
		Input.Click(x, y);
		Engine.Frame();
	}

	protected static string[] Drawn
	{
		get { return Engine.drawn.Select(d => d.text).ToArray(); }
	}

	// How many active objects have the name.
	protected static int Count(string name)
	{
		var found = new List<GameObject>();
		// Find returns only the first active match, so each found object is renamed to an empty
		// name to expose the next, and all names are restored afterwards; e.g. three spiders give
		// 3 and keep their names.
		for (GameObject each; (each = Find(name)) != null; each.name = "")
			found.Add(each);
		found.ForEach(each => each.name = name);
		return found.Count;
	}

	protected static string Printed(Action play)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			play();
		}
		finally
		{
			// The console is restored even if play throws.
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.05f)
	{
		Assert.True(Vector3.Distance(expected, actual) <= within, "expected " + expected + ", was " + actual);
	}
}
