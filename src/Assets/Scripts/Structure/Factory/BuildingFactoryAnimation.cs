/*
 * Factory whose smoke animation follows production. After each MakeGoods it is switched off, then
 * back on unless goods creation is stopped for its type or isPrevent is set.
 */
using UnityEngine;

public class BuildingFactoryAnimation : BaseFactory 
{

	public MeshScrolling meshScrolling; // Анимация дыма
	
	private bool playingAnimation;
	
	
	protected override void MakeGoods()
	{
		base.MakeGoods ();
		PlayingAnimation = false;
		if(!ControllerTrading.IsStopCreateGoods(balance.typeCreationGoods) && !isPrevent)
		{
			PlayingAnimation = true;
		}
	}

	/// <summary>
	/// Only transitions change the mesh key: 0 when turning off and 1 when turning on. While
	/// stopAnimation is set, the key is forced to 0 and the state to off.
	/// </summary>
	private bool PlayingAnimation
	{
		set
		{
			if(!stopAnimation)
			{
				if(value == false && playingAnimation == true)
				{
					meshScrolling.SetCurrentKey = 0;
				}
				
				if(value == true && playingAnimation == false)
				{
					meshScrolling.SetCurrentKey = 1;
				}

				playingAnimation = value;
			}
			else
			{
				meshScrolling.SetCurrentKey = 0;
				playingAnimation = false;
			}
		}
	}
}
