public static class HelpController
{
	public static bool tutorial; // флаг сцены: идёт обучение

	public static bool Activate()
	{
		return tutorial;
	}
}
