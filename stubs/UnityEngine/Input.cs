// Stand-in for the Unity engine: the mouse of a top-down view, one unit a map cell, moved and pressed by the host.
namespace UnityEngine;

public static class Input
{
	private static bool[] held = new bool[2], last = new bool[2];

	public static Vector3 mousePosition { get; private set; }

	public static bool GetMouseButtonDown(int button)
	{
		return held[button] && !last[button];
	}

	public static bool GetMouseButtonUp(int button)
	{
		return !held[button] && last[button];
	}

	public static void MoveMouse(float x, float y)
	{
		mousePosition = new Vector3(x, y, 0);
	}

	// 0 the left button, 1 the right one
	public static void SetButton(int button, bool down)
	{
		held[button] = down;
	}

	internal static void EndFrame()
	{
		held.CopyTo(last, 0);
	}

	internal static void Clear()
	{
		held = new bool[2];
		last = new bool[2];
	}
}
