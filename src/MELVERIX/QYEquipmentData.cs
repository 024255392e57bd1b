/*
 * Keeps the player's equipment list and derives two views of it: the equipped items sorted by
 * type, and six per-slot buckets of items the player's profession can use. Equipping goes through
 * a server round trip. RequestEquipEquipment stores the id, and the response handler applies the
 * change locally, refreshes the bag and combat values, and fires events. Eleven slot entries, six
 * equipment slots then five fashion slots, each hold per-operation flags. CheckHasNewOperation
 * refreshes which features are unlocked, then recomputes every flag, and the result feeds the
 * red-dot reminders.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QYEquipmentData : QBaseData
    {
        /// <summary>
        /// Fashion slot indexes continue after the six equipment slots (0 to 5), so they share the
        /// same 0 to 10 index space used by EquipmentOperationState.
        /// </summary>
        public const int FASHION_WEAPON_INDEX = 6;
        public const int FASHION_CLOTHES_INDEX = 7;
        public const int FASHION_WING_INDEX = 8;
        public const int FASHION_PET_INDEX = 9;
        public const int FASHION_MOUNT_INDEX = 10;
        
        /// <summary>
        /// Equipment types run from 1 to this count; bucket and slot index i maps to type i + 1.
        /// </summary>
        private const int EQUIPMENT_TYPE_COUNT = 6;
        private const int FASHION_TYPE_COUNT = 5;
        /// <summary>
        /// Maximum number of material entries read from a level-up config when checking whether
        /// hammering is possible.
        /// </summary>
        private const int MATERIAL_NUM = 5;

        private static QYEquipmentData instance = null;

        /// <summary>
        /// Set to true whenever EquipmentList is assigned; this class never clears it, so whoever
        /// reads it is expected to reset it.
        /// </summary>
        public bool needUpdateEquipmentList = false;
    
        protected override void DoInit()
        {
            // Builds 11 entries (6 equipment + 5 fashion) in index order, so FASHION_*_INDEX
            // values address the fashion entries directly.
            EquipmentOperationState = new List<Dictionary<QEquipmentOperationType, bool>>();
            for (int i = 0; i < 6 + 5; i++)
            {
                Dictionary<QEquipmentOperationType, bool> equipmentOperationDict = new Dictionary<QEquipmentOperationType, bool>();
                // Equipment slots start with every operation flag false; fashion slots start with
                // only the "new item" flag.
                if (i < 6)
                {
                    equipmentOperationDict.Add(QEquipmentOperationType.CHANGE_NEW, false);
                    equipmentOperationDict.Add(QEquipmentOperationType.STRENGTH, false);
                    equipmentOperationDict.Add(QEquipmentOperationType.CUILIAN, false);
                    equipmentOperationDict.Add(QEquipmentOperationType.EQUIP_GEM, false);
                    equipmentOperationDict.Add(QEquipmentOperationType.REFINE, false);
                    equipmentOperationDict.Add(QEquipmentOperationType.RISING_STAR, false);
                }
                else
                {
                    equipmentOperationDict.Add(QEquipmentOperationType.CHANGE_NEW, false);
                }
                EquipmentOperationState.Add(equipmentOperationDict);
            }

            // CHANGE_NEW is not added here; RefreshEquipmentOperationOpenState adds it on first
            // call because indexer assignment inserts missing keys.
            EquipmentOperationOpenState = new Dictionary<QEquipmentOperationType, bool>();
            EquipmentOperationOpenState.Add(QEquipmentOperationType.STRENGTH, false);
            EquipmentOperationOpenState.Add(QEquipmentOperationType.CUILIAN, false);
            EquipmentOperationOpenState.Add(QEquipmentOperationType.EQUIP_GEM, false);
            EquipmentOperationOpenState.Add(QEquipmentOperationType.REFINE, false);
            EquipmentOperationOpenState.Add(QEquipmentOperationType.RISING_STAR, false);
        }

        public static QYEquipmentData Instance
        {
            // Lazily created on first access; Destroy resets it so the next access builds a fresh
            // instance.
            get { return instance ?? (instance = new QYEquipmentData()); }
        }

        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            // The handler is unregistered before the reference is dropped so the message service
            // stops calling into the discarded instance.
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }
    
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((ushort) MsgIdEnum.MSG_EQUIP_EQUIPMENT, EquipEquipmentResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((ushort) MsgIdEnum.MSG_EQUIP_EQUIPMENT, EquipEquipmentResponse_Handler);
        }
    
        // 装备数据——玩家所拥有装备列表

        public List<EquipmentDto> EquipmentList
        {
            get { return equipmentList; }
            // Assigning the full list rebuilds both derived lists immediately, so callers must
            // assign a new list rather than mutate the old one to keep the views in sync.
            set
            {
                equipmentList = value;
                EquippedEquipmentList = GetEquippedEquipmentList(equipmentList);
                SameTypeEquipmentList = GetSameTypeEquipmentList(equipmentList);
                needUpdateEquipmentList = true;
            }
        }

        // 装备数据——玩家已装备的装备列表

        public List<EquipmentDto> EquippedEquipmentList
        {
            get { return equippedEquipmentList; }
            set { equippedEquipmentList = value; }
        }

        public List<List<EquipmentDto>> SameTypeEquipmentList
        {
            get { return sameTypeEquipmentList; }
            set { sameTypeEquipmentList = value; }
        }

        // 数据请求

        public void RequestEquipEquipment(int id)
        {
            // Only the most recent id is remembered; the response handler reads this field instead
            // of the reply, so overlapping requests would all apply the last id sent.
            equip_item_id = id;
            EquipEquipmentRequest req = new EquipEquipmentRequest();
            req.equipment_id = id;

            QMessageService.Instance.SendLogicMsg((ushort) MsgIdEnum.MSG_EQUIP_EQUIPMENT, req);
        }

        private void EquipEquipmentResponse_Handler(QProtoMessage msg)
        {
            // The reply body is not read; the locally stored id decides which item becomes
            // equipped.
            EquipEquipment(equip_item_id);
            
            // Combat power is recomputed after the local equip so it reflects the newly equipped
            // item.
            QYGlobalData.Instance.UpdateTotalCombatEffect();
            QEventCenter.Instance.SendEvent(QEventType.BAG_INFO_UPDATE, 1);
            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_EQUIP_EQUIPMENT);
        }

        // 数据处理

        private List<EquipmentDto> GetEquippedEquipmentList(List<EquipmentDto> equipments)
        {
            // Returns a new list holding only equipped items, sorted by ascending type; an empty
            // input gives an empty list.
            List<EquipmentDto> equippedEquipmentList = new List<EquipmentDto>();

            for (int i = 0; i < equipments.Count; i++)
            {
                EquipmentDto equipment = equipments[i];

                if (equipment.equipped)
                {
                    equippedEquipmentList.Add(equipment);
                }
            }
            
            equippedEquipmentList.Sort((equipment1, equipment2) =>
            {
                // Subtracting the types orders, for example, type 2 before type 5 (2 - 5 is
                // negative).
                return equipment1.type - equipment2.type;
            });
            
            return equippedEquipmentList;
        }

        private List<List<EquipmentDto>> GetSameTypeEquipmentList(List<EquipmentDto> equipments)
        {
            // Builds six buckets, one per type, and fills bucket type - 1; items of other
            // professions are left out entirely.
            List<List<EquipmentDto>> sameTypeEquipmentList = new List<List<EquipmentDto>>();
            
            for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
            {
                sameTypeEquipmentList.Add(new List<EquipmentDto>());
            }

            for (int i = 0; i < equipments.Count; i++)
            {
                EquipmentDto equipment = equipments[i];

                EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment.config_id);
                if (IsEquipmentBelongToMyProfession(cfg))
                {                
                    // Assumes type is 1 to 6; any other value indexes outside the six buckets.
                    sameTypeEquipmentList[equipment.type - 1].Add(equipment);
                }
            }

            for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
            {
                sameTypeEquipmentList[i].Sort((equipment1, equipment2) =>
                {
                    int equipped1 = equipment1.equipped ? 1 : 0;
                    int equipped2 = equipment2.equipped ? 1 : 0;

                    EquipmentCfg cfg1 = CfgManager.GetConfigById<EquipmentCfg>(equipment1.config_id);
                    EquipmentCfg cfg2 = CfgManager.GetConfigById<EquipmentCfg>(equipment2.config_id);

                    // Equipped items sort first (equipped2 - equipped1 is negative when only item
                    // 1 is equipped); ties fall back to higher Quality first, e.g. an unequipped
                    // quality 5 sorts ahead of an unequipped quality 3.
                    if (equipped1 == equipped2)
                    {
                        return cfg2.Quality - cfg1.Quality;
                    }
                    else
                    {
                        return equipped2 - equipped1;
                    }
                });
            }
            
            return sameTypeEquipmentList;
        }

        public EquipmentDto GetEquippedEquipmentByType(QEquipmentType type)
        {
            // Linear search, so it works even after EquipEquipment has appended to the list and
            // broken its type order; returns null when no item of that type is worn.
            for (int i = 0; i < equippedEquipmentList.Count; i++)
            {
                if (equippedEquipmentList[i].type == (int)type)
                {
                    return equippedEquipmentList[i];
                }
            }

            return null;
        }

        private void EquipEquipment(int equipment_id)
        {
            // Finds the target by id in the full list; if it is absent, no equip state changes,
            // but the bag refresh and combat request below still run.
            EquipmentDto equipment = null;

            // 装备穿戴的状态改变，已穿戴装备列表调整
            for (int i = 0; i < equipmentList.Count; i++)
            {
                if (equipmentList[i].id == equipment_id)
                {
                    equipment = equipmentList[i];
                    break;
                }
            }

            if (equipment != null)
            {
                // Unequips and removes the item already worn in the same type slot, at most one,
                // so each type stays equipped at most once.
                for (int i = 0; i < equippedEquipmentList.Count; i++)
                {
                    if (equippedEquipmentList[i].type == equipment.type)
                    {
                        equippedEquipmentList[i].equipped = false;
                        equippedEquipmentList.RemoveAt(i);
                        break;
                    }
                }

                equipment.equipped = true;
                // Appended at the end, so the equipped list is no longer sorted by type after an
                // equip.
                equippedEquipmentList.Add(equipment);
                // Buckets are rebuilt because the equipped-first ordering depends on the flags
                // just changed.
                sameTypeEquipmentList = GetSameTypeEquipmentList(equipmentList);
                
                QYBagData.Instance.UnsetGoodsState(equipment_id, equipment.config_id);
            }
            QYBagData.Instance.RefreshBag();
            QYPlayerInfoData.Instance.RequestGetCombatProperties();
        }

        private bool CheckNewEquipment(int index)
        {
            // Relies on bucket sorting: since equipped items come first, an unequipped head means
            // the slot has nothing worn while a candidate exists.
            if (sameTypeEquipmentList != null && sameTypeEquipmentList.Count > index)
            {
                List<EquipmentDto> list = sameTypeEquipmentList[index];
                if (list != null && list.Count > 0)
                {
                    if (!list[0].equipped)
                    {
                        return true;
                    }

                    // With an item worn, any other item in the bucket with a higher RequiredLevel
                    // or Quality than the worn one counts as a new option.
                    EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(list[0].config_id);
                    for (int i = 1; i < list.Count; i++)
                    {
                        EquipmentCfg temp = CfgManager.GetConfigById<EquipmentCfg>(list[i].config_id);
                        if (temp.RequiredLevel > cfg.RequiredLevel || temp.Quality > cfg.Quality)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static bool IsFashionTimeOut(int expiration, int useState)
        {
            // Expired only when useState is non-zero and expiration is zero or below; e.g. (0, 1)
            // is expired, while (0, 0) is not.
            if (0 != useState && expiration <= 0)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Reports a fashion slot as having something new when the bag holds at least one unexpired
        /// item of that slot's fashion type and nothing is equipped there (equipped id 0).
        /// </summary>
        private static bool CheckNewSpecialEquipment(int index)
        {
            List<QBagFashionItem> bagFashionItems = null;
            int fashionType = 0;
            int equippedFashionId = 0;
            // Weapon and clothes both read the fashion list and are told apart by fashionType;
            // pet, wing and mount read their own lists. Any other index leaves the list null and
            // returns false.
            switch (index)
            {
                    case FASHION_WEAPON_INDEX:
                    {
                        bagFashionItems = QYBagData.Instance.BagGoods.FashionList;
                        fashionType = 1;
                        equippedFashionId = QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id;
                    }
                        break;
                    case FASHION_CLOTHES_INDEX:
                    {
                        bagFashionItems = QYBagData.Instance.BagGoods.FashionList;
                        fashionType = 2;
                        equippedFashionId = QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id;
                    }
                        break;
                    case FASHION_PET_INDEX:
                    {
                        bagFashionItems = QYBagData.Instance.BagGoods.AuxiliaryPetList;
                        fashionType = 4;
                        equippedFashionId = QYPlayerInfoData.Instance.PlayerInfo.auxiliary_pet_id;
                    }
                        break;
                    case FASHION_WING_INDEX:
                    {
                        bagFashionItems = QYBagData.Instance.BagGoods.WingList;
                        fashionType = 3;
                        equippedFashionId = QYPlayerInfoData.Instance.PlayerInfo.equip_wing_id;
                    }
                        break;
                    case FASHION_MOUNT_INDEX:
                    {
                        bagFashionItems = QYBagData.Instance.BagGoods.MountList;
                        fashionType = 5;
                        equippedFashionId = QYPlayerInfoData.Instance.PlayerInfo.equip_mount_id;
                    }
                        break;
            }
            
            bool hasNoExpiredFashion = false;
            if (null != bagFashionItems)
            {
                for (int i = 0; i < bagFashionItems.Count; ++i)
                {
                    QBagFashionItem temp = bagFashionItems[i];
                    if (null != temp)
                    {
                        FashionCfg tempFashionCfg = temp.GetFashionCfg();
                        // Items without a config or of another fashion type are skipped; finding
                        // one match is enough, though the loop keeps scanning.
                        if (null != tempFashionCfg && tempFashionCfg.FashionType == fashionType && !QYEquipmentData.IsFashionTimeOut(temp.expirationTime, temp.expirationType))
                        {
                            hasNoExpiredFashion = true;
                        }
                    }
                }

                if (hasNoExpiredFashion && 0 == equippedFashionId)
                {
                    return true;
                }
            }

            return false;
        }

        // 宝石

        public int GetEquipGemLevel(EquipmentCfg cfg)
        {
            // Returns the highest gem level the equipment accepts, as read from its config.
            return cfg.GemLvl;
        }

        private EquipmentDto GetEquippedEquipmentByIndex(int index)
        {
            // Converts the zero-based slot index to the one-based equipment type, e.g. index 0
            // finds the type 1 item.
            int type = index + 1;
        
            for (int i = 0; i < equippedEquipmentList.Count; i++)
            {
                EquipmentDto equipment_dto = equippedEquipmentList[i];

                if (type == equipment_dto.type)
                {
                    return equipment_dto;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the six equipment slots and stops at the first one that can take a gem, then
        /// combines that with the full operation check to set the EQUIPMENT reminder.
        /// </summary>
        public void CheckCanEquipGem()
        {
            bool hasNewGem = false;
            for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
            {
                if (CheckCanEquipGem(i))
                {
                    hasNewGem = true;
                    break;
                }
            }

            // This call also refreshes the unlock state and every slot's operation flags as a side
            // effect.
            bool hasNewOperation = CheckHasNewOperation();
        
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.EQUIPMENT, hasNew = (hasNewGem || hasNewOperation)});
        }

        public bool CheckCanEquipGem(int index)
        {
            EquipmentDto equipment_dto = GetEquippedEquipmentByIndex(index);
            // Returns false when the slot has nothing worn or the gem list has not been loaded.
            if (equipment_dto == null || QYGemData.Instance.GemList == null)
            {
                return false;
            }
            
            // A slot with three or more non-zero gem ids counts as full.
            if (GetEquippedGemCount(equipment_dto) < 3)
            {
                EquipmentCfg equipment_cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment_dto.config_id);
                
                for (int i = 0; i < QYGemData.Instance.GemList.Count; i++)
                {
                    GemDto gem_dto = QYGemData.Instance.GemList[i];
                    GemCfg gem_cfg = CfgManager.GetConfigById<GemCfg>(gem_dto.config_id);

                    // A gem fits if its level is at most the equipment's gem level and no gem with
                    // the same MainProperty is already socketed; one fitting gem is enough.
                    if (equipment_cfg.GemLvl >= gem_cfg.GemLv && !HasEquipThisTypeGem(equipment_dto, gem_cfg.MainProperty))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool HasEquipThisTypeGem(EquipmentDto equipment_dto, int type)
        {
            for (int i = 0; i < equipment_dto.equipped_gem.Count; i++)
            {
                int id = equipment_dto.equipped_gem[i];

                // Zero marks an empty socket and is skipped, so it is never looked up as a gem
                // config.
                if (id != 0)
                {
                    GemCfg cfg = CfgManager.GetConfigById<GemCfg>(id);
                    if (cfg.MainProperty == type)
                    {
                        return true;
                    }
                }
            }
        
            return false;
        }

        private int GetEquippedGemCount(EquipmentDto equipment_dto)
        {
            int count = 0;

            // Counts only non-zero socket entries, so a socket list of [5, 0, 7] gives 2.
            for (int i = 0; i < equipment_dto.equipped_gem.Count; i++)
            {
                if (equipment_dto.equipped_gem[i] != 0)
                {
                    count++;
                }
            }

            return count;
        }

        // 精炼

        public bool CheckCanRefine(int index)
        {
            // Refining is flagged only for worn equipment whose config allows refining (RefineType
            // > 0) and that has no saved refined properties yet.
            EquipmentDto equipment_dto = GetEquippedEquipmentByIndex(index);
            if (equipment_dto == null)
            {
                return false;
            }

            EquipmentCfg equipment_cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment_dto.config_id);
            List<RefinedPropertyDto> property_list = equipment_dto.saved_refined_property;

            if (equipment_cfg.RefineType > 0 && property_list.Count <= 0)
            {
                return true;
            }

            return false;
        }

        public bool IsEquipmentBelongToMyProfession(EquipmentCfg cfg)
        {
            // A missing config never counts as usable, which also keeps unknown items out of the
            // buckets.
            if (cfg == null)
            {
                return false;
            }

            // Para3 of 0 means any profession; otherwise it must equal the last decimal digit of
            // the player's ConfigId, e.g. ConfigId 1023 matches Para3 3.
            if (cfg.Para3 == 0 || cfg.Para3 == QYPlayerInfoData.Instance.ConfigId % 10)
            {
                return true;
            }
            return false;
        }

        // 锤炼

        public bool CheckCanCuiLian(int index)
        {
            // True only when the worn item has a level requirement, the player meets it, and the
            // bag holds enough of every listed material.
            EquipmentDto equipment_dto = GetEquippedEquipmentByIndex(index);
            if (equipment_dto == null)
            {
                return false;
            }

            EquipmentCfg equipment_cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment_dto.config_id);
            if (equipment_cfg.LevelupRepuiredLevel > 0 &&
                QYPlayerInfoData.Instance.Level >= equipment_cfg.LevelupRepuiredLevel)
            {
                // The level-up config is looked up by the equipment's own config id.
                EquipmentLevelUpCfg levelup_cfg =
                    CfgManager.GetConfigById<EquipmentLevelUpCfg>(equipment_dto.config_id);
                for (int i = 0; i < MATERIAL_NUM; i++)
                {
                    int ConfigId = CfgManager.GetEquipmentLevelUpId(levelup_cfg, i);
                    // Material entries with id 0 are unused slots and are skipped; the first
                    // material the bag is short of returns false.
                    if (ConfigId != 0)
                    {
                        int Num = CfgManager.GetEquipmentLevelUpNum(levelup_cfg, i);
                        int count = QYBagData.Instance.GetGoodsCountInBag(ConfigId);

                        if (count < Num)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            return false;
        }
        
        public bool CheckCanRisingStar(int index)
        {
            EquipmentDto equipment_dto = GetEquippedEquipmentByIndex(index);
            if (equipment_dto == null)
            {
                return false;
            }
            EquipmentCfg equipment_cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment_dto.config_id);
            // Star progress is stored per slot on the player, indexed like the equipment slots.
            var info = QYPlayerInfoData.Instance.EquipmentSlotInfoList[index];
            if (info.star < equipment_cfg.MaxStar)
            {
                // The next-star config id packs type and star, e.g. type 2 at star 4 reads id
                // 2005.
                var risingStarCfg = CfgManager.GetConfigById<EquipmentRisingStarCfg>(info.equipment_type * 1000 + (info.star + 1));
                for (int j = 0, count = risingStarCfg.NeedMaterialList.Count; j < count; j++)
                {
                    var material = risingStarCfg.NeedMaterialList[j];
                    int materialCount = 0;
                    var goodsInfo = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(material.ConfigId);
                    // Attribute-type materials are read from player values, and only config id 3
                    // is mapped (to Gold); other attribute ids keep a count of 0. Every other
                    // material is counted from the bag.
                    switch (goodsInfo.ConfigType)
                    {
                        case QConfigType.ATTRIBUTE:
                            if (material.ConfigId == 3)
                            {
                                materialCount = QYPlayerInfoData.Instance.Gold;
                            }
                            break;
                        default:
                            materialCount = QYBagData.Instance.GetGoodsCountInBag(material.ConfigId);
                            break;
                    }
                    if (materialCount < material.Count)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        public void RefreshEquipmentOperationOpenState()
        {
            // Each operation's open flag mirrors whether its function is unlocked;
            // RefreshEquipmentOperationState reads these, so this must run first.
            EquipmentOperationOpenState[QEquipmentOperationType.STRENGTH] = QTaskDataNew.IsFunctionUnlock((int)FunctionId.EQUIPMENT_Enhance, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            EquipmentOperationOpenState[QEquipmentOperationType.CUILIAN] = QTaskDataNew.IsFunctionUnlock((int)FunctionId.EQUIPMENT_CuiLian, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            EquipmentOperationOpenState[QEquipmentOperationType.EQUIP_GEM] = QTaskDataNew.IsFunctionUnlock((int)FunctionId.EQUIPMENT_Gem, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            EquipmentOperationOpenState[QEquipmentOperationType.REFINE] = QTaskDataNew.IsFunctionUnlock((int)FunctionId.EQUIPMENT_XiLian, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            EquipmentOperationOpenState[QEquipmentOperationType.RISING_STAR] = QTaskDataNew.IsFunctionUnlock((int)FunctionId.EQUIPMENT_RisingStar, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            // Changing equipment is always allowed; this line also inserts the CHANGE_NEW key on
            // its first run.
            EquipmentOperationOpenState[QEquipmentOperationType.CHANGE_NEW] = true;
        }
        
        public void RefreshEquipmentOperationState()
        {
            for (int i = 0; i < EquipmentOperationState.Count; i++)
            {
                Dictionary<QEquipmentOperationType, bool> equipmentOperationDict = EquipmentOperationState[i];
                // Slots 0 to 5 check equipment buckets, and slots 6 to 10 check fashion items.
                if (i < 6)
                {
                    equipmentOperationDict[QEquipmentOperationType.CHANGE_NEW] = CheckNewEquipment(i);
                }
                else
                {
                    equipmentOperationDict[QEquipmentOperationType.CHANGE_NEW] = CheckNewSpecialEquipment(i);
                }

                // Slot index i looks up worn type i + 1. Indexer assignment inserts missing keys,
                // so fashion entries gain these flags (normally false) after the first refresh.
                if (GetEquippedEquipmentByIndex(i) != null)
                {
                    // Strengthening never raises a reminder here, whatever the slot's state.
                    equipmentOperationDict[QEquipmentOperationType.STRENGTH] = false;
                    // Each flag needs both the feature unlocked and its own check passing; &&
                    // skips the check when the feature is locked.
                    equipmentOperationDict[QEquipmentOperationType.CUILIAN] = EquipmentOperationOpenState[QEquipmentOperationType.CUILIAN] && CheckCanCuiLian(i);
                    equipmentOperationDict[QEquipmentOperationType.EQUIP_GEM] = EquipmentOperationOpenState[QEquipmentOperationType.EQUIP_GEM] && CheckCanEquipGem(i);
                    equipmentOperationDict[QEquipmentOperationType.REFINE] = EquipmentOperationOpenState[QEquipmentOperationType.REFINE] && CheckCanRefine(i);
                    equipmentOperationDict[QEquipmentOperationType.RISING_STAR] = EquipmentOperationOpenState[QEquipmentOperationType.RISING_STAR] && CheckCanRisingStar(i);
                }
                else
                {
                    equipmentOperationDict[QEquipmentOperationType.STRENGTH] = false;
                    equipmentOperationDict[QEquipmentOperationType.CUILIAN] = false;
                    equipmentOperationDict[QEquipmentOperationType.EQUIP_GEM] = false;
                    equipmentOperationDict[QEquipmentOperationType.REFINE] = false;
                    equipmentOperationDict[QEquipmentOperationType.RISING_STAR] = false;
                }
            }
        }

        public bool CheckHasNewOperation(int index)
        {
        
            // Weapon and clothes fashion slots are excluded from reminders, even if their flags
            // are set.
            if (index  == QYEquipmentData.FASHION_WEAPON_INDEX || index == QYEquipmentData.FASHION_CLOTHES_INDEX)
            {
                return false;
            }
        
            Dictionary<QEquipmentOperationType, bool> equipmentOperationDict = EquipmentOperationState[index];
            foreach (var op in equipmentOperationDict)
            {
                if (op.Value)
                {
                    return true;
                }
            }

            return false;
        }

        public bool CheckHasNewOperation()
        {
            // The order matters: open states feed the per-slot refresh, which then feeds the scan
            // below.
            RefreshEquipmentOperationOpenState();
            RefreshEquipmentOperationState();
            // Returns at the first slot with any raised flag.
            for (int i = 0; i < 6 + 5; i++)
            {
                if (CheckHasNewOperation(i))
                {
                    return true;
                }
            }

            return false;
        }

        public void UpdateEquipmentRemind()
        {
            // Updates the player-info reminder and the MORE reminder separately; the second one
            // recomputes all operation flags.
            bool hasNew = QNewEventRemindManager.Instance.PlayerInfoRemindUpdate();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam {type = QRemindType.PLAYER_INFO, hasNew = hasNew});
            bool hasNewOperation = CheckHasNewOperation();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam {type = QRemindType.MORE, hasNew = hasNewOperation});
        }
        
        // 数据
        private List<EquipmentDto> equipmentList;
        /// <summary>
        /// Equipped items only, kept sorted by type until EquipEquipment appends to it.
        /// </summary>
        private List<EquipmentDto> equippedEquipmentList;
        /// <summary>
        /// Six buckets indexed by type - 1, each sorted equipped-first then by descending quality.
        /// </summary>
        private List<List<EquipmentDto>> sameTypeEquipmentList;
    
        /// <summary>
        /// Id of the last equip request, read back when the response arrives.
        /// </summary>
        private int equip_item_id;
    
        /// <summary>
        /// Whether each operation's feature is unlocked for the player, shared by all slots.
        /// </summary>
        public Dictionary<QEquipmentOperationType, bool> EquipmentOperationOpenState;
        /// <summary>
        /// One dictionary per slot index 0 to 10, giving for each operation whether it currently
        /// has something to do.
        /// </summary>
        public List<Dictionary<QEquipmentOperationType, bool>> EquipmentOperationState;
    }
}
