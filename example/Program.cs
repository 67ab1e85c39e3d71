/*
 * Plays the game from a text script. Main fixes the number culture, hands Scenes.Build to Engine
 * so a level load can rebuild, builds the first scene, then echoes each input line and passes its
 * words to Command. Command checks the verb and word count, then either drives Input and the frame
 * loop or looks objects up through Found, which prints a notice instead of acting when no object
 * has the name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the scene named on the command line and plays it from standard input, one command a
/// line (README lists them), printing what the game prints, draws and plays.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// With the invariant culture, "0.5" parses and prints with a point on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Set before any frame runs, because a level load at the end of a frame calls this
		// delegate.
		Engine.sceneBuilder = Scenes.Build;
		Scenes.Build(args.Length > 0 ? args[0] : "MenuHud");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// A blank line gives no words, so the verb is empty and the line is reported as
			// unreadable.
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	static void Command(string[] words)
	{
		string verb = words.Length > 0 ? words[0] : "";
		float x, y;
		KeyCode key;
		// wait runs seconds / 0.02 frames, rounded, so "wait 1" is 50 frames; Enum.TryParse also
		// accepts numbers, so IsDefined turns away values outside KeyCode.
		if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], out x))
			Engine.Run(x);
		else if (verb == "hold" && words.Length == 2 && Enum.TryParse(words[1], true, out key) && Enum.IsDefined(key))
			Input.Hold(key);
		else if (verb == "release" && words.Length == 2 && Enum.TryParse(words[1], true, out key) && Enum.IsDefined(key))
			Input.Release(key);
		else if (verb == "click" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
		{
			Input.Click(x, y);
			// Input.Click only counts on the next frame, so one frame runs at once for GUI.Button
			// to see the click.
			Engine.Frame();
		}
		else if (verb == "enter" && words.Length == 2)
			Found(words[1], target => Found("(GJ)Player(Clone)", player => Engine.Trigger(player, target)));
		else if (verb == "hit" && words.Length == 3)
			Found(words[1], a => Found(words[2], b => Engine.Collide(a, b)));
		else if (verb == "show" && words.Length == 2)
			Found(words[1], Show);
		else if (verb == "screen" && words.Length == 1)
			foreach (Drawn item in Engine.drawn)
				Console.WriteLine(item);
		else
			Console.WriteLine("cannot read: " + string.Join(" ", words));
	}

	static void Found(string name, Action<GameObject> then)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("no active object named " + name);
		else
			then(found);
	}

	// Position, facing, children on or off, and the scripts' public numbers, flags and strings.
	static void Show(GameObject shown)
	{
		Console.WriteLine("{0} at {1} facing {2}", shown.name, shown.transform.position, shown.transform.forward);
		foreach (Transform child in shown.transform)
			Console.WriteLine("  {0} {1}", child.name, child.gameObject.active ? "on" : "off");
		// Types come from the assembly that holds Move; DeclaredOnly leaves out fields a script
		// inherits.
		foreach (Type type in typeof(Move).Assembly.GetTypes().Where(t => shown.GetComponent(t) != null))
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
				Console.WriteLine("  {0}.{1} = {2}", type.Name, field.Name, field.GetValue(shown.GetComponent(type)));
	}
}
