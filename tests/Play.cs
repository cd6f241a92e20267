/*
 * Base class for the tests, with helpers that read the game's state: gold, the structure or type
 * on a map cell, a mesh's current key, effects by name, and how often a line was printed.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test makes the example's scene and runs its commands, as the example does.
public class Play
{
	/// <summary>
	/// Built anew for each test object, so every test sees the level freshly loaded.
	/// </summary>
	protected Scene scene = new Scene(System.IO.File.ReadAllBytes("level.txt"));
	private System.IO.StringWriter output = new System.IO.StringWriter();

	public Play()
	{
		// Catches everything written to the console during the test, so that Said can count the
		// printed lines.
		System.Console.SetOut(output);
	}

	protected void Run(params string[] lines)
	{
		foreach(string line in lines) scene.Run(line);
	}

	protected void Click(int x, int z)
	{
		Run("mouse " + x + " " + z, "press", "release");
	}

	// how often the game printed this line
	protected int Said(string line)
	{
		// Counts only whole lines that match exactly, so a line that just contains the text does
		// not count.
		return System.Array.FindAll(output.ToString().Split(System.Environment.NewLine), l => l == line).Length;
	}

	protected static int Gold { get { return ControllerTrading._this.gold; } }

	protected static BaseStructure At(int x, int z)
	{
		return Map.GetBaseStructure(new VectorMap(x, z));
	}

	protected static Structures TipAt(int x, int z)
	{
		return Map.GetStructureTip(new VectorMap(x, z));
	}

	protected static int Key(MeshScrolling ms)
	{
		// Gives the position of the mesh now shown within meshes, or -1 if it is none of them.
		return System.Array.IndexOf(ms.meshes, ms.GetComponent<MeshFilter>().mesh);
	}

	protected static ParticleSystem[] Effects(string name)
	{
		return System.Array.FindAll(Object.FindObjectsOfType<ParticleSystem>(), p => p.name == name);
	}
}
