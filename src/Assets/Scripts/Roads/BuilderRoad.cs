/*
 * Drives road placement in three modes that share one singleton instance: building new road,
 * upgrading existing road and removing road. Build, UpdateRoad or DistroyRoad sets the mode flags
 * and creates a one-cell MarkForBuild. Update then waits for a press on a cell where that mark
 * reports IsBuildingHere. It swaps the mark for a MarkLine drag marker and subscribes the matching
 * handler to the marker's eventPickEnd. While the line is dragged in build or upgrade mode, the
 * cost readout follows its end point. Each handler calls Cansel and usually re-enters its own
 * mode, so the player can keep placing without reopening a panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuilderRoad : MonoBehaviour 
{
	// Управление и строительство дорог
	
	public static BuilderRoad _this;
	/// <summary>
	/// Drag marker for the current stroke. It is null until the press in Update creates it and is
	/// set back to null by Cansel, so it also shows whether a stroke is in progress.
	/// </summary>
	private MarkLine ml;
	/// <summary>
	/// End point the cost readout was last drawn for. (-1,-1) matches no cell, so it forces a
	/// redraw and is reset whenever a stroke starts or the mode is cancelled.
	/// </summary>
	private VectorMap oldVm = new VectorMap(-1,-1);
	private bool activate;

	/// <summary>
	/// One-cell hover mark used before a stroke starts. Update reads it while activate is true and
	/// ml is null, so every entry point sets it together with activate.
	/// </summary>
	private MarkForBuild markPlaceForBuild;

	/// <summary>
	/// Raised by DoRoad after each paid build.
	/// </summary>
	public event EventHandler eventStartBuild; // строим дороги первый раз, для того что бы строить дальше не активируя панельки

	public MGUINumberCollectionLine guiCost;

	public GameObject pointMarkerRemoveRoad;
	public Mesh pointDeleteMarkMesh;
	public Renderer icoGold;

	/// <summary>
	/// DoRoad checks and charges this price for each placed cell.
	/// </summary>
	public BalancePrice priceBuildRoad;

	private bool deleteMode;
	private bool modeUpdateRoad;

	/// <summary>
	/// Replacement prefabs used by DoUpdateRoad for cells whose structure has notRemove set, chosen
	/// by the new road type (Road2 or Road3).
	/// </summary>
	public GameObject prefCentralRoad2;
	public GameObject prefCentralRoad3;

	private GameObject roadPref;

	/// <summary>
	/// Taken from the prefab's BaseStructure by Build and UpdateRoad; the cost readout and
	/// DoUpdateRoad use it.
	/// </summary>
	private BalancePrice price;

	/// <summary>
	/// Structure types that limit where the mark and drag line may go in upgrade mode.
	/// </summary>
	private Structures onStructure1;
	private Structures onStructure2;
	
	void Awake()
	{
		// The static members all dereference _this, so this instance must be awake before any of
		// them is called.
		_this = this;
		useGUILayout = false;
	}
	
	void OnDestroy()
	{
		_this = null;
	}

	public static bool Activate
	{
		get
		{
			return _this.activate;
		}

	}

	public static bool ActivateModeUpdateRoad
	{
		get
		{
			return _this.modeUpdateRoad;
		}
		
	}
	
	void Update () 
	{
		if(activate)
		{
			if(ControllerInput.PushRightButton)
			{
				// A right click ends whichever mode is active, including a stroke in progress.
				Cansel();
				PanelBuildCancel.Close();
			}

		// зажим ЛКМ                
		if(ControllerInput.PickOnMap 
		&& ControllerInput.Push 
		&& ml == null
		&& markPlaceForBuild.IsBuildingHere
		)
			{
			    // The hover mark is replaced by the drag line, and oldVm is reset so the first end
			    // point redraws the cost.
			    markPlaceForBuild.Remove();
				markPlaceForBuild = null;
				oldVm = new VectorMap(-1,-1);

				if(deleteMode)
				{
					// The delete line uses the removal marker object and is restricted to the
					// Roads building class.
					ml = MarkLine.Create(VectorMap.Convert(ControllerInput.GetVector3), EarthTipFor.Structures, Structures.None, null, null, pointMarkerRemoveRoad, Structures.None, BuildingClass.Roads);
					ml.eventPickEnd += DoDistroyRoad;
				}
				else
				{
					if(!modeUpdateRoad)
					{
						ml = MarkLine.Create(VectorMap.Convert(ControllerInput.GetVector3), EarthTipFor.Structures, Structures.None);
						ml.eventPickEnd += DoRoad;
					}
					else
					{
						// Создаем маркер для улучшения дорог
						ml = MarkLine.Create(VectorMap.Convert(ControllerInput.GetVector3), EarthTipFor.Structures, onStructure1, null, null, null, onStructure2);
						// Upgrade strokes are limited to the structure types stored by UpdateRoad.
						ml.eventPickEnd += DoUpdateRoad;
					}
				}
			}
			
			// если поставлен маркер строительства -> обновление положения GUI стоимости
			if(ml != null && !deleteMode && !oldVm.IsCopy(ml.GetEndPoint()))
			{
				// The readout is recomputed only when the end point moves to a different cell.
				oldVm = ml.GetEndPoint();

				// Places the cost readout at a fixed offset from the line's end point.
				guiCost.transform.position = ml.GetEndPoint().GetVector3 + new Vector3(-4,5.5f,-4);
				// Colour 0 means the stroke is affordable and 1 means it is not. For example,
				// price.gold 5 with 8 points shows 40.
				int colour = 0;
				if(price.IsPrice(ml.GetAmountPoints()))
				{
					colour = 0;
				}
				else
				{
					colour = 1;
				}
				guiCost.SetNumber(price.gold * ml.GetAmountPoints(), colour);
				icoGold.enabled = true;
			}
		}
	}
	
	// Строится ли маркер в данную секунду - используется в PanelBuildCancel
	public bool IsMarkLine()
	{
		// PanelBuildCancel uses this to tell whether a stroke is being dragged.
		if(ml != null)
		return true;
		else
		return false;
	}
	
	// Улучшение дороги
	public static BuilderRoad UpdateRoad(GameObject pref, Structures onStructure1, Structures onStructure2)
	{
		// Upgrade mode: the mark only accepts cells of onStructure1 or onStructure2, and the
		// handler re-enters this same call after a paid upgrade.
		_this.deleteMode = false;
		_this.modeUpdateRoad = true;
		_this.activate = true;

		_this.onStructure1 = onStructure1;
		_this.onStructure2 = onStructure2;
		
		_this.markPlaceForBuild = MarkForBuild.Create(new ListPointsSize(Sizes.x1_z1), EarthTipFor.Structures, onStructure1, null, null, BuildingClass.None, onStructure2, null);
		
		// The prefab must carry a BaseStructure, because its price is read here.
		_this.price = pref.GetComponent<BaseStructure>().price;
		
		_this.roadPref = pref;

		return _this;
	}
	
	// Строительство дорог
	public static BuilderRoad Build(GameObject pref)
	{
		_this.deleteMode = false;
		_this.modeUpdateRoad = false;
		_this.activate = true;

		_this.markPlaceForBuild = MarkForBuild.Create(new ListPointsSize(Sizes.x1_z1), EarthTipFor.Structures, Structures.None);
		
		_this.price = pref.GetComponent<BaseStructure>().price;
		
		_this.roadPref = pref;

		return _this;
	}

	// улучшение дорог
	private void DoUpdateRoad(List<VectorMap> lvm)
	{
		// The whole stroke is charged by cell count at once; if it is not affordable, nothing is
		// changed.
		if(price.IsPrice(lvm.Count)) // если хватает денег
		{
			Transform road;
			BaseStructure bs;

			Structures st = roadPref.GetComponent<BaseStructure>().tipStructure;

			foreach(VectorMap vm in lvm) // удалить старые
			{
				bs = Map.GetBaseStructure(vm);
				
				// Ordinary cells are removed and then replaced with roadPref. Cells marked
				// notRemove get the central variant of the new type before the old one is removed.
				if(!bs.notRemove) // если не центральная дорога
				{
					Map.GetBaseStructure(vm).Remove();
					road = ((GameObject)Instantiate(roadPref)).transform;
					road.position = vm.GetVector3;
					road.parent = TreeStructures.Road;
				}
				else // если центральная
				{
					if(st == Structures.Road2)
					{
						road = ((GameObject)Instantiate(prefCentralRoad2)).transform;
						road.position = vm.GetVector3;

						road.parent = TreeStructures.Road;
					}

					if(st == Structures.Road3)
					{
						road = ((GameObject)Instantiate(prefCentralRoad3)).transform;
						road.position = vm.GetVector3;
						
						road.parent = TreeStructures.Road;
					}

					Map.GetBaseStructure(vm).Remove(); // удаляем старую центральную дорогу
				}
				

			}
			
			price.DecGoods(lvm.Count); // уменьшаем кол-во золота соответственно цене за дорогу
			Sound.Play(SoundBase.buildDelMini);

			// Cansel clears this stroke first, then upgrade mode is re-armed with the same prefab
			// and structure filter.
			Cansel();
			
			UpdateRoad(roadPref, onStructure1, onStructure2);
		}
		else // если не хватает денег
		{
			ControllerTrading.NoGoods();
			Cansel();
		}
	}

	// строительство дорог
	private void DoRoad(List<VectorMap> lvm)
	{
		// Affordability and charge both use the line's point count.
		if(priceBuildRoad.IsPrice(ml.GetAmountPoints())) // если хватает денег
		{
			Transform road;
			foreach(VectorMap vm in lvm) // построить дороги по маркеру
			{
				road = ((GameObject)Instantiate(roadPref)).transform;
				road.position = vm.GetVector3;
				road.parent = TreeStructures.Road;
			}
			
			priceBuildRoad.DecGoods(ml.GetAmountPoints()); // уменьшаем кол-во золота соответственно цене за дорогу
			Sound.Play(SoundBase.buildDelMini);

			// Listeners hear of every successful build, then the mode is re-armed via Build.
			if(eventStartBuild != null)
				eventStartBuild();

			Cansel();
			
			
			Build(roadPref);
		}
		else // если не хватает денег
		{
			ControllerTrading.NoGoods();
			Cansel();
		}
	}

	private void DoDistroyRoad(List<VectorMap> lvm)
	{
		// Removable cells are collected first and removed in a second pass; cells whose structure
		// has notRemove set are skipped and only flagged.
		List<VectorMap> listRemove = new List<VectorMap>();


		BaseStructure bs;
		bool noCentralRoad = false;

		foreach(VectorMap vm in lvm)
		{
			bs = Map.GetBaseStructure(vm);

			if(!bs.notRemove)
			{
				listRemove.Add(vm);
			}
			else
			{
				noCentralRoad = true;
			}

		}

		foreach(VectorMap vm in listRemove)
		{
			Map.GetBaseStructure(vm).Remove();
		}


		// The sound plays only if at least one cell was removed.
		if(listRemove.Count > 0)
			Sound.Play(SoundBase.buildDelMini);

		Cansel();

		// If the stroke touched a central road, the warning panel is shown and delete mode is not
		// re-armed; otherwise delete mode starts again.
		if(noCentralRoad)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.NoRemoveCentralRoad);
		}
		else
		{
			DistroyRoad(); // класс колбаски слетает - запускаем повторно
		}
	}

	/// <summary>
	/// Tolerates being called when ml or the mark is already null, so handlers and the right-click
	/// path can all call it.
	/// </summary>
	public void Cansel()
	{
		activate =false;
		oldVm = new VectorMap(-1,-1);
		if(ml != null)
		ml.Remove();
		ml = null;

		guiCost.Clear();
		icoGold.enabled = false;

		if(markPlaceForBuild != null)
		{
			markPlaceForBuild.Remove();
			markPlaceForBuild = null;
		}
	}

	// Метод для уничтожения дорог
	public static BuilderRoad DistroyRoad()
	{
		// Delete mode sets no price, since Update skips the cost readout while deleteMode is true.
		_this.deleteMode = true;
		_this.modeUpdateRoad = false;
		_this.activate = true;

		_this.markPlaceForBuild = MarkForBuild.Create(new ListPointsSize(Sizes.x1_z1), EarthTipFor.Structures, Structures.None,null,null, BuildingClass.Roads, Structures.None, null);

		return _this;
	}
}
