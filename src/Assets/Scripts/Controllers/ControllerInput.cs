/*
 * Samples the mouse once per Update into static fields, with screen x and y becoming map x and z.
 * The static getters hand these values, the map cell under the mouse and this frame's button edges
 * to the other scripts.
 */
using UnityEngine;

public class ControllerInput : MonoBehaviour 
{
	// Читает мышь раз за кадр, раньше остальных скриптов
	private static Vector3 vector3;
	private static bool push, pushEnd, pushRightButton;

	void Update()
	{
		vector3 = new Vector3(Input.mousePosition.x, 0, Input.mousePosition.y);
		// This is true only in the frame the button goes down, so each press is seen in one
		// Update.
		push = Input.GetMouseButtonDown(0);
		pushEnd = Input.GetMouseButtonUp(0);
		pushRightButton = Input.GetMouseButtonDown(1);
	}

	public static Vector3 GetVector3 { get { return vector3; } }
	public static Vector3 GetVector3OnMap { get { return vector3; } }
	public static Vector3 GetRoundVector { get { return VectorMap.Convert(vector3).GetVector3; } }
	public static bool PickOnMap { get { return Map.InRank(VectorMap.Convert(vector3)); } }
	public static bool Push { get { return push; } }
	public static bool PushEnd { get { return pushEnd; } }
	public static bool PushRightButton { get { return pushRightButton; } }

	// нажатие использовано - дальше в кадре его нет
	public static void Clear()
	{
		push = false;
		pushEnd = false;
	}
}
