/*
 * Keeps the two marker prefabs in the instance Awake stores, so the static getters return them to
 * any script.
 */
using UnityEngine;

public class CollectionsPrefabsGame : MonoBehaviour 
{
	// Префабы маркеров, заданы в сцене
	private static CollectionsPrefabsGame _this;

	public GameObject markForBuild;
	public GameObject markLine;

	void Awake()
	{
		_this = this;
	}

	public static GameObject MarkForBuild { get { return _this.markForBuild; } }
	public static GameObject MarkLine { get { return _this.markLine; } }
}
