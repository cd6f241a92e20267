// Stand-in for the Unity engine: vectors, maths, random numbers, time and the log.
namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator -(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
}

/// <summary>
/// This has no fields here; Unity's holds x, y, z and w.
/// </summary>
public struct Quaternion
{
}

public static class Mathf
{
	public static int RoundToInt(float f)
	{
		return (int)System.Math.Round(f);
	}

	public static float Atan2(float y, float x)
	{
		return (float)System.Math.Atan2(y, x);
	}
}

public static class Random
{
	private static System.Random random = new System.Random();

	public static float Range(float min, float max)
	{
		return min + (float)random.NextDouble() * (max - min);
	}
}

public static class Time
{
	public static float deltaTime { get; internal set; }
}

public static class Debug
{
	public static void Log(object message)
	{
		System.Console.WriteLine(message);
	}
}
