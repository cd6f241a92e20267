using UnityEngine;

public class BuildingHarbor : BaseTrading
{
	// Отвечает за трансформацию порта в зависимости от положения на берегу
	
	public MeshScrolling meshScrolling;
	
	public BuildingHarbor()
	{
		
	}
	
	protected override void Start()
	{
		base.Start();

		// Здесь проверяем со каких сторон Порта - суша, море
		
		// получили размер порта
		VectorMap[] lvm = ListPointsSize.GetListOutBoxPoints(size);
		
		// Left (0) is used when no sea tile is found.
		int keyCurrentSide = 0;


		// The last sea tile in the list wins. At a corner the X checks run last, e.g. (-1,-1)
		// gives left.
		for(int i = 0 ; i < lvm.Length ; i ++)
		{
			// Если точка в море - то поворачиваем порт сюда
			// 0 - left, 2, right, 1 - front, 3 - back
			if(Map.GetEarthTip(GetVectorMap + lvm[i]) == EarthTipFor.Sea)
			{
				// Определим сторону около которой открыто море
				VectorMap vmFinish = lvm[i];

				// front - (-1,0)
				if(vmFinish.Z == -1) keyCurrentSide = 1;
				// back - (4,0)
				if(vmFinish.Z == 4) keyCurrentSide = 3;
				// left - (0,-1)
				if(vmFinish.X == -1) keyCurrentSide = 0;
				// right - (0,4)
				if(vmFinish.X == 4) keyCurrentSide = 2;
			}
		}
		meshScrolling.SetCurrentKey = keyCurrentSide; 
	}
} 
