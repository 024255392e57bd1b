/*
 * Holds one integer constant, UNLOCK_MAX_COUNT, set to 100.
 */
namespace MELVERIX
{
	public static class QUNLOCK
	{
		public const int UNLOCK_MAX_COUNT = 100;
	}
}
