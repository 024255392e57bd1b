namespace MELVERIX
{
	public static class QBagInfoUpdateType
	{
		public const int CommonUpdateRefreshAll = 1;
	}
}
