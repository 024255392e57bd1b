/*
 * Names one icon atlas, atlas_pet_icon, as a string constant.
 */
namespace MELVERIX
{
	public static class QIconAtlasConfig
	{
		public const string ATLAS_PET_ICON = "atlas_pet_icon";
	}
}
