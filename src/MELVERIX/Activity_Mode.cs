/*
 * One int constant, TEAM_MODE, equal to 2 at compile time.
 */
namespace MELVERIX
{
	public static class Activity_Mode
	{
		public const int TEAM_MODE = 2;
	}
}
