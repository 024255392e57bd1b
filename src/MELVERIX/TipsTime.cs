/*
 * Holds one integer constant, Short, whose value is 1.
 */
namespace MELVERIX
{
	public static class TipsTime
	{
		public const int Short = 1;
	}
}
