/*
 * One int constant, Normal, equal to 1 and baked into each caller.
 */
namespace MELVERIX
{
	public static class Difficulty
	{
		public const int Normal = 1;
	}
}
