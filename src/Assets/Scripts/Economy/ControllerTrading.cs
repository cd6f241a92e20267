/*
 * Keeps the treasury gold and the goods store in the instance Awake stores; the static methods add
 * to the store, test it against storeLimit and report missing goods.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerTrading : MonoBehaviour 
{
	// Казна и склад товаров
	public static ControllerTrading _this;

	public int gold;
	public int storeLimit = 100; // вместимость склада для каждого товара
	public Dictionary<Goods, int> store = new Dictionary<Goods, int>();

	void Awake()
	{
		_this = this;
	}

	public static void AddGoods(Goods type, int count)
	{
		// A good not yet stored counts as 0.
		_this.store[type] = _this.store.GetValueOrDefault(type) + count;
	}

	// склад полон
	public static bool IsStopCreateGoods(Goods type)
	{
		return _this.store.GetValueOrDefault(type) >= _this.storeLimit;
	}

	public static void NoGoods()
	{
		PanelAttention.LoadPanel(PanelAttention.Attention.NoGoods);
	}
}
