/*
 * Looks up the map structure in the cell under the mouse.
 */
using UnityEngine;

public static class ControllerGameInput
{
	// строение под мышкой
	public static BaseStructure PickingOnStructure()
	{
		return Map.GetBaseStructure(VectorMap.Convert(ControllerInput.GetVector3));
	}
}
