/*
 * Holds one integer constant, SUCCESS, whose value is 0.
 */
namespace MELVERIX
{
	public static class UploadHeadImageResultType
	{
		public const int SUCCESS = 0;
	}
}
