using UnityEngine;

public class BuildingGrandKallizii : BuildingGrand 
{
	public Renderer men;
	public MeshScrolling battle;

	private int stadia;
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
			if((timer -= Time.deltaTime) <= 0)
			{
				stadia++;

				if(stadia == 1)
				{
					timer = Random.Range(15f,25f);
				}

				if(stadia == 2)
				{
					ShowMen = true;
					timer = Random.Range(2f,3f);
				}

				if(stadia == 3)
				{					
					ShowBattle = true;
					timer = Random.Range(10f,15f);
				}

				if(stadia == 4)
				{
					ShowBattle = false;
					timer = Random.Range(1f,2f);
				}

				if(stadia == 5)
				{
					ShowMen = false;
					stadia = 0;
				}
			}
		}
	}

	private bool ShowMen // активация мужиков
	{
		set
		{
			men.enabled = value;
			meshScrolling.Show = !value;
		}
	}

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
