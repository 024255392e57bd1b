/*
 * Seconds in a day (24 × 3600 = 86400), plus one tip kind enum.
 */
namespace MELVERIX
{
	public static class GlobalValue
	{
		public const int SECOND_COUNT_ONE_DAY = 86400;

		public enum tipTypes
		{
			NETWORK_TIPS = 1
		}
	}
}
