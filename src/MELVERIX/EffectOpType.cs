/*
 * Holds one effect option constant, OPTION_SKILL, with the value 1.
 */
namespace MELVERIX
{
	public static class EffectOpType
	{
		public const int OPTION_SKILL = 1;
	}
}
