/*
 * Completed monument that loops a timed scene of figures and a battle animation.
 */
using UnityEngine;

public class BuildingGrandKallizii : BuildingGrand 
{
	public Renderer men;
	public MeshScrolling battle;

	private int stage;
	private float timer;

	public BuildingGrandKallizii()
	{

	}

	protected override void Start () 
	{
		base.Start();
	}

	protected override void Update () 
	{
		base.Update();

		if(Complited())
		{
			// The timer starts at 0, so the first completed frame enters stage 1. Stage 1 waits 15
			// to 25 seconds, stage 2 shows the men for 2 to 3, stage 3 shows the battle for 10 to
			// 15 and stage 4 hides it for 1 to 2. Stage 5 hides the men and resets to 0 without
			// setting the timer, so the next frame starts stage 1 again.
			if((timer -= Time.deltaTime) <= 0)
			{
				stage++;

				if(stage == 1)
				{
					timer = Random.Range(15f,25f);
				}

				if(stage == 2)
				{
					ShowMen = true;
					timer = Random.Range(2f,3f);
				}

				if(stage == 3)
				{					
					ShowBattle = true;
					timer = Random.Range(10f,15f);
				}

				if(stage == 4)
				{
					ShowBattle = false;
					timer = Random.Range(1f,2f);
				}

				if(stage == 5)
				{
					ShowMen = false;
					stage = 0;
				}
			}
		}
	}

	/// <summary>
	/// Showing the men hides the base monument mesh, and hiding them restores it.
	/// </summary>
	private bool ShowMen // активация мужиков
	{
		set
		{
			men.enabled = value;
			meshScrolling.Show = !value;
		}
	}

	/// <summary>
	/// The attached audio plays each time the battle is shown.
	/// </summary>
	private bool ShowBattle		
	{
		set
		{
			battle.Show = value;
			if(value)
			audio.Play();
		}
	}
	
}
