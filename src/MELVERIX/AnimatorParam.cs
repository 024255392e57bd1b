/*
 * One string constant, Anim_Idle, holding "idle" and inlined into callers.
 */
namespace MELVERIX
{
	public static class AnimatorParam
	{
		public const string Anim_Idle = "idle";
	}
}
