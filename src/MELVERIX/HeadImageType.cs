/*
 * Head image sizes as ints, rising from SMALL 0 through MID 1 to BIG 2.
 */
namespace MELVERIX
{
	public static class HeadImageType
	{
		public const int BIG = 2;
		public const int MID = 1;
		public const int SMALL = 0;
	}
}
