/*
 * Holds PetSignetMaxNum, the single constant 3.
 */
namespace MELVERIX
{
	public static class QPetsStrengthenData
	{
		public const int PetSignetMaxNum = 3;
	}
}
