public static class PanelScreenArmy
{
	public static int CountPlaceInBarack; // мест для солдат во всех казармах
}
