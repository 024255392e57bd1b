/*
 * Holds one integer constant, LADDER_WIN_GOLDEN, whose value is 1.
 */
namespace MELVERIX
{
	public static class ResourceType
	{
		public const int LADDER_WIN_GOLDEN = 1;
	}
}
