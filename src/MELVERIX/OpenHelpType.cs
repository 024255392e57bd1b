/*
 * Holds one help constant, PetCompose, with the int value 1.
 */
namespace MELVERIX
{
	public static class OpenHelpType
	{
		public const int PetCompose = 1;
	}
}
