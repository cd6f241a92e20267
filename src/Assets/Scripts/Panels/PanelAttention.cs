/*
 * Shows a warning by writing its Attention name to the log.
 */
using UnityEngine;

public static class PanelAttention
{
	public enum Attention { NoRemoveCentralRoad, PlaceForStone, PlaceForIron, PlaceForForest, PlaceForRiver, PlaceForFarm, CentralRoad, MaximumBuilding, NoGoods }

	public static void LoadPanel(Attention attention)
	{
		Debug.Log("PanelAttention: " + attention);
	}
}
