/*
 * Three markers, NONE 0, PROTO 1 and LUA 2.
 */
namespace MELVERIX
{
	public static class QProtoMessageUsedfor
	{
		public const int PROTO = 1;
		public const int LUA = 2;
		public const int NONE = 0;
	}
}
