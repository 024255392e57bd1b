/*
 * Holds one integer constant, TRANINING, whose value is 1.
 */
namespace MELVERIX
{
	public static class SPECIAL_MAP
	{
		public const int TRANINING = 1;
	}
}
