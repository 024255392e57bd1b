/*
 * Four profession ids, 1 to 4: Builder, Fighter, Assassin and Dragoon.
 */
namespace MELVERIX
{
	public static class Profession_Type
	{
		public const int Builder = 1;
		public const int Fighter = 2;
		public const int Assassin = 3;
		public const int Dragoon = 4;
	}
}
