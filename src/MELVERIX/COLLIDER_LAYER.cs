/*
 * One int constant, ACTOR_MONSTER, equal to 1 and fixed at compile time.
 */
namespace MELVERIX
{
	public static class COLLIDER_LAYER
	{
		public const int ACTOR_MONSTER = 1;
	}
}
