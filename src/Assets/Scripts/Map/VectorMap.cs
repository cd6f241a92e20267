/*
 * An integer cell on the map's X/Z plane, with arithmetic operators, unit steps in the four
 * directions and conversion to and from a Unity Vector3 at height 0.
 */
using UnityEngine;

public struct VectorMap {
	private int x,z;

	public VectorMap (int x, int z) {
		this.x = x;
		this.z = z;
	}
	/// <summary>
	/// Float input is rounded to the nearest cell with Mathf.RoundToInt, which sends halves to the
	/// even integer: 2.5 gives 2, 3.5 gives 4.
	/// </summary>
	public VectorMap (float x, float z) {
		this.x = Mathf.RoundToInt(x);
		this.z = Mathf.RoundToInt(z);
	}
	public VectorMap (Vector3 v3) {
		this.x = Mathf.RoundToInt(v3.x);
		this.z = Mathf.RoundToInt(v3.z);
	}
	
	public int X {
		get {
			return this.x;
		}
	}
	
	public int Z {
		get {
			return this.z;
		}
	}
	
	public Vector3 GetVector3 {
		get {
			return new Vector3(x,0,z);
		}
	}
	
	public bool IsCopy(VectorMap vm){
		if(x==vm.X && z==vm.Z) return true;
		return false;
	}
	
	public override string ToString() {
		return string.Format("[VectorMap: X={0}, Z={1}]", X, Z);
	}
	
	public static VectorMap Convert(Vector3 v3){
		int x = Mathf.RoundToInt(v3.x);
		int z = Mathf.RoundToInt(v3.z);
			return new VectorMap(x,z);
	}
	
	/// <summary>
	/// These change the struct in place, so calling them on a copy, such as a value returned from a
	/// property, leaves the original unchanged.
	/// </summary>
	public void MoveUp(int step){ z += step; }
	public void MoveDown(int step){ z -= step; }
	public void MoveRight(int step){ x += step; }
	public void MoveLeft(int step){ x -= step; }
	public static VectorMap GetMoveUp{ get{ return new VectorMap(0,1);} }
	public static VectorMap GetMoveDown{ get{ return new VectorMap(0,-1);} }
	public static VectorMap GetMoveLeft{ get{ return new VectorMap(-1,0);} }
	public static VectorMap GetMoveRight{ get{ return new VectorMap(1,0);} }
	/// <summary>
	/// The order is right, down, left, up, and the same array is returned to every caller.
	/// </summary>
	private static VectorMap[] getMoves = { 
											new VectorMap(1,0), new VectorMap(0,-1), new VectorMap(-1,0), new VectorMap(0,1), };
	public static VectorMap[] GetMoves{ get{ return getMoves; } }
	
	public static VectorMap GetMove(MoveTo mto, int step){
		return VectorMap.GetMove(mto) * step;
	}
	
	/// <summary>
	/// Any other MoveTo value is logged and gives (0,0), so GetMove(mto, step) also gives (0,0)
	/// then.
	/// </summary>
	public static VectorMap GetMove(MoveTo mto){
		if(mto == MoveTo.Down) return GetMoveDown;
		if(mto == MoveTo.Up) return GetMoveUp;
		if(mto == MoveTo.Right) return GetMoveRight;
		if(mto == MoveTo.Left) return GetMoveLeft;
		Debug.Log("MoveTo =" + mto);
		return new VectorMap(0,0);
	}
	
	public void Move(MoveTo mto){
		Move(mto, 1);
	}
	
	public void Move(MoveTo mto, int step){
		if(mto == MoveTo.Down) this.MoveDown(step);
		if(mto == MoveTo.Up) this.MoveUp(step);
		if(mto == MoveTo.Right) this.MoveRight(step);
		if(mto == MoveTo.Left) this.MoveLeft(step);
	}
	
	/// <summary>
	/// Only a target on the same row or column gives a direction: (2,3) to (2,7) is Up, while (2,3)
	/// to (5,7) is Stop, as is an equal cell.
	/// </summary>
	public MoveTo GetMoveTo(VectorMap to){
		if(X==to.X && Z<to.Z) return MoveTo.Up;
		if(X==to.X && Z>to.Z) return MoveTo.Down;
		if(Z==to.Z && X<to.X) return MoveTo.Right;
		if(Z==to.Z && X>to.X) return MoveTo.Left;
		return MoveTo.Stop;
	}
	
	public void Zero(){
		x = z = 0;
	}
	
	public static VectorMap operator + (VectorMap vm1, VectorMap vm2) {
		return new VectorMap(vm1.X + vm2.X, vm1.Z + vm2.Z);
	}

	public static VectorMap operator - (VectorMap vm1, VectorMap vm2) {
		return new VectorMap(vm1.X - vm2.X, vm1.Z - vm2.Z);
	}
	public static VectorMap operator * (VectorMap vm1, int i) {
		return new VectorMap(vm1.X * i, vm1.Z * i);
	}
}
