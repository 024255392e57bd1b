/*
 * Holds one integer constant, TOP, whose value is 1.
 */
namespace MELVERIX
{
	public static class TipsPos
	{
		public const int TOP = 1;
	}
}
