namespace MELVERIX
{
	public static class SceneType
	{
		public const int BJCBoss = 1;
		public const int SCEN_TYPE_TOTEM_MINGLING = 2;
	}
}
