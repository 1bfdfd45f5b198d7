// The start: does the engine's part for the main menu scene. Builds the scene from the game's
// classes, runs its frames and takes typed commands (see README.md).
using System;

public static class Program
{
	public static void Main()
	{
		Commands.StartMenu();
		Console.WriteLine("Main menu started. Commands: call, click, drop, wait, show, reload, quit.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			if (line.Trim().Length > 0)
				Console.WriteLine(Commands.Run(line));
		}
	}
}
