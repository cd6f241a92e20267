// Does Unity's part: makes the scene as Unity would load it, moves the mouse and runs the frames.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds, in the constructor, the objects the game's scripts reach through static instances, each
/// buildable structure kept as a non-running prefab in prefabs; Run turns one text command into
/// input or a call and advances frames.
/// </summary>
public class Scene
{
	public const float FRAME = 0.1f; // seconds a frame

	/// <summary>
	/// Filled by Structure under the names it is given; a command naming a missing key throws, and
	/// the host's loop logs it.
	/// </summary>
	public Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	public PanelQuestionRemove question;
	public MGUINumberCollectionLine guiCost;

	public Scene(byte[] level)
	{
		// Resets the engine's objects, behaviours and mouse so nothing from an earlier scene runs
		// in this one.
		Engine.Clear();
		Add<ControllerInput>("ControllerInput"); // first: reads the mouse before the others
		TreeStructures tree = Add<TreeStructures>("TreeStructures");
		tree.road = new GameObject("Road").transform;
		tree.buildings = new GameObject("Buildings").transform;
		Add<Map>("Map").levelEarth = new TextAsset(level);
		Add<ControllerTrading>("ControllerTrading").gold = 1000;
		Add<Statistic>("Statistic");
		question = Add<PanelQuestionRemove>("PanelQuestionRemove");
		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		// Sound.Play indexes clips by SoundBase value, so this order must stay build,
		// buildDelMini, buildGrand, ovation.
		sound.AddComponent<Sound>().clips = new AudioClip[] { Clip("build"), Clip("buildDelMini"), Clip("buildGrand"), Clip("ovation") };
		ControllerFX fx = Add<ControllerFX>("ControllerFX");
		// These are prefabs, so they run nothing; BaseStructure.BuildFx clones the crash smoke at
		// a structure's position.
		fx.fxBuildingCrashSmoke = Smoke(new GameObject("fxBuildingCrashSmoke", true), true).gameObject;
		fx.fxOnlySmokeFire = Smoke(new GameObject("fxOnlySmokeFire", true), true).gameObject;
		CollectionsPrefabsGame collections = Add<CollectionsPrefabsGame>("CollectionsPrefabsGame");
		MarkForBuild markForBuild = new GameObject("MarkForBuild", true).AddComponent<MarkForBuild>();
		markForBuild.prefMark = Mark("Mark");
		markForBuild.meshMarkGreen = new Mesh();
		markForBuild.meshMarkRed = new Mesh();
		collections.markForBuild = markForBuild.gameObject;
		MarkLine markLine = new GameObject("MarkLine", true).AddComponent<MarkLine>();
		markLine.prefMark = Mark("Mark");
		collections.markLine = markLine.gameObject;

		Structure<BaseStructure>("Road1", Structures.Road1, BuildingClass.Roads, Sizes.x1_z1, EarthTipFor.Structures, 5);
		Structure<BaseStructure>("Road2", Structures.Road2, BuildingClass.Roads, Sizes.x1_z1, EarthTipFor.Structures, 10);
		Structure<BaseStructure>("Road3", Structures.Road3, BuildingClass.Roads, Sizes.x1_z1, EarthTipFor.Structures, 20);
		BuilderRoad builderRoad = Add<BuilderRoad>("BuilderRoad");
		// BuilderRoad and guiCost hold one component, so Show reads the same cost display that
		// BuilderRoad uses.
		guiCost = builderRoad.guiCost = Add<MGUINumberCollectionLine>("guiCost");
		builderRoad.icoGold = new GameObject("icoGold").AddComponent<Renderer>();
		builderRoad.priceBuildRoad = new BalancePrice { gold = 5 };
		builderRoad.prefCentralRoad2 = Central(Structure<BaseStructure>("CentralRoad2", Structures.Road2, BuildingClass.Roads, Sizes.x1_z1, EarthTipFor.Structures, 10));
		builderRoad.prefCentralRoad3 = Central(Structure<BaseStructure>("CentralRoad3", Structures.Road3, BuildingClass.Roads, Sizes.x1_z1, EarthTipFor.Structures, 20));
		builderRoad.pointMarkerRemoveRoad = Mark("MarkRemove");
		Add<BuilderStructure>("BuilderStructure");
		Add<StructuresDestroyer>("StructuresDestroyer")._rendererID = new Renderer[] { Add<Renderer>("x1"), Add<Renderer>("x2"), Add<Renderer>("x4"), Add<Renderer>("x8") };

		Structure<BaseTrading>("HouseTraders", Structures.HouseTraders, BuildingClass.Trading, Sizes.x2_z2, EarthTipFor.Structures, 50);
		Structure<BaseBuilding>("Quarry", Structures.Quarry, BuildingClass.None, Sizes.x2_z2, EarthTipFor.Ore, 30);
		Structure<BaseBuilding>("Lumberjack", Structures.Lumberjack, BuildingClass.None, Sizes.x2_z2, EarthTipFor.Forest, 30);
		Structure<BaseBuilding>("Farm", Structures.None, BuildingClass.None, Sizes.x2_z2, EarthTipFor.FarmEarth, 30);
		BuildingHarbor harbor = Structure<BuildingHarbor>("Harbor", Structures.Harbor, BuildingClass.Trading, Sizes.x4_z4, EarthTipFor.Harbor, 100);
		harbor.meshScrolling = Keys(harbor, 4);
		Structure<BuildingBarack>("Barrack", Structures.None, BuildingClass.None, Sizes.x2_z2, EarthTipFor.Structures, 40);
		BuildingFactoryAnimation factory = Structure<BuildingFactoryAnimation>("Factory", Structures.None, BuildingClass.None, Sizes.x2_z2, EarthTipFor.Structures, 60);
		factory.balance = new BalanceFactory();
		factory.meshScrolling = Keys(factory, 2);
		Grand(Structure<BuildingGrand>("Grand", Structures.None, BuildingClass.GrandBuilding, Sizes.x4_z4, EarthTipFor.Structures, 200));
		BuildingGrandKallizii kallizii = Structure<BuildingGrandKallizii>("Kallizii", Structures.None, BuildingClass.GrandBuilding, Sizes.x4_z4, EarthTipFor.Structures, 300);
		Grand(kallizii);
		kallizii.battle = Keys(kallizii, 1);
		kallizii.battle.renderer.enabled = false;
		kallizii.men = Child(kallizii, "men").AddComponent<Renderer>();
		kallizii.men.enabled = false;
		kallizii.gameObject.AddComponent<AudioSource>().clip = Clip("battle");
		BuildingBath bath = Structure<BuildingBath>("Bath", Structures.None, BuildingClass.None, Sizes.x2_z2, EarthTipFor.Structures, 50);
		// These are child prefabs, so each bath clone gets its own two smokes, not playing at
		// first.
		bath.smoke = Smoke(Child(bath, "smoke"), false);
		bath.smoke2 = Smoke(Child(bath, "smoke2"), false);
		Structure<BaseStructure>("Garden1", Structures.Garden1, BuildingClass.None, Sizes.x1_z1, EarthTipFor.Structures, 10);
		Structure<Cinder>("Cinder", Structures.Cinder, BuildingClass.None, Sizes.x1_z1, EarthTipFor.Structures, 0);

		// the central roads of the level
		for(int x = 4; x <= 15; x++)
		{
			// This makes twelve Road1 clones, x 4 to 15 at z 8. Instantiate wakes each one,
			// notRemove goes on the clone rather than the prefab, and the parent setter keeps the
			// world position.
			Transform road = ((GameObject)Object.Instantiate(prefabs["Road1"], new Vector3(x, 0, 8), new Quaternion())).transform;
			road.GetComponent<BaseStructure>().notRemove = true;
			road.parent = TreeStructures.Road;
		}
		// Start runs only inside a frame, so this one puts the twelve roads on the map through
		// BaseStructure.Start before any command.
		Engine.Frame(FRAME);
	}

	// one command of the host; each runs at least one frame
	public void Run(string line)
	{
		// Repeated spaces give no empty words; a blank line returns here and runs no frame.
		string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return;
		int frames = 1;
		switch(w[0])
		{
			// A missing word throws IndexOutOfRangeException and bad digits a FormatException; the
			// host logs either, and no frame runs.
			case "gold": ControllerTrading._this.gold = int.Parse(w[1]); break;
			// These are screen x and y; ControllerInput reads them as map x and z, so mouse 5 8
			// becomes (5, 0, 8).
			case "mouse": Input.MoveMouse(float.Parse(w[1]), float.Parse(w[2])); break;
			// The button stays held until release, but GetMouseButtonDown is true only in the
			// first frame after, since each frame ends by copying held into last.
			case "press": Input.SetButton(0, true); break;
			case "release": Input.SetButton(0, false); break;
			// The button is held for one frame so that frame sees the right press; with the frame
			// after the switch, right runs two frames.
			case "right":
				Input.SetButton(1, true);
				Engine.Frame(FRAME);
				Input.SetButton(1, false);
				break;
			// This is seconds over FRAME, rounded, at least one: wait 1 gives 10 frames; wait 0.02
			// gives 0.2, rounded to 0, raised to 1.
			case "wait": frames = System.Math.Max(1, Mathf.RoundToInt(float.Parse(w[1]) / FRAME)); break;
			case "road": BuilderRoad.Build(prefabs["Road1"]); break;
			case "upgrade":
				if(w[1] == "2") BuilderRoad.UpdateRoad(prefabs["Road2"], Structures.Road1, Structures.None);
				else if(w[1] == "3") BuilderRoad.UpdateRoad(prefabs["Road3"], Structures.Road1, Structures.Road2);
				else Debug.Log("unknown road: " + w[1]);
				break;
			case "build": BuilderStructure.Activate(prefabs[w[1]]); break;
			case "demolish": StructuresDestroyer.Activate = true; break;
			// Yes does nothing unless LoadPanel has stored a structure since the last answer.
			case "yes": question.Yes(); break;
			case "no": question.No(); break;
			// A cell without a BuildingGrand throws: InvalidCastException for another structure,
			// NullReferenceException for the null of an empty cell.
			case "stage": ((BuildingGrand)Map.GetBaseStructure(new VectorMap(int.Parse(w[1]), int.Parse(w[2])))).SetFrameBuilding = int.Parse(w[3]); break;
			case "save": Map._this.SaveEarth(w[1]); break;
			case "show": Show(int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]), int.Parse(w[4])); break;
			default: Debug.Log("unknown command: " + line); break;
		}
		// Frames run after the command, so scripts see the new input or state in the first of
		// them.
		for(int i = 0; i < frames; i++) Engine.Frame(FRAME);
	}

	// the cells as letters, top row the highest z; then the treasury and the cost shown
	private void Show(int x1, int z1, int x2, int z2)
	{
		// z counts down so the highest row prints first.
		for(int z = z2; z >= z1; z--)
		{
			string row = "";
			for(int x = x1; x <= x2; x++)
			{
				BaseStructure bs = Map.GetBaseStructure(new VectorMap(x, z));
				// A built cell prints the character at its Structures value, and an empty one the
				// character at its EarthTipFor value. The strings hold one character per enum
				// member, 13 and 7, so Road2, value 2, gives the third.
				row += bs != null ? "#123TQILHggSC"[(int)bs.tipStructure] : " .~=fo,"[(int)Map.GetEarthTip(new VectorMap(x, z))];
			}
			Debug.Log(row);
		}
		// The cost shows only while guiCost.show is set, with red added when its colour is 1.
		Debug.Log("gold: " + ControllerTrading._this.gold + (guiCost.show ? " cost: " + guiCost.number + (guiCost.colour == 1 ? " red" : "") : ""));
	}

	/// <summary>
	/// This makes a running object: AddComponent runs Awake at once, so the static instance is set
	/// before the next line, and Update later runs in creation order.
	/// </summary>
	private static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The object is a prefab, so its component is not woken and only clones run Awake, Start and
	/// Update; reusing a name replaces the earlier entry.
	/// </summary>
	private T Structure<T>(string name, Structures tip, BuildingClass buildingClass, Sizes size, EarthTipFor earth, int gold) where T : BaseStructure, new()
	{
		T bs = new GameObject(name, true).AddComponent<T>();
		bs.tipStructure = tip;
		bs.buildingClass = buildingClass;
		bs.size = size;
		bs.StructOnEarth = earth;
		bs.price = new BalancePrice { gold = gold };
		prefabs[name] = bs.gameObject;
		return bs;
	}

	// a central road: never removed by the player
	private static GameObject Central(BaseStructure road)
	{
		road.notRemove = true;
		return road.gameObject;
	}

	private static void Grand(BuildingGrand grand)
	{
		grand.meshScrolling = Keys(grand, 4);
		grand.priceFrame1 = new BalancePriceGoods { gold = 100 };
		grand.priceFrame2 = new BalancePriceGoods { gold = 150 };
		grand.priceFrame3 = new BalancePriceGoods { gold = 250 };
	}

	private static GameObject Child(Component parent, string name)
	{
		GameObject child = new GameObject(name, true);
		child.transform.parent = parent.transform;
		return child;
	}

	// key-frame meshes, blank for the art
	private static MeshScrolling Keys(Component parent, int count)
	{
		// One child holds MeshFilter, Renderer and MeshScrolling, since MeshScrolling sets that
		// object's MeshFilter mesh and its renderer.
		GameObject go = Child(parent, "keys");
		go.AddComponent<MeshFilter>();
		go.AddComponent<Renderer>();
		MeshScrolling ms = go.AddComponent<MeshScrolling>();
		ms.meshes = new Mesh[count];
		for(int i = 0; i < count; i++) ms.meshes[i] = new Mesh();
		return ms;
	}

	private static GameObject Mark(string name)
	{
		GameObject go = new GameObject(name, true);
		go.AddComponent<Renderer>();
		go.AddComponent<MeshFilter>().mesh = new Mesh();
		return go;
	}

	private static ParticleSystem Smoke(GameObject go, bool playing)
	{
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.isPlaying = playing;
		return ps;
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
