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
		int have;
		_this.store.TryGetValue(type, out have);
		_this.store[type] = have + count;
	}

	// склад полон
	public static bool IsStopCreateGoods(Goods type)
	{
		int have;
		_this.store.TryGetValue(type, out have);
		return have >= _this.storeLimit;
	}

	public static void NoGoods()
	{
		PanelAttention.LoadPanel(PanelAttention.Attention.NoGoods);
	}
}
