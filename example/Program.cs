using System;

/// <summary>
/// The start: arguments are the level id to start and the dog to equip; then one command a line
/// from standard input until it ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var game = new ExampleGame(args.Length > 0 ? args[0] : ExampleGame.FirstLevel, args.Length > 1 ? args[1] : ExampleGame.FirstDog);
		string line;
		while (!game.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine(game.Run(line));
			}
		}
	}
}
