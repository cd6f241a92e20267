/*
 * Bath that flickers two smoke effects independently. Each has its own countdown, redrawn from 0
 * to 2 seconds when it runs out, and each expiry flips that effect between playing and stopped.
 */
using UnityEngine;

public class BuildingBath : BaseInfrastructure 
{
	// Дым из ванн
	private float timeSmoke;
	private float timeSmoke2;

	private bool playSmoke;
	private bool playSmoke2;
	
	protected override void Start () 
	{
		base.Start();

		// Random starting delays keep the two smokes out of step.
		timeSmoke = Random.Range(0f,2f);
		timeSmoke2 = Random.Range(0f,2f);
	}
	
	protected override void Update () 
	{
		base.Update();

		// смена первого дыма
		if((timeSmoke -= Time.deltaTime) <= 0)
		{
			timeSmoke = Random.Range(0f,2f);
			// playSmoke starts false, so the first expiry starts the smoke.
			playSmoke = !playSmoke;
			if(playSmoke) 
				smoke.Play();
			else 
				smoke.Stop();
		}

		// смена второго дыма
		if((timeSmoke2 -= Time.deltaTime) <= 0)
		{
			timeSmoke2 = Random.Range(0f,2f);
			playSmoke2 = !playSmoke2;
			if(playSmoke2)
				smoke2.Play();
			else 
				smoke2.Stop();
		}

	}
}
