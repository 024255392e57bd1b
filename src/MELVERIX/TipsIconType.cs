/*
 * Holds one integer constant, WARNING, whose value is 1.
 */
namespace MELVERIX
{
	public static class TipsIconType
	{
		public const int WARNING = 1;
	}
}
