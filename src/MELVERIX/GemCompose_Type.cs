/*
 * Holds one gem compose source, From_Equipment, with the value 1.
 */
namespace MELVERIX
{
	public static class GemCompose_Type
	{
		public const int From_Equipment = 1;
	}
}
