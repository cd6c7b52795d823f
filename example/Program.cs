using System;
using UnityEngine;

/// <summary>
/// Starts the game: one command a line on standard input, the screen after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Array.IndexOf(args, "--debug") >= 0);
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string said = host.Run(line);
			if (said == null) break;
			if (said.Length > 0) Console.WriteLine(said);
			Console.Write(host.Screen());
		}
	}
}
