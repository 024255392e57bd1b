/*
 * Seconds in a day (24 × 3600 = 86400) and in an hour.
 */
namespace MELVERIX
{
	public static class QTime
	{
		public const int SecondsForOneDay = 86400;
		public const int SecondsForOneHour = 3600;
	}
}
