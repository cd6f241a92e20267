using UnityEngine;

/// <summary>
/// Holds the parents for spawned roads and buildings. Road and Buildings throw before Awake or
/// after OnDestroy.
/// </summary>
public class TreeStructures : MonoBehaviour 
{
	// дерево объектов - создаем трансформ секунду, а потом назначаем его родителем тек. объекта
	public Transform road;
	public Transform buildings;

	private static TreeStructures _this;
	
	void Awake()
	{
		_this = this;
	}
	
	void OnDestroy()
	{
		_this = null;
	}
	
	public static Transform Road
	{
		get
		{
			return _this.road;
		}
	}
	
	public static Transform Buildings
	{
		get
		{
			return _this.buildings;
		}
	}
}
