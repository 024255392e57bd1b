/*
 * Nests an enum, eType, with one member, eTips_Red, equal to 1.
 */
namespace MELVERIX
{
	public static class TipsDef
	{
		public enum eType
		{
			eTips_Red = 1
		}
	}
}
