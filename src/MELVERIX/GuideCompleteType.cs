/*
 * Two guide points as ints: OnStart is 1 and OnComplete is 2.
 */
namespace MELVERIX
{
	public static class GuideCompleteType
	{
		public const int OnStart = 1;
		public const int OnComplete = 2;
	}
}
