/*
 * Holds one integer constant, DING, whose value is 1.
 */
namespace MELVERIX
{
	public static class SOUNDTRACK
	{
		public const int DING = 1;
	}
}
