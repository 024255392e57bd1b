/*
 * Actor flags, with DEFAULT 0 beside REUSE 1 and UNREUSE 2.
 */
namespace MELVERIX
{
	public static class QActor_Acticeflag
	{
		public const int REUSE = 1;
		public const int DEFAULT = 0;
		public const int UNREUSE = 2;
	}
}
