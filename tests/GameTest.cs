/*
 * Base for the game tests: Start builds a new ExampleGame for a level and dog and feeds it
 * commands, and Run sends more commands to that same game, so a test may call Start again to begin
 * afresh. The static helpers count live objects by name, analytics events by prefix and what an
 * action writes to the console; parallel test runs are turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using GameAnalyticsSDK.Setup;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example joins it: one command a line, answering the last status line.
/// </summary>
public abstract class GameTest
{
	protected ExampleGame _game;

	protected string Start(string level = ExampleGame.FirstLevel, string dog = ExampleGame.FirstDog, params string[] commands)
	{
		_game = new ExampleGame(level, dog);
		return Run(commands);
	}

	/// <summary>
	/// Only the status of the last command is returned; with no commands the result is null.
	/// </summary>
	protected string Run(params string[] commands)
	{
		string status = null;
		foreach (var command in commands)
		{
			status = _game.Run(command);
		}
		return status;
	}

	protected GameManager Manager
	{
		get { return _game.GameManager; }
	}

	protected static int Count(string objectName)
	{
		return Object.FindObjectsOfType<Transform>().Count(t => t.name == objectName);
	}

	protected static int Events(string start)
	{
		return AnalyticsService.events.Count(e => e.StartsWith(start));
	}

	/// <summary>
	/// Console.Out is put back in the finally block, so a throwing action still leaves later output
	/// on the real console.
	/// </summary>
	protected static string Logged(Action action)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
