/*
 * Holds one gem message constant, GetInfo, with the value 1.
 */
namespace MELVERIX
{
	public static class GemMessage
	{
		public const int GetInfo = 1;
	}
}
