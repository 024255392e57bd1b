/*
 * Holds one integer constant, Tab_OnePage, whose value is 10.
 */
namespace MELVERIX
{
	public static class Tab_Param
	{
		public const int Tab_OnePage = 10;
	}
}
