/*
 * Keeps the client's copy of the player's bag, split into per-category lists inside a QBagGoods,
 * and keeps those lists sorted and in step with server changes. A full load arrives through the
 * MSG_GET_BAG handler, which rebuilds BagGoods and calls RefreshBag. Incremental changes arrive
 * through UpdateData, which adds, modifies and removes entries, gathers a bitmask of the
 * categories it touched, and passes that mask to RefreshBag so only those lists are resorted
 * before the UI event and reminder checks fire. Alongside the lists it tracks five bag tabs: a
 * capacity per tab read at init, a full flag per tab, and a per-tab list of item ids flagged as
 * new for the bag indicator. Materials go to one of three lists by material type, and every method
 * that adds, finds, modifies, removes or counts materials repeats that same routing.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;


namespace MELVERIX
{
	/// <summary>
	/// Singleton data holder exported to Lua. Every list access goes through BagGoods, which is
	/// null until the first MSG_GET_BAG response. Lookups, counts and UpdateData therefore need
	/// that response to have arrived first.
	/// </summary>
	[ExportToLua]
	public class QYBagData : QBaseData
	{
		/// <summary>
		/// Bit flags naming which category lists SortBag should reorder. Each value is a distinct
		/// power of two, so several can be OR-ed into one int. ALL (4096) is included in every
		/// filter SortBag tests, so it selects every section.
		/// </summary>
		private enum QBagSortType
		{
			COMMON = 1,
			EQUIPMENT = (1 << 1),
			MATERIAL = (1 << 2),
			SKILL_BOOK = (1 << 3),
			PET_SPIRIT = (1 << 4),
			EXP_BOOK = (1 << 5),
			AUXILIARY_PET = (1 << 6),
			WING = (1 << 7),
			FASHION = (1 << 8),
			SIGNET = (1 << 9),
            COMBAT_ITEM = 1 << 10,
            MOUNT = 1 << 11,
            ALL = 1 << 12,
		}

		private const int BAG_TAB_NUM = 5;				///<pve加载的总背包tab数量

		/// <summary>
		/// Capacity per tab, filled in DoInit and compared with live counts in UpdateBagFullState
		/// and IsAbleToPut. Index meaning follows GetBagGoodsCountByType: 0 common, 1 equipment, 2
		/// material, 3 skill book group, 4 gems.
		/// </summary>
		public int[] BagGoodsCountLimitArray = new int[BAG_TAB_NUM];///<背包物品数量上限
		/// <summary>
		/// Per-tab full flag, recomputed only by UpdateBagFullState, so it can lag behind the lists
		/// until that method runs.
		/// </summary>
		public bool[] FullTabArray = new bool[BAG_TAB_NUM];
		/// <summary>
		/// Per-tab flag that is true while that tab's NewGoodsIdList entry is non-empty.
		/// AddGoodsToNewGoodsList sets it and RemoveGoodsState recomputes it.
		/// </summary>
		public bool[] NewTabArray = new bool[BAG_TAB_NUM];
		/// <summary>
		/// One id list per tab, indexed by (int)QBagType, holding ids marked new. DoInit creates
		/// exactly five inner lists, so any QBagType used as an index must be below BAG_TAB_NUM.
		/// </summary>
		public List<List<int>> NewGoodsIdList = new List<List<int>>();

		private QBagGoods bagGoods;

		public QYBagData()
		{
		}

		private static QYBagData instance = null;

		[ExportToLua]
		public static QYBagData Instance
		{
			get
			{
				// Creates the instance on first access. After Destroy resets it to null, the next
				// access builds a fresh object that has not run DoInit.
				return instance ?? (instance = new QYBagData());
			}
		}

		protected override void DoInit()
		{
			// Each tab's capacity comes from a MiscCfg row whose id is 100014 plus the tab index,
			// so five consecutive rows must exist. Para1 is parsed with int.Parse, which throws
			// FormatException on non-numeric text.
			for (int i = 0; i < BAG_TAB_NUM; ++i)
			{
				NewTabArray[i] = false;
				FullTabArray[i] = false;

				MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(100014 + i);
				BagGoodsCountLimitArray[i] = int.Parse(miscCfg.Para1);
			}

			// The inner lists are created here because AddGoodsToNewGoodsList and the removal
			// scans index NewGoodsIdList directly and would fail on a missing tab.
			for (int i = 0; i < BAG_TAB_NUM; ++i)
			{
				NewGoodsIdList.Add(new List<int>());
			}
		}

		public override void Cleanup()
		{
		}

		public static void Destroy()
		{
			// Unregisters the handler before dropping the reference, so the message service no
			// longer calls back into the discarded instance.
			if (instance != null)
			{
				instance.UnregisterMsgHandler();
				instance.Cleanup();
				instance = null;
			}
		}

		protected override void RegisterMsgHandler()
		{
			// The handler registered here must be the same method passed in UnregisterMsgHandler,
			// so the message service can match and drop it.
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_BAG, GetBagResponse_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_BAG, GetBagResponse_Handler);
		}

		#region network

		/// <summary>
		/// Set to a fresh QBagGoods by GetBagResponse_Handler on each full load. UpdateData and its
		/// helpers then edit its lists in place.
		/// </summary>
		public QBagGoods BagGoods
		{
			get
			{
				return bagGoods;
			}
			set
			{
				bagGoods = value;
			}
		}

		public void RequestGetBag()
		{
			// Sends an empty request. The reply arrives asynchronously at GetBagResponse_Handler,
			// so the bag is not loaded yet when this method returns.
			GetBagRequest request = new GetBagRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_BAG, request);
		}

		private void GetBagResponse_Handler(QProtoMessage msg)
		{
			GetBagResponse response = (GetBagResponse)msg.Msg;
			// On a full load the previous BagGoods is discarded rather than merged, rebuilt from
			// response.bag, and then every list is sorted through RefreshBag(ALL).
			BagGoods = new QBagGoods();
			BagGoods.Init(response.bag);
            RefreshBag((int)QBagSortType.ALL);
		}

		/// <summary>
		/// Resorts the lists selected by sort_type, then notifies dependents. UpdateData calls it
		/// with the mask it built; with 0 nothing is sorted, but the UI event and reminder checks
		/// still run.
		/// </summary>
		public void RefreshBag(int sort_type = (int)QBagSortType.ALL)
		{
            SortBag(sort_type);
			// The equipment list is handed to QYEquipmentData after sorting, so that data receives
			// the new order. It is only reassigned when the equipment bit or ALL is set.
			if (NeedSort(sort_type, (int)QBagSortType.EQUIPMENT | (int)QBagSortType.ALL))
			{
				QYEquipmentData.Instance.EquipmentList = BagGoods.EquipmentList;
			}

			// Sorting and the equipment hand-off happen before this event, so listeners read data
			// that is already sorted.
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA);
            QYEquipmentData.Instance.UpdateEquipmentRemind();
            QSignetData.instance.CheckReminderWhenBagChanged();
		}

		/// <summary>
		/// True when the two masks share a bit. For example, sort_type EQUIPMENT|SKILL_BOOK is 2|8
		/// = 10. Against filter EQUIPMENT|ALL = 4098, 10 &amp; 4098 = 2, so equipment is sorted.
		/// Against filter COMMON|ALL = 4097, 10 &amp; 4097 = 0, so common is skipped.
		/// </summary>
		private bool NeedSort(int sort_type, int filter)
		{
			return (sort_type & filter) != 0;
		}

		/// <summary>
		/// Each section sorts one list in place with List.Sort, which is not stable. Entries that
		/// compare equal on every key, such as two copies of one config, may swap places between
		/// refreshes.
		/// </summary>
		private void SortBag(int sort_type = (int)QBagSortType.ALL)
		{
			///< 通用
			if (NeedSort(sort_type, (int)QBagSortType.COMMON | (int)QBagSortType.ALL))
			{
				List<MaterialDto> commonList = BagGoods.CommonList;
				// Common items sort by BagSorting ascending, then Quality descending, then config
				// Id descending. BagSorting 1 vs 2 gives 1 - 2 = -1, so the first stays ahead.
				// With equal BagSorting, Quality 3 vs 5 gives 5 - 3 = 2, so the higher quality
				// moves first.
				commonList.Sort(delegate(MaterialDto commons1, MaterialDto commons2) {
					MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(commons1.config_id);
					MaterialCfg cfg2 = CfgManager.GetConfigById<MaterialCfg>(commons2.config_id);

					if (cfg.BagSorting == cfg2.BagSorting)
					{
						if (cfg.Quality == cfg2.Quality)
							return cfg2.Id - cfg.Id;
						else
							return cfg2.Quality - cfg.Quality;
					}

					return cfg.BagSorting - cfg2.BagSorting;
				});
			}

			///< 时装
			if (NeedSort(sort_type, (int)QBagSortType.FASHION | (int)QBagSortType.ALL))
			{
				List<QBagFashionItem> fashionList = BagGoods.FashionList;
				fashionList.Sort(QBagFashionItem.SortFunc);	///< sort in bag only by quality and id
			}

			///< 宠物
			if (NeedSort(sort_type, (int)QBagSortType.AUXILIARY_PET | (int)QBagSortType.ALL))
			{
				List<QBagFashionItem> auxiliaryPetList = BagGoods.AuxiliaryPetList;
				auxiliaryPetList.Sort(QBagFashionItem.SortFunc);	///< sort in bag only by quality and id
			}

			///< 翅膀
			if (NeedSort(sort_type, (int)QBagSortType.WING | (int)QBagSortType.ALL))
			{
				List<QBagFashionItem> wingList = BagGoods.WingList;
				wingList.Sort(QBagFashionItem.SortFunc);	///< sort in bag only by quality and id
			}

            ///< 坐骑
            if (NeedSort(sort_type, (int)QBagSortType.MOUNT | (int)QBagSortType.ALL))
            {
                List<QBagFashionItem> mountList = BagGoods.MountList;
                mountList.Sort(QBagFashionItem.SortFunc);	///< sort in bag only by quality and id
            }

			///< 装备
            if (NeedSort(sort_type, (int)QBagSortType.EQUIPMENT | (int)QBagSortType.ALL))
			{
				List<EquipmentDto> equipmentList = BagGoods.EquipmentList;
				// Equipment sorts worn items first, then Quality descending, then EquipType
				// ascending, then config Id descending. If the first is worn (1) and the second is
				// not (0), it returns 0 - 1 = -1, so the worn one sorts ahead.
				equipmentList.Sort(delegate(EquipmentDto equipment1, EquipmentDto equipment2) {
					int equipment1Worn = equipment1.equipped ? 1 : 0;
					int equipment2Worn = equipment2.equipped ? 1 : 0;

					EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment1.config_id);
					EquipmentCfg cfg2 = CfgManager.GetConfigById<EquipmentCfg>(equipment2.config_id);

					if (equipment1Worn == equipment2Worn)
					{
						if (cfg.Quality == cfg2.Quality)
						{
							if (cfg.EquipType == cfg2.EquipType)
								return cfg2.Id - cfg.Id;
							else
								return cfg.EquipType - cfg2.EquipType;
						}
						else
							return cfg2.Quality - cfg.Quality;
					}
					else
						return equipment2Worn - equipment1Worn;
				});
			}

			///< 材料
			if (NeedSort(sort_type, (int)QBagSortType.MATERIAL | (int)QBagSortType.ALL))
			{
				List<MaterialDto> materialList = BagGoods.MaterialList;
				// Materials sort by ItemType descending (cfg2 minus cfg), unlike the ascending
				// BagSorting of the common list, then by Quality and config Id descending.
				materialList.Sort(delegate(MaterialDto materials1, MaterialDto materials2) {
					MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(materials1.config_id);
					MaterialCfg cfg2 = CfgManager.GetConfigById<MaterialCfg>(materials2.config_id);

					if (cfg.ItemType == cfg2.ItemType)
					{
						if (cfg.Quality == cfg2.Quality)
							return cfg2.Id - cfg.Id;
						else
							return cfg2.Quality - cfg.Quality;
					}

					return cfg2.ItemType - cfg.ItemType;
				});
			}

			///< 技能之书
			if (NeedSort(sort_type, (int)QBagSortType.SKILL_BOOK | (int)QBagSortType.ALL))
			{
				List<SkillBookDto> skillBookList = BagGoods.SkillBookList;
				// Skill books sort equipped ones first, then Quality, Para1, BookType and config
				// Id, all descending. Each key is compared only when every earlier key ties.
				skillBookList.Sort(delegate(SkillBookDto skillbooks1, SkillBookDto skillbooks2) {
					int skillbooks1Worn = skillbooks1.equiped ? 1 : 0;
					int skillbooks2Worn = skillbooks2.equiped ? 1 : 0;

					SkillBookCfg cfg = CfgManager.GetConfigById<SkillBookCfg>(skillbooks1.config_id);
					SkillBookCfg cfg2 = CfgManager.GetConfigById<SkillBookCfg>(skillbooks2.config_id);

					if (skillbooks1Worn == skillbooks2Worn)
					{
						if (cfg.Quality == cfg2.Quality)
						{
							if (cfg.Para1 == cfg2.Para1)
							{
								if (cfg.BookType == cfg2.BookType)
									return cfg2.Id - cfg.Id;
								else
									return cfg2.BookType - cfg.BookType;
							}
							else
								return cfg2.Para1 - cfg.Para1;
						}
						else
							return cfg2.Quality - cfg.Quality;
					}
					else
						return skillbooks2Worn - skillbooks1Worn;
				});
			}

			///< 技能经验书
			if (NeedSort(sort_type, (int)QBagSortType.EXP_BOOK | (int)QBagSortType.ALL))
			{
				List<MaterialDto> expBookList = BagGoods.ExpBookList;
				// Exp books have no type key: only Quality descending, then config Id descending.
				expBookList.Sort(delegate(MaterialDto materials1, MaterialDto materials2) {
					MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(materials1.config_id);
					MaterialCfg cfg2 = CfgManager.GetConfigById<MaterialCfg>(materials2.config_id);

					if (cfg.Quality == cfg2.Quality)
						return cfg2.Id - cfg.Id;
					else
						return cfg2.Quality - cfg.Quality;
				});
			}

			///< 宠物灵魂
			if (NeedSort(sort_type, (int)QBagSortType.PET_SPIRIT | (int)QBagSortType.ALL))
			{
				List<PetSpiritDto> petSpiritList = BagGoods.PetSpiritList;
				// Pet spirits sort equipped ones first, then Quality and config Id descending.
				// This has the same shape as the equipment comparator without EquipType.
				petSpiritList.Sort(delegate(PetSpiritDto spirit1, PetSpiritDto spirit2) {
					int spirit1Worn = spirit1.is_equipped ? 1 : 0;
					int spirit2Worn = spirit2.is_equipped ? 1 : 0;

					PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(spirit1.cfg_id);
					PetSpiritCfg cfg2 = CfgManager.GetConfigById<PetSpiritCfg>(spirit2.cfg_id);

					if (spirit1Worn == spirit2Worn)
					{
						if (cfg.Quality == cfg2.Quality)
							return cfg2.Id - cfg.Id;
						else
							return cfg2.Quality - cfg.Quality;
					}
					else
						return spirit2Worn - spirit1Worn;
				});
			}

            ///< 印记
            if (NeedSort(sort_type, (int)QBagSortType.SIGNET | (int)QBagSortType.ALL))
            {
                List<SignetDto> signetList = BagGoods.SignetList;
                // Signet order is delegated entirely to QSignetLogic.SortFunc.
                signetList.Sort(QSignetLogic.SortFunc);
            }
		}

		/// <summary>
		/// Appends one server item to its category list and marks it new through SetGoodsState.
		/// goods must be the DTO type that matches type, or the cast throws InvalidCastException.
		/// Types with no case are ignored.
		/// </summary>
		private void AddGoodsToBag(QConfigType type, object goods)
		{
			switch (type)
			{
				case QConfigType.EQUIPMENT:
					EquipmentDto equipmentDto = (EquipmentDto)goods;
					BagGoods.EquipmentList.Add(equipmentDto);
					SetGoodsState(type, equipmentDto.id, equipmentDto.config_id);
					break;
				case QConfigType.FASHION:
					FashionDto fashionDto = (FashionDto)goods;
					// Fashion, auxiliary pets, wings and mounts are wrapped in QBagFashionItem so
					// one sort function serves all four. SetGoodsState has no case for these four
					// types, so they are never flagged new.
					BagGoods.FashionList.Add(new QBagFashionItem(fashionDto));
					SetGoodsState(type, fashionDto.fashion_id, fashionDto.fashion_cfg);
					break;
				case QConfigType.AUXILIARY_PET:
					AuxiliaryPetDto petDto = (AuxiliaryPetDto)goods;
					BagGoods.AuxiliaryPetList.Add(new QBagFashionItem(petDto));
					SetGoodsState(type, petDto.id, petDto.cfg_id);
					break;
				case QConfigType.WING:
					WingDto wingDto = (WingDto)goods;
					BagGoods.WingList.Add(new QBagFashionItem(wingDto));
					SetGoodsState(type, wingDto.id, wingDto.cfg_id);
					break;
                case QConfigType.MOUNT:
                    MountDto mountDto = (MountDto)goods;
                    BagGoods.MountList.Add(new QBagFashionItem(mountDto));
                    SetGoodsState(type, mountDto.id, mountDto.cfg_id);
                    break;
				case QConfigType.MATERIAL:
					MaterialDto materialDto = (MaterialDto)goods;
					// Materials go through AddMaterialToBag for list routing. Their count is then
					// forwarded with the config id to QCityRuinsData.ChangePlayerCityRuinsKey.
					AddMaterialToBag(materialDto);
					SetGoodsState(type, materialDto.id, materialDto.config_id);
                    QCityRuinsData.Instance.ChangePlayerCityRuinsKey(materialDto.config_id, materialDto.count);
					break;
				case QConfigType.SKILLBOOK:
					SkillBookDto skillBookDto = (SkillBookDto)goods;
					BagGoods.SkillBookList.Add(skillBookDto);
					SetGoodsState(type, skillBookDto.id, skillBookDto.config_id);
					break;
				case QConfigType.PET_SPIRIT:
					PetSpiritDto sprisitDto = (PetSpiritDto)goods;
					BagGoods.PetSpiritList.Add(sprisitDto);
					SetGoodsState(type, sprisitDto.id, sprisitDto.cfg_id);
					break;
                case QConfigType.SIGNET:
                    SignetDto signetDto = (SignetDto)goods;
                    BagGoods.SignetList.Add(signetDto);
                    SetGoodsState(type, signetDto.id, signetDto.cfgId);
                    break;

                case QConfigType.COMBAT_ITEM:
                    CombatItemDto combatItemDto = (CombatItemDto)goods;
                    BagGoods.CombatItemList.Add(combatItemDto);
                    SetGoodsState(type, combatItemDto.id, combatItemDto.config_id);

                    // The common count already includes the item just added. With two common items
                    // and a new non-common one, 2 < 3 holds, so
                    // QBagData.RequestChangeCombatItemState is sent with this config id and true.
                    if (GetCommonCombatItemCount() < 3 && !combatItemDto.is_common)
                    {
                        QBagData.Instance.RequestChangeCombatItemState(combatItemDto.config_id, true);
                    }

                    break;
			}
		}

		/// <summary>
		/// Routes a material by type: pet skill exp books go to ExpBookList, the thirteen listed
		/// types to CommonList, and everything else to MaterialList. It appends without looking for
		/// an existing stack of the same config id. GetMaterial and ModifyMaterialInBag only see
		/// the first such entry.
		/// </summary>
		private void AddMaterialToBag(MaterialDto material_dto)
		{
			QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(material_dto.config_id);
			switch (materialType)
			{
				case QMaterialType.PET_SKILL_EXP_BOOK:
					BagGoods.ExpBookList.Add(material_dto);
					break;
				case QMaterialType.FRAGMENT:
				case QMaterialType.PET_EGG:
				case QMaterialType.GIFT:
				case QMaterialType.PET_FRAGMENT:
				case QMaterialType.PLAYER_SKILL_BOOK:
				case QMaterialType.EGG_ROLL:
				case QMaterialType.TREASURE_MAP:
				case QMaterialType.FLOWER:
				case QMaterialType.RED_PACKET:
				case QMaterialType.SPARK:
				case QMaterialType.MARRY_STUFF_USABLE:
				case QMaterialType.MARRY_STUFF_UNUSABLE:
				case QMaterialType.TRANSFORMATION:
					BagGoods.CommonList.Add(material_dto);
					break;
				default:
					BagGoods.MaterialList.Add(material_dto);
					break;
			}
		}

		/// <summary>
		/// Replaces an existing entry matched by server id with the new DTO, stopping at the first
		/// match. If no entry matches, nothing is inserted, so a modification for an item not in
		/// the bag is dropped.
		/// </summary>
		private void ModifyGoodsInBag(QConfigType type, object goods)
		{
			switch (type)
			{
				case QConfigType.EQUIPMENT:
					EquipmentDto modifiedEquipment = (EquipmentDto)goods;
					for (int i = 0; i < BagGoods.EquipmentList.Count; ++i)
					{
						if (BagGoods.EquipmentList[i].id == modifiedEquipment.id)
						{
							BagGoods.EquipmentList[i] = modifiedEquipment;
							break;
						}
					}
					break;
				case QConfigType.FASHION:
					FashionDto modifiedFashion = (FashionDto)goods;
					for (int i = 0; i < BagGoods.FashionList.Count; ++i)
					{
						if (BagGoods.FashionList[i].id == modifiedFashion.fashion_id)
						{
							BagGoods.FashionList[i] = new QBagFashionItem(modifiedFashion);
							break;
						}
					}
					break;
				case QConfigType.AUXILIARY_PET:
					AuxiliaryPetDto modifiedPet = (AuxiliaryPetDto)goods;
					for (int i = 0; i < BagGoods.AuxiliaryPetList.Count; ++i)
					{
						if (BagGoods.AuxiliaryPetList[i].id == modifiedPet.id)
						{
							BagGoods.AuxiliaryPetList[i] = new QBagFashionItem(modifiedPet);
							break;
						}
					}
					break;
				case QConfigType.WING:
					WingDto modifiedWing = (WingDto)goods;
					for (int i = 0; i < BagGoods.WingList.Count; ++i)
					{
						if (BagGoods.WingList[i].id == modifiedWing.id)
						{
							BagGoods.WingList[i] = new QBagFashionItem(modifiedWing);
							break;
						}
					}
					break;
                case QConfigType.MOUNT:
                    MountDto modifiedMount = (MountDto)goods;
                    for (int i = 0; i < BagGoods.MountList.Count; ++i)
                    {
                        if (BagGoods.MountList[i].id == modifiedMount.id)
                        {
                            BagGoods.MountList[i] = new QBagFashionItem(modifiedMount);
                            break;
                        }
                    }
                    break;
				case QConfigType.MATERIAL:
					MaterialDto materialDto = (MaterialDto)goods;
					// Materials are matched by config id rather than server id (see the list
					// overload of ModifyMaterialInBag). The new count goes to QCityRuinsData, as
					// it does on add.
					ModifyMaterialInBag(materialDto);
                    QCityRuinsData.Instance.ChangePlayerCityRuinsKey(materialDto.config_id, materialDto.count);
					break;
				case QConfigType.SKILLBOOK:
					SkillBookDto skillBookDto = (SkillBookDto)goods;
					for (int i = 0; i < BagGoods.SkillBookList.Count; ++i)
					{
						if (BagGoods.SkillBookList[i].id == skillBookDto.id)
						{
							BagGoods.SkillBookList[i] = skillBookDto;
							break;
						}
					}
					break;
				case QConfigType.PET_SPIRIT:
					PetSpiritDto petSpiritDto = (PetSpiritDto)goods;
					for (int i = 0; i < BagGoods.PetSpiritList.Count; ++i)
					{
						if (BagGoods.PetSpiritList[i].id == petSpiritDto.id)
						{
							BagGoods.PetSpiritList[i] = petSpiritDto;
							break;
						}
					}
					break;

                case QConfigType.COMBAT_ITEM:
                    CombatItemDto combatItemDto = (CombatItemDto)goods;
                    for (int i = 0; i < BagGoods.CombatItemList.Count; ++i)
                    {
                        if (BagGoods.CombatItemList[i].id == combatItemDto.id)
                        {
                            BagGoods.CombatItemList[i] = combatItemDto;

                            // Runs the same combat item check as AddGoodsToBag, but only when the
                            // item was found and replaced.
                            if (GetCommonCombatItemCount() < 3 && !combatItemDto.is_common)
                            {
                                QBagData.Instance.RequestChangeCombatItemState(combatItemDto.config_id, true);
                            }

                            break;
                        }
                    }
                    break;
			}
		}

		/// <summary>
		/// Picks the list with the same routing as AddMaterialToBag, so the modification searches
		/// the list where the material was stored.
		/// </summary>
		private void ModifyMaterialInBag(MaterialDto modified_material)
		{
			QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(modified_material.config_id);
			switch (materialType)
			{
				case QMaterialType.PET_SKILL_EXP_BOOK:
					ModifyMaterialInBag(BagGoods.ExpBookList, modified_material);
					break;
				case QMaterialType.FRAGMENT:
				case QMaterialType.PET_EGG:
				case QMaterialType.GIFT:
				case QMaterialType.PET_FRAGMENT:
				case QMaterialType.PLAYER_SKILL_BOOK:
				case QMaterialType.EGG_ROLL:
				case QMaterialType.TREASURE_MAP:
				case QMaterialType.FLOWER:
				case QMaterialType.RED_PACKET:
				case QMaterialType.SPARK:
				case QMaterialType.MARRY_STUFF_USABLE:
				case QMaterialType.MARRY_STUFF_UNUSABLE:
				case QMaterialType.TRANSFORMATION:
					ModifyMaterialInBag(BagGoods.CommonList, modified_material);
					break;
				default:
					ModifyMaterialInBag(BagGoods.MaterialList, modified_material);
					break;
			}
		}

		/// <summary>
		/// Replaces the first entry with the same config id, treating each config as a single
		/// stack. A stored count of 3 modified to 5 marks the material new; 5 dropping to 3 just
		/// replaces it. With no matching entry the list is unchanged.
		/// </summary>
		private void ModifyMaterialInBag(List<MaterialDto> materials, MaterialDto modified_material)
		{
			for (int i = 0; i < materials.Count; ++i)
			{
				if (materials[i].config_id == modified_material.config_id)
				{
					if (materials[i].count < modified_material.count)///<number increased,need to show new indicator on bag icon
					{
						SetGoodsState(QConfigType.MATERIAL, modified_material.id, modified_material.config_id);
					}

					// The replacement comes after the comparison because it overwrites the old
					// count the comparison reads.
					materials[i] = modified_material;
					break;
				}
			}
		}

		/// <summary>
		/// Removes one item. Materials and combat items are found by cfgId; every other type is
		/// found by server id. A missing item is skipped. Afterwards the new-goods flag is cleared
		/// by id whatever the type.
		/// </summary>
		private void RemoveGoodsFromBag(int id, int cfgId, QConfigType configType)
		{
			switch (configType)
			{
				case QConfigType.EQUIPMENT:
					EquipmentDto equipmentDto = GetEquipmentInBag(id);
					if (equipmentDto != null)
					{
						BagGoods.EquipmentList.Remove(equipmentDto);
					}
					break;
				case QConfigType.FASHION:
					QBagFashionItem fashionItem = GetFashionInBag(id);
					if (fashionItem != null)
					{
						BagGoods.FashionList.Remove(fashionItem);
					}
					break;
				case QConfigType.AUXILIARY_PET:
					QBagFashionItem auxiliaryPet = GetAuxiliaryPetInBag(id);
					if (auxiliaryPet != null)
					{
						BagGoods.AuxiliaryPetList.Remove(auxiliaryPet);
					}
					break;
				case QConfigType.WING:
					QBagFashionItem wingItem = GetWingInBag(id);
					if (wingItem != null)
					{
						BagGoods.WingList.Remove(wingItem);
					}
					break;
                case QConfigType.MOUNT:
                    QBagFashionItem mountItem = GetMountInBag(id);
                    if (mountItem != null)
                    {
                        BagGoods.MountList.Remove(mountItem);
                    }
                    break;
				case QConfigType.MATERIAL:
					MaterialDto materialDto = GetMaterialInBag(cfgId);
					if (materialDto != null)
					{
						// The material type is recomputed from the found entry, so the removal
						// targets the same list AddMaterialToBag chose.
						QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(materialDto.config_id);
						switch (materialType)
						{
							case QMaterialType.PET_SKILL_EXP_BOOK:
								BagGoods.ExpBookList.Remove(materialDto);
								break;
							case QMaterialType.FRAGMENT:
							case QMaterialType.PET_EGG:
							case QMaterialType.GIFT:
							case QMaterialType.PET_FRAGMENT:
							case QMaterialType.PLAYER_SKILL_BOOK:
							case QMaterialType.EGG_ROLL:
							case QMaterialType.TREASURE_MAP:
							case QMaterialType.FLOWER:
							case QMaterialType.RED_PACKET:
							case QMaterialType.SPARK:
							case QMaterialType.MARRY_STUFF_USABLE:
							case QMaterialType.MARRY_STUFF_UNUSABLE:
							case QMaterialType.TRANSFORMATION:
								BagGoods.CommonList.Remove(materialDto);
								break;
							default:
								BagGoods.MaterialList.Remove(materialDto);
								break;
						}
                        // The QCityRuinsData count for this config is set to 0 because the whole
                        // stack entry is gone.
                        QCityRuinsData.Instance.ChangePlayerCityRuinsKey(materialDto.config_id, 0);
					}
					break;
				case QConfigType.SKILLBOOK:
					SkillBookDto skillBookDto = GetSkillBookInBag(id);
					if (skillBookDto != null)
					{
						BagGoods.SkillBookList.Remove(skillBookDto);
					}
					break;
				case QConfigType.PET_SPIRIT:
					PetSpiritDto sprisitDto = GetPetSpiritInBag(id);
					if (sprisitDto != null)
					{
						BagGoods.PetSpiritList.Remove(sprisitDto);
					}
					break;

                case QConfigType.SIGNET:
                    SignetDto signetDto = GetSignetInBag(id);
                    if ( signetDto != null )
                    {
                        BagGoods.SignetList.Remove(signetDto);
                    }
                    break;

                case QConfigType.COMBAT_ITEM:
                    CombatItemDto combatItemDto = GetCombatItemByCfgId(cfgId);
                    if (combatItemDto != null)
                    {
                        BagGoods.CombatItemList.Remove(combatItemDto);
                    }
                    break;

			}

			// Runs even when the switch removed nothing, so an id left in the new-goods list is
			// still cleared.
			bool inNewGoodsList = IsInNewGoodsList(id);
			if (inNewGoodsList)
			{
				UnsetGoodsState(id, cfgId);
			}
		}

		/// <summary>
		/// Returns how many of a config the player has. Equipment and skill books count separate
		/// entries; materials and gems return the stored stack count; attribute ids map to player
		/// currencies or scores. Any other type, or an attribute id with no case, yields 0.
		/// </summary>
		[ExportToLua]
		public int GetGoodsCountInBag(int cfg_id)
		{
			int count = 0;
			QConfigType type = QCommon.GetConfigTypeByCfgId(cfg_id);
			switch (type)
			{
				case QConfigType.EQUIPMENT:
					count = GetEquipmentCountInBag(cfg_id);
					break;
				case QConfigType.MATERIAL:
					MaterialDto materialDto = GetMaterialInBag(cfg_id);
					count = (materialDto == null) ? 0 : materialDto.count;
					break;
				case QConfigType.GEM:
					count = GetGemCountInBag(cfg_id);
					break;
				case QConfigType.SKILLBOOK:
					count = GetSameSkillBookCountInBag(cfg_id);
					break;
				case QConfigType.ATTRIBUTE:
					// Attribute ids are matched literally. For example, cfg_id 3 returns
					// QYPlayerInfoData.Gold and 6 returns the ladder arena credits.
					switch (cfg_id)
					{
						case 3:
							count = QYPlayerInfoData.Instance.Gold;
							break;
						case 4:
							count = QYPlayerInfoData.Instance.BlueDiamond;
							break;
						case 5:
							count = QYPlayerInfoData.Instance.RedDiamond;
							break;
						case 2:
							count = QYPlayerInfoData.Instance.Essence;
							break;
						case 6:
							count = QPVPLadderArenaData.Instance.credits;
							break;
						case 15:
							// Reads through PlayerInfo.public_info.glamour_info, so those nested
							// objects must be set whenever id 15 is requested.
							count = QYPlayerInfoData.Instance.PlayerInfo.public_info.glamour_info.can_use_glamour;
							break;
						case 12:
							count = QYPlayerInfoData.Instance.AdvancedScore;
							break;
						case 13:
							count = QYPlayerInfoData.Instance.VirtualPvpScore;
							break;
						case 14:
							count = QYPlayerInfoData.Instance.PlayerInfo.guild_contribution;
							break;
					}
					break;
			}

			return count;
		}

		/// <summary>
		/// Linear scan by server id that returns the first match or null. RemoveGoodsFromBag relies
		/// on the null to skip unknown items.
		/// </summary>
		private EquipmentDto GetEquipmentInBag(int id)
		{
			for (int i = 0; i < BagGoods.EquipmentList.Count; ++i)
			{
				EquipmentDto equipmentDto = BagGoods.EquipmentList[i];
				if (equipmentDto.id == id)
				{
					return equipmentDto;
				}
			}

			return null;
		}

		/// <summary>
		/// 获取时装
		/// </summary>
		/// <param name="id">服务器时装id</param>
		/// <returns></returns>
		public QBagFashionItem GetFashionInBag(int id)
		{
			for (int i = 0; i < BagGoods.FashionList.Count; ++i)
			{
				QBagFashionItem fashionItem = BagGoods.FashionList[i];
				if(fashionItem.id == id)
				{
					return fashionItem;
				}
			}

			return null;
		}

		/// <summary>
		/// 通过server id 获取辅助宠
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public QBagFashionItem GetAuxiliaryPetInBag(int id)
		{
			for (int i = 0; i < BagGoods.AuxiliaryPetList.Count; ++i)
			{
				QBagFashionItem fashionItem = BagGoods.AuxiliaryPetList[i];
				if (fashionItem.id == id)
				{
					return fashionItem;
				}
			}

			return null;
		}

		/// <summary>
		/// 通过server id 获取翅膀
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private QBagFashionItem GetWingInBag(int id)
		{
			for (int i = 0; i < BagGoods.WingList.Count; ++i)
			{
				QBagFashionItem fashionItem = BagGoods.WingList[i];
				if (fashionItem.id == id)
				{
					return fashionItem;
				}
			}

			return null;
		}

        /// <summary>
        /// 通过server id 获取坐骑
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public QBagFashionItem GetMountInBag(int id)
        {
            for (int i = 0; i < BagGoods.MountList.Count; ++i)
            {
                QBagFashionItem fashionItem = BagGoods.MountList[i];
                if (fashionItem.id == id)
                {
                    return fashionItem;
                }
            }

            return null;
        }

		/// <summary>
		/// Counts entries rather than summing, since each equipment piece is its own entry. Returns
		/// 0 for a config that is not held.
		/// </summary>
		public int GetEquipmentCountInBag(int cfgId)
		{
			int count = 0;
			for (int i = 0; i < BagGoods.EquipmentList.Count; ++i)
			{
				EquipmentDto equipmentDto = BagGoods.EquipmentList[i];
				if (equipmentDto.config_id == cfgId)
				{
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// Reads gems from QYGemData rather than BagGoods. Returns the count of the first stack
		/// with this config, or 0.
		/// </summary>
		private int GetGemCountInBag(int cfgId)
		{
			int count = 0;
			for (int i = 0; i < QYGemData.Instance.GemList.Count; ++i)
			{
				GemDto gemDto = QYGemData.Instance.GemList[i];
				if (gemDto.config_id == cfgId)
				{
					count = gemDto.count;
					break;
				}
			}

			return count;
		}

		private SkillBookDto GetSkillBookInBag(int id)
		{
			for (int i = 0; i < BagGoods.SkillBookList.Count; ++i)
			{
				SkillBookDto skillBookDto = BagGoods.SkillBookList[i];
				if (skillBookDto.id == id)
				{
					return skillBookDto;
				}
			}

			return null;
		}

		/// <summary>
		/// Scans by server id and returns null when absent, so callers must check before use.
		/// </summary>
		public PetSpiritDto GetPetSpiritInBag(int id)
		{
			for (int i = 0; i < BagGoods.PetSpiritList.Count; ++i)
			{
				PetSpiritDto sprisitDto = BagGoods.PetSpiritList[i];
				if (sprisitDto.id == id)
				{
					return sprisitDto;
				}
			}

			return null;
		}

        public SignetDto GetSignetInBag( int id )
        {
            for ( int i = 0; i < BagGoods.SignetList.Count; ++i )
            {
                SignetDto signetDto = BagGoods.SignetList[i];
                if ( signetDto.id == id )
                {
                    return signetDto;
                }
            }

            return null;
        }

		/// <summary>
		/// Counts every entry with this config id, so equipped and unequipped copies both count.
		/// </summary>
		public int GetSameSkillBookCountInBag(int configId)
		{
			int count = 0;
			for (int i = 0; i < BagGoods.SkillBookList.Count; ++i )
			{
				SkillBookDto skillBookDto = BagGoods.SkillBookList[i];
				if (skillBookDto.config_id == configId)
				{
					++count;
				}
			}

			return count;
		}

		/// <summary>
		/// Looks up a material stack by config id in whichever list the routing places it,
		/// returning null when absent. GetGoodsCountInBag turns that null into 0.
		/// </summary>
		public MaterialDto GetMaterialInBag(int cfg_id)
		{
			MaterialDto materialDto = null;
			QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(cfg_id);
			switch (materialType)
			{
				case QMaterialType.PET_SKILL_EXP_BOOK:
					materialDto = GetMaterial(cfg_id, BagGoods.ExpBookList);
					break;
				case QMaterialType.FRAGMENT:
				case QMaterialType.PET_EGG:
				case QMaterialType.GIFT:
				case QMaterialType.PET_FRAGMENT:
				case QMaterialType.PLAYER_SKILL_BOOK:
				case QMaterialType.EGG_ROLL:
				case QMaterialType.TREASURE_MAP:
				case QMaterialType.FLOWER:
				case QMaterialType.RED_PACKET:
				case QMaterialType.SPARK:
				case QMaterialType.MARRY_STUFF_USABLE:
				case QMaterialType.MARRY_STUFF_UNUSABLE:
				case QMaterialType.TRANSFORMATION:
					materialDto = GetMaterial(cfg_id, BagGoods.CommonList);
					break;
				default:
					materialDto = GetMaterial(cfg_id, BagGoods.MaterialList);
					break;
			}

			return materialDto;
		}

		/// <summary>
		/// Returns the first match, so if several entries share a config id the later ones are not
		/// seen.
		/// </summary>
		private MaterialDto GetMaterial(int cfg_id, List<MaterialDto> materials)
		{
			foreach( MaterialDto dto in materials)
			{
				if (dto.config_id == cfg_id)
				{
					return dto;
				}
			}

			return null;
		}

		/// <summary>
		/// Scans only MaterialList, the default route, and builds a new list on each call. Removing
		/// from the result leaves the bag untouched.
		/// </summary>
		public List<MaterialDto> GetBeastSoulInBag()
		{
			List<MaterialDto> beastSoulList = new List<MaterialDto>();
			for (int i = 0; i < BagGoods.MaterialList.Count; ++i)
			{
				MaterialDto materialDto = BagGoods.MaterialList[i];
				QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(materialDto.config_id);
				if (materialType == QMaterialType.BEAST_SOUL)
				{
					beastSoulList.Add(materialDto);
				}
			}

			return beastSoulList;
		}

		/// <summary>
		/// Applies one server change set in order: additions, then modifications, then removals.
		/// The categories touched are OR-ed into a sort mask that RefreshBag receives at the end.
		/// Returns true when any modified list is non-empty; additions and removals alone return
		/// false.
		/// </summary>
		public bool UpdateData(PlayerChangeDto dto)
		{
			bool isEquipmentModified = false;
			int bagUpdateSortType = 0;
			///< 更新要加入背包的物品
			///< NOTE:装备需要用新items 更新equipment data
			if (dto.new_equipment.Count > 0)
			{
				// Only equipment, skill book, material, pet spirit, signet and combat item
				// additions add bits. Fashion, auxiliary pet, wing and mount additions are not
				// resorted unless a removal in the same call raises ALL.
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.EQUIPMENT;
				for (int i = 0; i < dto.new_equipment.Count; ++i)
				{
					AddGoodsToBag(QConfigType.EQUIPMENT, dto.new_equipment[i]);
				}
			}

			if (dto.new_fashion.Count > 0)
			{
				for (int i = 0; i < dto.new_fashion.Count; ++i)
				{
					AddGoodsToBag(QConfigType.FASHION, dto.new_fashion[i]);
				}
			}

			if (dto.new_auxiliary.Count > 0)
			{
				for (int i = 0; i < dto.new_auxiliary.Count; ++i)
				{
					AddGoodsToBag(QConfigType.AUXILIARY_PET, dto.new_auxiliary[i]);
				}
			}

			if (dto.new_wing.Count > 0)
			{
				for (int i = 0; i < dto.new_wing.Count; ++i)
				{
					AddGoodsToBag(QConfigType.WING, dto.new_wing[i]);
				}
			}

            if (dto.new_mount.Count > 0)
            {
                for (int i = 0; i < dto.new_mount.Count; ++i)
                {
                    AddGoodsToBag(QConfigType.MOUNT, dto.new_mount[i]);
                }
            }

			if (dto.new_skill_book.Count > 0)
			{
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.SKILL_BOOK;
				for (int i = 0; i < dto.new_skill_book.Count; ++i)
				{
					AddGoodsToBag(QConfigType.SKILLBOOK, dto.new_skill_book[i]);
				}
			}

			if (dto.new_material.Count > 0)
			{
				for (int i = 0; i < dto.new_material.Count; ++i)
				{
					// The sort bit is derived per material from its type, matching the list
					// AddMaterialToBag uses. A pet skill exp book adds EXP_BOOK, and a gift adds
					// COMMON.
					bagUpdateSortType = bagUpdateSortType | GetMaterialSortType(dto.new_material[i]);
					AddGoodsToBag(QConfigType.MATERIAL, dto.new_material[i]);
				}
			}

			if (dto.new_pet_spirit.Count > 0)
			{
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.PET_SPIRIT;
				for (int i = 0; i < dto.new_pet_spirit.Count; ++i)
				{
					AddGoodsToBag(QConfigType.PET_SPIRIT, dto.new_pet_spirit[i]);
				}
			}

            if (dto.new_signet.Count > 0)
            {
                bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.SIGNET;
                for ( int i = 0; i < dto.new_signet.Count; ++i )
                {
                    AddGoodsToBag(QConfigType.SIGNET, dto.new_signet[i]);
                }
            }

            if (dto.new_combat_item.Count > 0)
            {
                bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.COMBAT_ITEM;
                for (int i = 0; i < dto.new_combat_item.Count; ++i)
                {
                    AddGoodsToBag(QConfigType.COMBAT_ITEM, dto.new_combat_item[i]);
                }
            }

			///< 修改背包里的物品
			if (dto.modified_equipment.Count > 0)
			{
				// Every non-empty modified list, including materials and combat items, sets the
				// returned flag.
				isEquipmentModified = true;
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.EQUIPMENT;
				for (int i = 0; i < dto.modified_equipment.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.EQUIPMENT, dto.modified_equipment[i]);
				}
			}

			if (dto.modified_skill_book.Count > 0)
			{
				isEquipmentModified = true;///< 技能之书需要判断是否穿戴
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.SKILL_BOOK;
				for (int i = 0; i < dto.modified_skill_book.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.SKILLBOOK, dto.modified_skill_book[i]);
				}
			}

			if (dto.modified_fashion.Count > 0)
			{
				isEquipmentModified = true;
				for (int i = 0; i < dto.modified_fashion.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.FASHION, dto.modified_fashion[i]);
				}
			}

			if (dto.modified_auxiliary.Count > 0)
			{
				isEquipmentModified = true;
				for (int i = 0; i < dto.modified_auxiliary.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.AUXILIARY_PET, dto.modified_auxiliary[i]);
				}
			}

			if (dto.modified_wing.Count > 0)
			{
				isEquipmentModified = true;
				for (int i = 0; i < dto.modified_wing.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.WING, dto.modified_wing[i]);
				}
			}

            if (dto.modified_mount.Count > 0)
            {
                isEquipmentModified = true;
                for (int i = 0; i < dto.modified_mount.Count; ++i)
                {
                    ModifyGoodsInBag(QConfigType.MOUNT, dto.modified_mount[i]);
                }
            }

			if (dto.modified_material.Count > 0)
			{
				isEquipmentModified = true;
				for (int i = 0; i < dto.modified_material.Count; ++i)
				{
					bagUpdateSortType = bagUpdateSortType | GetMaterialSortType(dto.modified_material[i]);
					ModifyGoodsInBag(QConfigType.MATERIAL, dto.modified_material[i]);
				}
			}

			if (dto.modified_pet_spirit.Count > 0)
			{
				isEquipmentModified = true;
				bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.PET_SPIRIT;
				for (int i = 0; i < dto.modified_pet_spirit.Count; ++i)
				{
					ModifyGoodsInBag(QConfigType.PET_SPIRIT, dto.modified_pet_spirit[i]);
				}
			}

            if (dto.modified_combat_item.Count > 0)
            {
                isEquipmentModified = true;
                bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.COMBAT_ITEM;
                for (int i = 0; i < dto.modified_combat_item.Count; ++i)
                {
                    ModifyGoodsInBag(QConfigType.COMBAT_ITEM, dto.modified_combat_item[i]);
                }
            }

			///< 删除背包的物品
			if (dto.removed_item.Count > 0)
			{
				bool isRemoved = false;///< 防止removed_item列表中存在其他类型item
				for (int i = 0; i < dto.removed_item.Count; ++i)
				{
					RemovedItemDto removed_item = dto.removed_item[i];

					// Only the listed config types are removed. Anything else in removed_item is
					// skipped and does not raise the sort mask.
					QConfigType removedItemType = QCommon.GetConfigTypeByCfgId(removed_item.cfg_id);
					switch (removedItemType)
					{
						case QConfigType.EQUIPMENT:
						case QConfigType.MATERIAL:
						case QConfigType.SKILLBOOK:
						case QConfigType.PET_SPIRIT:
						case QConfigType.AUXILIARY_PET:
						case QConfigType.WING:
						case QConfigType.FASHION:
                        case QConfigType.SIGNET:
                        case QConfigType.COMBAT_ITEM:
                        case QConfigType.MOUNT:
							isRemoved = true;
							RemoveGoodsFromBag(removed_item.item_id, removed_item.cfg_id, removedItemType);
							break;
					}
				}

				if (isRemoved)
				{
					// A single removal raises ALL, so every list is resorted instead of tracking
					// which one shrank.
					bagUpdateSortType = bagUpdateSortType | (int)QBagSortType.ALL;
				}
			}

			// RefreshBag runs even when the mask is 0, so the UI event and reminder checks follow
			// every change set.
			RefreshBag(bagUpdateSortType);
			return isEquipmentModified;
		}

		///<culicate type to sort type
		private int GetMaterialSortType(MaterialDto material_dto)
		{
			// Maps a material to the sort flag of the list it lives in, using the same three-way
			// split as AddMaterialToBag.
			int sortType = 0;
			QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(material_dto.config_id);
			switch (materialType)
			{
				case QMaterialType.PET_SKILL_EXP_BOOK:
					sortType = (int)QBagSortType.EXP_BOOK;
					break;
				case QMaterialType.FRAGMENT:
				case QMaterialType.PET_EGG:
				case QMaterialType.GIFT:
				case QMaterialType.PET_FRAGMENT:
				case QMaterialType.PLAYER_SKILL_BOOK:
				case QMaterialType.EGG_ROLL:
				case QMaterialType.TREASURE_MAP:
				case QMaterialType.FLOWER:
				case QMaterialType.RED_PACKET:
				case QMaterialType.SPARK:
				case QMaterialType.MARRY_STUFF_USABLE:
				case QMaterialType.MARRY_STUFF_UNUSABLE:
				case QMaterialType.TRANSFORMATION:
					sortType = (int)QBagSortType.COMMON;
					break;
				default:
					sortType = (int)QBagSortType.MATERIAL;
					break;
			}

			return sortType;
		}


		///<set goods state for tips
		public void SetGoodsState(QConfigType type, int id, int cfg_id)
		{
			// Chooses the tab whose new-goods list receives the id: equipment, materials by type,
			// skill books with pet spirits and signets, gems, and combat items under COMMON. Pet
			// skill exp books share the skill book tab even though they are stored with materials.
			// Types without a case mark nothing.
			switch(type)
			{
				case QConfigType.EQUIPMENT:
					AddGoodsToNewGoodsList(QBagType.EQUIPMENT, id);
					break;
				case QConfigType.MATERIAL:
					QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(cfg_id);
					switch ( materialType )
					{
						case QMaterialType.FRAGMENT:
						case QMaterialType.PET_EGG:
						case QMaterialType.GIFT:
						case QMaterialType.PET_FRAGMENT:
						case QMaterialType.PLAYER_SKILL_BOOK:
						case QMaterialType.EGG_ROLL:
						case QMaterialType.TREASURE_MAP:
						case QMaterialType.FLOWER:
						case QMaterialType.RED_PACKET:
						case QMaterialType.SPARK:
						case QMaterialType.MARRY_STUFF_USABLE:
						case QMaterialType.MARRY_STUFF_UNUSABLE:
						case QMaterialType.TRANSFORMATION:
							AddGoodsToNewGoodsList(QBagType.COMMON, id);
							break;
						case QMaterialType.PET_SKILL_EXP_BOOK:	//技能之书、宠物灵魂、宠物技能书算在一起
							AddGoodsToNewGoodsList(QBagType.SKILLBOOK, id);
							break;
						default:
							AddGoodsToNewGoodsList(QBagType.MATERIAL, id);
							break;
					}
					break;
				case QConfigType.SKILLBOOK:
				case QConfigType.PET_SPIRIT:
					AddGoodsToNewGoodsList(QBagType.SKILLBOOK, id);
					break;

                case QConfigType.SIGNET:
                    AddGoodsToNewGoodsList(QBagType.SKILLBOOK, id);
                    QSignetData.instance.InformAddNewItem(cfg_id); ///<通知签章新添
                    break;
				case QConfigType.GEM:
					AddGoodsToNewGoodsList(QBagType.GEM, id);
					break;
                case QConfigType.COMBAT_ITEM:
                    AddGoodsToNewGoodsList(QBagType.COMMON, id);
                    break;
			}
		}

		private int GetBagTypeByConfigId(int configId)
		{
			// Returns the tab index (0 to 4) that a config fills, or -1 for types with no case
			// here, such as fashion, mount and combat items. IsAbleToPut skips -1. These numbers
			// must line up with the cases in GetBagGoodsCountByType.
			int bagType = -1;
			QConfigType type = QCommon.GetConfigTypeByCfgId(configId);
			switch( type )
			{
				case QConfigType.MATERIAL:
					QMaterialType materialType = QCommon.GetMaterialTypeByCfgId(configId);
					switch( materialType )
					{
						case QMaterialType.FRAGMENT:
						case QMaterialType.PET_EGG:
						case QMaterialType.GIFT:
						case QMaterialType.PET_FRAGMENT:
						case QMaterialType.PLAYER_SKILL_BOOK:
						case QMaterialType.EGG_ROLL:
						case QMaterialType.TREASURE_MAP:
						case QMaterialType.FLOWER:
						case QMaterialType.RED_PACKET:
						case QMaterialType.SPARK:
						case QMaterialType.MARRY_STUFF_USABLE:
						case QMaterialType.MARRY_STUFF_UNUSABLE:
						case QMaterialType.TRANSFORMATION:
							bagType = 0;
							break;
						case QMaterialType.PET_SKILL_EXP_BOOK:
							bagType = 3;
							break;
						default:
							bagType = 2;
							break;
					}
					break;

				case QConfigType.EQUIPMENT:
				case QConfigType.AUXILIARY_PET:
				case QConfigType.WING:
					bagType = 1;
					break;
				case QConfigType.SKILLBOOK:
				case QConfigType.PET_SPIRIT:
                case QConfigType.SIGNET:
					bagType = 3;
					break;
				case QConfigType.GEM:
					bagType = 4;
					break;
			}

			return bagType;
		}

		private int GetBagGoodsCountByType(int bagType)
		{
			// Current number of entries in a tab. Tab 3 adds exp books, skill books, pet spirits
			// and only the signets copied with the UnEquiped option; tab 4 counts gem stacks in
			// QYGemData. An index outside 0 to 4 gives 0.
			int count = 0;
			switch( bagType )
			{
				case 0:
					count = BagGoods.CommonList.Count;
					break;
				case 1:
					count = BagGoods.EquipmentList.Count;
					break;
				case 2:
					count = BagGoods.MaterialList.Count;
					break;
				case 3:
					// A new list is filled on every call just to take its count.
					List<SignetDto> signetList = new List<SignetDto>();
					BagGoods.GetListCopySignet( ref signetList, QBagGoods.CopyListOption.UnEquiped );
					count = BagGoods.ExpBookList.Count + BagGoods.SkillBookList.Count + BagGoods.PetSpiritList.Count
                        + signetList.Count;
					break;
				case 4:
					count = QYGemData.Instance.GemList.Count;
					break;
			}

			return count;
		}

		public void UpdateBagFullState()
		{
			// A tab is full once its count reaches its limit: 50 entries with a limit of 50 is
			// full. The event is sent after all five flags are updated.
			for (int i = 0; i < BAG_TAB_NUM; ++i)
			{
				int count = GetBagGoodsCountByType(i);
				FullTabArray[i] = (count >= BagGoodsCountLimitArray[i]);
			}

			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_BAG_UPDATE_FULL_STATE);///< 通知底部bag文字是否显示为红色
		}

		[ExportToLua]
		public bool IsAnyBagFull()
		{
			// Reads only the cached flags, so it reflects the last UpdateBagFullState call.
			for(int i = 0; i < BAG_TAB_NUM; ++i)
			{
				if (FullTabArray[i])
				{
					return true;
				}
			}

			return false;
		}

		public bool IsBagFull(int bagType)
		{
			// bagType must be 0 to 4, or the array index throws IndexOutOfRangeException.
			return FullTabArray[bagType];
		}

		/// <summary>
		/// Checks whether all listed configs would fit. Each entry counts as one slot in its tab,
		/// even a material that would join an existing stack, and configs mapped to -1 are ignored.
		/// A tab holding 48 with limit 50 rejects three more, since 48 + 3 = 51 &gt; 50; exactly 50
		/// passes.
		/// </summary>
		public bool IsAbleToPut(List<int> configIdList)
		{
			Dictionary<int, int> goodsAddedCountDict = new Dictionary<int, int>();///key:bagType  value:goods added count
			for(int i = 0; i < configIdList.Count; ++i)
			{
				int configId = configIdList[i];
				int bagType = GetBagTypeByConfigId(configId);
				if (bagType >= 0 && bagType < BAG_TAB_NUM)
				{
					if (goodsAddedCountDict.ContainsKey(bagType))
					{
						goodsAddedCountDict[bagType] = goodsAddedCountDict[bagType] + 1;
					}
					else
					{
						goodsAddedCountDict.Add(bagType, 1);
					}
				}
			}

			// Only tabs that receive something are checked, so an already full tab does not block
			// a list that adds nothing to it.
			for (int i = 0; i < BAG_TAB_NUM; ++i)
			{
				if (goodsAddedCountDict.ContainsKey(i))
				{
					int count = GetBagGoodsCountByType(i);
					if (count + goodsAddedCountDict[i] > BagGoodsCountLimitArray[i])
					{
						return false;
					}
				}
			}

			return true;
		}

		#region new goods indicator

		///<指示物品放在哪个tab，id表示物品小key
		private void AddGoodsToNewGoodsList(QBagType type, int id)
		{
			// The id is stored at most once per tab, but the tab flag is set and a BAG remind with
			// hasNew is sent on every call, repeats included. (int)type indexes both arrays
			// directly.
			NewTabArray[(int)type] = true;
			if (!NewGoodsIdList[(int)type].Contains(id))
			{
				NewGoodsIdList[(int)type].Add(id);
			}
			QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.BAG, hasNew = true });///< update event remind
		}

		///<remove goods from new goods list when showing
		private bool RemoveGoodsState(int id)
		{
			// Removes only the first occurrence of id, scanning tabs in order, so an id flagged in
			// two tabs needs two calls. The BAG remind without hasNew is sent only when every
			// tab's list is empty.
			for (int i = 0; i < NewGoodsIdList.Count; ++i)
			{
				for (int j = 0; j < NewGoodsIdList[i].Count; ++j)
				{
					if (id == NewGoodsIdList[i][j])
					{
						NewGoodsIdList[i].RemoveAt(j);
						NewTabArray[i] = NewGoodsIdList[i].Count > 0;
						if (IsNewGoodsListEmpty())
						{
							QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.BAG });///< update event remind
						}

						return true;
					}
				}
			}

			return false;
		}

		///<remove goods from new goods list when showing
		public void UnsetGoodsState(int id, int cfg_id)
		{
			// QSignetData is told to clear its signet state only when an id was actually removed,
			// keeping it in step with the new-goods list.
			bool removed = RemoveGoodsState( id );
			if (removed)
			{
				QConfigType type = QCommon.GetConfigTypeByCfgId(cfg_id);
				switch( type )
				{
					case QConfigType.SIGNET:
						QSignetData.instance.InformRemoveNewItem( cfg_id ); ///<通知签章新添是新添的
						break;
				}
			}
		}

		private bool IsNewGoodsListEmpty()
		{
			for (int i = 0; i < NewGoodsIdList.Count; ++i)
			{
				if (NewGoodsIdList[i].Count > 0)
				{
					return false;
				}
			}

			return true;
		}

		public bool IsInNewGoodsList(int id)
		{
			// Checks every tab, so an id counts as new whichever tab flagged it.
			for (int i = 0; i < NewGoodsIdList.Count; ++i)
			{
				for (int j = 0; j < NewGoodsIdList[i].Count; ++j)
				{
					if (id == NewGoodsIdList[i][j])
					{
						return true;
					}
				}
			}

			return false;
		}

		#endregion

        public CombatItemDto GetCombatItemByCfgId(int cfgId)
        {
            // Returns the first combat item with this config id, or null. RemoveGoodsFromBag uses
            // it, so removal by config takes out one entry at a time.
            for (int i = 0; i < BagGoods.CombatItemList.Count; ++i)
            {
                if (cfgId == BagGoods.CombatItemList[i].config_id)
                {
                    return BagGoods.CombatItemList[i];
                }
            }

            return null;
        }

        public int GetCommonCombatItemCount()
        {
            // Counts entries flagged is_common. AddGoodsToBag and ModifyGoodsInBag compare this
            // count with three before sending a state change request.
            int count = 0;
            for (int i = 0; i < BagGoods.CombatItemList.Count; ++i)
            {
                if (BagGoods.CombatItemList[i].is_common)
                {
                    ++count;
                }
            }

            return count;
        }

		#endregion
	}
}
