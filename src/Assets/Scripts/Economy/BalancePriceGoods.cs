using UnityEngine;

[System.Serializable]
public class BalancePriceGoods
{
	// Цена в золоте, задаётся в инспекторе
	public int gold;

	// вернуть в казну после сноса
	public void ReturnGoodsPastDestroy()
	{
		ControllerTrading._this.gold += gold;
	}
}
