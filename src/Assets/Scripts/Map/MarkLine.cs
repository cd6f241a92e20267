/*
 * Lets the player drag a straight line of cells from a fixed start cell toward the cursor, along
 * whichever of the four axes points closest to it. Each frame ScanPoints walks out from the start
 * and shows one reusable mark per accepted cell. It stops at the cursor's row or column, or before
 * the first cell that fails the placement rules. When the press ends, or a cell next to a listed
 * structure type forces it, the cells from start to end go to eventPickEnd and the object destroys
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;


public class MarkLine : MonoBehaviour {
	private const int MAX_BLOCK_MARK = 100;
	
	private Transform _transform;
	public GameObject prefMark;
	private Transform[] listMarks = new Transform[MAX_BLOCK_MARK];
	
	private GameObject currentPointMarkPref;
	private EarthTipFor onEarth = EarthTipFor.None;
	private Structures onStructure = Structures.None;
	private Structures onStructureSecond = Structures.None;
	private BuildingClass onClass = BuildingClass.None;
	/// <summary>
	/// Structure types that end the line when found in any of the four cells next to a walked cell.
	/// </summary>
	private Structures[] scanIsBuildDistanse;
	private VectorMap startPoint,endPoint;
	private List<VectorMap> listBlockPoints;
	private int pickX, pickZ;
	private bool isLine;
	/// <summary>
	/// Set by ScanPoints when a neighbour matches scanIsBuildDistanse. Update then finishes the
	/// line in the same frame.
	/// </summary>
	private bool forcedlyEnd;
	private int amountPoints;
	
	void Awake () {
		useGUILayout = false;
		_transform = transform;
	}
	
	void Update () {
		pickX = Mathf.RoundToInt(ControllerInput.GetVector3OnMap.x);
		pickZ = Mathf.RoundToInt(ControllerInput.GetVector3OnMap.z);
		bool check = ScanPoints();
		if(ControllerInput.PushEnd || forcedlyEnd){
			List<VectorMap> listPoints = new List<VectorMap>();
			// With no marked cell the list stays empty, but the event is still raised. Otherwise
			// each step moves one cell on each axis where start and end differ. The end lies on
			// the start's row or column, so only one axis changes. The walk is capped at
			// MAX_BLOCK_MARK steps.
			if(check){
				int timeOut = 0;
				VectorMap point = startPoint ;
				listPoints.Add(point);
				while( endPoint.X != point.X || endPoint.Z != point.Z  ){
					if(startPoint.X < endPoint.X) point += new VectorMap( 1, 0);
					if(startPoint.X > endPoint.X) point += new VectorMap(-1, 0);
					if(startPoint.Z < endPoint.Z) point += new VectorMap( 0, 1);
					if(startPoint.Z > endPoint.Z) point += new VectorMap( 0,-1);
					listPoints.Add(point);
					
					if(++timeOut >= MAX_BLOCK_MARK) break;
				}
			}
			if(eventPickEnd != null) { 
				eventPickEnd(listPoints); 
				ControllerInput.Clear();
			}
			Remove();
		}
	}
	
	
	private bool ScanPoints(){
		
		bool isMarked = false;
			amountPoints = 0;
			VectorMap pickPoint = new VectorMap(pickX,pickZ);
			VectorMap vm = startPoint;
			VectorMap direction = GetMoveTo;
			
			// All marks are hidden first, so when the line shrinks the marks beyond its new end
			// disappear.
			for (int i = 0; i < listMarks.Length; i++) {
				if(listMarks[i]!= null) listMarks[i].renderer.enabled =  false;
			}
			for (int i = 0; i < MAX_BLOCK_MARK; i++) {
				bool isBarrier = false;
				bool isInRange = true;
				
				// A cell fails when it is off the map, breaks the structure, class or ground rule,
				// appears in listBlockPoints, or has a neighbour of a scanIsBuildDistanse type.
				if(!Map.InRank(vm)){ isBarrier = true; }
				//Если селект структуры
				if(onClass == BuildingClass.None){
					if(onStructure == Structures.None){
						if(Map.IsBarrier(vm) || !Map.IsEarhForBuilding(vm, onEarth)) isBarrier = true;
					}
					if(onStructure != Structures.None){
						if(Map.GetStructureTip(vm) != onStructure){
							if(onStructureSecond != Structures.None){
								if(Map.GetStructureTip(vm) != onStructureSecond) isBarrier = true;
							}else{
								isBarrier = true;
							}
						}
					}
				}
				if(onClass != BuildingClass.None){
					if(Map.GetBuildingClass(vm) != onClass) {
						isBarrier = true;
					}
				}
				
				if(listBlockPoints!=null){
					foreach (VectorMap vm2 in listBlockPoints) {
						if(vm.IsCopy(vm2)) {
							isBarrier = true;
							break;
						}
					}
				}
				if(scanIsBuildDistanse!= null){
					for (int j = 0; j < scanIsBuildDistanse.Length; j++) {
						foreach (VectorMap vm2 in VectorMap.GetMoves) {
							if(Map.GetStructureTip(vm+vm2) == scanIsBuildDistanse[j]){
								forcedlyEnd = true;
								isBarrier = true;
								break;
							}
						}
					}
				}
				
				//Если движение по линии закончить её
				if(direction.X != 0 && vm.X==pickPoint.X) isInRange = false;
				// The current cell is still marked, then the walk stops at the cursor's column
				// when moving along X, or its row when moving along Z; a zero direction marks only
				// the start cell. Example: start (10,10) and cursor (14,11) give Right, which
				// marks x = 10 to 14 at z = 10 and leaves endPoint (14,10) with amountPoints 5.
				if(direction.Z != 0 && vm.Z==pickPoint.Z) isInRange = false;
				if(direction.X == 0 && direction.Z == 0) isInRange = false;
				
				// On failure the end steps back to the last accepted cell. If the start itself
				// fails, endPoint lies one cell behind it and nothing is marked.
				if(isBarrier){
					vm = vm - direction;
					break;
				}
					isMarked = true;
					amountPoints++;
					CreateMark(i,vm);
					PointNoBarrier(i);
				
				if(!isInRange) break;
				
				vm += direction;
			}
		
		endPoint = vm;
		return isMarked;
	}
	
	public VectorMap GetEndPoint(){
		return endPoint;
	}
	
	public VectorMap GetStartPoint(){
		return startPoint;
	}
	
	public int GetAmountPoints(){
		return amountPoints;
	}
	
	/// <summary>
	/// Marks are reused by index, and one is created from currentPointMarkPref only the first time
	/// its index is needed.
	/// </summary>
	private void CreateMark(int id,VectorMap vm){
		if(listMarks[id]!=null) listMarks[id].renderer.enabled =  true;
		else { 
			listMarks[id] = ((GameObject)Object.Instantiate(currentPointMarkPref)).transform;
			listMarks[id].parent = _transform;
		}
		listMarks[id].position = vm.GetVector3 + new Vector3(0,0.03f,0);
	}
	
	private VectorMap GetMoveTo {
		get { 
			if(startPoint.X != pickX  || startPoint.Z != pickZ ){
				// Atan2(dx, dz) measures the angle from +Z toward +X. Within ±0.75 rad of 0 gives
				// Up, 0.75 to 2.25 gives Right, beyond ±2.25 gives Down, and -2.25 to -0.75 gives
				// Left. A cursor on the start cell gives (0,0).
				float ang = Mathf.Atan2(pickX-startPoint.X , pickZ-startPoint.Z);
				if(ang > -0.75f && ang < 0.75f) {
					return VectorMap.GetMoveUp;
				}else if(ang >= 0.75f && ang < 2.25f){
					return VectorMap.GetMoveRight;
				}else if(ang >= 2.25f || ang < -2.25f){
					return VectorMap.GetMoveDown;
				}else if(ang <= -0.75f && ang >= -2.25f){
					return VectorMap.GetMoveLeft ;
				}
			}
			return new VectorMap(0,0);
		}
	}
	
	private void PointIsBarrier(int id){
	}
	
	private void PointNoBarrier(int id){
	}
	
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth){
		return Create(startPoint, onEarth, Structures.None, null, null, null, Structures.None);
	}
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure){
		return Create(startPoint, onEarth, onStructure, null, null, null, Structures.None);
	}
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure, List<VectorMap> listBlockPoints){
		return Create(startPoint, onEarth, onStructure, listBlockPoints, null, null, Structures.None);
	}
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure, List<VectorMap> listBlockPoints, Structures[] scanIsBuildDistanse){
		return Create(startPoint, onEarth, onStructure, listBlockPoints, scanIsBuildDistanse, null, Structures.None);
	}
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure, List<VectorMap> listBlockPoints, Structures[] scanIsBuildDistanse, GameObject pointMarkPref){
		return Create(startPoint, onEarth, onStructure, listBlockPoints, scanIsBuildDistanse, pointMarkPref, Structures.None);
	}
	
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure, List<VectorMap> listBlockPoints, Structures[] scanIsBuildDistanse, GameObject pointMarkPref, Structures onStructureSecond){
		return Create(startPoint, onEarth, onStructure, listBlockPoints, scanIsBuildDistanse, pointMarkPref, onStructureSecond, BuildingClass.None);
	}
	
	/// <summary>
	/// The shorter overloads forward here with None or null for the rules they omit. A null
	/// pointMarkPref falls back to prefMark.
	/// </summary>
	public static MarkLine Create(VectorMap startPoint, EarthTipFor onEarth, Structures onStructure, List<VectorMap> listBlockPoints, Structures[] scanIsBuildDistanse, GameObject pointMarkPref, Structures onStructureSecond, BuildingClass onClass){
		GameObject mark = (GameObject)Object.Instantiate(CollectionsPrefabsGame.MarkLine);
		mark.transform.position = startPoint.GetVector3;
		MarkLine ml = mark.GetComponent<MarkLine>();
		ml.onEarth = onEarth;
		ml.onStructure = onStructure;
		ml.onClass = onClass;
		ml.onStructureSecond = onStructureSecond;
		ml.startPoint = startPoint;
		ml.listBlockPoints = listBlockPoints;
		ml.scanIsBuildDistanse = scanIsBuildDistanse;
		if(pointMarkPref!=null) ml.currentPointMarkPref = pointMarkPref; else ml.currentPointMarkPref = ml.prefMark;
		return ml;
	}
	
	public void Remove(){
		Destroy(gameObject);
	}
	
	public event EventHandlerListVectorMap eventPickEnd;
}
