/// <summary>
/// Balance constants. The barrack test expects exactly SoldierInBarack places per barrack.
/// </summary>
public static class BalanceCollections
{
	public const int SoldierInBarack = 10; // мест в одной казарме
}
