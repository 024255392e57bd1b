/*
 * One int constant, SCREENCENTER, equal to 1 and baked into each caller.
 */
namespace MELVERIX
{
	public static class CommonTipsPosition
	{
		public const int SCREENCENTER = 1;
	}
}
