using System;

/// <summary>Starts in MainMenu, as the game does, then runs one command a line from standard input.</summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) Host.Execute(line);
	}
}
