namespace MELVERIX
{
	/// <summary>
	/// Config id ranges, bounds included, that QCommon.GetConfigTypeByCfgId sorts ids by. Attribute
	/// ids are the QAttributeType numbers; material ids are six digits from 2, their type in the
	/// thousands and ten-thousands digits (QCommon.GetMaterialTypeByCfgId), as the code's own 204001, 205001,
	/// 217001 and 218002 are.
	/// </summary>
	public static class QConfigRange
	{
		public const int PET_MIN = 10001;
		public const int PET_MAX = 19999;
		public const int SKILLBOOK_MIN = 20001;
		public const int SKILLBOOK_MAX = 29999;
		public const int GEM_MIN = 30001;
		public const int GEM_MAX = 39999;
		public const int EQUIP_MIN = 40001;
		public const int EQUIP_MAX = 49999;
		public const int ATTRIBUTE_MIN = 1;
		public const int ATTRIBUTE_MAX = 999;
		public const int MATERIAL_MIN = 200001;
		public const int MATERIAL_MAX = 299999;
		public const int PET_SPIRIT_MIN = 50001;
		public const int PET_SPIRIT_MAX = 59999;
		public const int AUXILIARY_PET_MIN = 60001;
		public const int AUXILIARY_PET_MAX = 69999;
		public const int WING_MIN = 70001;
		public const int WING_MAX = 79999;
		public const int SIGNET_MIN = 80001;
		public const int SIGNET_MAX = 89999;
		public const int FASHION_MIN = 90001;
		public const int FASHION_MAX = 99999;
		public const int MOUNT_MIN = 100001;
		public const int MOUNT_MAX = 109999;
		public const int COMBAT_ITEM_MIN = 110001;
		public const int COMBAT_ITEM_MAX = 119999;
	}
}
