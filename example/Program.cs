/*
 * Runs the game from a text console. Main registers the levels, loads the start level picked by
 * the first argument, then echoes each input line and hands it to Run. Run turns a command into
 * Engine calls and, unless the command throws, ends with Engine.EndOfFrame, so objects marked for
 * destruction go and a requested level loads. An exception from a command is printed, and reading
 * goes on with the next line.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Unity's part: starts on the loading screen (with "night", the night one; with "adcolony",
/// AdColony's sample scene), then takes one host event a line from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Level.Register();
		string start = args.Length > 0 ? args[0] : string.Empty;
		// Any other first argument, or none, starts at level 0.
		Engine.LoadLevel(start == "night" ? 3 : start == "adcolony" ? 2 : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// Empty entries are dropped, so blank lines are skipped. A command short of words
			// throws IndexOutOfRangeException, which is printed.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void Run(string[] words)
	{
		switch (words[0])
		{
		case "step":
			// Engine.Step rounds S to whole 0.02 second frames, so step 1 runs 50 frames.
			Engine.Step(Number(words[1]));
			PrintScreen();
			break;
		case "click":
			Engine.Click(Number(words[1]), Number(words[2]));
			PrintScreen();
			break;
		case "enter":
		case "exit":
			// An unknown name throws from Find before any message is sent.
			GameObject a = Find(words[1]), b = Find(words[2]);
			if (Solid(a) && Solid(b))
			{
				string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				a.SendMessage(message, b.GetComponent<Collider>());
				b.SendMessage(message, a.GetComponent<Collider>());
			}
			break;
		case "hit":
			if (Solid(Find(words[1])))
				Find(words[1]).SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, Number(words[2])) });
			break;
		case "video":
			// Readies a video worth N in every configured zone, with N cut to an int.
			AdColony.VideoReady((int)Number(words[1]));
			break;
		case "show":
			Show(Find(words[1]).transform, string.Empty);
			break;
		default:
			Console.WriteLine("unknown: " + words[0] + " (step S, click X Y, enter A B, exit A B, hit A V, video N, show A)");
			break;
		}
		Engine.EndOfFrame();
	}

	// Only an enabled collider touches: each of the two objects gets the message with the other's.
	static bool Solid(GameObject go)
	{
		var collider = go.GetComponent<Collider>();
		if (collider == null || !collider.enabled)
			Console.WriteLine(go.name + " has no enabled collider: no contact");
		return collider != null && collider.enabled;
	}

	static GameObject Find(string name)
	{
		GameObject found = Engine.Named(name);
		if (found == null)
			throw new ArgumentException("no object named " + name);
		return found;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void PrintScreen()
	{
		foreach (string drawn in Engine.screen)
			Console.WriteLine("  " + drawn);
	}

	static void Show(Transform t, string indent)
	{
		string parts = string.Empty;
		foreach (Component c in t.GetComponents<Component>())
		{
			var filter = c as MeshFilter;
			var renderer = c as Renderer;
			parts += " " + c.GetType().Name + (filter != null && filter.sharedMesh != null ? "(" + filter.sharedMesh.vertices.Length + " vertices)" : string.Empty)
				+ (renderer != null && renderer.sharedMaterial != null ? "(" + renderer.sharedMaterial.name + " " + renderer.sharedMaterial.color + ")" : string.Empty);
		}
		Console.WriteLine(indent + t.gameObject.name + (t.gameObject.active ? " active" : " inactive") + " at " + t.position + " rotation " + t.rotation.eulerAngles + parts);
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}
}
