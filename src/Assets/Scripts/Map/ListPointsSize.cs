/*
 * Builds and caches, for each footprint size, the cell offsets a structure covers and the ring of
 * cells just around it, relative to its origin cell. Both lists are created on first request for a
 * size and then served from static dictionaries, so every ListPointsSize of the same size and kind
 * wraps one shared array. The struct itself only adds an indexer and a length over that array.
 */
using UnityEngine;
using System.Collections.Generic;

public struct ListPointsSize {
	private VectorMap[] list;
	
	public ListPointsSize(Sizes s):this(s,false) { }
	/// <summary>
	/// With outBoxRang true the instance wraps the surrounding ring instead of the footprint.
	/// </summary>
	public ListPointsSize(Sizes s, bool outBoxRang){
		if(!outBoxRang){
			if(!listBoxPoints.ContainsKey(s)){
				CreateListBox(s);
			}
			list = listBoxPoints[s];
		}else{
			if(!listOutBoxPoints.ContainsKey(s)){
				CreateListOutBox(s);
			}
			list = listOutBoxPoints[s];
		}
	}
	
	private static Dictionary<Sizes, VectorMap[]> listBoxPoints = new Dictionary<Sizes, VectorMap[]>();
	private static Dictionary<Sizes, VectorMap[]> listOutBoxPoints = new Dictionary<Sizes, VectorMap[]>();
	
	public static VectorMap[] GetListBoxPoints(Sizes s){
		if(!listBoxPoints.ContainsKey(s)){
			CreateListBox(s);
		}
		return listBoxPoints[s];
	}
	public static VectorMap[] GetListOutBoxPoints(Sizes s){
		if(!listOutBoxPoints.ContainsKey(s)){
			CreateListOutBox(s);
		}
		return listOutBoxPoints[s];
	}
	/// <summary>
	/// Offsets are filled x-major from (0,0) to (x2,z2), so x2_z2 gives (0,0),(0,1),(1,0),(1,1);
	/// amount has to equal (x2+1)*(z2+1) for the loops to fit the array.
	/// </summary>
	private static void CreateListBox (Sizes size){
		int amount = 0;
		int x1 = 0;
		int x2 = 0;
		int z1 = 0;
		int z2 = 0;
		
		if(size == Sizes.x1_z1) amount = 1;
		
		if(size == Sizes.x2_z2){
			amount = 4;
			x2 = 1;
			z2 = 1;
		}
		if(size == Sizes.x3_z2){
			amount = 6;
			x2 = 2;
			z2 = 1;
		}
		if(size == Sizes.x4_z2){
			amount = 8;
			x2 = 3;
			z2 = 1;
		}
		if(size == Sizes.x4_z4){
			amount = 16;
			x2 = 3;
			z2 = 3;
		}
		if(size == Sizes.x8_z8){
			amount = 64;
			x2 = 7;
			z2 = 7;
		}
		
		VectorMap[] list = new VectorMap[amount];
		int i = 0;
		for (int x = x1; x <= x2; x++) {
			for (int z = z1; z <= z2; z++) {
				list[i++] = new VectorMap(x,z);
			}
		}
		listBoxPoints[size] = list;
	}
	/// <summary>
	/// The ring is four sides without corners: row z=-1, column x=-1, row z=z2+1 and column x=x2+1.
	/// For x3_z2 that is 3+2+3+2 = 10 cells, which matches amount.
	/// </summary>
	private static void CreateListOutBox (Sizes size){
		int amount = 0;
		int x1 = 0;
		int x2 = 0;
		int z1 = 0;
		int z2 = 0;
		
		if(size == Sizes.x1_z1) amount = 4;
		
		if(size == Sizes.x2_z2){
			amount = 8;
			x2 = 1;
			z2 = 1;
		}
		if(size == Sizes.x3_z2){
			amount = 10;
			x2 = 2;
			z2 = 1;
		}
		if(size == Sizes.x4_z2){
			amount = 12;
			x2 = 3;
			z2 = 1;
		}
		if(size == Sizes.x4_z4){
			amount = 16;
			x2 = 3;
			z2 = 3;
		}
		if(size == Sizes.x8_z8){
			amount = 32;
			x2 = 7;
			z2 = 7;
		}
		
		VectorMap[] list = new VectorMap[amount];
		int i = 0;
		for (int x = x1; x <= x2; x++) {
			list[i++] = new VectorMap(x,z1-1);
		}
		for (int z = z1; z <= z2; z++) {
			list[i++] = new VectorMap(x1-1,z);
		}
		for (int x = x1; x <= x2; x++) {
			list[i++] = new VectorMap(x,z2+z1+1);
		}
		for (int z = z1; z <= z2; z++) {
			list[i++] = new VectorMap(x1+x2+1,z);
		}
		
		listOutBoxPoints[size] = list;
	}
	
	public VectorMap this[int i]{
		get{
			return list[i];
		}
	}
	
	public int Length{
		get{
			return list.Length;
		}
	}
	
	public static ListPointsSize GenerateList(Sizes size){
		return new ListPointsSize(size);
	}
}
