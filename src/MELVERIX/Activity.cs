/*
 * Two distinct int constants: CONSTSRV is 1 and BOSS is 2.
 */
namespace MELVERIX
{
	public static class Activity
	{
		public const int CONSTSRV = 1;
		public const int BOSS = 2;
	}
}
