/*
 * Keeps Statistic's list of trading buildings in step: a building is added on Start and taken off
 * before the base removal.
 */
using UnityEngine;

public class BaseTrading : BaseBuilding 
{
	// Здания торговли - их считает Statistic

	protected override void Start()
	{
		base.Start();
		Statistic.Instance.listTradingBuilding.Add(this);
	}

	public override void Remove()
	{
		Statistic.Instance.listTradingBuilding.Remove(this);
		base.Remove();
	}
}
