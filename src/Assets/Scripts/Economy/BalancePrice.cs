/*
 * Checks and takes a gold price, times a count, against the treasury: price 5 and count 3 need and
 * take 15 gold.
 */
using UnityEngine;

[System.Serializable]
public class BalancePrice : BalancePriceGoods
{
	public bool IsPrice()
	{
		return IsPrice(1);
	}

	// хватает ли казны на count штук
	public bool IsPrice(int count)
	{
		return ControllerTrading._this.gold >= gold * count;
	}

	public void DecGoods()
	{
		DecGoods(1);
	}

	public void DecGoods(int count)
	{
		ControllerTrading._this.gold -= gold * count;
	}
}
