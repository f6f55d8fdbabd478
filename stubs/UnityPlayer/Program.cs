// Stands in for the Unity player: commands come from standard input, or from the file named as the argument.
using System;
using System.IO;

namespace UnityPlayer
{
	static class Program
	{
		static void Main (string[] args)
		{
			TextReader input = args.Length > 0 ? File.OpenText (args[0]) : Console.In;
			Runner runner = new Runner ();
			for (string line = input.ReadLine (); line != null; line = input.ReadLine ())
				runner.Run (line);
		}
	}
}
