/*
 * BJCBoss takes its value from EScene.Map cast to int; the other is 2.
 */
namespace MELVERIX
{
	public static class SceneType
	{
		public const int BJCBoss = (int)EScene.Map;
		public const int SCEN_TYPE_TOTEM_MINGLING = 2;
	}
}
