using UnityEngine;

public static class PanelBuildCancel
{
	// Панель режима стройки или сноса

	public static void ActivateBuildBuilding(BuilderStructure builder)
	{
		Debug.Log("PanelBuildCancel: build " + BuilderStructure.GetBaseStructure().name);
	}

	public static void ActivateRemove(BuilderRoad builder)
	{
		Debug.Log("PanelBuildCancel: remove");
	}

	// закрытие заканчивает и режим сноса
	public static void Close()
	{
		Debug.Log("PanelBuildCancel: close");
		StructuresDestroyer.Activate = false;
	}
}
