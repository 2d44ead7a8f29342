using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the game: registers the scenes and runs typed commands from standard input or a file.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Console.WriteLine("Commands: wait SECONDS, click CAPTION, type TEXT, key NAME, press NAME, release NAME, axis NAME VALUE, screen");
		using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
		{
			Engine.Run(input);
		}
	}
}
