/*
 * One int constant, LEVEL3, equal to 1 despite its name.
 */
namespace MELVERIX
{
	public static class CommonTipszpLevel
	{
		public const int LEVEL3 = 1;
	}
}
