/*
 * Shows a placement marker that follows the cursor, checks each footprint cell against the map
 * every frame and switches all cell marks to the yes or no mesh. Create sets the rules (required
 * ground, structure type, building class, owning structure) and spawns one mark per footprint
 * offset. When ControllerInput reports a press while picking on the map, one of two events is
 * raised with the cursor cell, chosen by whether placement is currently allowed.
 */
using UnityEngine;

public class MarkForBuild : MonoBehaviour {
	private bool isBuildingHere;
	private Transform _transform;
	private Transform[] listMark;
	private MeshFilter[] listMarkMeshes;
	
	private EarthTipFor onEarth = EarthTipFor.None;
	private Structures onStructure = Structures.None;
	private Structures onStructureSecond = Structures.None;
	private BuildingClass onClass = BuildingClass.None;
	
	public GameObject prefMark;
	private ListPointsSize listPointsSize;
	public Mesh meshMarkGreen,meshMarkRed;
	private Mesh currentMeshMarkGreen,currentMeshMarkRed;
	/// <summary>
	/// True while the no mesh is on the marks, so meshes are reassigned only when the result
	/// changes, not every frame.
	/// </summary>
	private bool revertMeshToBarier;
	
	private BaseStructure baseStructure;
	
	 
	void Awake () {
		useGUILayout = false;
		_transform = transform;
	}
	
	void Update () {
		_transform.position = ControllerInput.GetRoundVector;
		ScanPoints();
		if(ControllerInput.PickOnMap){
			// The handler receives the cursor position rounded to a cell, and the input is cleared
			// after it is raised.
			if(IsBuildingHere && ControllerInput.Push && eventPickIsPlace != null) { eventPickIsPlace( VectorMap.Convert( ControllerInput.GetVector3 ) ); ControllerInput.Clear(); }
			if(!IsBuildingHere && ControllerInput.Push && eventPickNoPlace != null) { eventPickNoPlace( VectorMap.Convert( ControllerInput.GetVector3 ) ); ControllerInput.Clear();}
		}
	}
	
	/// <summary>
	/// For each cell the first applicable rule decides: a required structure type (onStructure, or
	/// onStructureSecond as an alternative), otherwise ground when onClass is None, otherwise the
	/// building class. A cell off the map always blocks placement.
	/// </summary>
	private void ScanPoints(){
		// флаг Hожно или нельзя создавать здание
		isBuildingHere = true;
		//колличество точек на земле
		int countEarthPoints = 0;
		//найдена свободная точка или нет
		bool isFreePoint = false;
		//найдена нужная земля или нет
		bool isNeedEarth = false;
		
		for (int id = 0; id < listPointsSize.Length; id++) {
			
			VectorMap vm = new VectorMap(ControllerInput.GetVector3 + listPointsSize[id].GetVector3);
			// Hужно ли делать пересечения с пограничьем
			if(vm.X >= 0 && vm.X < Map.SIZE_X && vm.Z >= 0 && vm.Z < Map.SIZE_Z){
				listMark[id].renderer.enabled = ControllerInput.PickOnMap;
				// Если информация о том что, на какой земле строится здание
				if(onStructure != Structures.None){
					if(Map.GetStructureTip(vm) != onStructure){
						// Если указана вторая строка для построек
						if(onStructureSecond != Structures.None){
							if(Map.GetStructureTip(vm) != onStructureSecond){
								PointIsBarrier(id);
								isBuildingHere = false;
							}else{
								PointNoBarrier(id);
							}
						}else{
							PointIsBarrier(id);
							isBuildingHere = false;
						}
					}else{
						PointNoBarrier(id);
					}
				// Если здание не на строиме а на земле
				}else if(onClass == BuildingClass.None){
					// Заготовки под вырубку
					if(onEarth == EarthTipFor.Forest || onEarth == EarthTipFor.Ore){
						// For Forest or Ore, every cell must be free. After the loop, the result
						// also needs every cell to have some ground and at least one cell to carry
						// exactly onEarth. These cells get no per-cell mark call.
						if(!Map.IsBarrier(vm)){
							// должно встретиться хотябы одна точка свободная
							isFreePoint = true;
								// если точка не пустая
								if(Map.GetEarthTip(vm) != EarthTipFor.None) countEarthPoints++;
								// если холм совпадает с тем холмом с которого мы копаем
								if(Map.GetEarthTip(vm) == onEarth) isNeedEarth = true;
						}else{
							isBuildingHere = false;
						}
						// Стандарт
					}else if(Map.IsBarrier(vm) || !Map.IsEarhForBuilding(vm,onEarth)){
						PointIsBarrier(id);
						isBuildingHere = false;
					}else{
						PointNoBarrier(id);
					}
				// Если информация о том что, данное здание построено не на земле а на определенных зданиях
				}else {
					if(Map.GetBuildingClass(vm) != onClass){
						PointIsBarrier(id);
						isBuildingHere = false;
					}else{
						PointNoBarrier(id);
					}
				}
			}else{
				PointIsBarrier(id);
				isBuildingHere = false;
			}
		}
		// Если точки попали в дорогу в определенном положении
		if(isFreePoint) if(countEarthPoints != listPointsSize.Length || !isNeedEarth ) isBuildingHere = false;
		
		// This runs after the per-cell checks, so it can only turn an allowed result into a
		// refused one.
		ScanForTipeBuild();
		
		if(IsBuildingHere && revertMeshToBarier){
			revertMeshToBarier = false;
			foreach (MeshFilter mf in listMarkMeshes) {
				mf.mesh = currentMeshMarkGreen;
			}
		}
		if(!IsBuildingHere && !revertMeshToBarier){
			revertMeshToBarier = true;
			foreach (MeshFilter mf in listMarkMeshes) {
				mf.mesh = currentMeshMarkRed;
			}
		}
	}
	
	private void ScanForTipeBuild(){
		// A HouseTraders site is allowed only if some ring cell around the footprint, counted from
		// the cursor cell, holds a Roads building with notRemove set; the first such cell ends the
		// search.
		if(baseStructure != null && baseStructure.tipStructure == Structures.HouseTraders){
			VectorMap middle = new VectorMap(ControllerInput.GetVector3);
			VectorMap[] list = ListPointsSize.GetListOutBoxPoints(baseStructure.size);
			bool isNeedBuilding = false;
			for (int i = 0; i < list.Length; i++) {
				VectorMap vm = middle + list[i];
				if(Map.GetBuildingClass(vm) == BuildingClass.Roads && Map.GetBaseStructure(vm).notRemove){
					isNeedBuilding = true;
					return;
				}
			}
			if(!isNeedBuilding) isBuildingHere = false;
		}
	}
	
	public event EventHandlerVectorMap eventPickIsPlace;
	public event EventHandlerVectorMap eventPickNoPlace;
	
	
	
	
	private void PointIsBarrier(int id){
	}
	
	private void PointNoBarrier(int id){
	}
	
	public bool IsBuildingHere { 
		get { 
			return isBuildingHere;
		}
	}
	
	private void GenerateMarkPoints(ListPointsSize lps){
		listMark = new Transform[lps.Length];
		listMarkMeshes = new MeshFilter[lps.Length];
		// The loop reads the listPointsSize field rather than lps, so Create assigns that field
		// before calling this. Each mark sits at its offset, lifted 0.03 above the ground.
		for (int i = 0; i < listPointsSize.Length; i++) {
			listMark[i] = ((GameObject)Object.Instantiate(prefMark)).transform;
			listMarkMeshes[i] = listMark[i].GetComponentInChildren<MeshFilter>();
			listMark[i].parent = _transform;
			listMark[i].localPosition = listPointsSize[i].GetVector3 + new Vector3(0,0.03f,0);
		}
	}
	
	public static MarkForBuild Create(ListPointsSize lps, EarthTipFor setOnEarth, Structures onStructure, Mesh pointYesPlace, Mesh pointNoPlace, BuildingClass onClass, Structures onStructureSecond,BaseStructure bs){
		GameObject mark = (GameObject)Object.Instantiate(CollectionsPrefabsGame.MarkForBuild);
		MarkForBuild mfb = mark.GetComponent<MarkForBuild>();
		mfb.baseStructure = bs;
		mfb.onEarth = setOnEarth;
		mfb.onStructure = onStructure;
		mfb.onStructureSecond = onStructureSecond;
		mfb.onClass = onClass;
		mfb.listPointsSize = lps;
		mfb.GenerateMarkPoints(mfb.listPointsSize);
		// A null mesh falls back to the matching mesh set on the prefab.
		if(pointYesPlace!=null) mfb.currentMeshMarkGreen = pointYesPlace; else mfb.currentMeshMarkGreen = mfb.meshMarkGreen;
		if(pointNoPlace!=null) mfb.currentMeshMarkRed = pointNoPlace; else mfb.currentMeshMarkRed = mfb.meshMarkRed;
		return mfb;
	}
	
	public static MarkForBuild Create(ListPointsSize lps, EarthTipFor setOnEarth, Structures onStructure){
		return Create(lps, setOnEarth, onStructure, null, null,BuildingClass.None, Structures.None, null);
	}
	
	public static MarkForBuild Create(BaseStructure bs){
		return Create(new ListPointsSize(bs.size), bs.StructOnEarth, Structures.None, null, null,BuildingClass.None, Structures.None, bs);
	}
	
	public void Remove(){
		baseStructure = null;
		eventPickIsPlace = null;
		eventPickNoPlace = null;
		Destroy(gameObject);
	}
}
