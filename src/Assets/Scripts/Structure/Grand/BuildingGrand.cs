/*
 * Monument built in stages. frameBuilding, from 0 to 3, selects the mesh key, triggers build
 * effects and plays the ovation at stage 3. It also decides which stage's goods are returned when
 * the monument is destroyed.
 */
using UnityEngine;

public class BuildingGrand : BaseStructure 
{
	public MeshScrolling meshScrolling;
		
	public int frameBuilding;// кадры анимации строительства
	public BalancePriceGoods priceFrame1;
	public BalancePriceGoods priceFrame2;
	public BalancePriceGoods priceFrame3;
	

	public BuildingGrand()
	{
		
	}
	
	protected override void Start () 
	{
		base.Start();
		
		// The stored stage is applied through the setter, so the mesh and effects match it on
		// load.
		SetFrameBuilding = frameBuilding;
	}

	public int SetFrameBuilding
	{
		set
		{
			frameBuilding = value;

			// Every nonzero stage plays BuildFx, including when it is reapplied on Start.
			if(frameBuilding != 0)
			{
				BuildFx();
			}

			if(frameBuilding == 3)
			{
				// закончен монумент
				Sound.Play(SoundBase.ovation);
			}

			meshScrolling.SetCurrentKey = frameBuilding;
		}
	}

	/// <summary>
	/// Stage 0 returns the base price; stages 1 to 3 return their own frame price.
	/// </summary>
	protected override void ReturnGoods()
	{
		if(frameBuilding == 0)
		{
			base.ReturnGoods();
		}
		
		if(frameBuilding == 1)
		{
			priceFrame1.ReturnGoodsPastDestroy();
		}
		
		if(frameBuilding == 2)
		{
			priceFrame2.ReturnGoodsPastDestroy();
		}
		
		if(frameBuilding == 3)
		{
			priceFrame3.ReturnGoodsPastDestroy();
		}
	}
	
	public bool Complited()
	{
		if(frameBuilding == 3)
		{
			return true;
		}
		return false;
	}
}
