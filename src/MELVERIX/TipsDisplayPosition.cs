/*
 * Holds one integer constant, Top, whose value is 1.
 */
namespace MELVERIX
{
	public static class TipsDisplayPosition
	{
		public const int Top = 1;
	}
}
