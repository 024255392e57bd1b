/*
 * Holds two teaming constants: WORLD is 1 and MAP is 2.
 */
namespace MELVERIX
{
	public static class Teaming_Type
	{
		public const int WORLD = 1;
		public const int MAP = 2;
	}
}
