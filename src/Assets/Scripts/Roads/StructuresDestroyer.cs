using UnityEngine;
using System.Collections.Generic;

public class StructuresDestroyer : MonoBehaviour 
{
	// Мигает зданиями, переходя от одного к другому.
	
	private static StructuresDestroyer _this;

	/// <summary>
	/// Indexed by sizeID: 0 = x1, 1 = x2, 2 = x4, 3 = x8. HideAllFX needs at least 4 entries.
	/// </summary>
	public Renderer[] _rendererID;

	private bool activate;
	
	private bool showingFX; // если true то мы показываем фикс возле @structure

	private int sizeID; // размер активного здания
	
	private float timer;

	private BuilderRoad builderRoad;
	
	void Awake()
	{
		_this = this;
	}
	
	void OnDestroy()
	{
		_this = null;
	}
	
	private Transform _transform;

	void Start()
	{
		_transform = transform;
	}

	// Update is called once per frame
	void Update () 
	{
		if(activate)
		{
			ShowFX();

			// если нажали на здание
			
			if(showingFX)
			{
				// Смена отображения эффекта
				if((timer += Time.deltaTime) > 0.4f)
				{
					_rendererID[sizeID].enabled = !_rendererID[sizeID].enabled;
					timer = 0;
				}
			
				// Нажатие по зданию
				if(ControllerInput.Push && structure.buildingClass != BuildingClass.Roads)
				{
					HideAllFX();

					// вопрос об уничтожении
	
					if(structure.tipStructure != Structures.Garden1 
						&& structure.tipStructure != Structures.Garden2
						&& structure.tipStructure != Structures.Statue1
						&& structure.tipStructure != Structures.Cinder)
					{
						PanelQuestionRemove.LoadPanel(structure, true);
					}
					else
					{
						Sound.Play(SoundBase.buildDelMini);
						structure.Remove();
					}
				}
			}
		}
	}

	private VectorMap oldVM;

	private BaseStructure structure;

	private void ShowFX()
	{

		// если нашли строение мышкой
		if(ControllerGameInput.PickingOnStructure() != null
		&& !builderRoad.IsMarkLine())
		{
			structure = ControllerGameInput.PickingOnStructure();

			// Moving onto a different structure restarts the highlight at its position.
			if(showingFX && !oldVM.IsCopy(structure.GetVectorMap))
			{
				showingFX = false;
			}

			if(!showingFX)
			{
				HideAllFX();

				timer = 0;
				showingFX = true;

				// устанавливаем активностоь
				oldVM = structure.GetVectorMap;
				_transform.position = structure.GetTransform.position;

				// Any other size keeps the previous sizeID.
				if(structure.size == Sizes.x1_z1) sizeID = 0;
				if(structure.size == Sizes.x2_z2) sizeID = 1;
				if(structure.size == Sizes.x4_z4) sizeID = 2;
				if(structure.size == Sizes.x8_z8) sizeID = 3;
			}
		}
		else
		{
			if(showingFX) // если не нашли, то выключили
			{
				showingFX = false;
				HideAllFX();
			}
		}
	}

	// Выключаем все эффекты (спрайты)
	private void HideAllFX()
	{
		for(int i = 0 ; i < 4 ; i++)
		{
			_rendererID[i].enabled = false;
		}
	}

	public static bool Activate
	{
		get
		{
			return _this.activate;
		}
		set
		{
			// Turning it on also enters road delete mode, so roads and buildings can both be
			// removed.
			_this.showingFX = false;

			_this.activate = value;
			if(value == true)
			{
				_this.builderRoad = BuilderRoad.DistroyRoad();
				PanelBuildCancel.ActivateRemove(_this.builderRoad);
			}
			else
			{
				_this.HideAllFX();
			}
		}
	}	
}
