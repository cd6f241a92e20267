/*
 * Places one building type at a time from a prefab. Activate is ignored while a placement is
 * already active. It reads the prefab's BaseStructure, creates a MarkForBuild for it and
 * subscribes InstantiateBuild and NoPlaceForInstantiateBuild to the mark's pick events. The mode
 * stays on after each placement, so several copies can be placed until a right click, Cansel or a
 * failed payment ends it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuilderStructure : MonoBehaviour 
{
	// Строит все здания
	
	public static BuilderStructure _this;
	private GameObject prefForBuild;
	private MarkForBuild mark;
	private bool activate;

	private BalancePrice price;

	/// <summary>
	/// BaseStructure of the prefab, not of a placed instance; it is used for the price, class and
	/// type checks.
	/// </summary>
	private BaseStructure addBaseStructure;
	
	void Awake()
	{
		_this = this;
		useGUILayout = false;
	}
	
	void Update()
	{
		// Выход в корень
		if(activate && ControllerInput.PushRightButton)
		{
			Cansel();
			PanelBuildCancel.Close();
		}
	}
	
	public static bool Active
	{
		get
		{
			return _this.activate;
		}
		
	}
	
	public static BaseStructure GetBaseStructure()
	{
		return _this.addBaseStructure;
	}
	
	public static void Activate(GameObject prefBuild)
	{
		if(!_this.activate)
		{
			BaseStructure bs = prefBuild.GetComponent<BaseStructure>(); // взять компонент Строения с префаба объекта строительства
			
			_this.mark = MarkForBuild.Create(bs);
			_this.mark.eventPickIsPlace += _this.InstantiateBuild;
			_this.mark.eventPickNoPlace += _this.NoPlaceForInstantiateBuild;

			_this.prefForBuild = prefBuild;
			
			_this.price = bs.price;
			
			_this.activate = true;

			_this.addBaseStructure = bs;
			
			PanelBuildCancel.ActivateBuildBuilding(_this);
		}
	}

	/// <summary>
	/// Receives the BaseStructure of the newly spawned instance.
	/// </summary>
	public event EventHandlerBaseStructure eventBuilding; // произошло здание хотя бы одного здания
	
	/// <summary>
	/// Each check is independent, so a structure matching several conditions loads each panel in
	/// turn. The HouseTraders hint shows only when HelpController.Activate() returns false.
	/// </summary>
	private void NoPlaceForInstantiateBuild(VectorMap vm)
	{
		// Нет места для строения

		if(addBaseStructure.tipStructure == Structures.Quarry)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForStone);
		}

		if(addBaseStructure.tipStructure == Structures.IronSpring)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForIron);
		}

		if(addBaseStructure.tipStructure == Structures.Lumberjack)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForForest);
		}

		if(addBaseStructure.tipStructure == Structures.Harbor)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForRiver);
		}

		if(addBaseStructure.StructOnEarth == EarthTipFor.FarmEarth)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForFarm);
		}

		if(addBaseStructure.tipStructure == Structures.HouseTraders && !HelpController.Activate())
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.CentralRoad);
		}
	}
	
	private void InstantiateBuild(VectorMap vm)
	{
		if(price.IsPrice())
		{
			// Trading buildings are capped at 10, counted from Statistic's list.
			bool canBuild = true;

			// больше 10 зданий торговли построить нельзя
			if(addBaseStructure.buildingClass == BuildingClass.Trading && Statistic.Instance.listTradingBuilding.Count >= 10)
			{
				canBuild = false;
				// окно сообщения

				PanelAttention.LoadPanel(PanelAttention.Attention.MaximumBuilding);
			}

			// если можно строить

			if(canBuild)
			{
				if(addBaseStructure.buildingClass == BuildingClass.GrandBuilding)
				{
					Sound.Play(SoundBase.buildGrand);
				}
				else
				{
					if(addBaseStructure.tipStructure == Structures.Garden1 || addBaseStructure.tipStructure == Structures.Garden2 || addBaseStructure.tipStructure == Structures.Statue1)
					{
						Sound.Play(SoundBase.buildDelMini);
					}
					else
					{
						Sound.Play(SoundBase.build);
					}
				}

				// Goods are deducted before the instance is spawned under
				// TreeStructures.Buildings.
				price.DecGoods(); // подсчет цены
				
				Transform t = ((GameObject)Instantiate(prefForBuild)).transform;
				t.position = vm.GetVector3;
				t.parent = TreeStructures.Buildings;

				// Атака если поставлены первые здания вражескими войсками
				if(eventBuilding != null)
					eventBuilding(t.GetComponent<BaseStructure>());
			}
		}
		else
		{
			// Lack of goods ends placement mode and removes the mark.
			ControllerTrading.NoGoods();
			activate = false;
			mark.Remove();
		}
	}

	// Метод отмены работы активной постройки здания
	public void Cansel()
	{
		// The activate guard keeps the mark from being removed twice.
		if(activate)
		{
			activate = false;
			mark.Remove();
		}
	}
}
