/*
 * Activity kinds as ints: Permanent is 1 and LimitTime is 2.
 */
namespace MELVERIX
{
	public static class QActivityType
	{
		public const int Permanent = 1;
		public const int LimitTime = 2;
	}
}
