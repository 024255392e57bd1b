/*
 * Wraps one owned fashion, wing, pet or mount DTO behind a single shape so bag lists can treat all
 * four kinds alike. Each constructor records the kind and calls Init, which stamps the current
 * time and reads the expiration type from that kind's config. The id, cfgId, expirationTime and
 * useState getters then cast dto according to the kind. GetTimeLeft counts down from the
 * construction stamp. GetFashionCfg follows the kind's config to a shared FashionCfg group.
 * SortFunc orders items for display by kind, equipped state, quality and sort id.
 */
using ProtoBuf;

namespace MELVERIX
{
	public class QBagFashionItem
	{
		public enum ItemType
		{
			Fashion, //装备
			Wing,
			Pet,
			Mount,
		}

		/// <summary>
		/// Picks which DTO class the getters and Init cast dto to; only the constructors set it.
		/// </summary>
		private ItemType type;
		/// <summary>
		/// Held as object so one wrapper fits all four kinds; its real class must match type, or
		/// the casts in the getters throw.
		/// </summary>
		public object dto;
		/// <summary>
		/// Copied from the config's TimeType in Init. GetTimeLeft handles values 0 to 3 and treats
		/// any other value as expired.
		/// </summary>
		public int expirationType;
		public bool expired; //过期时候显示红色，如果时间长了持续不刷新就算没过期也显示突出
		/// <summary>
		/// Game time when this wrapper was built; it is set only in Init. GetTimeLeft subtracts the
		/// time passed since then from expirationTime.
		/// </summary>
		private int lastUpdateTime;

		public QBagFashionItem(FashionDto fashion)
		{
			type = ItemType.Fashion;
			dto = fashion;
			Init();
		}

		public QBagFashionItem(AuxiliaryPetDto pet)
		{
			type = ItemType.Pet;
			dto = pet;
			Init();
		}

		public QBagFashionItem(WingDto wing)
		{
			type = ItemType.Wing;
			dto = wing;
			Init();
		}

		public QBagFashionItem(MountDto mount)
		{
			type = ItemType.Mount;
			dto = mount;
			Init();
		}

		/// <summary>
		/// Fashion is the fallback branch, so it reads fashion_id, while the other kinds read id;
		/// without a dto the result is 0.
		/// </summary>
		public int id
		{
			get
			{
				if (dto == null) return 0;
				else if (type == ItemType.Pet)
				{
					return ((AuxiliaryPetDto)dto).id;
				}
				else if (type == ItemType.Wing)
				{
					return ((WingDto)dto).id;
				}
				else if (type == ItemType.Mount)
				{
					return ((MountDto)dto).id;
				}
				return ((FashionDto)dto).fashion_id;
			}
		}

		public int cfgId
		{
			get
			{
				if (dto == null) return 0;
				else if (type == ItemType.Pet)
				{
					return ((AuxiliaryPetDto)dto).cfg_id;
				}
				else if (type == ItemType.Wing)
				{
					return ((WingDto)dto).cfg_id;
				}
				else if (type == ItemType.Mount)
				{
					return ((MountDto)dto).cfg_id;
				}
				return ((FashionDto)dto).fashion_cfg;
			}
		}

		/// <summary>
		/// Without a dto this returns -1, which GetTimeLeft reports as expired for types 1 to 3.
		/// </summary>
		public int expirationTime
		{
			get
			{
				if (dto == null) return -1;
				else if (type == ItemType.Pet)
				{
					return ((AuxiliaryPetDto)dto).expiration;
				}
				else if (type == ItemType.Wing)
				{
					return ((WingDto)dto).expiration;
				}
				else if (type == ItemType.Mount)
				{
					return ((MountDto)dto).expiration;
				}
				return ((FashionDto)dto).expiration_time;
			}
		}

		public int useState
		{
			get
			{
				if (dto != null)
				{
					if (type == ItemType.Pet)
					{
						return ((AuxiliaryPetDto)dto).useState;
					}
					else if (type == ItemType.Wing)
					{
						return ((WingDto)dto).useState;
					}
					else if (type == ItemType.Mount)
					{
						return ((MountDto)dto).useState;
					}
					return ((FashionDto)dto).use_state;
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns whether the item counts as expired and writes the remaining time to tmeLeft.
		/// Example: expirationTime 3600, wrapper built at time 1000, now 1600 gives 3600 - 1600 +
		/// 1000 = 3000 left, not expired.
		/// </summary>
		public bool GetTimeLeft(out int tmeLeft, bool isEquipped)
		{
			bool expired = false;
			int tl = expirationTime;
			switch (this.expirationType)
			{
				case 0: //永久
					// Permanent items report 0 left but are not expired, so callers must use the
					// return value rather than testing tmeLeft <= 0.
					tl = 0;
					break;
				case 2: //时间到了不自动删除，直到装备后即时消耗一切所持有的这件作为属性加成之和的装备
					if (useState != 0 && tl > 0) //有使用时间后再扣时间
					{
						int dt = QYGlobalData.Instance.GetCurrTime();
						tl = tl - dt + lastUpdateTime;
					}
					// An unused item keeps its stored time, so it is expired here only if that
					// value was already 0 or less.
					expired = tl <= 0;
					break;
				case 1: //不管有没有装备到身上
				case 3: //时间到了不自动删除，直到被拿下来
					if (tl > 0)
					{
						int dt = QYGlobalData.Instance.GetCurrTime();
						tl = tl - dt + lastUpdateTime;
					}
					expired = tl <= 0;
					break;
				// Unknown expiration types report -1 and expired.
				default:
					tl = -1;
					expired = true;
					break;
			}

			tmeLeft = tl;
			return expired;
		}

		/// <summary>
		/// Maps cfgId through the kind's own config to its GroupId, then loads the shared
		/// FashionCfg for that group. Returns null when the config is missing or the group is 0 or
		/// less.
		/// </summary>
		public FashionCfg GetFashionCfg()
		{
			int groupId = 0;
			if (type == ItemType.Fashion)
			{
				FashionPriceCfg cfg = CfgManager.GetConfigById<FashionPriceCfg>(cfgId);
				if (cfg != null)
				{
					groupId = cfg.GroupId;
				}
			}
			else if (type == ItemType.Pet)
			{
				AuxiliaryPetCfg cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(cfgId);
				if (cfg != null)
				{
					groupId = cfg.GroupId;
				}
			}
			else if (type == ItemType.Wing)
			{
				WingCfg cfg = CfgManager.GetConfigById<WingCfg>(cfgId);
				if (cfg != null)
				{
					groupId = cfg.GroupId;
				}
			}
			else if (type == ItemType.Mount)
			{
				MountCfg cfg = CfgManager.GetConfigById<MountCfg>(cfgId);
				if (cfg != null)
				{
					groupId = cfg.GroupId;
				}
			}

			return groupId > 0 ? CfgManager.GetConfigById<FashionCfg>(groupId) : null;
		}

		private void Init()
		{
			// Stamped only here, so GetTimeLeft always measures elapsed time from when this
			// wrapper was built.
			lastUpdateTime = QYGlobalData.Instance.GetCurrTime();
			if (type == ItemType.Pet)
			{
				AuxiliaryPetCfg cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(((AuxiliaryPetDto)dto).cfg_id);
				this.expirationType = cfg.TimeType;
			}
			else if (type == ItemType.Wing)
			{
				WingCfg cfg = CfgManager.GetConfigById<WingCfg>(((WingDto)dto).cfg_id);
				this.expirationType = cfg.TimeType;
			}
			else if (type == ItemType.Mount)
			{
				MountCfg cfg = CfgManager.GetConfigById<MountCfg>(((MountDto)dto).cfg_id);
				this.expirationType = cfg.TimeType;
			}
			else
			{
				// The else branch covers Fashion, whose price config is keyed by fashion_cfg.
				FashionPriceCfg cfg = CfgManager.GetConfigById<FashionPriceCfg>(((FashionDto)dto).fashion_cfg);
				this.expirationType = cfg.TimeType;
			}
		}

		/// <summary>
		/// Comparison for sorting: higher ItemType values come first (Mount before Fashion), then
		/// equipped items, then higher quality, then lower SortId. Differing kinds return early, so
		/// the config branch below can be chosen from f1's kind alone.
		/// </summary>
		public static int SortFunc(QBagFashionItem f1, QBagFashionItem f2)
		{
			if (f1.type != f2.type)
				return (int)f2.type - (int)f1.type;

			// An item counts as equipped if its id is in any of the four equipped sets, whatever
			// its own kind.
			int eq1 = (QYPlayerInfoData.Instance.IsFashionEquipped(f1.id) ||
				  QYPlayerInfoData.Instance.IsAuxiliaryPetEquipped(f1.id) || QYPlayerInfoData.Instance.IsWingEquipped(f1.id) ||
				  QYPlayerInfoData.Instance.IsMountEquipped(f1.id)) ? 1 : 0;
			int eq2 = (QYPlayerInfoData.Instance.IsFashionEquipped(f2.id) ||
				QYPlayerInfoData.Instance.IsAuxiliaryPetEquipped(f2.id) || QYPlayerInfoData.Instance.IsWingEquipped(f2.id) ||
				QYPlayerInfoData.Instance.IsMountEquipped(f2.id)) ? 1 : 0;
			if (eq1 == eq2)
			{
				// Defaults used when a config is missing are SortId 0 and quality -1, so such
				// items sort after items whose quality is above -1.
				short si1 = 0, si2 = 0;
				int q1 = -1, q2 = -1;
				if (f1.type == ItemType.Fashion)
				{
					var priceCfg1 = CfgManager.GetConfigById<FashionPriceCfg>(f1.cfgId);
					var priceCfg2 = CfgManager.GetConfigById<FashionPriceCfg>(f2.cfgId);
					// Fashion quality comes from the EquipmentCfg of the group's item; the other
					// kinds read Quality from their own config.
					var cfg1 = priceCfg1 == null ? null : CfgManager.GetConfigById<FashionCfg>((int)priceCfg1.GroupId);
					var cfg2 = priceCfg2 == null ? null : CfgManager.GetConfigById<FashionCfg>((int)priceCfg2.GroupId);
					var equipCfg1 = cfg1 == null ? null : CfgManager.GetConfigById<EquipmentCfg>(cfg1.ItemId);
					var equipCfg2 = cfg2 == null ? null : CfgManager.GetConfigById<EquipmentCfg>(cfg2.ItemId);
					si1 = cfg1 != null ? cfg1.SortId : si1;
					si2 = cfg2 != null ? cfg2.SortId : si2;
					q1 = equipCfg1 != null ? equipCfg1.Quality : q1;
					q2 = equipCfg2 != null ? equipCfg2.Quality : q2;
				}
				else if (f1.type == ItemType.Pet)
				{
					var cfg1 = CfgManager.GetConfigById<AuxiliaryPetCfg>(f1.cfgId);
					var cfg2 = CfgManager.GetConfigById<AuxiliaryPetCfg>(f2.cfgId);
					var fCfg1 = cfg1 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg1.GroupId);
					var fCfg2 = cfg2 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg2.GroupId);
					si1 = fCfg1 != null ? fCfg1.SortId : si1;
					si2 = fCfg2 != null ? fCfg2.SortId : si2;
					q1 = cfg1 != null ? cfg1.Quality : q1;
					q2 = cfg2 != null ? cfg2.Quality : q2;
				}
				else if (f1.type == ItemType.Wing)
				{
					var cfg1 = CfgManager.GetConfigById<WingCfg>(f1.cfgId);
					var cfg2 = CfgManager.GetConfigById<WingCfg>(f2.cfgId);
					var fCfg1 = cfg1 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg1.GroupId);
					var fCfg2 = cfg2 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg2.GroupId);
					si1 = fCfg1 != null ? fCfg1.SortId : si1;
					si2 = fCfg2 != null ? fCfg2.SortId : si2;
					q1 = cfg1 != null ? cfg1.Quality : q1;
					q2 = cfg2 != null ? cfg2.Quality : q2;
				}
				else if (f1.type == ItemType.Mount)
				{
					var cfg1 = CfgManager.GetConfigById<MountCfg>(f1.cfgId);
					var cfg2 = CfgManager.GetConfigById<MountCfg>(f2.cfgId);
					var fCfg1 = cfg1 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg1.GroupId);
					var fCfg2 = cfg2 == null ? null : CfgManager.GetConfigById<FashionCfg>(cfg2.GroupId);
					si1 = fCfg1 != null ? fCfg1.SortId : si1;
					si2 = fCfg2 != null ? fCfg2.SortId : si2;
					q1 = cfg1 != null ? cfg1.Quality : q1;
					q2 = cfg2 != null ? cfg2.Quality : q2;
				}

				// Example: qualities 3 and 5 return 5 - 3 = 2, placing f2 first. Equal qualities
				// fall back to ascending SortId.
				if (q1 == q2)
					return si1 - si2;
				else
					return q2 - q1;
			}
			else
				return eq2 - eq1;
		}
	}
}
