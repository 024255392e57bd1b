namespace MELVERIX
{
	/// <summary>
	/// Numbers the code shares with other tables: actor types are QActorType values, the buy and
	/// money types are attribute ids (the numbers CostType and QCommon.IsMoneyEnough use).
	/// </summary>
	public static class Protocol
	{
		public const int ACTOR_PLAYER = (int)QActorType.PLAYER;
		public const int ACTOR_BOY = (int)QActorType.OTHER_PLAYER;
		public const int ACTOR_PET = (int)QActorType.PET;
		public const int ACTOR_MONSTER = (int)QActorType.MONSTER;
		public const int ACTOR_BEAST = (int)QActorType.BEAST;
		public const int ACTOR_NPC = (int)QActorType.NPC;
		public const int ACTOR_WILD_MONSTER = (int)QActorType.WILDMONSTER;
		public const int ACTOR_PET_SHOW = (int)QActorType.PET_SHOW;

		public const int QuicklyBuyType_ESSENCE = (int)CostType.Cost_Essence;
		public const int QuicklyBuyType_GOLD = (int)CostType.Cost_Gold;
		public const int QuicklyBuyType_BLUE_DIAMOND = (int)CostType.Cost_BlueDiamond;
		public const int QuicklyBuyType_RED_DIAMOND = (int)CostType.Cost_RedDiamond;
		public const int QuicklyBuyType_BLUE_DIAMOND_NOT_LIMIT = (int)CostType.Cost_BlueDiamondWithoutLimit;
		public const int QuicklyBuyType_PET_SOUL = (int)CostType.Cost_PetSoul;

		/// <summary>
		/// The location id QCommon returns when the npc has no listed location on the map.
		/// </summary>
		public const int RESPAWN_CLOSEST = -1;

		public enum MONEY_TYPE
		{
			MONEY_TYPE_BLUE_DIAMOND = CostType.Cost_BlueDiamond,
			MONEY_TYPE_RED_DIAMOND = CostType.Cost_RedDiamond
		}

		/// <summary>
		/// Item ids reported to SDKManager.SDKOnPurchase.
		/// </summary>
		public enum SHOP_TYPE
		{
			SHOP_TYPE_PET_QUALITY_UP = 1
		}
	}
}
