/*
 * Barracks add BalanceCollections.SoldierInBarack to the army panel's place count on Start and
 * subtract the same amount on Remove, so the total follows the standing barracks.
 */
using UnityEngine;

public class BuildingBarack : BaseBuilding 
{
	public BuildingBarack()
	{

	}

	protected override void Start ()
	{
		base.Start ();

		PanelScreenArmy.CountPlaceInBarack += BalanceCollections.SoldierInBarack;
	}

	public override void Remove()
	{
		PanelScreenArmy.CountPlaceInBarack -= BalanceCollections.SoldierInBarack;
		base.Remove();
	}
}
