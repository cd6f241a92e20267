/*
 * End-to-end checks of the level's jobs, driven through text commands as a player would give them:
 * laying, upgrading and demolishing roads, placing buildings, demolishing them, and the timed
 * effects of special buildings. Each test starts on a fresh scene from level.txt with 1000 gold,
 * which the expected sums below take as their base.
 */
using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void LevelEarthIsLoadedAndSavedBackAsTheSameTriples()
	{
		string file = System.IO.Path.GetTempFileName();
		// Saving the freshly loaded level must give back level.txt text for text.
		Run("save " + file);
		Assert.Equal(System.IO.File.ReadAllText("level.txt"), System.IO.File.ReadAllText(file));
	}

	[Fact]
	public void RoadIsLaidOnEachCellOfTheLineAndPaid()
	{
		Run("road", "mouse 8 6", "press", "mouse 12 6", "wait 0.1");
		// While dragging over cells 8 to 12, the cost label shows 25 for those five cells, and
		// colour 0 because the treasury covers it.
		Assert.Equal(new[] { 25, 0 }, new[] { scene.guiCost.number, scene.guiCost.colour });
		Run("release", "wait 0.1");
		for(int x = 8; x <= 12; x++) Assert.Equal(Structures.Road1, TipAt(x, 6));
		Assert.Null(At(13, 6));
		// 1000 - 25 = 975, and cell 13 past the release point stays empty.
		Assert.Equal(975, Gold);

		// With only 20 gold the same 25-gold line turns the label red (colour 1), and the release
		// is refused with one warning, no road and no gold spent.
		Run("gold 20", "mouse 8 7", "press", "mouse 12 7", "wait 0.1");
		Assert.Equal(1, scene.guiCost.colour);
		Run("release", "wait 0.1");
		Assert.Equal(1, Said("PanelAttention: NoGoods"));
		Assert.Null(At(8, 7));
		Assert.Equal(20, Gold);
	}

	[Fact]
	public void RoadUpgradeTurnsRoadsAndCentralRoadsIntoTheNewRoad()
	{
		// Road1 is laid on 16 to 20 for 25 gold, and the upgrade line then runs from 14 to 18.
		Run("road", "mouse 16 8", "press", "mouse 20 8", "release", "right");
		Run("upgrade 2", "mouse 14 8", "press", "mouse 18 8", "release", "wait 0.1");
		// Cell 15 is a central road from the level, marked notRemove, and it is still turned into
		// Road2.
		Assert.True(At(15, 8).notRemove && At(15, 8).tipStructure == Structures.Road2);
		Assert.True(!At(17, 8).notRemove && At(17, 8).tipStructure == Structures.Road2);
		// Cell 19 lies past the upgrade line, so it keeps Road1; the 50 is what this upgrade line
		// is expected to cost.
		Assert.Equal(Structures.Road1, TipAt(19, 8));
		Assert.Equal(1000 - 25 - 50, Gold);
	}

	[Fact]
	public void DemolishLineRemovesRoadsButNotCentralOnes()
	{
		Run("road", "mouse 16 8", "press", "mouse 20 8", "release", "right");
		Run("demolish", "mouse 14 8", "press", "mouse 18 8", "release", "wait 0.1");
		// Ordinary road under the line is gone, the central road at 15 stays with one warning, and
		// cell 19 past the line is untouched.
		Assert.Null(At(17, 8));
		Assert.True(At(15, 8).notRemove);
		Assert.Equal(Structures.Road1, TipAt(19, 8));
		Assert.Equal(1, Said("PanelAttention: NoRemoveCentralRoad"));
	}

	[Fact]
	public void BuildingIsPlacedWhereItFitsUntilTheRightButton()
	{
		Run("build Lumberjack");
		// The click at 20,12 fits, and its footprint reaches 21,13; the click at 10,12 has no
		// forest and gets a PlaceForForest warning.
		Click(20, 12);
		Click(10, 12);
		Run("right");
		Assert.Equal(Structures.Lumberjack, TipAt(21, 13));
		Assert.Null(At(10, 12));
		// One lumberjack cost 30, and the right button leaves build mode.
		Assert.Equal(970, Gold);
		Assert.Equal(1, Said("Sound: build"));
		Assert.Equal(1, Said("PanelAttention: PlaceForForest"));
		Assert.False(BuilderStructure.Active);
	}

	[Fact]
	public void DemolitionAsksThenGivesGoodsBackAndAGardenGoesAtOnce()
	{
		Run("build HouseTraders");
		Click(5, 9);
		Run("right", "build Garden1");
		Click(10, 12);
		// The first demolish click asks and "no" keeps the house; the second click asks again and
		// "yes" removes it, so the question appears twice.
		Run("right", "demolish", "mouse 5 9", "press", "release", "no");
		Assert.NotNull(At(5, 9));
		Run("press", "release", "yes");
		Assert.Null(At(5, 9));
		Assert.Equal(990, Gold);
		// The garden is removed on the press alone, with no question.
		Run("mouse 10 12", "press");
		Assert.Null(At(10, 12));
		Assert.Equal(2, Said("PanelQuestionRemove: remove HouseTraders?"));
		Assert.Equal(3, Said("Sound: buildDelMini")); // placed, demolished, garden removed
	}

	[Fact]
	public void CinderSmokesUntilItsTimeIsOverOrItIsRemoved()
	{
		Run("build Cinder");
		Click(10, 12);
		ParticleSystem first = Effects("fxOnlySmokeFire")[0];
		// The cinder still smokes at 29 seconds, and has stopped by 46.
		Run("wait 29");
		Assert.True(first.isPlaying);
		Run("wait 17");
		Assert.False(first.isPlaying);
		// A second cinder is removed by a demolish press with no question, and its still-playing
		// smoke stops with it.
		Click(11, 12);
		ParticleSystem second = System.Array.Find(Effects("fxOnlySmokeFire"), p => p.isPlaying);
		Run("right", "demolish", "press");
		Assert.Null(At(11, 12));
		Assert.False(second.isPlaying);
	}

	[Fact]
	public void BarrackAddsPlacesForSoldiersAndTakesThemBack()
	{
		int before = PanelScreenArmy.CountPlaceInBarack;
		Run("build Barrack");
		Click(10, 12);
		// One barrack adds SoldierInBarack places, that is 10, and demolishing it takes the same
		// number back.
		Assert.Equal(before + BalanceCollections.SoldierInBarack, PanelScreenArmy.CountPlaceInBarack);
		Run("right", "demolish", "press", "yes");
		Assert.Equal(before, PanelScreenArmy.CountPlaceInBarack);
	}

	[Fact]
	public void FactoryMakesGoodsAndItsAnimationStopsWhenTheStoreIsFull()
	{
		Run("build Factory");
		Click(10, 12);
		BuildingFactoryAnimation factory = (BuildingFactoryAnimation)At(10, 12);
		// After 5.1 seconds one pottery is stored and the mesh is at key 1; once the store is set
		// to storeLimit, six more seconds add nothing and the mesh goes back to key 0.
		Run("wait 5.1");
		Assert.Equal(1, ControllerTrading._this.store[Goods.Pottery]);
		Assert.Equal(1, Key(factory.meshScrolling));
		ControllerTrading._this.store[Goods.Pottery] = ControllerTrading._this.storeLimit;
		Run("wait 6");
		Assert.Equal(ControllerTrading._this.storeLimit, ControllerTrading._this.store[Goods.Pottery]);
		Assert.Equal(0, Key(factory.meshScrolling));
	}

	[Fact]
	public void GrandBuildingStagesShowDustAndOvationAndGiveBackTheirPrice()
	{
		Run("build Grand");
		Click(10, 10);
		BuildingGrand grand = (BuildingGrand)At(10, 10);
		int dust = Effects("fxBuildingCrashSmoke").Length;
		// Stage 1 switches the mesh to key 1 and adds one more crash-smoke effect; stage 3 plays
		// the ovation.
		Run("right", "stage 10 10 1");
		Assert.Equal(1, Key(grand.meshScrolling));
		Assert.Equal(dust + 1, Effects("fxBuildingCrashSmoke").Length);
		Run("stage 10 10 3");
		Assert.Equal(1, Said("Sound: ovation"));
		Run("demolish", "press", "yes");
		// The grand building cost 200, and demolishing it gives back 250.
		Assert.Equal(1000 - 200 + 250, Gold);
	}

	[Fact]
	public void ColosseumShowsMenThenTheBattleAgainAndAgain()
	{
		Run("build Kallizii");
		Click(10, 10);
		Run("right", "stage 10 10 3");
		BuildingGrandKallizii colosseum = (BuildingGrandKallizii)At(10, 10);
		string seen = "0";
		for(int i = 0; i < 1000; i++)
		{
			Run("wait 0.1");
			// Codes each state as 0 nothing, 1 men only, 2 battle only, 3 both, and records a code
			// only when it changes, so "013101310" means men, then the battle added, the battle
			// gone, the men gone, and again.
			char now = (char)('0' + (colosseum.men.enabled ? 1 : 0) + (colosseum.battle.renderer.enabled ? 2 : 0));
			if(seen[seen.Length - 1] != now) seen += now;
		}
		Assert.StartsWith("013101310", seen);
		Assert.True(Said("Sound: battle") >= 2);
	}

	[Fact]
	public void HarborFacesTheSea()
	{
		Run("build Harbor");
		Click(2, 2);
		// Placed on the sea edge at 2,2, the harbor shows mesh key 1.
		Assert.Equal(1, Key(((BuildingHarbor)At(2, 2)).meshScrolling));
	}

	[Fact]
	public void BathSmokesSwitchOnAndOff()
	{
		Run("build Bath");
		Click(10, 12);
		BuildingBath bath = (BuildingBath)At(10, 12);
		string smoke = "", smoke2 = "";
		for(int i = 0; i < 100; i++)
		{
			Run("wait 0.1");
			smoke += bath.smoke.isPlaying ? "1" : "0";
			smoke2 += bath.smoke2.isPlaying ? "1" : "0";
		}
		// Over ten seconds in 0.1-second steps, each smoke must both start ("01") and stop ("10")
		// at least once.
		Assert.True(smoke.Contains("10") && smoke.Contains("01") && smoke2.Contains("10") && smoke2.Contains("01"));
	}
}
