namespace MELVERIX
{
	/// <summary>
	/// Scene types beyond EScene; their bits are unused by EScene, so no current scene matches them.
	/// </summary>
	public static class QSceneType
	{
		public const int SHILIAN_SCENE = 4096;
		public const int QIEJUN_SCENE = 8192;
	}
}
