/*
 * Checks the placement rules. Building footprints and their outer rings are tested for every size.
 * A road drag must follow the main direction of the mouse. Ground types are matched against the
 * level. The lumberjack and trading-house conditions are tested, including the limit of ten
 * trading houses.
 */
using UnityEngine;
using Xunit;
using System.Collections.Generic;

public class RuleTests : Play
{
	[Fact]
	public void FootprintsFillTheirBoxAndRingItFromOutside()
	{
		// Width and depth of each Sizes member in declaration order, for example x3_z2 gives 3 by
		// 2.
		int[] w = { 1, 2, 3, 4, 4, 8 }, d = { 1, 2, 2, 2, 4, 8 };
		for(int s = 0; s < 6; s++)
		{
			ListPointsSize box = new ListPointsSize((Sizes)s);
			HashSet<string> cells = new HashSet<string>();
			for(int i = 0; i < box.Length; i++)
			{
				Assert.True(box[i].X >= 0 && box[i].X < w[s] && box[i].Z >= 0 && box[i].Z < d[s]);
				cells.Add(box[i].ToString());
			}
			// All w*d cells must be distinct and inside the box, so x3_z2 yields exactly 6.
			Assert.Equal(w[s] * d[s], cells.Count);
			cells.Clear();
			foreach(VectorMap vm in ListPointsSize.GetListOutBoxPoints((Sizes)s))
			{
				bool alongX = vm.X >= 0 && vm.X < w[s] && (vm.Z == -1 || vm.Z == d[s]);
				bool alongZ = vm.Z >= 0 && vm.Z < d[s] && (vm.X == -1 || vm.X == w[s]);
				Assert.True(alongX || alongZ);
				cells.Add(vm.ToString());
			}
			// The ring touches the box edges from outside without corners, so x3_z2 gives 2 * (3 +
			// 2) = 10 cells.
			Assert.Equal(2 * (w[s] + d[s]), cells.Count);
		}
	}

	[Fact]
	public void RoadLineTakesTheMouseMainWayAndStopsBeforeABarrier()
	{
		// The mouse moves 1 in x and 4 in z, so the line runs along z from 10,6; it stops at 10,7,
		// and 11,7 stays empty.
		Run("road", "mouse 10 6", "press", "mouse 11 10", "release", "wait 0.1");
		Assert.Equal(Structures.Road1, TipAt(10, 6));
		Assert.Equal(Structures.Road1, TipAt(10, 7));
		Assert.Null(At(11, 7));
		// Two cells of Road1 cost 10, leaving 990.
		Assert.Equal(990, Gold);
	}

	[Fact]
	public void EarthForBuildingMatchesTheStructuresEarth()
	{
		Assert.True(Map.IsEarhForBuilding(new VectorMap(10, 6), EarthTipFor.Structures));
		// 2,3 is harbor ground rather than building ground, 2,0 fits neither, and 30,6 lies
		// outside the level.
		Assert.False(Map.IsEarhForBuilding(new VectorMap(2, 3), EarthTipFor.Structures));
		Assert.False(Map.IsEarhForBuilding(new VectorMap(2, 0), EarthTipFor.Structures));
		Assert.True(Map.IsEarhForBuilding(new VectorMap(2, 3), EarthTipFor.Harbor));
		Assert.False(Map.IsEarhForBuilding(new VectorMap(10, 6), EarthTipFor.Forest));
		Assert.False(Map.IsEarhForBuilding(new VectorMap(30, 6), EarthTipFor.Structures));
	}

	[Fact]
	public void LumberjackNeedsSomeForestAndEarthUnderEveryCell()
	{
		Run("build Lumberjack");
		Click(19, 12); // ore and forest
		Click(16, 14); // ore only
		Click(23, 14); // half off the level
		// Overlapping the first lumberjack, or clicking right on it, is refused just like bad
		// ground.
		Click(20, 13); // over the first one
		Click(19, 12); // right on the first one
		Assert.Equal(Structures.Lumberjack, TipAt(20, 13));
		Assert.Null(At(16, 14));
		Assert.Null(At(23, 14));
		// Four of the five clicks are refused, and only the first lumberjack is paid for, 30 gold.
		Assert.Equal(4, Said("PanelAttention: PlaceForForest"));
		Assert.Equal(970, Gold);
	}

	[Fact]
	public void TradingHouseNeedsACentralRoadAndTheEleventhIsRefused()
	{
		Run("build HouseTraders");
		// Away from a central road the house is refused with a CentralRoad warning.
		Click(10, 12);
		Assert.Null(At(10, 12));
		Assert.Equal(1, Said("PanelAttention: CentralRoad"));
		foreach(int x in new[] { 4, 6, 8, 10, 12, 14 }) Click(x, 9);
		foreach(int x in new[] { 4, 6, 8, 10 }) Click(x, 6);
		Assert.Equal(10, Statistic.Instance.listTradingBuilding.Count);
		// Ten houses stand beside the central roads at rows 9 and 6, so the eleventh is refused
		// with MaximumBuilding.
		Click(12, 6);
		Assert.Null(At(12, 6));
		Assert.Equal(1, Said("PanelAttention: MaximumBuilding"));
	}
}
