/*
 * Holds two sex constants: GameSex_Male is 1 and GameSex_Female is 2.
 */
namespace MELVERIX
{
	public static class Sex_Type
	{
		public const int GameSex_Male = 1;
		public const int GameSex_Female = 2;
	}
}
