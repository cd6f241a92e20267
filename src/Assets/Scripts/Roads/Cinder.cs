/*
 * Ash structure. On Start it spawns a one-off crash-smoke effect and a lingering smoke effect
 * offset from its position. The lingering smoke is stopped after a random 30 to 45 seconds, or
 * earlier when the structure is removed.
 */
using UnityEngine;

public class Cinder : BaseStructure 
{
	// Пепел - после того как сюда ударила молния

	private float time;

	public Cinder()
	{

	}

	protected override void Start () 
	{
		base.Start();
		time = Random.Range(30f,45f);

		Vector3 v = transform.position + new Vector3(-1.5f,5,-1.5f);

		Instantiate(ControllerFX._this.fxBuildingCrashSmoke, v, new Quaternion());

		particleSystemSmoke = ((GameObject)Instantiate(ControllerFX._this.fxOnlySmokeFire, v, new Quaternion())).GetComponent<ParticleSystem>();
	}

	private ParticleSystem particleSystemSmoke;

	private bool play = true;

	protected override void Update () 
	{
		base.Update();

		if(play)
		{
			if((time -= Time.deltaTime) <= 0)
			{
				StopSmoke();
			}
		}
	}

	public override void Remove()
	{
		StopSmoke();
		base.Remove();
	}

	public void StopSmoke()
	{
		// Clearing play stops Update from calling this again after the timer runs out.
		play = false;
		if(particleSystemSmoke != null)
		{
			particleSystemSmoke.Stop();
			// The emitter is stopped and its object destroyed 3 seconds later, so live particles
			// can fade out.
			Destroy(particleSystemSmoke.gameObject, 3);
		}
	}
}
