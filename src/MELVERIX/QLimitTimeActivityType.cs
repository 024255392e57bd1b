/*
 * Two limited-time activity type ids, numbered 1 and 2.
 */
namespace MELVERIX
{
	public static class QLimitTimeActivityType
	{
		public const int DanceCelebrations = 1;
		public const int SeapeopleCelebrtation = 2;
	}
}
