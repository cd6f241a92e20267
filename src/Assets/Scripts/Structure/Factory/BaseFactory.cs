/*
 * A workshop: Update adds each frame's time and, once balance.time seconds have passed, resets the
 * timer and adds balance.amount of its good to the store, unless the store is at its limit or
 * isPrevent is set.
 */
using UnityEngine;

public class BaseFactory : BaseBuilding 
{
	// Мастерская - делает товар каждые несколько секунд

	public BalanceFactory balance;
	public bool isPrevent; // производство остановлено
	public bool stopAnimation;

	private float timer;

	protected override void Update()
	{
		base.Update();

		if((timer += Time.deltaTime) >= balance.time)
		{
			timer = 0;
			MakeGoods();
		}
	}

	protected virtual void MakeGoods()
	{
		if(!ControllerTrading.IsStopCreateGoods(balance.typeCreationGoods) && !isPrevent)
		{
			ControllerTrading.AddGoods(balance.typeCreationGoods, balance.amount);
		}
	}
}

[System.Serializable]
public class BalanceFactory
{
	public Goods typeCreationGoods;
	public int amount = 1;
	public float time = 5; // секунд на партию
}
