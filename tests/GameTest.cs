using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a clean save, drives the example's level with its input lines and reads
/// what it prints.
/// </summary>
public abstract class GameTest
{
	protected StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Spawner2.zombie_ups = false;
		Level.Register();
	}

	protected void Start(int level = 1)
	{
		Engine.LoadLevel(level);
		Engine.Step(0.04f);
	}

	protected void Run(string line)
	{
		Program.Run(line.Split(' '));
	}

	protected static string Screen { get { return string.Join("\n", Engine.screen); } }

	protected static T Get<T>(string name) where T : Component
	{
		return Engine.Named(name).GetComponent<T>();
	}

	protected void LeaveGarage()
	{
		Run("click 1150 40");
		Run("step 0.02");
	}
}
