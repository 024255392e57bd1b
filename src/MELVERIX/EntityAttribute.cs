/*
 * Holds one attribute constant, ATTR_EX_BASE_INITIATIVE_PENETRATION, with the value 1.
 */
namespace MELVERIX
{
	public static class EntityAttribute
	{
		public const int ATTR_EX_BASE_INITIATIVE_PENETRATION = 1;
	}
}
