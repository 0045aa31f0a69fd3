// The start: `dotnet run --project example`, then one command a line on standard input (see the README).
// After each command it prints what the game drew and where the UFOs and aliens are.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Console.Write(Host.State());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				if (!Host.Run(line)) return;
				Console.Write(Host.State());
			}
			catch (FormatException)
			{
				Console.WriteLine("commands: " + Host.commands);
			}
		}
		Application.Quit();
	}
}
