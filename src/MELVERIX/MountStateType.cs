/*
 * Holds one mount state type, CanUseMount, with the int value 1.
 */
namespace MELVERIX
{
	public static class MountStateType
	{
		public const int CanUseMount = 1;
	}
}
