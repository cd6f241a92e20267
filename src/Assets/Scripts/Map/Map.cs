/*
 * Holds a 1000 by 1000 grid of placed structures and a grid of ground types. The static methods
 * reach both through the instance stored in _this on Awake, so none of them work before that Awake
 * has run. A structure is stamped into every cell of its footprint. Lookups treat out-of-range
 * cells as blocked or empty. Ground types can be written to a text file and are loaded from the
 * levelEarth asset in Start.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	public const int SIZE_X = 1000;
	public const int SIZE_Z = 1000;
	
	private BaseStructure[,] mapPoints = new BaseStructure[SIZE_X,SIZE_Z];
	private EarthTipFor[,] mapEarth = new EarthTipFor[SIZE_X,SIZE_Z];
	
	public TextAsset levelEarth;
	
	public static Map _this;
	
	void Awake () {
		useGUILayout = false;
		_this = this;
	}
	
	void Start () {
		if(levelEarth!=null)LoadEarth(levelEarth);
	}
	
	/// <summary>
	/// Each footprint offset from ListPointsSize is added to the structure's origin cell, so one
	/// BaseStructure reference fills several cells. ClearStructure needs the same size and origin
	/// to empty them again.
	/// </summary>
	public static void AddStructure(BaseStructure bs){
		ListPointsSize lps = ListPointsSize.GenerateList(bs.size);
		for (int i = 0; i < lps.Length; i++) {
			VectorMap vm = bs.GetVectorMap + lps[i];
			_this.mapPoints[vm.X, vm.Z] = bs;
		}
	}
	
	public static void ClearStructure(BaseStructure bs){
		ListPointsSize lps = ListPointsSize.GenerateList(bs.size);
		for (int i = 0; i < lps.Length; i++) {
			VectorMap vm = bs.GetVectorMap + lps[i];
			_this.mapPoints[vm.X, vm.Z] = null;
		}
	}
	
	public static bool IsBarrier(VectorMap vm){
		if(!InRank(vm))return true;
		if(_this.mapPoints[vm.X,vm.Z]!=null)return true;
		return false;
	}
	
	public static EarthTipFor GetEarthTip(VectorMap vm){
		if(!InRank(vm))return EarthTipFor.None;
		if(_this.mapEarth[vm.X,vm.Z]!=EarthTipFor.None) return _this.mapEarth[vm.X,vm.Z];
		return EarthTipFor.None;
	}
	
	public static bool IsEarhForBuilding(VectorMap vm, EarthTipFor structureEarth){
		EarthTipFor earth = GetEarthTip(vm);
		if(earth == EarthTipFor.None) return false;
		// A Structures requirement accepts any ground except None, Harbor and Sea. Every other
		// requirement needs an exact match, e.g. Forest only on Forest.
		if(structureEarth ==  EarthTipFor.Structures && earth != EarthTipFor.Harbor && earth != EarthTipFor.Sea) return true;
		if(structureEarth == earth) return true;
		return false;
	}
	
	public static void SetEarth(int x, int z, EarthTipFor tip){
		_this.mapEarth[x,z] = tip;
	}
	
	public static Structures GetStructureTip(VectorMap vm){
		if(!InRank(vm)|| _this.mapPoints[vm.X,vm.Z] == null) return Structures.None;
		return _this.mapPoints[vm.X,vm.Z].tipStructure;
	}
	
	public static BuildingClass GetBuildingClass(VectorMap vm){
		if(!InRank(vm)|| _this.mapPoints[vm.X,vm.Z] == null) return BuildingClass.None;
		return _this.mapPoints[vm.X,vm.Z].buildingClass;
	}
	
	public static BaseStructure GetBaseStructure(VectorMap vm){
		if(!InRank(vm)) return null;
		return _this.mapPoints[vm.X,vm.Z];
	}
	
	public static Transform GetTransform(VectorMap vm){
		if(!InRank(vm)|| _this.mapPoints[vm.X,vm.Z] == null) return null;
		return _this.mapPoints[vm.X,vm.Z].GetTransform;
	}
	
	public static bool InRank(VectorMap vm){
		if(vm.X < 0 || vm.X >= SIZE_X || vm.Z < 0 || vm.Z >= SIZE_Z) return false;
		return true;
	}
	
	/// <summary>
	/// Each non-None cell becomes three lines (x, z and the ground value as an integer), scanned
	/// with x outer and z inner; LoadEarth reads the same triples back.
	/// </summary>
	public void SaveEarth (string name){
		System.IO.StreamWriter write = new System.IO.StreamWriter(name); 
		
		for (int i = 0; i < Map.SIZE_X; i++) {
			for (int j = 0; j < Map.SIZE_Z; j++) {
				if(mapEarth[i,j] != EarthTipFor.None){
					write.WriteLine(i);
					write.WriteLine(j);
					write.WriteLine( (int) mapEarth[i,j]);
				}
			}
		}
		
		write.Close();
		print("Save: "+name);
	}
	
	public void LoadEarth (TextAsset file){
		
		System.IO.StreamReader reader = new System.IO.StreamReader(new System.IO.MemoryStream(file.bytes));
		// The grid is replaced first, so cells that are absent from the file end up None.
		mapEarth = new EarthTipFor[SIZE_X,SIZE_Z];
		int errorCount = 0;
		do{
			int x = int.Parse(reader.ReadLine());
			int z = int.Parse(reader.ReadLine());
			int earth = int.Parse(reader.ReadLine());
			mapEarth[x,z] = (EarthTipFor) earth;
			
			if(errorCount++ > 1000000){
				Debug.Log("error_load_Earth");
				break;
			}
		}
		while( !reader.EndOfStream );
		
		reader.Close();
	}
	
	
	
}
