/*
 * A placed structure enters the map in Start and leaves it in Remove before its object is
 * destroyed. Remove(bool) first refunds the gold price when asked, and subclasses extend Start,
 * Update, Remove and ReturnGoods.
 */
using UnityEngine;

public class BaseStructure : MonoBehaviour 
{
	// Строение на карте
	public Sizes size;
	public Structures tipStructure;
	public BuildingClass buildingClass;
	public bool notRemove; // центральная дорога - игрок её не удаляет
	public BalancePrice price;
	public EarthTipFor StructOnEarth = EarthTipFor.Structures; // на какой земле стоит

	public VectorMap GetVectorMap { get { return VectorMap.Convert(transform.position); } }

	public Transform GetTransform { get { return transform; } }

	protected virtual void Start()
	{
		Map.AddStructure(this);
	}

	protected virtual void Update()
	{
	}

	public virtual void Remove()
	{
		Map.ClearStructure(this);
		// The map entry is cleared while the object still exists; Destroy only takes effect at the
		// end of the frame.
		Destroy(gameObject);
	}

	// снос после вопроса
	public void Remove(bool returnGoods)
	{
		if(returnGoods)
			ReturnGoods();
		Remove();
	}

	protected virtual void ReturnGoods()
	{
		price.ReturnGoodsPastDestroy();
	}

	// пыль стройки
	protected void BuildFx()
	{
		Instantiate(ControllerFX._this.fxBuildingCrashSmoke, transform.position, new Quaternion());
	}
}
