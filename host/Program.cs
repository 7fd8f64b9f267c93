// The start: does Unity's part for the scripts in src/ -- builds the scenes in code, steps frames and
// passes on the player's presses, one command a line (see README.md).
using System;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Shell.Start();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string output = Shell.Run(line);
			if(output.Length > 0)
				Console.WriteLine(output);
			if(Shell.Ended)
				break;
		}
	}
}
