/*
 * Red packet results: SUCCESS is 0, and the other three outcomes are 1 to 3.
 */
namespace MELVERIX
{
	public static class GET_RED_PACKET_RESULT
	{
		public const int SUCCESS = 0;
		public const int EXPIRED = 1;
		public const int ALREADY = 2;
		public const int NO_GUILD = 3;
	}
}
