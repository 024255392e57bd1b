namespace MELVERIX
{
	public static class QEventEnum
	{
		public const int BAG_REFRESHED = 1;
		public const int PLAYER_UPDATED = 2;
		public const int EXREFINE_INTERVAL = 3;
		public const int EXREFINE_END_FINISH = 4;
		public const int EXREFINE_END_SAVE = 5;
	}
}
