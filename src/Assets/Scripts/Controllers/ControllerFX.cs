/*
 * Exposes the two smoke prefabs through the instance that Awake stores.
 */
using UnityEngine;

public class ControllerFX : MonoBehaviour 
{
	public static ControllerFX _this;

	public GameObject fxBuildingCrashSmoke;
	public GameObject fxOnlySmokeFire;

	void Awake()
	{
		_this = this;
	}
}
