// The host here: makes the scene of the level named on the command line and runs the commands of standard input.
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scene scene = new Scene(System.IO.File.ReadAllBytes(args[0]));
		string line;
		while((line = System.Console.ReadLine()) != null)
		{
			try
			{
				scene.Run(line);
			}
			catch(System.Exception e)
			{
				Debug.Log("cannot do '" + line + "': " + e.Message);
			}
		}
	}
}
