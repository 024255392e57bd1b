/*
 * Client-side pet data for the game, exported to Lua: a lazily created singleton holds the current
 * selection (selected pet, skill book, deposit/undeposit picks), list orderings and limits read
 * from MiscCfg rows in DoInit. Request methods build protobuf requests and send them through
 * QMessageService. Many of them first stash state (skillbookOpt, oldEquippedSpiritDto,
 * changeProtectionStatus, m_UpgradeSpiritDto) that the matching response or PlayerChangePush
 * handler later reads, so the stash must be set before the reply arrives, and a second request of
 * the same kind overwrites it. Handlers patch the shared DTOs in place and announce changes
 * through QEventCenter. The rest is comparators for the pet, deposit and skill book lists, skill
 * book experience arithmetic, qualification and promotion helpers, a chained popup flow that
 * confirms consuming a pet, and a timer-driven pet target reminder.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
namespace MELVERIX
{
    /// <summary>
    /// Lifecycle comes from the QBaseData overrides below: DoInit caches the other data singleton
    /// and reads config, RegisterMsgHandler and UnregisterMsgHandler subscribe and unsubscribe the
    /// same handlers, and Destroy tears the singleton down.
    /// </summary>
    [ExportToLua]
    public class QPetData : QBaseData
    {
        /// <summary>
        /// Values of SelectedDepositOrUnDeposit, as UpdateSelectedDepositOrUnDepositPet sets them: 0 none, 1 pets
        /// in PetList, 2 pets in the depot (DepositPetList).
        /// </summary>
        public static class DepositOrUnDeposit
        {
            public const int Null = 0;
            public const int UnDepositPet = 1;
            public const int DepositPet = 2;
        }

        /// <summary>
        /// Numbered differently from the UPGRADE_STATUS_* int constants that GetPetUpgradeStatus
        /// returns: there 1 means promotion and 2 means fully promoted, while here 2 is Evolution.
        /// </summary>
        public enum PetUpgradeStatus
        {
            Promotion = 1,
            Evolution = 2,
        }

        #region Constant
        public const int MAX_POKDEX_STAR_NUM = 12;

        /// <summary>
        /// MiscCfg row ids read once in DoInit. For each of the four sort ids, the row's Para2
        /// holds the numeric SortType that list starts with.
        /// </summary>
        private const int MISC_ID_SORT_TYPE_PET_INFO_LIST = 271001;
        private const int MISC_ID_SORT_TYPE_PET_COMPOSE_LIST = 271002;
        private const int MISC_ID_SORT_TYPE_PET_EVOLUTE_LIST = 271003;
        private const int MISC_ID_SORT_TYPE_SPIRITE_UPGRADE_LIST = 271004;
        /// <summary>
        /// Para1 and Para2 of this row become ComposeMinQuality and ComposeMaxQuality.
        /// </summary>
        private const int MISC_ID_COMPOSE_PET_QUALITY = 21001;
        /// <summary>
        /// Para1, Para2 and Para3 of this row become the three REMIND_COST_* thresholds that
        /// ConfirmConsumePet compares against.
        /// </summary>
        private const int MISC_ID_REMIND_QULIFICATION = 280001;

        private const int MISC_ID_PET_NUM_MAX = 100008;                     // 宠物数量上限
        /// <summary>
        /// Para1 of these two rows is parsed with Int32.Parse into PET_DEPOSIT_FREE_NUM and
        /// PET_DEPOSIT_MAX_NUM.
        /// </summary>
        private const int MISC_ID_PET_DEPOSIT_FREE_NUM = 610001;
        private const int MISC_ID_PET_DEPOSIT_MAX_NUM = 610002;

        /// <summary>
        /// Keys of the SkillBookList dictionary: 0 holds every unequipped book plus the books on
        /// the selected pet, and 1 holds unequipped books only. UpdateSelectedSkillBook and the
        /// loop in SortSkillBookList treat the dictionary index as the key, so the keys must stay 0
        /// and 1.
        /// </summary>
        private const int SKILLBOOK_FLAG_ALL = 0;
        private const int SKILLBOOK_FLAG_UNEQUIP = 1;
        public const int SKILLBOOK_NUM_MAX = 8;
        public const int FEATURE_NUM_MAX = 6;
        public const int SPIRIT_SKILL_MAX_NUM = 3;

        /// <summary>
        /// GetPetUpgradeStatus returns one of these three. It also returns CAN_EVOLUTION when no
        /// PetPromotionCfg row matches the pet's cfg id and level.
        /// </summary>
        public const int UPGRADE_STATUS_CAN_EVOLUTION = 0; // 可重生
        public const int UPGRADE_STATUS_CAN_PROMOTION = 1; // 可晋升
        public const int UPGRADE_STATUS_MAX = 2; // 资质满级

        #endregion

        #region Type

        /// <summary>
        /// SortPetList handles every member. SortUnDepositPetList and SortDepositPetList handle
        /// only values 2 to 5, so any other value leaves those lists untouched. No member has the
        /// value 11.
        /// </summary>
        public enum SortType
        {
            SORT_TYPE_FORMATION = 1,
            SORT_TYPE_QUALITY_DESCENDING = 2,
            SORT_TYPE_QUALITY_ASCENDING = 3,
            SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING = 4,
            SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING = 5,
            SORT_TYPE_BASIC_QUALIFICATION_DESCENDING = 6,
            SORT_TYPE_BASIC_QUALIFICATION_ASCENDING = 7,
            SORT_TYPE_SPIRIT_HOBBY_DESCENDING = 8,
            SORT_TYPE_NEW_PET_ASCENDING = 9,
            SORT_TYPE_BASICTOTAL_QUALIFICATION_DESCENDING = 10,
            SORT_TYPE_COMBAT_EFFECT_DESCENDING = 12, 
            SORT_TYPE_COMBAT_EFFECT_ASCENDING = 13,
        }

        /// <summary>
        /// Default for the sort dispatchers' parameter. Only SortPetList has a case for it, so
        /// calling the undeposit or deposit sort without a type leaves the list as it is.
        /// </summary>
        private const SortType DEFAULT_SORT_TYPE = SortType.SORT_TYPE_FORMATION;

        /// <summary>
        /// Selects the LevelXpCfg column in the skill book experience helpers: 2 maps to
        /// PetSkillXp1/11, 3 to 2/12, 4 to 3/13 and 5 to 4/14. Any other quality yields 0
        /// experience.
        /// </summary>
        public enum SkillBookQuality //（2初级 3中级 4高级 5顶级）
        {
            Primary = 2,
            Middle = 3,
            Senior = 4,
            Super = 5,
        }

        /// <summary>
        /// Stored in skillbookOpt by the skill book request methods so PlayerDataChange_Handler can
        /// tell which result fields to fill. The same numbers are accepted by GetSkillBookFromType,
        /// which also takes 6 for EffectSkillBook, and they are reused as event payloads in the
        /// response handlers.
        /// </summary>
        public enum SkillBookOpt
        {
            Null = 0,
            SkillBook_Equip = 1,
            SkillBook_ManualEquip = 2, // 手动替换
            SkillBook_UnEquip = 3,
            SkillBook_UpStar = 4,
            SkillBook_Compose = 5
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Built on first access to Instance. Destroy sets it back to null, so the next access
        /// creates a new object.
        /// </summary>
        private static QPetData instance = null;
        [ExportToLua]
        public static QPetData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QPetData();
                }
                return instance;
            }
        }
        #endregion

        #region Base
        /// <summary>
        /// Set in DoInit. Every read of PetList, DepositPetList, PetEvolveList, DepositPetCount and
        /// DicPetCombatEffect goes through it, so those methods need DoInit to have run.
        /// </summary>
        private QYPetData qyData;

        /// <summary>
        /// Resets the selection state and loads limits and sort orders from config. The static
        /// limit fields keep their declared defaults until this runs and are then overwritten.
        /// </summary>
        protected override void DoInit()
        {
            qyData = QYPetData.Instance;

            // The new PetBase has a null petDto and index -1. UpdateSelectPet_Handler fills it
            // when UPDATE_SELECT_PET fires, and methods that dereference SelectedPet.petDto need
            // that to have happened.
            SelectedPet = new PetBase();
            SelectedDepositOrUnDeposit = 0;
            SelectedDepositOrUnDepositPet = new List<DepositOrUnDepositPetBase>();

            // Overwrites the default of 8. IsPetMaxQualificationLevel and the qualification
            // strings compare against this value.
            PROMOTION_MAX_LEVEL = QCommon.GetLimitMaxLevel(QMaxLevelLimitType.PET_GROW_UP);
            MiscCfg pCfg = CfgManager.GetConfigById<MiscCfg>(MISC_ID_SORT_TYPE_PET_INFO_LIST);
            // int.TryParse writes 0 to nType when Para2 does not parse, replacing this FORMATION
            // value. SortType 0 matches no case in any dispatcher, so a list given that type is
            // left unsorted.
            int nType = (int)SortType.SORT_TYPE_FORMATION;
            int.TryParse(pCfg.Para2, out nType);
            m_SortCurrentTypePetInfoList = (SortType)nType;

            // The formation list always starts at combat effect descending; unlike the other
            // lists, its order is not read from config.
            m_SortCurrentTypeFormationList = SortType.SORT_TYPE_COMBAT_EFFECT_DESCENDING;

            MiscCfg miscCfg1 = CfgManager.GetConfigById<MiscCfg>(MISC_ID_SORT_TYPE_PET_COMPOSE_LIST);
            int.TryParse(miscCfg1.Para2, out nType);
            m_SortCurrentTypePetComposeList = (SortType)nType;

            MiscCfg miscCfg2 = CfgManager.GetConfigById<MiscCfg>(MISC_ID_SORT_TYPE_PET_EVOLUTE_LIST);
            int.TryParse(miscCfg2.Para2, out nType);
            m_SortCurrentTypePetEvoluteList = (SortType)nType;

            MiscCfg misc4 = CfgManager.GetConfigById<MiscCfg>(MISC_ID_SORT_TYPE_SPIRITE_UPGRADE_LIST);
            int.TryParse(misc4.Para2, out nType);
            m_SortCurrentTypeSpiritUpgradeList = (SortType)nType;

            MiscCfg data = CfgManager.GetConfigById<MiscCfg>(MISC_ID_COMPOSE_PET_QUALITY);
            // When a field does not parse, TryParse leaves the bound at 0.
            int.TryParse(data.Para1, out ComposeMinQuality);
            int.TryParse(data.Para2, out ComposeMaxQuality);

            MiscCfg numPetInfo = CfgManager.GetConfigById<MiscCfg>(MISC_ID_PET_NUM_MAX);
            // Int32.Parse throws on a non-numeric Para1, unlike the TryParse calls above, so these
            // three rows must hold plain integers.
            PET_NUM_MAX = Int32.Parse(numPetInfo.Para1);

            MiscCfg depositFreeNumCfg = CfgManager.GetConfigById<MiscCfg>(MISC_ID_PET_DEPOSIT_FREE_NUM);
            PET_DEPOSIT_FREE_NUM = Int32.Parse(depositFreeNumCfg.Para1);

            MiscCfg depositMaxNumCfg = CfgManager.GetConfigById<MiscCfg>(MISC_ID_PET_DEPOSIT_MAX_NUM);
            PET_DEPOSIT_MAX_NUM = Int32.Parse(depositMaxNumCfg.Para1);

            MiscCfg remindCfg = CfgManager.GetConfigById<MiscCfg>(MISC_ID_REMIND_QULIFICATION);
            int.TryParse(remindCfg.Para1, out REMIND_COST_PET_BASIC_QULIFICATION);
            int.TryParse(remindCfg.Para2, out REMIND_COST_PET_TOTAL_QULIFICATION);
            int.TryParse(remindCfg.Para3, out REMIND_COST_PET_COMPOSE_TOTAL_QULIFICATION);

            // Reads the same row as the pet info list (271001), so the deposit list starts with
            // the same sort type as the pet info list.
            MiscCfg misc5 = CfgManager.GetConfigById<MiscCfg>(MISC_ID_SORT_TYPE_PET_INFO_LIST);
            int.TryParse(misc5.Para2, out nType);
            m_SortCurrentTypePetDepositList = (SortType)nType;

            // Rows 870001 to 870004 configure the pet target reminder. Para1 here is the number
            // UpdatePetTarget compares with the count of pet targets already met.
            MiscCfg miscCfg8 = CfgManager.GetConfigById<MiscCfg>(870001);
            REMIND_PET_TARGET_TASK_NUM = int.Parse(miscCfg8.Para1);

            // Seconds between reminders. UpdatePetTarget adds it to Time.unscaledTime to set
            // nextRemindTime.
            MiscCfg miscCfg9 = CfgManager.GetConfigById<MiscCfg>(870002);
            REMIND_PET_TARGET_INTERVAL = int.Parse(miscCfg9.Para1);

            MiscCfg miscCfg3 = CfgManager.GetConfigById<MiscCfg>(870003);
            // Three localized description strings, taken from Para1 to Para3 of row 870003.
            REMIND_PET_TARGET_DESC[0] = QLanguage.GetLangCustom(miscCfg3.Para1);
            REMIND_PET_TARGET_DESC[1] = QLanguage.GetLangCustom(miscCfg3.Para2);
            REMIND_PET_TARGET_DESC[2] = QLanguage.GetLangCustom(miscCfg3.Para3);

            MiscCfg miscCfg4 = CfgManager.GetConfigById<MiscCfg>(870004);
            REMIND_PET_TARGET_DURATION = int.Parse(miscCfg4.Para1);
        }

        /// <summary>
        /// Nothing to release; Destroy still calls it after UnregisterMsgHandler.
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters the handlers (which also stops the pet target timer) before dropping the
        /// instance, so the discarded object no longer receives messages or events once a new
        /// instance is created.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Pairs the selected PetDto with its position in qyData.PetList. The index starts at -1.
        /// GetEquipSkillBookCost and its siblings index PetList with it, so UpdateSelectPet_Handler
        /// or UpdateSelectedPet must keep it in step with the list order.
        /// </summary>
        [ExportToLua]
        public class PetBase
        {
            [ExportToLua]
            public PetDto petDto = null;
            public int index = -1;
        }

        /// <summary>
        /// One picked pet for moving into or out of the depot.
        /// UpdateSelectedDepositOrUnDepositPet_Handler builds each entry with only petDto (the pet
        /// is in PetList) or only simPetDto (the pet is in DepositPetList). The index points into
        /// whichever list that is.
        /// </summary>
        public class DepositOrUnDepositPetBase
        {
            public PetDto petDto = null;
            public SimplePetDto simPetDto = null;
            public int index = -1;
        }

        // 消耗宠缓存资质
        public class FormerPetAttrCache
        {
            public int formerPPAtk;
            public int formerPPDef;
            public int formerPPHP;
            public int formerPPSpd;
            public int formerAptitude;
        }

        public FormerPetAttrCache _evolutionTempFormerPetData;

        /// <summary>
        /// Subscribes 17 messages and 4 events. Each pairs with an unregister in
        /// UnregisterMsgHandler, so a handler added here must be removed there too, or a destroyed
        /// instance keeps reacting.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK, EquipSkillBookResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, UnequipSkillBookResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, AddStarSkillBookResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, ComposeSkillBookResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_COMPOSE_PET, ComposePetResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EVOLVE_PET, EvolvePetResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_PET_NAME, ChangePetNameResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK, SetPetLockResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_PET_SPIRIT, EquipPetSpiritResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT, UnequipPetSpiritResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, DecomposePetSpiritResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, LevelUpPetSpiritResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, LevelUpQualificationResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_PET_SOUL_EXCHANGE, PetSoulExchangeResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_NOT_SAME_PET_SOUL_EXCHANGE, DiffPetSoulExchangeResponse_Handler);
            // A server push, not the answer to any request in this class; its handler rewrites
            // pokedex data on matching pets.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_POKE_DEX_INFO, UpdatePetDtoPokePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OPEN_PET_TARGET_PANEL, OpenPetTargetPanelReponse_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_SELECT_PET, UpdateSelectPet_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.OnMsgPlayerChangePush, PlayerDataChange_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_MANOR_PET_COUNT, UpdateSelectedDepositOrUnDepositPet_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UPDATE_CLAIM_PET_TARGET_REWARD, Claim_PetTargetReward_Handler);
        }

        /// <summary>
        /// Also removes PET_TARGET_TIMER, which OpenPetTargetPanelReponse_Handler may have started
        /// and which calls UpdatePetTarget on this instance.
        /// </summary>
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK, this.EquipSkillBookResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, this.UnequipSkillBookResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, this.AddStarSkillBookResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, this.ComposeSkillBookResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_COMPOSE_PET, this.ComposePetResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EVOLVE_PET, this.EvolvePetResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_PET_NAME, this.ChangePetNameResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK, this.SetPetLockResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_PET_SPIRIT, this.EquipPetSpiritResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT, this.UnequipPetSpiritResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, this.DecomposePetSpiritResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, this.LevelUpPetSpiritResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, this.LevelUpQualificationResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_PET_SOUL_EXCHANGE, this.PetSoulExchangeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_NOT_SAME_PET_SOUL_EXCHANGE, this.DiffPetSoulExchangeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_POKE_DEX_INFO, UpdatePetDtoPokePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OPEN_PET_TARGET_PANEL, OpenPetTargetPanelReponse_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_SELECT_PET, this.UpdateSelectPet_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.OnMsgPlayerChangePush, this.PlayerDataChange_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_MANOR_PET_COUNT, this.UpdateSelectedDepositOrUnDepositPet_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UPDATE_CLAIM_PET_TARGET_REWARD, this.Claim_PetTargetReward_Handler);

            QEventCenter.Instance.RemoveTimerEvent(QEventType.PET_TARGET_TIMER);
        }
        #endregion

        #region Property
        /// <summary>
        /// Lets Lua read the result of the last skill book operation by SkillBookOpt number. For
        /// Equip it prefers the book that came back unequipped, if any, and otherwise returns the
        /// newly equipped one. Any other number returns null. PlayerDataChange_Handler fills the
        /// fields.
        /// </summary>
        [ExportToLua]
        public SkillBookDto GetSkillBookFromType(int type)
        {
            if (type == (int)SkillBookOpt.SkillBook_Equip)
            {
                return UnEuipSkillBook != null ? UnEuipSkillBook : EquipSkillBook;
            }
            if (type == (int)SkillBookOpt.SkillBook_ManualEquip)
            {
                return EquipSkillBook;
            }
            if (type == (int)SkillBookOpt.SkillBook_UnEquip)
            {
                return UnEuipSkillBook;
            }
            if (type == (int)SkillBookOpt.SkillBook_UpStar)
            {
                return ModifySkillBook;
            }
            if (type == (int)SkillBookOpt.SkillBook_Compose)
            {
                return NewSkillBook;
            }
            if (type == 6)
            {
                return EffectSkillBook;
            }
            return null;
        }

        /// <summary>
        /// True when the last equip or unequip push listed no book with equiped false, because
        /// PlayerDataChange_Handler stores the result of Find there and Find yields null when
        /// nothing matches.
        /// </summary>
        [ExportToLua]
        // 检查当前装备技能书是否成功
        public bool CheckEquipSkillBookIsOk()
        {
            if (UnEuipSkillBook == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the operation results but leaves EffectSkillBook, which only the equip branch of
        /// PlayerDataChange_Handler overwrites.
        /// </summary>
        [ExportToLua]
        public void RemoveAllSkillBook()
        {
            EquipSkillBook = null;
            UnEuipSkillBook = null;
            ModifySkillBook = null;
            NewSkillBook = null;
        }

        /// <summary>
        /// Reads the selected pet's skill_books, so a pet must be selected. The other three counts
        /// need SortSkillBookList, SortXpBookList and SortUpStarSkillBookList (via
        /// GetSkillBookList) to have built their lists.
        /// </summary>
        [ExportToLua]
        public int GetEquipSkillBookCount()
        {
            return EquipSkillBookList.Count;
        }

        [ExportToLua]
        public int GetUnEquipSkillBookCount()
        {
            return UnEquipSkillBookList.Count;
        }

        [ExportToLua]
        public int GetSkillXpBookCount()
        {
            return SkillXpBookList.Count;
        }

        [ExportToLua]
        public int GetUpStarSkillBookCount()
        {
            return UpStarSkillBookList.Count;
        }

        /// <summary>
        /// These four index accessors return null for an out-of-range index instead of throwing, so
        /// Lua loops can probe past the end safely.
        /// </summary>
        [ExportToLua]
        public SkillBookDto GetEquipSkillBook(int index)
        {
            if (EquipSkillBookList != null && index >= 0 && index < EquipSkillBookList.Count)
            {
                return EquipSkillBookList[index];
            }
            return null;
        }

        [ExportToLua]
        public SkillBookDto GetUnEquipSkillBook(int index)
        {
            if (UnEquipSkillBookList != null && index >= 0 && index < UnEquipSkillBookList.Count)
            {
                return UnEquipSkillBookList[index];
            }
            return null;
        }

        [ExportToLua]
        public MaterialDto GetSkillXpBook(int index)
        {
            if (SkillXpBookList != null && index >= 0 && index < SkillXpBookList.Count)
            {
                return SkillXpBookList[index];
            }
            return null;
        }

        [ExportToLua]
        public SkillBookDto GetUpStarSkillBook(int index)
        {
            if (UpStarSkillBookList != null && index >= 0 && index < UpStarSkillBookList.Count)
            {
                return UpStarSkillBookList[index];
            }
            return null;
        }
        #endregion

        #region Data
        // Property
        public List<PetSpiritDto> PetSpiritList = new List<PetSpiritDto>();

        // 技能书操作结果
        [ExportToLua]
        public SkillBookDto EquipSkillBook;
        private SkillBookDto UnEuipSkillBook;
        private SkillBookDto ModifySkillBook;
        private SkillBookDto NewSkillBook;
        private SkillBookDto EffectSkillBook;

        /// <summary>
        /// Empty until SortSkillBookList first assigns SkillBookList. Until then, indexing key 0 or
        /// 1 throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, List<SkillBookDto>> skill_book_list = new Dictionary<int, List<SkillBookDto>>();
        private List<MaterialDto> skill_xp_book_list;
        private List<SkillBookDto> up_star_skill_book_list;

        // 合成品质范围
        public int ComposeMinQuality;
        public int ComposeMaxQuality;

        // 各列表当前排序方式
        public SortType m_SortCurrentTypePetInfoList;
        public SortType m_SortCurrentTypePetDepositList;
        public SortType m_SortCurrentTypePetComposeList;
        public SortType m_SortCurrentTypePetEvoluteList;
        public SortType m_SortCurrentTypeSpiritUpgradeList;
        public SortType m_SortCurrentTypeFormationList;

        public bool m_bUnuseHighQualification = true;

        // 技能书 0：全部（含当前宠物已装备），1：未装备
        public Dictionary<int, List<SkillBookDto>> SkillBookList
        {
            get
            {
                return skill_book_list;
            }
            private set
            {
                skill_book_list = value;

                UpdateSelectedSkillBook();

                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_SKILLBOOK_LIST, null);
            }
        }
        /// <summary>
        /// The unequipped-only list, stored under key SKILLBOOK_FLAG_UNEQUIP.
        /// </summary>
        private List<SkillBookDto> UnEquipSkillBookList
        {
            get
            {
                return SkillBookList[1];
            }
        }

        /// <summary>
        /// Null until SortXpBookList runs. Assigning it raises UPDATE_SKILLBOOK_XP_LIST.
        /// </summary>
        public List<MaterialDto> SkillXpBookList
        {
            get
            {
                return skill_xp_book_list;
            }
            private set
            {
                skill_xp_book_list = value;

                QEventCenter.Instance.SendEvent(QEventType.UPDATE_SKILLBOOK_XP_LIST, null);
            }
        }

        /// <summary>
        /// Null until SortUpStarSkillBookList runs. Assigning it raises
        /// EVENT_PET_UPDATE_UPSTAR_SKILLBOOK_LIST.
        /// </summary>
        public List<SkillBookDto> UpStarSkillBookList
        {
            get
            {
                return up_star_skill_book_list;
            }
            private set
            {
                up_star_skill_book_list = value;

                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_UPSTAR_SKILLBOOK_LIST, null);
            }
        }

        /// <summary>
        /// Replaced only in DoInit. Elsewhere handlers overwrite its petDto and index, so Lua
        /// holding this object sees the updates.
        /// </summary>
        [ExportToLua]
        public PetBase SelectedPet { get; set; }

        //  技能栏内技能书
        private List<SkillBookDto> EquipSkillBookList
        {
            get
            {
                List<SkillBookDto> skillBookList = SelectedPet.petDto.skill_books;
                return skillBookList;
            }
        }

        // 天赋
        public PetSpiritDto SelectedPetSpirit { get; set; }

        // 选中技能书
        [ExportToLua]
        public SkillBookDto SelectedSkillBook { get; set; }

        // 设置选中宠物位置
        public int SelectedDepositOrUnDeposit
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilt on UPDATE_MANOR_PET_COUNT. Its Count is added to the stored pets in
        /// IsPetCanDepositCountMax.
        /// </summary>
        public List<DepositOrUnDepositPetBase> SelectedDepositOrUnDepositPet
        {
            get;
            set;
        }
        #endregion

        #region 常量定义
        /// <summary>
        /// Defaults until DoInit reads config. Because they are static, the config values remain
        /// after Destroy and survive into the next instance.
        /// </summary>
        public static int PET_NUM_MAX = 30;
        public static int PET_DEPOSIT_FREE_NUM = 10;
        public static int PET_DEPOSIT_MAX_NUM = 25;

        private static int PROMOTION_MAX_LEVEL = 8;

        //  提升资质提醒 
        private static int REMIND_COST_PET_BASIC_QULIFICATION = 70;
        private static int REMIND_COST_PET_TOTAL_QULIFICATION = 25;
        private static int REMIND_COST_PET_COMPOSE_TOTAL_QULIFICATION = 3;

        //  宠物目标提醒
        private static int REMIND_PET_TARGET_TASK_NUM = 0;
        public static int REMIND_PET_TARGET_INTERVAL = 0;
        public static int REMIND_PET_TARGET_DURATION = 0;
        public static string[] REMIND_PET_TARGET_DESC = new string[3];
        #endregion

        #region 方法

        //  按灵契类型，获取当前宠物的灵契。
        private PetSpiritDto GetCurrentPetSpiritFromBag(int spiritType)
        {
            int spiritId = 0;
            switch (spiritType)
            {
                case 1:
                    if (SelectedPet.petDto.pet_spirit == null)
                    {
                        return null;
                    }
                    spiritId = SelectedPet.petDto.pet_spirit.id;
                    break;
                case 2:
                    if (SelectedPet.petDto.sub_pet_spirit == null)
                    {
                        return null;
                    }
                    spiritId = SelectedPet.petDto.sub_pet_spirit.id;
                    break;
            }

            if (spiritId > 0)
            {
                for (int i = 0; i < PetSpiritList.Count; i++)
                {
                    if (PetSpiritList[i].id == spiritId)
                    {
                        return PetSpiritList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The status sent with the last lock request. The response handler applies it because it
        /// does not read the message body.
        /// </summary>
        private PetProtectionStatus changeProtectionStatus;

        // 设置雪藏厢宠物保护锁
        public void RequestSetPetProtectionLock(ProtectionLockDto protectionLockDto)
        {
            ChangeProtectionLockRequest request = new ChangeProtectionLockRequest();
            request.change_pet_protection.Add(protectionLockDto);
            changeProtectionStatus = protectionLockDto.protection_status;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_PROTECTION_LOCK, request);
        }

        private void SetPetLockResponse_Handler(QProtoMessage msg)
        {
            SelectedPet.petDto.protection_status = changeProtectionStatus;
            QEventCenter.Instance.SendEvent(QEventType.SET_PET_PROTECT_LOCK, changeProtectionStatus);
        }

        // 宠物合成
        public void RequestComposePet(List<int> pet_id, int pet_quality)
        {
            ComposePetRequest requestData = new ComposePetRequest();
            for (int i = 0; i < pet_id.Count; i++)
            {
                requestData.pet_id.Add(pet_id[i]);
            }
            requestData.pet_quality = pet_quality;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPOSE_PET, requestData);
        }

        private void ComposePetResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.COMPOSE_PET_SUCCESS);
        }

        // 宠物合成后获得的结果宠物
        public PetDto m_ComposePetDto = null;

        /// <summary>
        /// Dispatches on the message id that caused the player change. Compose stores the new pet
        /// and shows a tip for drop config 209101. Spirit decompose shows the count of drop config
        /// 217001. The four skill book operations refill the result fields according to
        /// skillbookOpt. Those response handlers reset skillbookOpt to Null, so the results are
        /// filled only while the opt is still set when this push is processed.
        /// </summary>
        private void PlayerDataChange_Handler(object param)
        {
            PlayerChangePush push = (PlayerChangePush)param;

            if (push.msg_id == (int)MsgIdEnum.MSG_COMPOSE_PET)
            {
                List<PetDto> petDtoList = QYGameDataManager.Instance.GetDropPetList(push.change);

                if (petDtoList != null && petDtoList.Count > 0)
                {
                    m_ComposePetDto = petDtoList[0];
                }

                List<QDropParam> dropParamList = QYGameDataManager.Instance.GetDropList(push.change);
                if (dropParamList != null && dropParamList.Count > 0)
                {
                    for (int i = 0; i < dropParamList.Count; i++)
                    {
                        QDropParam para = dropParamList[i];
                        // Only the first drop with config 209101 produces a tip, because of the
                        // break.
                        if (para.ConfigId == 209101)
                        {
                            string finalString = QLanguage.GetLangCustom("Pet_Compose_Get_Material");
                            string materialName = QLanguage.GetLang(LangConfig.MATERIAL_NAME, para.ConfigId);
                            MaterialCfg mcfg = CfgManager.GetConfigById<MaterialCfg>(para.ConfigId, true);
                            if (mcfg != null)
                            {
                                Color c = QCommon.GetQualityColor(mcfg.Quality);
                                materialName = QCommon.GetColorString(materialName, c);
                            }
                            // %1 becomes the material name, colored by its MaterialCfg quality
                            // when that config exists, and %2 becomes the count. Example: a count
                            // of 3 turns %2 into "3".
                            finalString = finalString.Replace("%1", materialName);
                            finalString = finalString.Replace("%2", para.Count.ToString());

                            QCommon.CreateAutoTips(finalString);
                            break;
                        }
                    }
                }
            }
            else if (push.msg_id == (int)MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT)
            {
                // Stays 0 when no drop has config id 217001, so the tip then shows 0.
                int ticketCount = 0;
                string finalString = QLanguage.GetLangCustom("Pet_Spirit_Decompose_Result");
                List<QDropParam> dropParamList = QYGameDataManager.Instance.GetDropList(push.change);
                for (int i = 0; i < dropParamList.Count; i++)
                {
                    QDropParam para = dropParamList[i];
                    if (para.ConfigId == 217001)
                    {
                        ticketCount = para.Count;
                        break;
                    }
                }
                finalString = finalString.Replace("%1", ticketCount.ToString());

                QCommon.CreateAutoTips(finalString);
            }
            else
            {
                // All four result fields are cleared before refilling, so a result from an earlier
                // operation never shows through; EffectSkillBook is not cleared.
                if (push.msg_id == (int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK
                    || push.msg_id == (int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK
                    || push.msg_id == (int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK
                    || push.msg_id == (int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK)
                {
                    EquipSkillBook = null;
                    UnEuipSkillBook = null;
                    ModifySkillBook = null;
                    NewSkillBook = null;
                }

                if (push.msg_id == (int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK)
                {
                    // Both automatic and manual equips read modified_skill_book. The first entry
                    // with equiped false goes to UnEuipSkillBook, and the first with equiped true
                    // goes to both EquipSkillBook and EffectSkillBook. Find returns null when no
                    // entry matches.
                    if (skillbookOpt == SkillBookOpt.SkillBook_Equip
                        || skillbookOpt == SkillBookOpt.SkillBook_ManualEquip)
                    {
                        List<SkillBookDto> skillBookList = push.change.modified_skill_book;
                        if (skillBookList != null)
                        {
                            SkillBookDto dto1 = skillBookList.Find(_dto => !_dto.equiped);
                            UnEuipSkillBook = dto1;

                            SkillBookDto dto2 = skillBookList.Find(_dto => _dto.equiped);
                            EquipSkillBook = dto2;
                            EffectSkillBook = dto2;
                        }

                    }
                    // An unequip opt paired with an equip push records only the book that ended up
                    // unequipped.
                    if (skillbookOpt == SkillBookOpt.SkillBook_UnEquip)
                    {
                        List<SkillBookDto> skillBookList = push.change.modified_skill_book;
                        if (skillBookList != null)
                        {
                            SkillBookDto dto = skillBookList.Find(_dto => !_dto.equiped);
                            UnEuipSkillBook = dto;
                        }
                    }
                }
                else if (push.msg_id == (int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK)
                {
                    if (skillbookOpt == SkillBookOpt.SkillBook_UnEquip)
                    {
                        List<SkillBookDto> skillBookList = push.change.modified_skill_book;
                        if (skillBookList != null)
                        {
                            SkillBookDto dto = skillBookList.Find(_dto => !_dto.equiped);
                            UnEuipSkillBook = dto;
                        }
                    }
                }
                else if (push.msg_id == (int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK)
                {
                    // Star-up takes the first modified book; compose below takes the first entry
                    // of new_skill_book.
                    if (skillbookOpt == SkillBookOpt.SkillBook_UpStar)
                    {
                        List<SkillBookDto> skillBookList = push.change.modified_skill_book;
                        if (skillBookList != null && skillBookList.Count > 0)
                        {
                            ModifySkillBook = skillBookList[0];
                        }
                    }
                }
                else if (push.msg_id == (int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK)
                {
                    if (skillbookOpt == SkillBookOpt.SkillBook_Compose)
                    {
                        List<SkillBookDto> skillBookList = push.change.new_skill_book;
                        if (skillBookList != null && skillBookList.Count > 0)
                        {
                            NewSkillBook = skillBookList[0];
                        }
                    }
                }
            }
        }

        // 使用宠物升级
        public void RequestEvolvePet(int[] eatPetIndex, int pet_id)
        {
            EvolvePetRequest request = new EvolvePetRequest();

            List<PetDto> petDtoList = qyData.PetEvolveList;
            for (int i = 0; i < eatPetIndex.Length; i++)
            {
                if (eatPetIndex[i] >= 0)
                {
                    request.ate_pet_id.Add(petDtoList[eatPetIndex[i]].pet_id);
                }
            }
            request.eater_pet_id = pet_id;

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EVOLVE_PET, request);
        }

        /// <summary>
        /// Listeners get the full response first. The total combat effect is recalculated only on
        /// success and only when the selected pet holds a formation slot (not -1).
        /// </summary>
        private void EvolvePetResponse_Handler(QProtoMessage msg)
        {
            EvolvePetResponse response = (EvolvePetResponse)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVOLVE_PET_SUCCESS, response);

            if (response.is_success && QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
        }

        /// <summary>
        /// Stash shared by the spirit equip and unequip requests and their handlers: the spirit
        /// leaving the slot, the spirit entering it, and which slot (1 main, 2 sub).
        /// </summary>
        private PetSpiritDto oldEquippedSpiritDto;
        private PetSpiritDto newEquippedSpiritDto;
        private int petSpiritType;

        //  佩戴灵契
        public void RequestEquipSpirit(PetSpiritDto pet_spirit_dto, int spritType)
        {
            oldEquippedSpiritDto = GetCurrentPetSpiritFromBag(spritType);
            newEquippedSpiritDto = pet_spirit_dto;
            petSpiritType = spritType;

            EquipPetSpiritRequest request = new EquipPetSpiritRequest();
            request.pet_id = SelectedPet.petDto.pet_id;
            request.pet_sprit_id = pet_spirit_dto.id;
            request.type = spritType;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_PET_SPIRIT, request);
        }

        /// <summary>
        /// The old spirit is null when the slot was empty or not listed in PetSpiritList. The new
        /// one is marked equipped and bound, is written into slot 1 or 2, and the pet itself
        /// becomes bound.
        /// </summary>
        private void EquipPetSpiritResponse_Handler(QProtoMessage msg)
        {
            if (oldEquippedSpiritDto != null)
            {
                oldEquippedSpiritDto.is_equipped = false;
            }

            newEquippedSpiritDto.is_equipped = true;
            newEquippedSpiritDto.bound = true;

            if (petSpiritType == 1)
            {
                SelectedPet.petDto.pet_spirit = newEquippedSpiritDto;
            }
            else if (petSpiritType == 2)
            {
                SelectedPet.petDto.sub_pet_spirit = newEquippedSpiritDto;
            }

            SelectedPet.petDto.bound = true;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_EQUIP_SPIRIT_SUCCESS);
        }


        // 卸下灵契
        public void RequestUnequipSpirit(PetSpiritDto pet_spirit_dto)
        {
            oldEquippedSpiritDto = pet_spirit_dto;
            int spiritType = 0;
            if (SelectedPet.petDto.pet_spirit != null && SelectedPet.petDto.pet_spirit.id == pet_spirit_dto.id)
            {
                spiritType = 1;
            }
            else if (SelectedPet.petDto.sub_pet_spirit != null && SelectedPet.petDto.sub_pet_spirit.id == pet_spirit_dto.id)
            {
                spiritType = 2;
            }
            UnequipPetSpiritRequest request = new UnequipPetSpiritRequest();
            request.pet_id = SelectedPet.petDto.pet_id;
            request.type = spiritType;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_UNEQUIP_PET_SPIRIT, request);
        }

        /// <summary>
        /// Clears the sub slot if it holds the stashed id; otherwise it clears the main slot.
        /// </summary>
        private void UnequipPetSpiritResponse_Handler(QProtoMessage msg)
        {
            oldEquippedSpiritDto.is_equipped = false;
            if (SelectedPet.petDto.sub_pet_spirit != null && SelectedPet.petDto.sub_pet_spirit.id == oldEquippedSpiritDto.id)
            {
                SelectedPet.petDto.sub_pet_spirit = null;
            }
            else
            {
                SelectedPet.petDto.pet_spirit = null;
            }

            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UNEQUIP_SPIRIT_SUCCESS);
        }

        //  分解灵契
        public void RequestDecomposePetSpirit(int spiritId)
        {
            DecomposePetSpiritRequest request = new DecomposePetSpiritRequest();
            request.pet_sprit_id = spiritId;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_DECOMPOSE_PET_SPIRIT, request);
        }

        private void DecomposePetSpiritResponse_Handler(QProtoMessage msg)
        {
            PetSpiritList.Remove(m_DecomposeSpirit);
            m_DecomposeSpirit = null;

            QEventCenter.Instance.SendEvent(QEventType.DECOMPOSE_PET_SPIRIT_SUCCESS);
        }

        // 升级灵契
        public PetSpiritDto m_DecomposeSpirit = null;
        public PetSpiritDto m_UpgradeSpiritDto = null;
        public PetDto m_CostPet = null;
        public PetDto m_BeforePromotionPetDto;

        /// <summary>
        /// Besides these ids, LevelUpPetSpiritResponse_Handler needs m_UpgradeSpiritDto and
        /// m_CostPet set to the upgraded spirit and the consumed pet.
        /// </summary>
        public void RequestLevelUpPetSpirit(int costPetId, int spiritId)
        {
            LevelUpPetSpiritRequest request = new LevelUpPetSpiritRequest();
            request.pet_sprit_id = spiritId;
            request.cost_pet_id = costPetId;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LEVEL_UP_PET_SPIRIT, request);
        }

        /// <summary>
        /// An equipped spirit is updated in place. Otherwise the entry with the same id in
        /// PetSpiritList is updated and adopted, and if no entry matches, m_UpgradeSpiritDto is
        /// left unchanged. If the consumed pet wore a spirit, that spirit's bag entry is marked
        /// unequipped and the bag is refreshed.
        /// </summary>
        private void LevelUpPetSpiritResponse_Handler(QProtoMessage msg)
        {
            LevelUpPetSpiritResponse response = (LevelUpPetSpiritResponse)msg.Msg;

            if (m_UpgradeSpiritDto.is_equipped)
            {
                m_UpgradeSpiritDto = UpdateSpiritDto(m_UpgradeSpiritDto, response);
            }
            else
            {
                for (int i = 0; i < PetSpiritList.Count; i++)
                {
                    if (m_UpgradeSpiritDto.id == PetSpiritList[i].id)
                    {
                        m_UpgradeSpiritDto = UpdateSpiritDto(PetSpiritList[i], response);
                        break;
                    }
                }
            }


            if (m_CostPet.pet_spirit != null)
            {
                List<PetSpiritDto> petSpiritDtoList = QYBagData.Instance.BagGoods.PetSpiritList;
                for (int i = 0; i < petSpiritDtoList.Count; i++)
                {
                    if (petSpiritDtoList[i].id == m_CostPet.pet_spirit.id)
                    {
                        petSpiritDtoList[i].is_equipped = false;
                        break;
                    }
                }

                // 更新背包
                QYBagData.Instance.RefreshBag(4096);
            }

            // DECOMPOSE_PET_SPIRIT_SUCCESS is raised here as well, this time with the upgraded
            // spirit as payload; the decompose handler raises it without one.
            QEventCenter.Instance.SendEvent(QEventType.DECOMPOSE_PET_SPIRIT_SUCCESS, m_UpgradeSpiritDto);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_LEVELUP_SPIRIT, m_UpgradeSpiritDto);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.SPIRIT_UPGRADE, 1);

            if (QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
        }

        // 资质提升
        public void RequestLevelUpQualification(int petId, int costPetId)
        {
            LevelUpQualificationRequest request = new LevelUpQualificationRequest();
            request.pet_id = petId;
            request.ate_pet_id = costPetId;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LEVEL_UP_QUALIFICATION, request);

            if (QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
        }

        /// <summary>
        /// Reports progress to the task and seven-goal systems on every response, then refreshes
        /// combat effect when the selected pet is in formation.
        /// </summary>
        private void LevelUpQualificationResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.LEVELUP_QUALIFICATION_SUCCESS);

            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_PET_GROW);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.PET_MAX_LEVEL,1);

            if (QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
        }

        public bool IsSoulExchange;

        //  宠物替身术
        public void RequestPetSoulExchange(int src_pet_id, int dest_pet_id)
        {
            PetSoulExchangeRequest request = new PetSoulExchangeRequest()
            {
                src_pet_id = src_pet_id,
                dest_pet_id = dest_pet_id
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_PET_SOUL_EXCHANGE, request);
        }

        private void PetSoulExchangeResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_EXCHANGE_SOUL);
        }

        //  宠物不同种族替身
        public void RequestDiffPetSoulExchange(int src_pet_id, int dest_pet_id)
        {
            NotSamePetSoulExchangeRequest request = new NotSamePetSoulExchangeRequest()
            {
                src_pet_id = src_pet_id,
                dest_pet_id = dest_pet_id
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_NOT_SAME_PET_SOUL_EXCHANGE, request);
        }

        private void DiffPetSoulExchangeResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_EXCHANGE_SOUL);
        }

        //  宠物改名
        public void RequestChangePetName(int pet_id, string name)
        {
            if (name.Length == 0)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Input_Empty"));
                return;
            }

            int sensitiveIndex = 0;
            string sensitiveWord;
            SensitiveFilter filter = SensitiveFilter.Instance;
            filter.Init();
            // Only the boolean result matters here; the match position and word are discarded.
            // Init runs before every check.
            if (filter.FindSensitive(name.ToCharArray(), ref sensitiveIndex, out sensitiveWord))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Input_Sensitive"));
                return;
            }

            ChangePetNameRequest request = new ChangePetNameRequest();
            request.pet_id = pet_id;
            request.pet_name = name;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_PET_NAME, request);
        }

        private void ChangePetNameResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_CHANGE_NAME, null);
        }

        #region 宠物排序
        /// <summary>
        /// Sorts qyData.PetList in place, then re-finds the selected pet's position, since
        /// GetEquipSkillBookCost and its siblings index PetList by SelectedPet.index.
        /// </summary>
        public void SortAllPet(SortType sortType)
        {
            List<PetDto> petList = qyData.PetList;
            SortPetList(petList, sortType);
            UpdateSelectedPet(petList);
        }

        /// <summary>
        /// The two deposit sorts reorder one list in place and then recompute the stored index of
        /// every pick against both lists.
        /// </summary>
        public void SortAllUnDepositPet(SortType sortType)
        {
            List<PetDto> petList = qyData.PetList;
            List<SimplePetDto> depositList = qyData.DepositPetList;
            SortUnDepositPetList(petList, sortType);
            UpdateSelectedDepositOrUnDepositPet(petList, depositList);
        }

        public void SortAllDepositPet(SortType sortType)
        {
            List<PetDto> petList = qyData.PetList;
            List<SimplePetDto> depositList = qyData.DepositPetList;
            SortDepositPetList(depositList, sortType);
            UpdateSelectedDepositOrUnDepositPet(petList, depositList);
        }

        /// <summary>
        /// Unknown values such as 0 or 11 match no case and leave the list unchanged.
        /// </summary>
        public void SortPetList(List<PetDto> list, SortType sortType = DEFAULT_SORT_TYPE)
        {
            switch (sortType)
            {
                case SortType.SORT_TYPE_FORMATION:
                    SortPetListByFormation(list);
                    break;
                case SortType.SORT_TYPE_QUALITY_DESCENDING:
                    SortPetListByQuality(list, true);
                    break;
                case SortType.SORT_TYPE_QUALITY_ASCENDING:
                    SortPetListByQuality(list, false);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING:
                    SortPetListByTotalQualification(list, true);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING:
                    SortPetListByTotalQualification(list, false);
                    break;
                case SortType.SORT_TYPE_BASIC_QUALIFICATION_DESCENDING:
                    SortPetListByBasicQualification(list, true);
                    break;
                case SortType.SORT_TYPE_BASIC_QUALIFICATION_ASCENDING:
                    SortPetListByBasicQualification(list, false);
                    break;
                case SortType.SORT_TYPE_SPIRIT_HOBBY_DESCENDING:
                    SortPetListBySpiritHobby(list, 1, false);
                    break;
                case SortType.SORT_TYPE_NEW_PET_ASCENDING:
                    SortPetListByNew(list, false);
                    break;
                case SortType.SORT_TYPE_BASICTOTAL_QUALIFICATION_DESCENDING:
                    SortBySamePet_Soul(list, true);
                    break;
                case SortType.SORT_TYPE_COMBAT_EFFECT_DESCENDING:
                    SortPetListByCombatEffect(list, true);
                    break;
                case SortType.SORT_TYPE_COMBAT_EFFECT_ASCENDING:
                    SortPetListByCombatEffect(list, false);
                    break;
            }
        }

        private void SortUnDepositPetList(List<PetDto> list, SortType sortType = DEFAULT_SORT_TYPE)
        {
            switch (sortType)
            {
                case SortType.SORT_TYPE_QUALITY_DESCENDING:
                    SortUnDepositPetListByQuality(list, true);
                    break;
                case SortType.SORT_TYPE_QUALITY_ASCENDING:
                    SortUnDepositPetListByQuality(list, false);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING:
                    SortUnDepositPetListByTotalQualification(list, true);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING:
                    SortUnDepositPetListByTotalQualification(list, false);
                    break;
            }
        }

        private void SortDepositPetList(List<SimplePetDto> list, SortType sortType = DEFAULT_SORT_TYPE)
        {
            switch (sortType)
            {
                case SortType.SORT_TYPE_QUALITY_DESCENDING:
                    SortDepositPetListByQuality(list, true);
                    break;
                case SortType.SORT_TYPE_QUALITY_ASCENDING:
                    SortDepositPetListByQuality(list, false);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING:
                    SortDepositPetListByTotalQualification(list, true);
                    break;
                case SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING:
                    SortDepositPetListByTotalQualification(list, false);
                    break;
            }
        }

        // 按上阵位置排序
        private void SortPetListByFormation(List<PetDto> list)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (pet1.formation_slot != pet2.formation_slot)
                {
                    return pet2.formation_slot - pet1.formation_slot;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return cfg2.Quality - cfg1.Quality;
                }
                if (cfg1.Type != cfg2.Type)
                {
                    return cfg2.Type - cfg1.Type;
                }
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return cfg2.BasicQualification - cfg1.BasicQualification;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 按品质排序，上阵宠物在前
        private void SortPetListByQuality(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int front1 = pet1.formation_slot > -1 ? 1 : 0;
                int front2 = pet2.formation_slot > -1 ? 1 : 0;
                if (front1 != front2)
                {
                    return front2 - front1;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return descending ? cfg2.Quality - cfg1.Quality : cfg1.Quality - cfg2.Quality;
                }
                if (cfg1.Type != cfg2.Type)
                {
                    return cfg2.Type - cfg1.Type;
                }
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return cfg2.BasicQualification - cfg1.BasicQualification;
                }
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return pet2.extra_qualification - pet1.extra_qualification;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 按品质排序，上阵宠物在后
        private void SortUnDepositPetListByQuality(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int idle1 = pet1.formation_slot > -1 ? 0 : 1;
                int idle2 = pet2.formation_slot > -1 ? 0 : 1;
                if (idle1 != idle2)
                {
                    return idle2 - idle1;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return descending ? cfg2.Quality - cfg1.Quality : cfg1.Quality - cfg2.Quality;
                }
                if (cfg1.Type != cfg2.Type)
                {
                    return cfg2.Type - cfg1.Type;
                }
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return cfg2.BasicQualification - cfg1.BasicQualification;
                }
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return pet2.extra_qualification - pet1.extra_qualification;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 雪藏宠物按品质排序
        private void SortDepositPetListByQuality(List<SimplePetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (cfg1.Quality != cfg2.Quality)
                {
                    return descending ? cfg2.Quality - cfg1.Quality : cfg1.Quality - cfg2.Quality;
                }
                if (cfg1.Type != cfg2.Type)
                {
                    return cfg2.Type - cfg1.Type;
                }
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return cfg2.BasicQualification - cfg1.BasicQualification;
                }
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return pet2.extra_qualification - pet1.extra_qualification;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 按总资质排序，上阵宠物在前
        private void SortPetListByTotalQualification(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                int front1 = pet1.formation_slot > -1 ? 1 : 0;
                int front2 = pet2.formation_slot > -1 ? 1 : 0;
                if (front1 != front2)
                {
                    return front2 - front1;
                }
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return descending ? pet2.extra_qualification - pet1.extra_qualification : pet1.extra_qualification - pet2.extra_qualification;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return cfg2.Quality - cfg1.Quality;
                }
                return pet1.pet_id - pet2.pet_id;
            });
        }

        // 按总资质排序，上阵宠物在后
        private void SortUnDepositPetListByTotalQualification(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                int idle1 = pet1.formation_slot > -1 ? 0 : 1;
                int idle2 = pet2.formation_slot > -1 ? 0 : 1;
                if (idle1 != idle2)
                {
                    return idle2 - idle1;
                }
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return descending ? pet2.extra_qualification - pet1.extra_qualification : pet1.extra_qualification - pet2.extra_qualification;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return cfg2.Quality - cfg1.Quality;
                }
                return pet1.pet_id - pet2.pet_id;
            });
        }

        // 雪藏宠物按总资质排序
        private void SortDepositPetListByTotalQualification(List<SimplePetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return descending ? pet2.extra_qualification - pet1.extra_qualification : pet1.extra_qualification - pet2.extra_qualification;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return cfg2.Quality - cfg1.Quality;
                }
                return pet1.pet_id - pet2.pet_id;
            });
        }

        // 按基础资质排序
        private void SortPetListByBasicQualification(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int front1 = pet1.formation_slot > -1 ? 1 : 0;
                int front2 = pet2.formation_slot > -1 ? 1 : 0;
                if (front1 != front2)
                {
                    return front2 - front1;
                }
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return descending ? cfg2.BasicQualification - cfg1.BasicQualification : cfg1.BasicQualification - cfg2.BasicQualification;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return cfg2.Quality - cfg1.Quality;
                }
                return pet1.pet_id - pet2.pet_id;
            });
        }

        // 替身术排序：基础资质，再按总资质
        private void SortBySamePet_Soul(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                if (cfg1.BasicQualification != cfg2.BasicQualification)
                {
                    return descending ? cfg2.BasicQualification - cfg1.BasicQualification : cfg1.BasicQualification - cfg2.BasicQualification;
                }
                if (pet1.extra_qualification != pet2.extra_qualification)
                {
                    return pet2.extra_qualification - pet1.extra_qualification;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 按灵契喜好排序
        public void SortPetListBySpiritHobby(List<PetDto> list, int variety, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int match1 = cfg1.Variety == variety ? 1 : 0;
                int match2 = cfg2.Variety == variety ? 1 : 0;
                if (match1 != match2)
                {
                    return descending ? match1 - match2 : match2 - match1;
                }
                if (match1 == 1)
                {
                    return 0;
                }
                return descending ? cfg2.Variety - cfg1.Variety : cfg1.Variety - cfg2.Variety;
            });
        }

        // 按获得先后排序
        public void SortPetListByNew(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int front1 = pet1.formation_slot > -1 ? 1 : 0;
                int front2 = pet2.formation_slot > -1 ? 1 : 0;
                if (front1 != front2)
                {
                    return front2 - front1;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return descending ? cfg2.Quality - cfg1.Quality : cfg1.Quality - cfg2.Quality;
                }
                return pet2.pet_id - pet1.pet_id;
            });
        }

        // 按战力排序，上阵宠物在前
        private void SortPetListByCombatEffect(List<PetDto> list, bool descending = true)
        {
            list.Sort((pet1, pet2) =>
            {
                PetCfg cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
                PetCfg cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
                int front1 = pet1.formation_slot > -1 ? 1 : 0;
                int front2 = pet2.formation_slot > -1 ? 1 : 0;
                int effect1 = (int)qyData.DicPetCombatEffect[pet1.pet_id];
                int effect2 = (int)qyData.DicPetCombatEffect[pet2.pet_id];
                if (front1 != front2)
                {
                    return front2 - front1;
                }
                if (effect1 != effect2)
                {
                    return descending ? effect2 - effect1 : effect1 - effect2;
                }
                return cfg2.Quality - cfg1.Quality;
            });
        }

        // 仅按战力降序排序
        public void SortPetListOnlyByCombatEffect(List<PetDto> list)
        {
            list.Sort((pet1, pet2) =>
            {
                int effect1 = (int)qyData.DicPetCombatEffect[pet1.pet_id];
                int effect2 = (int)qyData.DicPetCombatEffect[pet2.pet_id];
                return effect2 - effect1;
            });
        }
        #endregion

        // 宠物保护功能是否开启
        [ExportToLua]
        public bool IsPetProtectOpen()
        {
            return QYPlayerInfoData.Instance.IsLevelEnough(qyData.ProtectFunctionOpenLevel);
        }

        // 获取可用灵契列表（未佩戴的及当前宠物对应位置佩戴的）
        public void GetPetSpiritList(int spiritType = 0)
        {
            PetSpiritList.Clear();
            List<PetSpiritDto> bagSpiritList = QYBagData.Instance.BagGoods.PetSpiritList;
            for (int i = 0; i < bagSpiritList.Count; i++)
            {
                PetSpiritDto spirit = bagSpiritList[i];
                bool available;
                if (!spirit.is_equipped)
                {
                    available = true;
                }
                else if (spiritType == 2)
                {
                    available = SelectedPet.petDto.sub_pet_spirit != null && SelectedPet.petDto.sub_pet_spirit.id == spirit.id;
                }
                else
                {
                    available = SelectedPet.petDto.pet_spirit != null && SelectedPet.petDto.pet_spirit.id == spirit.id;
                }

                if (available)
                {
                    PetSpiritList.Add(spirit);
                }
            }

            PetSpiritList.Sort((spirit1, spirit2) =>
            {
                int equipped1 = spirit1.is_equipped ? 1 : 0;
                int equipped2 = spirit2.is_equipped ? 1 : 0;
                PetSpiritCfg cfg1 = CfgManager.GetConfigById<PetSpiritCfg>(spirit1.cfg_id);
                PetSpiritCfg cfg2 = CfgManager.GetConfigById<PetSpiritCfg>(spirit2.cfg_id);
                if (equipped1 != equipped2)
                {
                    return equipped2 - equipped1;
                }
                return cfg2.QualityIcon - cfg1.QualityIcon;
            });
        }

        #region 技能书列表
        /// <summary>
        /// The order matters: SortUpStarSkillBookList reads SkillBookList[1], which
        /// SortSkillBookList rebuilds first.
        /// </summary>
        [ExportToLua]
        public void GetSkillBookList()
        {
            SortSkillBookList();
            SortXpBookList();
            SortUpStarSkillBookList();
        }

        /// <summary>
        /// Books from the bag that are not equipped go into both lists. An equipped book joins the
        /// "all" list only when its id is among the selected pet's skill_books, so books equipped
        /// on other pets never appear. Both lists are sorted with type 1 (quality descending)
        /// before the setter publishes them.
        /// </summary>
        public void SortSkillBookList()
        {
            Dictionary<int, List<SkillBookDto>> bookDict = new Dictionary<int, List<SkillBookDto>>();
            bookDict.Add(SKILLBOOK_FLAG_ALL, new List<SkillBookDto>());
            bookDict.Add(SKILLBOOK_FLAG_UNEQUIP, new List<SkillBookDto>());

            List<SkillBookDto> bagBookList = QYBagData.Instance.BagGoods.SkillBookList;
            for (int i = 0; i < bagBookList.Count; i++)
            {
                SkillBookDto book = bagBookList[i];
                if (!book.equiped)
                {
                    bookDict[SKILLBOOK_FLAG_ALL].Add(book);
                    bookDict[SKILLBOOK_FLAG_UNEQUIP].Add(book);
                }
                else
                {
                    List<SkillBookDto> petBooks = SelectedPet.petDto.skill_books;
                    for (int j = 0; j < petBooks.Count; j++)
                    {
                        if (book.id == petBooks[j].id)
                        {
                            bookDict[SKILLBOOK_FLAG_ALL].Add(book);
                        }
                    }
                }
            }

            // Indexing by k works only because the keys are exactly 0 and 1, matching the
            // SKILLBOOK_FLAG_* values.
            for (int k = 0; k < bookDict.Count; k++)
            {
                SortSkillBookListCommon(bookDict[k], 1);
            }
            SkillBookList = bookDict;
        }

        /// <summary>
        /// Sorts the bag's ExpBookList reference in place by config_id ascending. Reassigning the
        /// same list through the setter is what raises UPDATE_SKILLBOOK_XP_LIST.
        /// </summary>
        public void SortXpBookList()
        {
            skill_xp_book_list = QYBagData.Instance.BagGoods.ExpBookList;
            skill_xp_book_list.Sort((material1, material2) => material1.config_id - material2.config_id);
            SkillXpBookList = skill_xp_book_list;
        }

        /// <summary>
        /// Candidates to feed into the selected book: every unequipped book except the selected
        /// one, sorted with type 2 (quality ascending). The list is empty when no book is selected.
        /// </summary>
        public void SortUpStarSkillBookList()
        {
            List<SkillBookDto> list = new List<SkillBookDto>();
            if (SelectedSkillBook != null)
            {
                List<SkillBookDto> unequipList = SkillBookList[1];
                for (int i = 0; i < unequipList.Count; i++)
                {
                    if (unequipList[i].id != SelectedSkillBook.id && !unequipList[i].equiped)
                    {
                        list.Add(unequipList[i]);
                    }
                }
            }
            SortSkillBookListCommon(list, 2);
            UpStarSkillBookList = list;
        }

        // type 1：品质降序，其他：品质升序
        private void SortSkillBookListCommon(List<SkillBookDto> list, int type)
        {
            list.Sort((book1, book2) =>
            {
                SkillBookCfg cfg1 = CfgManager.GetConfigById<SkillBookCfg>(book1.config_id);
                SkillBookCfg cfg2 = book2.config_id == book1.config_id ? cfg1 : CfgManager.GetConfigById<SkillBookCfg>(book2.config_id);
                int equip1 = book1.equiped ? 1 : 0;
                int equip2 = book2.equiped ? 1 : 0;
                if (equip1 != equip2)
                {
                    return equip2 - equip1;
                }
                if (cfg1.Quality != cfg2.Quality)
                {
                    return type == 1 ? cfg2.Quality - cfg1.Quality : cfg1.Quality - cfg2.Quality;
                }
                string name1 = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, cfg1.Id);
                string name2 = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, cfg2.Id);
                if (name1 != name2)
                {
                    return string.Compare(name2, name1);
                }
                if (book1.star != book2.star)
                {
                    return book2.star - book1.star;
                }
                if (book1.xp != book2.xp)
                {
                    return book2.xp - book1.xp;
                }
                if (cfg1.BookType != cfg2.BookType)
                {
                    return cfg1.BookType - cfg2.BookType;
                }
                return cfg2.Id - cfg1.Id;
            });
        }
        #endregion

        #region 装备技能书
        /// <summary>
        /// Set by each skill book request. PlayerDataChange_Handler reads it to pick which results
        /// to fill and which tip to show, and each response handler resets it to Null.
        /// </summary>
        private SkillBookOpt skillbookOpt;

        // 装备技能书
        [ExportToLua]
        public bool IsNeedRereshAllSkillBook = true;
        [ExportToLua]
        public bool NeedGetNewFeatureId = false;
        //  装备技能书
        public void RequestEquipSkillBook(int pet_id, SkillBookDto equip_skill_book, int slot = 0)
        {
            if (slot == 0)
            {
                skillbookOpt = SkillBookOpt.SkillBook_Equip;
            }
            else
            {
                skillbookOpt = SkillBookOpt.SkillBook_ManualEquip;
            }

            EquipSkillBookRequest request = new EquipSkillBookRequest();
            request.pet_id = pet_id;
            request.skill_book_id = equip_skill_book.id;
            request.replace_slot = slot;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK, request);
        }

        /// <summary>
        /// Same request as the overload above, but it also clears IsNeedRereshAllSkillBook and
        /// plays sound effect 12605 for a manual replace.
        /// </summary>
        [ExportToLua]
        public void RequestEquipSkillBook(int pet_id, int skill_book_id, int slot = 0)
        {
            IsNeedRereshAllSkillBook = false;

            if (slot == 0)
            {
                skillbookOpt = SkillBookOpt.SkillBook_Equip;
            }
            else
            {
                QSoundManager.Instance.PlaySfx(12605);
                skillbookOpt = SkillBookOpt.SkillBook_ManualEquip;
            }

            EquipSkillBookRequest request = new EquipSkillBookRequest();
            request.pet_id = pet_id;
            request.skill_book_id = skill_book_id;
            request.replace_slot = slot;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_SKILL_BOOK, request);
        }

        /// <summary>
        /// The tip events carry the SkillBookOpt number of the operation as payload: 1 for
        /// automatic equip and 2 for manual. Since skillbookOpt and the refresh flag are reset at
        /// the end, the tip choice must be made before that.
        /// </summary>
        private void EquipSkillBookResponse_Handler(QProtoMessage msg)
        {
            EquipSkillBookResponse response = (EquipSkillBookResponse)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_EQUIP_SKILLBOOK, response);

            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_EQUIP_SKILL_BOOK);
            if (QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }

            //带N镶嵌一个1星技能书漂浮字提示
            if (skillbookOpt == SkillBookOpt.SkillBook_Equip)
            {
                QEventCenter.Instance.SendEvent(QEventType.OPEN_EQUIP_SUCCESS_TIPS, 1);
            }
            else if (skillbookOpt == SkillBookOpt.SkillBook_ManualEquip)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILLBOOK_MANUAL_EQUIP, 2);
            }

            skillbookOpt = SkillBookOpt.Null;
            IsNeedRereshAllSkillBook = true;
        }

        [ExportToLua]
        public void RequestUnequipSkillBook(int pet_id, int skill_book_id)
        {
            IsNeedRereshAllSkillBook = false;

            skillbookOpt = SkillBookOpt.SkillBook_UnEquip;

            UnequipSkillBookRequest request = new UnequipSkillBookRequest();
            request.pet_id = pet_id;
            request.skill_book_id = skill_book_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_UNEQUIP_SKILL_BOOK, request);
        }

        /// <summary>
        /// The payload 3 matches SkillBookOpt.SkillBook_UnEquip.
        /// </summary>
        private void UnequipSkillBookResponse_Handler(QProtoMessage msg)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UNEQUIP_SKILLBOOK);

            if (QPetData.Instance.SelectedPet != null && QPetData.Instance.SelectedPet.petDto != null
                && QPetData.Instance.SelectedPet.petDto.formation_slot != -1)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
            /// 带N镶嵌一个1星技能书漂浮字提示
            QEventCenter.Instance.SendEvent(QEventType.OPEN_EQUIP_SUCCESS_TIPS,3);

            skillbookOpt = SkillBookOpt.Null;
            IsNeedRereshAllSkillBook = true;
        }

        /// <summary>
        /// -1 for either id leaves that field unset in the request, so a star-up can consume just
        /// an experience book, just a skill book, or both.
        /// </summary>
        [ExportToLua]
        public void RequestAddStarSkillBook(int skill_book_id, int ate_xp_book_id, int ate_skill_book_id)
        {
            IsNeedRereshAllSkillBook = false;

            skillbookOpt = SkillBookOpt.SkillBook_UpStar;
            AddStarSkillBookRequest request = new AddStarSkillBookRequest();
            request.skill_book_id = skill_book_id;
            if (ate_xp_book_id != -1)
            {
                request.ate_xp_book_id = ate_xp_book_id;
            }
            if (ate_skill_book_id != -1)
            {
                request.ate_skill_book_id = ate_skill_book_id;
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ADD_STAR_SKILL_BOOK, request);
        }

        /// <summary>
        /// Writes the new star and xp straight into SelectedSkillBook, so the selection must still
        /// be the book that was upgraded. The payload 4 matches SkillBook_UpStar.
        /// </summary>
        private void AddStarSkillBookResponse_Handler(QProtoMessage msg)
        {
            AddStarSkillBookResponse response = (AddStarSkillBookResponse)msg.Msg;
            SelectedSkillBook.star = response.new_star;
            SelectedSkillBook.xp = response.xp;
            QYBagData.Instance.RefreshBag(4096);

            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPSTAR_SKILLBOOK_SUCCESS);
            /// 带N镶嵌一个1星技能书漂浮字提示
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILLBOOK_UPSTAR, 4);

            skillbookOpt = SkillBookOpt.Null;
            IsNeedRereshAllSkillBook = true;
        }

        [ExportToLua]
        public void RequestComposeSkillBook(int skill_book_id_1, int skill_book_id_2)
        {
            IsNeedRereshAllSkillBook = false;

            skillbookOpt = SkillBookOpt.SkillBook_Compose;

            ComposeSkillBookRequest request = new ComposeSkillBookRequest();
            request.skill_book_id_1 = skill_book_id_1;
            request.skill_book_id_2 = skill_book_id_2;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPOSE_SKILL_BOOK, request);
        }

        /// <summary>
        /// The new book itself arrives in the PlayerChangePush, where NewSkillBook is set. This
        /// handler only raises the tip with payload 5 and resets the state.
        /// </summary>
        private void ComposeSkillBookResponse_Handler(QProtoMessage msg)
        {
            /// 带N镶嵌一个1星技能书漂浮字提示
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SKILLBOOK_COMPOSE, 5);

            skillbookOpt = SkillBookOpt.Null;
            IsNeedRereshAllSkillBook = true;
        }
        #endregion

        /// <summary>
        /// Leaves the index unchanged when no pet is selected or its id is absent from the list.
        /// </summary>
        private void UpdateSelectedPet(List<PetDto> list)
        {
            if (SelectedPet.petDto != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (SelectedPet.petDto.pet_id == list[i].pet_id)
                    {
                        SelectedPet.index = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// An empty selection resets the side to 0. Otherwise each pick's index is set to its
        /// position in the list that contains it, and the side becomes 1 or 2 according to the last
        /// match, so with picks in both lists the deposit side (2) wins. Example: a pick found at
        /// DepositPetList[4] gets index 4 and the side becomes 2.
        /// </summary>
        private void UpdateSelectedDepositOrUnDepositPet(List<PetDto> petList, List<SimplePetDto> depositList)
        {
            if (SelectedDepositOrUnDepositPet.Count == 0)
            {
                SelectedDepositOrUnDeposit = 0;
                return;
            }

            for (int i = 0; i < SelectedDepositOrUnDepositPet.Count; i++)
            {
                DepositOrUnDepositPetBase ptb = SelectedDepositOrUnDepositPet[i];

                if (petList != null)
                {
                    for (var j = 0; j < petList.Count; j++)
                    {
                        if (ptb.petDto != null && ptb.petDto.pet_id == petList[j].pet_id)
                        {
                            SelectedDepositOrUnDeposit = 1;
                            ptb.index = j;
                        }
                    }
                }

                if (depositList != null)
                {
                    for (int j = 0; j < depositList.Count; j++)
                    {
                        if (ptb.simPetDto != null && ptb.simPetDto.pet_id == depositList[j].pet_id)
                        {
                            SelectedDepositOrUnDeposit = 2;
                            ptb.index = j;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repoints SelectedSkillBook at the object with the same id in the new lists, searching
        /// key 0 before key 1 and stopping at the first hit. The selection is unchanged if its id
        /// is gone.
        /// </summary>
        private void UpdateSelectedSkillBook()
        {
            Dictionary<int, List<SkillBookDto>> tmpSkillBookList = SkillBookList;
            for (int index = 0; index < tmpSkillBookList.Count; index++)
            {
                for (int i = 0; i < tmpSkillBookList[index].Count; i++)
                {
                    if (SelectedSkillBook != null && tmpSkillBookList[index][i].id == SelectedSkillBook.id)
                    {
                        SelectedSkillBook = tmpSkillBookList[index][i];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 查看宠物特性激活数量（特性激活数量）
        /// </summary>
        /// <param name="list">宠物特性小数组</param>
        /// <returns></returns>
        public int GetActiveFeatureNum(List<PetFeatureDto> list)
        {
            int index = 0;
            for (int i = 0; i < list.Count; i++)
            {
                PetFeatureDto dto = list[i];
                if (dto.is_ok)
                {
                    index++;
                }
            }

            return index;
        }

        // 获取装备技能书的金币数
        public int GetEquipSkillBookCost(out string cost, out string rate)
        {
            // Indexes PetList with SelectedPet.index, so the index must match the current list
            // order after any sort.
            int count = qyData.PetList[SelectedPet.index].skill_books.Count;

            int miscId = 10000 + count;
            MiscCfg misccfg = CfgManager.GetConfigById<MiscCfg>(miscId);
            cost = misccfg.Para2;
            float tmp = float.Parse(misccfg.Para1) * 100;
            int per = (int)tmp;
            rate = (100 - per) + "%";
            return int.Parse(cost);
        }

        /// <summary>
        /// The Lua versions compute the cost (Para2) and the rate separately from the same row; the
        /// rate uses the same truncating percentage arithmetic.
        /// </summary>
        [ExportToLua]
        public string GetEquipSkillBookCost()
        {
            int count = qyData.PetList[SelectedPet.index].skill_books.Count;

            int miscId = 10000 + count;
            MiscCfg misccfg = CfgManager.GetConfigById<MiscCfg>(miscId);
            return misccfg.Para2;
        }

        [ExportToLua]
        public string GetEquipSkillBookRate()
        {
            int count = qyData.PetList[SelectedPet.index].skill_books.Count;

            int miscId = 10000 + count;
            MiscCfg misccfg = CfgManager.GetConfigById<MiscCfg>(miscId);
            
            float tmp = float.Parse(misccfg.Para1) * 100;
            int per = (int)tmp;
            
            return (100 - per) + "%";
        }

        // 获取手动替换技能书所需花费
        [ExportToLua]
        public string GetManualEquipSkillBookCost()
        {
            int count = qyData.PetList[SelectedPet.index].skill_books.Count;

            int miscId = 10000 + count;
            MiscCfg misccfg = CfgManager.GetConfigById<MiscCfg>(miscId);
            return misccfg.Para3;
        }

        /// <summary>
        /// 根据经验获取技能书的新星级
        /// </summary>
        /// <param name="dto">技能书数据</param>
        /// <param name="addExp">要增加的经验</param>
        /// <returns></returns>
        [ExportToLua]
        public int GetSkillbookNewStar(SkillBookDto dto, int addExp)
        {
            if (MaxStarSkillBook(dto))
            {
                return dto.star;
            }

            SkillBookDto newdto = new SkillBookDto();
            newdto.config_id = dto.config_id;
            newdto.star = dto.star;
            while (true)
            {
                if (MaxStarSkillBook(newdto))
                {
                    break;
                }

                int nexp = GetSkillBookStarUpRequireExp(newdto);

                if (addExp >= nexp)
                {
                    newdto.star++;
                }
                else
                {
                    break;
                }
            }
            return newdto.star;
        }
        /// <summary>
        /// Builds "xp/required" from the LevelXpCfg row for the next star, using the quality passed
        /// in rather than the book's config. Example: xp 35, required 100 → "35/100". An unknown
        /// quality shows "/0".
        /// </summary>
        [ExportToLua]
        public string GetSkillBookExpString(SkillBookDto dto, int quality)
        {
            LevelXpCfg lcfg = CfgManager.GetConfigById<LevelXpCfg>(dto.star + 1);
            int nexp = 0;
            if (quality == (int)SkillBookQuality.Primary)
            {
                nexp = lcfg.PetSkillXp1;
            }
            else if (quality == (int)SkillBookQuality.Middle)
            {
                nexp = lcfg.PetSkillXp2;
            }
            else if (quality == (int)SkillBookQuality.Senior)
            {
                nexp = lcfg.PetSkillXp3;
            }
            else if (quality == (int)SkillBookQuality.Super)
            {
                nexp = lcfg.PetSkillXp4;
            }
            string finalString = dto.xp + "/" + nexp;
            return finalString;
        }
        /// <summary>
        /// Float division of the current xp by the requirement for the next star. A requirement of
        /// 0 gives Infinity, or NaN when xp is also 0.
        /// </summary>
        [ExportToLua]
        public float GetSkillBookStatUpProgress(SkillBookDto dto)
        {
            float nexp = GetSkillBookStarUpRequireExp(dto);
            float cexp = dto.xp;
            return cexp / nexp;
        }

        /// <summary>
        /// The requirement for the next star is read from the LevelXpCfg row star+1, in column
        /// PetSkillXp1 to 4 chosen by the book's quality. Passing skillbookcfg skips the config
        /// lookup.
        /// </summary>
        [ExportToLua]
        public int GetSkillBookStarUpRequireExp(SkillBookDto dto, SkillBookCfg skillbookcfg=null)
        {
            if (skillbookcfg == null)
            {
                skillbookcfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
            }
            LevelXpCfg lcfg = CfgManager.GetConfigById<LevelXpCfg>(dto.star + 1);
            int nexp = 0;
            if (skillbookcfg.Quality == (int)SkillBookQuality.Primary)
            {
                nexp = lcfg.PetSkillXp1;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Middle)
            {
                nexp = lcfg.PetSkillXp2;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Senior)
            {
                nexp = lcfg.PetSkillXp3;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Super)
            {
                nexp = lcfg.PetSkillXp4;
            }
            return nexp;
        }
        /// <summary>
        /// When fed to another book, this book gives the amount from the LevelXpCfg row for its
        /// current star (columns PetSkillXp11 to 14 by quality) plus its own xp. Example: 50 from
        /// config and 20 xp give 70.
        /// </summary>
        [ExportToLua]
        public int GetSkillBookProvideExp(SkillBookDto dto, SkillBookCfg skillbookcfg = null)
        {
            if (skillbookcfg == null)
            {
                skillbookcfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
            }
            LevelXpCfg lcfg = CfgManager.GetConfigById<LevelXpCfg>(dto.star);
            int nexp = 0;
            if (skillbookcfg.Quality == (int)SkillBookQuality.Primary)
            {
                nexp = lcfg.PetSkillXp11;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Middle)
            {
                nexp = lcfg.PetSkillXp12;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Senior)
            {
                nexp = lcfg.PetSkillXp13;
            }
            else if (skillbookcfg.Quality == (int)SkillBookQuality.Super)
            {
                nexp = lcfg.PetSkillXp14;
            }
            return nexp + dto.xp;
        }
        /// <summary>
        /// The experience an experience book grants is its MaterialCfg Para1.
        /// </summary>
        [ExportToLua]
        public int GetXpBookProvideExp(MaterialDto dto, MaterialCfg cfg = null)
        {
            if (cfg == null)
            {
                cfg = CfgManager.GetConfigById<MaterialCfg>(dto.config_id);
            }
            int nexp = cfg.Para1;
            return nexp;
        }

        /// <summary>
        /// Replaces %1 in the localized star description with the percentage CfgManager computes
        /// for this star.
        /// </summary>
        [ExportToLua]
        public string GetSkillBookStarTips(int star,SkillBookCfg cfg)
        {
            float percent = CfgManager.GetSkillBookTipsPercent(cfg, star);
            string desc = QLanguage.GetLang(LangConfig.SKILLBOOK_PARA2, cfg.Id);
            desc = desc.Replace("%1", percent.ToString());
            return desc;
        }

        /// <summary>
        /// True when any book on the selected pet shares a Serial with SelectedSkillBook. This
        /// includes the selected book itself if it is already on this pet.
        /// </summary>
        public bool SameEquippedTypeSkillbook()
        {
            SkillBookCfg sbcfg = CfgManager.GetConfigById<SkillBookCfg>(SelectedSkillBook.config_id);
            for (var i = 0; i < SelectedPet.petDto.skill_books.Count; i++)
            {
                SkillBookCfg tempCfg = CfgManager.GetConfigById<SkillBookCfg>(SelectedPet.petDto.skill_books[i].config_id);
                if (tempCfg.Serial == sbcfg.Serial)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maxed means the star equals the config's MaxLevel exactly.
        /// </summary>
        private bool MaxStarSkillBook(SkillBookDto dto, SkillBookCfg skillbookcfg=null)
        {
            if (skillbookcfg == null)
            {
                skillbookcfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
            }
            return dto.star == skillbookcfg.MaxLevel;
        }
        #endregion

        #region 关于数据更新UpdateData
        /// <summary>
        /// After PetList is refreshed, points SelectedPet at the current object with the same
        /// pet_id and records its index. If that id is gone, the first pet is selected. An empty
        /// list leaves the selection as it was.
        /// </summary>
        private void UpdateSelectPet_Handler(object param)
        {
            List<PetDto> list = qyData.PetList;
            if (list.Count > 0)
            {
                if (SelectedPet.petDto == null)
                {
                    SelectedPet.petDto = list[0];
                    SelectedPet.index = 0;
                }
                else
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].pet_id == SelectedPet.petDto.pet_id)
                        {
                            SelectedPet.index = i;
                            SelectedPet.petDto = list[i];
                            break;
                        }
                        else
                        {
                            // The fallback runs only on the last iteration, which is reached only
                            // when no earlier element matched.
                            if (i == list.Count - 1)
                            {
                                SelectedPet.index = 0;
                                SelectedPet.petDto = list[0];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the picks after pets move. Each old pick is looked up by pet_id in PetList and
        /// then in DepositPetList, whichever side it came from, so a pet that moved is now
        /// represented on its new side. Picks found in neither list are dropped. All PetList
        /// matches come before deposit matches, and their index stays -1 until
        /// UpdateSelectedDepositOrUnDepositPet runs.
        /// </summary>
        private void UpdateSelectedDepositOrUnDepositPet_Handler(object param)
        {
            List<DepositOrUnDepositPetBase> list = new List<DepositOrUnDepositPetBase>();
            List<PetDto> pPetDtoLists = qyData.PetList;
            if (pPetDtoLists != null && pPetDtoLists.Count > 0)
            {
                for (int i = 0; i < SelectedDepositOrUnDepositPet.Count; i++)
                {
                    if (SelectedDepositOrUnDepositPet[i].petDto != null)
                    {
                        var _obj = pPetDtoLists.Find(dto => dto.pet_id == SelectedDepositOrUnDepositPet[i].petDto.pet_id);
                        if (_obj != null)
                        {
                            list.Add(new DepositOrUnDepositPetBase {petDto = _obj});
                        }
                    }

                    if (SelectedDepositOrUnDepositPet[i].simPetDto != null)
                    {
                        PetDto _obj =
                            pPetDtoLists.Find(
                                dto => dto.pet_id == SelectedDepositOrUnDepositPet[i].simPetDto.pet_id);

                        if (_obj != null)
                        {
                            list.Add(new DepositOrUnDepositPetBase { petDto = _obj });
                        }
                    }
                }
            }

            List<SimplePetDto> pSimplePetDtoLists = qyData.DepositPetList;
            if (pSimplePetDtoLists != null && pSimplePetDtoLists.Count > 0)
            {
                for (int i = 0; i < SelectedDepositOrUnDepositPet.Count; i++)
                {
                    if (SelectedDepositOrUnDepositPet[i].petDto != null)
                    {
                        SimplePetDto _obj =
                            pSimplePetDtoLists.Find(
                                simDto => simDto.pet_id == SelectedDepositOrUnDepositPet[i].petDto.pet_id);
                        if (_obj != null)
                        {
                            list.Add(new DepositOrUnDepositPetBase { simPetDto = _obj });
                        }
                    }

                    if (SelectedDepositOrUnDepositPet[i].simPetDto != null)
                    {
                        SimplePetDto _obj =
                            pSimplePetDtoLists.Find(
                                simDto => simDto.pet_id == SelectedDepositOrUnDepositPet[i].simPetDto.pet_id);
                        if (_obj != null)
                        {
                            list.Add(new DepositOrUnDepositPetBase { simPetDto = _obj });
                        }
                    }
                }
            }

            SelectedDepositOrUnDepositPet = list;
        }
        #endregion

        #region 灵契
        //获取灵契属性。
        public List<PropertyInfoStruct> GetPetSpiritProperties(PetSpiritDto dto)
        {
            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id);
            int[] propertyTypeArray = new int[3] { cfg.PropertyType1, cfg.PropertyType2, cfg.PropertyType3 };
            int[] initPropertyArray = new int[3] { cfg.InitProperty1, cfg.InitProperty2, cfg.InitProperty3 };
            float[] propertyGrowthArray = new float[3] { cfg.Property1Growth, cfg.Property2Growth, cfg.Property3Growth };
            int count = 0;

            for (int i = 0; i < propertyTypeArray.Length; i++)
            {
                if (propertyTypeArray[i] != 0)
                {
                    count++;
                }
            }

            List<PropertyInfoStruct> list = new List<PropertyInfoStruct>();
            for (int i = 0; i < count; i++)
            {
                PropertyInfoStruct info = new PropertyInfoStruct();
                info.type = propertyTypeArray[i];
                info.value = initPropertyArray[i] + dto.potential * propertyGrowthArray[i];
                list.Add(info);
            }

            return list;
        }

        public struct PropertyInfoStruct
        {
            public int type;
            public float value;
        }

        //  根据灵契分解获得的灵契票数量
        public int GetTicketByDecompose(PetSpiritDto dto)
        {
            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id);
            
            int reduceMiscId = 240008 - cfg.Quality;
            MiscCfg reduceRateCfg = CfgManager.GetConfigById<MiscCfg>(reduceMiscId);
            int baseCoin = int.Parse(reduceRateCfg.Para1);

            MiscCfg cCfg = CfgManager.GetConfigById<MiscCfg>(240008);
            int per = dto.potential / int.Parse(cCfg.Para1);

            return baseCoin + per;
        }
        #endregion

        #region 宠物资质培养
        // 宠物资质表
        public PetPromotionCfg GetPetPromotionCfg(int cfgId, int qualificationLevel)
        {
            IList<CfgBase> list = CfgManager.GetConfig<PetPromotionCfg>();
            for (int i = 0; i < list.Count; i++)
            {
                PetPromotionCfg item = (PetPromotionCfg)list[i];
                if (cfgId >= item.MinPetId && cfgId <= item.MaxPetId && qualificationLevel == item.QualificationLvl)
                {
                    return item;
                }
            }
            return null;
        }

        // 更新灵契潜力及激活技能
        private PetSpiritDto UpdateSpiritDto(PetSpiritDto petSpiritDto, LevelUpPetSpiritResponse response)
        {
            petSpiritDto.potential += response.add_potential;

            if (response.new_skill_id > 0)
            {
                int activateIndex = 0;
                for (int i = 0; i < petSpiritDto.can_activate_skill_id.Count; i++)
                {
                    if (petSpiritDto.can_activate_skill_id[i] == response.new_skill_id && i>petSpiritDto.activate_index)
                    {
                        activateIndex = i;
                        break;
                    }
                }
                petSpiritDto.activate_index = activateIndex;

                //更新超潜力值
                PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(petSpiritDto.cfg_id);
                if (petSpiritDto.potential > cfg.MaxPotential)
                {
                    petSpiritDto.potential = cfg.MaxPotential;
                }

            }
            return petSpiritDto;
        }

        //获取宠物晋升状态
        public int GetPetUpgradeStatus(PetDto petDto)
        {
            if (IsPetMaxQualificationLevel(petDto.qualification_level))
            {// 资质满级
                return UPGRADE_STATUS_MAX;
            }
            else
            {
                PetPromotionCfg currentLevelCfg = GetPetPromotionCfg(petDto.cfg_id, petDto.qualification_level);

                if (currentLevelCfg == null)
                {
                    return UPGRADE_STATUS_CAN_EVOLUTION;
                }
                else
                {
                    if (petDto.extra_qualification >= currentLevelCfg.MaxQualification)
                    {// 达到最高资质
                        return UPGRADE_STATUS_CAN_PROMOTION;
                    }
                    else
                    {
                        return UPGRADE_STATUS_CAN_EVOLUTION;
                    }
                }
            }
        }

        /// <summary>
        /// Copies id, config, activation state, skill list, potential and equipped flag. Fields not
        /// set here, such as bound, keep the new object's defaults.
        /// </summary>
        private PetSpiritDto CopyPetSpiritDto(PetSpiritDto src)
        {
            if (src == null)
            {
                return null;
            }
            else
            {
                PetSpiritDto spiritCopy = new PetSpiritDto
                {
                    id = src.id,
                    cfg_id = src.cfg_id,
                    activate_index = src.activate_index
                };

                for (int i = 0; i < src.can_activate_skill_id.Count; i++)
                {
                    spiritCopy.can_activate_skill_id.Add(src.can_activate_skill_id[i]);
                }

                spiritCopy.potential = src.potential;
                spiritCopy.is_equipped = src.is_equipped;

                return spiritCopy;
            }
        }

        /// <summary>
        /// A field-by-field copy. srcDto must not be null.
        /// </summary>
        private CombatPropertiesDto CopyCombatPropertiesDto(CombatPropertiesDto srcDto)
        {
            CombatPropertiesDto cpDto = new CombatPropertiesDto
            {
                attack = srcDto.attack,
                criti_damage_factor = srcDto.criti_damage_factor,
                critical_odds = srcDto.critical_odds,
                defense = srcDto.defense,
                dodge_odds = srcDto.dodge_odds,
                hit_odds = srcDto.hit_odds,
                hp = srcDto.hp,
                parry_odds = srcDto.parry_odds,
                speed = srcDto.speed,
                toughness_odds = srcDto.toughness_odds,
                wreck_odds = srcDto.wreck_odds
            };
            return cpDto;
        }

        public SkillBookDto CopySkillBookDto(SkillBookDto srcDto)
        {
            SkillBookDto sbDto = new SkillBookDto
            {
                config_id = srcDto.config_id,
                equiped = srcDto.equiped,
                id = srcDto.id,
                slot = srcDto.slot,
                star = srcDto.star,
                type = srcDto.type,
                xp = srcDto.xp
            };
            return sbDto;
        }

        /// <summary>
        /// The features and skill_books lists are new, but they hold the same element objects as
        /// the source, so editing a book or feature affects both. Fields not set here, such as
        /// sub_pet_spirit, protection_status and pokedex, keep their defaults.
        /// </summary>
        public PetDto CopyPetDto(PetDto srcDto)
        {
            PetDto petDto = new PetDto
            {
                bound = srcDto.bound,
                cfg_id = srcDto.cfg_id,
                extra_qualification = srcDto.extra_qualification
            };

            for (int i = 0; i < srcDto.features.Count; i++)
            {
                petDto.features.Add(srcDto.features[i]);
            }
            petDto.formation_slot = srcDto.formation_slot;
            petDto.name = srcDto.name;
            petDto.pet_id = srcDto.pet_id;
            petDto.combat_props = CopyCombatPropertiesDto(srcDto.combat_props);
            petDto.pet_spirit = CopyPetSpiritDto(srcDto.pet_spirit);
            petDto.qualification_level = srcDto.qualification_level;

            for (int i = 0; i < srcDto.skill_books.Count; i++)
            {
                petDto.skill_books.Add(srcDto.skill_books[i]);
            }

            return petDto;
        }

        /// <summary>
        /// Checks run in fixed order: skill books, spirit, basic qualification, then total
        /// qualification. At most one popup is shown per call. Its OK callback clears that check's
        /// flag and calls this method again with the stored arguments, so the next check runs, and
        /// confirm fires once no check applies. Cancel goes straight to the caller's callback. The
        /// cleared flags persist until ResetTipsFlag.
        /// </summary>
        public void ConfirmConsumePet(PetDto petDto, QCommonPopupUIController.Callback cancel, QCommonPopupUIController.Callback confirm, bool compose = false)
        {
            TempPetDtoForTips = petDto;
            TempCallbackCancelFroTips = cancel;
            TempCallbackConfirmFroTips = confirm;
            this.is_compose = compose;
            // 获取提醒包含的宠物
            PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
            if (tips_skillbook && petDto.skill_books.Count > 0)
            {
                string strHint = QLanguage.GetLangCustom("Pet_Confirm_Cost_Skillbook");
                List<string> strButtonList = new List<string>();
                strButtonList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                strButtonList.Add(QLanguage.GetLangCustom("Common_OK"));
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(cancel);
                callbackList.Add(ConfirmFuncSkillbook);
                QCommon.CreateCommonPopup(strHint, strButtonList, callbackList);
            }
            else if (tips_spirit && petDto.pet_spirit != null)
            {
                string strHint = QLanguage.GetLangCustom("Pet_Confirm_Cost_Spirit");
                List<string> strButtonList = new List<string>();
                strButtonList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                strButtonList.Add(QLanguage.GetLangCustom("Common_OK"));
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(cancel);
                callbackList.Add(ConfirmFuncSpirit);
                QCommon.CreateCommonPopup(strHint, strButtonList, callbackList);
            }
            else if (tips_basic_qualification
                && petCfg.BasicQualification >= REMIND_COST_PET_BASIC_QULIFICATION)
            {
                string strHint = QLanguage.GetLangCustom("Pet_Confirm_Cost_Basic_Qulification");
                List<string> strButtonList = new List<string>();
                strButtonList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                strButtonList.Add(QLanguage.GetLangCustom("Common_OK"));
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(cancel);
                callbackList.Add(ConfirmFuncBasicQulification);
                QCommon.CreateCommonPopup(strHint, strButtonList, callbackList);
            }
            else if (compose && tips_total_qualification
                && petDto.extra_qualification >= REMIND_COST_PET_COMPOSE_TOTAL_QULIFICATION)
            {
                string strHint = QLanguage.GetLangCustom("Pet_Confirm_Cost_Compose_Total_Qulification");
                strHint = strHint.Replace("%1", REMIND_COST_PET_COMPOSE_TOTAL_QULIFICATION.ToString());

                List<string> strButtonList = new List<string>();
                strButtonList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                strButtonList.Add(QLanguage.GetLangCustom("Common_OK"));
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(cancel);
                callbackList.Add(ConfirmFuncTotalQulification);
                QCommon.CreateCommonPopup(strHint, strButtonList, callbackList);
            }
            else if (!compose && tips_total_qualification
                && petDto.extra_qualification >= REMIND_COST_PET_TOTAL_QULIFICATION
                && petCfg.Quality >= 4)
            {
                string strHint = QLanguage.GetLangCustom("Pet_Confirm_Cost_Total_Qulification");
                strHint = strHint.Replace("%1", REMIND_COST_PET_TOTAL_QULIFICATION.ToString());

                List<string> strButtonList = new List<string>();
                strButtonList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                strButtonList.Add(QLanguage.GetLangCustom("Common_OK"));
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(cancel);
                callbackList.Add(ConfirmFuncTotalQulification);
                QCommon.CreateCommonPopup(strHint, strButtonList, callbackList);
            }
            else
            {
                confirm();
            }
        }
        // 替身术
        public void SoulConsumePet(PetDto petDto, QCommonPopupUIController.Callback cancel, QCommonPopupUIController.Callback confirm, bool soul = true)
        {
            TempPetDtoForTips = petDto;
            TempCallbackCancelFroTips = cancel;
            TempCallbackConfirmFroTips = confirm;
            this.is_compose = soul;
            {
                confirm();
            }
        }

        // 提醒类型措施情况
        private PetDto TempPetDtoForTips = null;
        private bool is_compose = false;
        private QCommonPopupUIController.Callback TempCallbackCancelFroTips;
        private QCommonPopupUIController.Callback TempCallbackConfirmFroTips;

        /// <summary>
        /// True means the check still shows its popup. Each is cleared by its own confirm callback.
        /// </summary>
        private bool tips_skillbook = true;
        private bool tips_spirit = true;
        private bool tips_basic_qualification = true;
        private bool tips_total_qualification = true;

        /// <summary>
        /// Callers reset the flags before starting a new consume flow; otherwise checks confirmed
        /// earlier are skipped.
        /// </summary>
        public void ResetTipsFlag()
        {
            tips_skillbook = true;
            tips_spirit = true;
            tips_basic_qualification = true;
            tips_total_qualification = true;
        }
        private void ConfirmFuncSkillbook()
        {
            tips_skillbook = false;
            ConfirmConsumePet(TempPetDtoForTips, TempCallbackCancelFroTips, TempCallbackConfirmFroTips, is_compose);
        }

        private void ConfirmFuncSpirit()
        {
            tips_spirit = false;
            ConfirmConsumePet(TempPetDtoForTips, TempCallbackCancelFroTips, TempCallbackConfirmFroTips, is_compose);
        }

        private void ConfirmFuncBasicQulification()
        {
            tips_basic_qualification = false;
            ConfirmConsumePet(TempPetDtoForTips, TempCallbackCancelFroTips, TempCallbackConfirmFroTips, is_compose);
        }

        private void ConfirmFuncTotalQulification()
        {
            tips_total_qualification = false;
            ConfirmConsumePet(TempPetDtoForTips, TempCallbackCancelFroTips, TempCallbackConfirmFroTips, is_compose);
        }

        // 获得等级资质
        public int GetLevelQualification(PetDto petDto)
        {
            int level_qualification = petDto.extra_qualification;
            if (petDto.qualification_level > 1)
            {
                PetPromotionCfg levelCfg = GetPetPromotionCfg(petDto.cfg_id, petDto.qualification_level - 1);
                level_qualification = petDto.extra_qualification - levelCfg.MaxQualification;
            }
            return level_qualification;
        }

        private int GetSimpleLevelQualification(SimplePetDto simPetDto)
        {
            int level_qualification = simPetDto.extra_qualification;
            if (simPetDto.qualification_level > 1)
            {
                PetPromotionCfg levelCfg = GetPetPromotionCfg(simPetDto.cfg_id, simPetDto.qualification_level - 1);
                level_qualification = simPetDto.extra_qualification - levelCfg.MaxQualification;
            }
            return level_qualification;
        }

        // 获得当前晋升所需要的资质
        public int GetRequireQualificationToLevelup(PetDto petDto)
        {
            PetPromotionCfg levelCfg = GetPetPromotionCfg(petDto.cfg_id, petDto.qualification_level);
            int required = levelCfg.MaxQualification;
            if (petDto.qualification_level > 1)
            {
                PetPromotionCfg levelFormerCfg = GetPetPromotionCfg(petDto.cfg_id, petDto.qualification_level - 1);
                required = levelCfg.MaxQualification - levelFormerCfg.MaxQualification;
            }
            return required;
        }

        // 获取总资质
        public int GetTotalQualification(PetDto petDto)
        {
            return petDto.extra_qualification;
        }

        // 获取当前晋升等级
        public string GetStandardQualificationString(PetDto petDto)
        {
            return IsPetMaxQualificationLevel(petDto.qualification_level) ? "[ff5a0a]" + QLanguage.GetLangCustom("Common_Level_Backup") + PROMOTION_MAX_LEVEL + "[-] " + QLanguage.GetLangCustom("Common_Max_Backup") : "[ff5a0a]" + QLanguage.GetLangCustom("Common_Level_Backup") + petDto.qualification_level + "[-] +" + GetLevelQualification(petDto);
        }

        public string GetSimpleStandardQualificationString(SimplePetDto simPetDto)
        {
            return IsPetMaxQualificationLevel(simPetDto.qualification_level) ? "[ff5a0a]" + QLanguage.GetLangCustom("Common_Level_Backup") + PROMOTION_MAX_LEVEL + "[-] " + QLanguage.GetLangCustom("Common_Max_Backup") : "[ff5a0a]" + QLanguage.GetLangCustom("Common_Level_Backup") + simPetDto.qualification_level + "[-] +" + GetSimpleLevelQualification(simPetDto);
        }

        public bool IsPetMaxQualificationLevel(int level)
        {
            return level >= PROMOTION_MAX_LEVEL;
        }

        // 是否上阵状态
        public bool IsPetFront(PetDto petDto)
        {
            return petDto.formation_slot >= 0;
        }

        // 是否在队伍中
        private bool IsPetInTeam(PetDto petDto)
        {
            if (QGameModeManager.Instance.IsInTeamMode)
            {
                foreach (TeamPetDto dto in QTeamData.Instance.MyTeamPets.Values)
                {
                    if (petDto.pet_id == dto.pet_id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // 是否达到宠物数量上限
        public bool IsPetCountMax()
        {
            return qyData.PetList.Count >= PET_NUM_MAX;
        }

        // 是否达到宠物存仓上限
        public bool IsPetCanDepositCountMax()
        {
            return qyData.DepositPetList.Count + SelectedDepositOrUnDepositPet.Count > qyData.DepositPetCount;
        }

        // 是否购买到最大雪藏上限
        public bool IsPetDepositCountMax()
        {
            return qyData.DepositPetCount >= PET_DEPOSIT_MAX_NUM;
        }

        // 是否锁定状态
        public bool IsPetLocked(PetProtectionStatus status)
        {
            return !(status == PetProtectionStatus.PET_PROTECTION_FREE);
        }

        private bool IsHighQualityPet(int quality)
        {
            return quality >= 80;
        }

        /// <summary>
        /// Basic qualification of 80 or above gets the highlight color with an outline. Otherwise
        /// the label takes default_color and its outline is removed.
        /// </summary>
        public void SetPetNameLabelByBasicQualification(UILabel lbl, int basic_quali, Color default_color)
        {
            Color highQualityColor = new Color(1.0f, 0.45882353f, 0.21960784f);
            Color highQualityOutlineColor = new Color(0.29411766f, 0.19607843f, 0.05882353f);
            if (IsHighQualityPet(basic_quali))
            {
                lbl.color = highQualityColor;
                lbl.effectStyle = UILabel.Effect.Outline;
                lbl.effectColor = highQualityOutlineColor;
            }
            else
            {
                lbl.color = default_color;
                lbl.effectStyle = UILabel.Effect.None;
            }
        }

        public PetProtectionStatus GetProtectionStatus(bool lockStatus)
        {
            if (lockStatus)
                return PetProtectionStatus.PET_PROTECTION_LOCK;
            return PetProtectionStatus.PET_PROTECTION_FREE;
        }

        // 宠物消耗
        public bool CanPetConsume(PetDto petDto)
        {
            return !IsPetFront(petDto) && !IsPetLocked(petDto.protection_status) && !IsPetInTeam(petDto);
        }

        // 允许宠物在界面列表展示
        public bool AllowShowInList(PetDto petDto)
        {
            return !IsPetFront(petDto) && !IsPetInTeam(petDto);
        }

        // 获取宠物资源
        [ExportToLua]
        public int GetPetCount()
        {
            return qyData.PetList != null ? qyData.PetList.Count : 0;
        }

        [ExportToLua]
        public PetDto GetPet(int index)
        {
            if (qyData.PetList != null && index >= 0 && index < qyData.PetList.Count)
            {
                return qyData.PetList[index];
            }

            return null;
        }

        [ExportToLua]
        public int GetDepositPetCount()
        {
            return qyData.DepositPetList != null ? qyData.DepositPetList.Count : 0;
        }

        [ExportToLua]
        public SimplePetDto GetDepositPet(int index)
        {
            if (qyData.DepositPetList != null && index >= 0 && index < qyData.DepositPetList.Count)
            {
                return qyData.DepositPetList[index];
            }

            return null;
        }

        [ExportToLua]
        public int GetPetSkillBookCount(PetDto petDto)
        {
            return petDto != null ? petDto.skill_books.Count : 0;
        }

        [ExportToLua]
        public SkillBookDto GetPetSkillBook(PetDto petDto, int index)
        {
            if (petDto != null && index >= 0 && index < petDto.skill_books.Count)
            {
                return petDto.skill_books[index];
            }

            return null;
        }

        // 获取宠物背包特定宠物
        public PetDto GetPetDtoByPetId(int petId)
        {
            List<PetDto> list = qyData.PetList;
            for (int index = 0; index < list.Count; index++)
            {
                PetDto item = list[index];
                if (petId == item.pet_id)
                {
                    return item;
                }
            }
            return null;
        }

        [ExportToLua]
        public string GetPetNameByPetId(int petId)
        {
            PetDto petDto = GetPetDtoByPetId(petId);
            return QCommon.GetPetName(petDto);
        }

        public PetSpiritDto GetPetSpiritDtoById(int id)
        {
            for (int i = 0; i < PetSpiritList.Count; i++)
            {
                PetSpiritDto dto = PetSpiritList[i];
                if (id == dto.id)
                {
                    return dto;
                }
            }
            return null;
        }

        // 获得宠物喜好描述
        public string GetPetHobbyDesc(int variety)
        {
            int id = 240100 + variety;
            return QLanguage.GetLang(LangConfig.MISC_DESC1, id);
        }

        public string GetPetVarietyString(PetCfg petCfg)
        {
            int variety = petCfg.Variety;
            int miscId = 240100 + variety;
            return QLanguage.GetLang(LangConfig.MISC_DESC, miscId);
        }

        [ExportToLua]
        //  获取宠物技能
        public List<int> GetPetSkill(PetCfg pet_cfg)
        {
            List<int> skill_cfg_id_list = new List<int>();

            if (pet_cfg.AutoSkill > 0)
            {
                skill_cfg_id_list.Add(pet_cfg.AutoSkill);
            }

            if (pet_cfg.ImmediateSkill1 > 0)
            {
                skill_cfg_id_list.Add(pet_cfg.ImmediateSkill1);
            }

            if (pet_cfg.ImmediateSkill2 > 0)
            {
                skill_cfg_id_list.Add(pet_cfg.ImmediateSkill2);
            }

            if (pet_cfg.PassiveSkill > 0)
            {
                skill_cfg_id_list.Add(pet_cfg.PassiveSkill);
            }

            if (pet_cfg.PassiveSkill2 > 0)
            {
                skill_cfg_id_list.Add(pet_cfg.PassiveSkill2);
            }

            return skill_cfg_id_list;
        }

        // 查看是否存在所需求的等级（宠物资质等级）
        public int GetRequiredPetMaxLevel(int required_level)
        {
            int max_level = 0;
            List<PetDto> people = qyData.PetList;
            for (int i = 0; i < people.Count; i++)
            {
                if (people[i].qualification_level >= max_level)
                {
                    max_level = people[i].qualification_level;
                }
                if (max_level >= required_level)
                {
                    break;
                }
            }
            return max_level;
        }

        // 有几个宠物达到某等级以上
        public int GetPetCountByLevel(int level)
        {
            int count = 0;
            List<PetDto> people = qyData.PetList;
            for (int i = 0; i < people.Count; i++)
            {
                if (people[i].qualification_level >= level)
                {
                    count++;
                }
            }
            return count;
        }

        //带N镶嵌技能书(达到某品质以上的个数)
        public int GetEquipSkillBookCount(int quality)
        {
            GetSkillBookList();
            int count = 0;
            for (int j = 0; j < SkillBookList[0].Count; j++)
            {
                SkillBookDto dto = SkillBookList[0][j];
                SkillBookCfg cfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
                if (dto.equiped && cfg.Quality >= quality)
                {
                    count++;
                }
            }
            return count;
        }

        // 根据当前宠物位置，返回可以交换的宠物位置
        public List<PetDto> GetFormationInfo(bool[] petFormationArray)
        {
            List<PetDto> list = new List<PetDto>();

            for (int i = 0; i < petFormationArray.Length; i++)
            {
                petFormationArray[i] = true;
            }

            List<PetDto> pPetDtoLists = qyData.PetList;
            for (int i = 0; i < pPetDtoLists.Count; i++)
            {
                PetDto item = pPetDtoLists[i];
                if (item.formation_slot >= 0)
                {
                    petFormationArray[item.formation_slot] = false;
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据宠物DTO获取模型ID
        /// </summary>
        /// <param name="petDto">The pet dto.</param>
        /// <returns>模型ID</returns>
        public int GetPetModelId(PetDto petDto)
        {
            if (petDto.pokedex == null)
            {
                return 0;
            }

            PokedexCfg pCfg = CfgManager.GetConfigById<PokedexCfg>(petDto.pokedex.id);
            string[] petArr = pCfg.Fashions.Split(new char[] { ';' });

            int modelId = int.Parse(petArr[petDto.pokedex.model_index]);

            return modelId;
        }

        /// <summary>
        /// 获取宠物模型
        /// </summary>
        /// <param name="petCfgId">宠物配置ID</param>
        /// <param name="selcetModel">索引值</param>
        /// <returns></returns>
        public int GetPetModelId(int petCfgId, int selcetModel)
        {
            PokedexCfg pCfg = GetPokedexInfo(petCfgId);
            if (pCfg != null)
            {
                string[] petArr = pCfg.Fashions.Split(new char[] { ';' });

                int modelId = int.Parse(petArr[selcetModel]);

                return modelId;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 获取宠物图鉴配置
        /// </summary>
        /// <param name="cfgId"></param>
        /// <returns></returns>
        private PokedexCfg GetPokedexInfo(int cfgId)
        {
            PokedexCfg ret = null;

            IList<CfgBase> list = CfgManager.GetConfig<PokedexCfg>();
            for (int i = 0; i < list.Count; i++)
            {
                PokedexCfg item = (PokedexCfg)list[i];
                if (cfgId >= item.MinPetId && cfgId <= item.MaxPetId)
                {
                    ret = item;
                }
            }

            return ret;
        }

        /// <summary>
        /// Attaches the pushed pokedex to every pet whose range row has the pushed id. When
        /// NeedGetNewFeatureId is set and the pushed star is 8, each feature with an entry in
        /// OldFeature is swapped for its counterpart.
        /// </summary>
        private void UpdatePetDtoPokePush_Handler(QProtoMessage msg)
        {
            PokeDexInfoPush push = (PokeDexInfoPush)msg.Msg;

            // 更新相应宠物的对应DTO
            List<PetDto> pPetDtolist = qyData.PetList;
            foreach (var pPetDto in pPetDtolist)
            {
                PokedexCfg pCfg = GetPokedexInfo(pPetDto.cfg_id);
                if (pCfg != null && pCfg.Id == push.pokedex.id)
                {
                    pPetDto.pokedex = push.pokedex;

                    // 更新特性换模型
                    if (QPetData.Instance.NeedGetNewFeatureId && push.pokedex.star == 8)
                    {
                        for (int j = 0; j < pPetDto.features.Count; j++)
                        {
                            isFindNewFeature = false;
                            int get_new = GetNewFeatureId(pPetDto.features[j].cfg_id, pPetDto);
                            if (isFindNewFeature)
                            {
                                pPetDto.features[j].cfg_id = get_new;
                            }
                        }
                    }
                }
            }
            NeedGetNewFeatureId = false;
        }

        /// <summary>
        /// Side result of GetNewFeatureId, since its return value alone cannot say whether a
        /// mapping was found. The caller resets it before each call.
        /// </summary>
        bool isFindNewFeature = false;

        /// <summary>
        /// OldFeature and NewFeature are parallel ';' lists: the position of the old id selects the
        /// new id. Example: "11;12;13" and "21;22;23" map 12 to 22. A found id whose counterpart is
        /// missing or unparseable yields 0 with the flag set, and an unfound id is returned
        /// unchanged.
        /// </summary>
        private int GetNewFeatureId(int oldFeatureId, PetDto petDto)
        {
            PokedexCfg pCfg = CfgManager.GetConfigById<PokedexCfg>(petDto.pokedex.id);
            string[] petArr = pCfg.OldFeature.Split(new char[] { ';' });

            // 获取需要转译的特性下标
            int index = -1;
            for (int i = 0; i < petArr.Length; i++)
            {
                int tmp = int.Parse(petArr[i]);
                if (oldFeatureId == tmp)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                string[] newFeatureId = pCfg.NewFeature.Split(new char[] { ';' });
                isFindNewFeature = true;
                int part = 0;
                if (index >= 0 && index < newFeatureId.Length)
                {
                    int.TryParse(newFeatureId[index], out part);
                }
                return part;
            }
            isFindNewFeature = false;
            return oldFeatureId;
        }
        #endregion

        // 已领取奖励列表
        private List<int> RewardedTaskID = null;
        public bool petTargetFinished = false;

        #region 宠物目标
        /// <summary>
        /// Throttle for UpdatePetTarget, measured in Time.unscaledTime.
        /// </summary>
        private float nextRemindTime;

        /// <summary>
        /// Runs on the 30-second timer but acts at most once per REMIND_PET_TARGET_INTERVAL
        /// seconds. It flags a reminder if any pet of quality 5 or higher is fully promoted, or if
        /// the configured number exceeds the count of leading targets met (TargetPara1 read as
        /// level, TargetPara2 as count). Example: config 3 with two targets met → remind.
        /// </summary>
        private void UpdatePetTarget(object param)
        {
            if(Time.unscaledTime < nextRemindTime)
            {
                return;
            }
            nextRemindTime = Time.unscaledTime + REMIND_PET_TARGET_INTERVAL;
            bool remindFlag = false;
            // 首先检查高品质宠物的晋升状态
            if (qyData.PetList != null)
            {
                for (int i = 0; i < qyData.PetList.Count; i++)
                {
                    PetDto dto = qyData.PetList[i];
                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
                    if (petCfg.Quality >= 5)
                    {
                        int loopStatus = QPetData.Instance.GetPetUpgradeStatus(qyData.PetList[i]);
                        if (loopStatus == QPetData.UPGRADE_STATUS_MAX)
                        {
                            remindFlag = true;
                            break;
                        }
                    }
                }
            }

            int cfgNumb = 0;
            IList<CfgBase> petTargetCfg = CfgManager.GetConfig<PetTargetCfg>();
            for (int i = 0; i < petTargetCfg.Count; i++)
            {
                PetTargetCfg item = (PetTargetCfg)petTargetCfg[i];

                int paraLevel = item.TargetPara1;
                int exceedLvPetNumb = GetPetCountExceedLv(paraLevel);

                int paraNumb = item.TargetPara2;

                // Counting stops at the first unmet target, so only a consecutive run from the
                // first row counts.
                if (exceedLvPetNumb >= paraNumb)
                {
                    cfgNumb += 1;
                }
                else
                {
                    break;
                }
            }

            int claimedRewardCount = QPetData.REMIND_PET_TARGET_TASK_NUM;
            if (claimedRewardCount > cfgNumb)
            {
                remindFlag = true;
            }


            if (remindFlag)
            {
                showPanel = true;
                QEventCenter.Instance.SendEvent(QEventType.NEW_INFO,true);
            }
        }

        /// <summary>
        /// True when some target is met (here TargetPara2 is read as the level and TargetPara1 as
        /// the pet count) and is unclaimed, provided it is the first row or the row before it is
        /// claimed. This drives the red-dot reminder.
        /// </summary>
        public bool CheckPetTargetCompleted()
        {
            IList<CfgBase> petTargetCfg = CfgManager.GetConfig<PetTargetCfg>();
            for (int i = 0; i < petTargetCfg.Count; i++)
            {
                PetTargetCfg item = (PetTargetCfg) petTargetCfg[i];
                int petPara2 = item.TargetPara2;
                int exceedLvPetNumb = GetPetCountExceedLv(petPara2);          // 获取满足条件宠物数量
                int petPara1 = item.TargetPara1;                              // 获取指定数量的宠物之后领取奖励
                
                // 满足条件
                if (exceedLvPetNumb >= petPara1)
                {
                    int id = item.Id;
                    if (i == 0)
                    {
                        // 第一个直接判断领取情况
                        if (!CheckPetTargetClaimed(id))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // 判断前一个是否领取
                        PetTargetCfg former = (PetTargetCfg)petTargetCfg[i - 1];
                        if (CheckPetTargetClaimed(former.Id)
                            && !CheckPetTargetClaimed(id))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取满足大于某资质的宠物数
        /// </summary>
        /// <param name="lv">等级</param>
        /// <returns></returns>
        private int GetPetCountExceedLv(int lv)
        {
            int numb = 0;
            if (qyData.PetList != null)
            {
                for (int i = 0; i < qyData.PetList.Count; i++)
                {
                    PetDto dto = qyData.PetList[i];
                    if (dto != null)
                    {
                        if (dto.qualification_level >= lv)
                        {
                            numb++;
                        }
                    }
                }
            }
            
            if (qyData.DepositPetList != null)
            {
                for (int i = 0; i < qyData.DepositPetList.Count; i++)
                {
                    if (qyData.DepositPetList[i] != null)
                    {
                        SimplePetDto dto = qyData.DepositPetList[i];
                        if (dto.qualification_level >= lv)
                        {
                            numb++;
                        }
                    }
                }
            }
            return numb;
        }

        [ExportToLua]
        public bool CheckPetTargetClaimed(int id)
        {
            return RewardedTaskID != null && RewardedTaskID.Contains(id);
        }

        public bool showPanel = true;

        public void RequestOpenPetTargetPanel()
        {
            OpenPetTargetPanelRequest msg = new OpenPetTargetPanelRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_OPEN_PET_TARGET_PANEL, msg);
        }

        /// <summary>
        /// Stores the claimed ids. The targets are finished once the claimed count reaches the
        /// number of PetTargetCfg rows. If not, it refreshes the reminder and starts the 30-second
        /// timer that calls UpdatePetTarget.
        /// </summary>
        private void OpenPetTargetPanelReponse_Handler(QProtoMessage msg)
        {
            OpenPetTargetPanelResponse data = (OpenPetTargetPanelResponse)msg.Msg;
            RewardedTaskID = data.rewarded_task_id;

            petTargetFinished = CheckPetTargetFinish();
            showPanel = !petTargetFinished;

            if (!petTargetFinished)
            {
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam()
                {
                    type = QRemindType.Pet_TARGET,
                    hasNew = CheckPetTargetCompleted()
                });
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.PET_TARGET_TIMER, UpdatePetTarget, null, 30f);
            }
        }

        /// <summary>
        /// The claimed id arrives as an object and is parsed from its string form. A duplicate id
        /// is not added twice. Once every target is claimed, the timer is removed.
        /// </summary>
        private void Claim_PetTargetReward_Handler(object param)
        {
            int id = int.Parse(param.ToString());
            if (RewardedTaskID != null)
            {
                if (RewardedTaskID.IndexOf(id) == -1)
                {
                    RewardedTaskID.Add(id);
                }
                // update notice.
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam()
                {
                    type = QRemindType.Pet_TARGET,
                    hasNew = CheckPetTargetCompleted()
                });
                // update sevengoal.
                QEventCenter.Instance.SendEvent(QEventType.UPDATE_SEVENGOAL_FOR_SERVER_PUSH);
                // to create op effect.
                QEventCenter.Instance.SendEvent(QEventType.CLAIM_PET_TARGET_REWARD_FINISHED, id);

                petTargetFinished = CheckPetTargetFinish();
                if (petTargetFinished)
                {
                    QEventCenter.Instance.RemoveTimerEvent(QEventType.PET_TARGET_TIMER);
                }
            }
        }

        /// <summary>
        /// Compares counts only: finished means at least as many claimed ids as there are target
        /// rows.
        /// </summary>
        private bool CheckPetTargetFinish()
        {
            IList<CfgBase> petTargetCfg = CfgManager.GetConfig<PetTargetCfg>();
            if (RewardedTaskID == null)
            {
                return false;
            }
            if (RewardedTaskID.Count >= petTargetCfg.Count)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
