/*
 * Holds, in a static instance set by Awake, the list of trading buildings standing on the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class Statistic : MonoBehaviour 
{
	public static Statistic Instance;

	public List<BaseTrading> listTradingBuilding = new List<BaseTrading>(); // стоящие здания торговли

	void Awake()
	{
		Instance = this;
	}
}
