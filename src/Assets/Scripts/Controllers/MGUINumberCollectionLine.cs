using UnityEngine;

public class MGUINumberCollectionLine : MonoBehaviour 
{
	// Цена рядом со строящейся дорогой
	public int number;
	public int colour; // 0 - обычный, 1 - красный: не хватает казны
	public bool show;

	public void SetNumber(int number, int colour)
	{
		this.number = number;
		this.colour = colour;
		show = true;
	}

	/// <summary>
	/// Only hides the label; number and colour keep their last values.
	/// </summary>
	public void Clear()
	{
		show = false;
	}
}
