/*
 * A building that carries two particle systems, smoke and smoke2.
 */
using UnityEngine;

public class BaseInfrastructure : BaseBuilding 
{
	public ParticleSystem smoke, smoke2;
}
