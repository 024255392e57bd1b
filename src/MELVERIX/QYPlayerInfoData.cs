/*
 * Keeps the local player's server profile on the client as a lazily created singleton, and keeps
 * dependent game state in step with it. RegisterMsgHandler binds each message id to a handler. The
 * Request methods send protobuf requests through QMessageService, and the matching handlers store
 * each reply and announce it through QEventCenter. Most setters write into the shared PlayerDto
 * and call Refresh, which reassigns PlayerInfo so HavePlayerData fires again. UpdateData applies
 * partial change DTOs, and TickPhysicalPower regenerates physical power on a repeating timer that
 * the player-info reply starts. Destroy unregisters everything before dropping the instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Derives from QBaseData, whose DoInit, RegisterMsgHandler and UnregisterMsgHandler hooks are
    /// overridden here. Besides the profile, the class carries combat-effectiveness math, title,
    /// share, login-reward and marriage state.
    /// </summary>
    [ExportToLua]
    public class QYPlayerInfoData : QBaseData
    {
        /// <summary>
        /// Backing field for the lazy singleton. Destroy sets it back to null, so the next Instance
        /// read constructs a new object.
        /// </summary>
        static private QYPlayerInfoData instance = null;
        /// <summary>
        /// The constructor body is empty, so fields such as globalData stay unset until DoInit runs
        /// on the new instance.
        /// </summary>
        [ExportToLua]
        public static QYPlayerInfoData Instance { get { return instance ?? (instance = new QYPlayerInfoData()); } }
      
        /// <summary>
        /// Cached QYGlobalData singleton, assigned in DoInit. Handlers and the combat math read and
        /// write shared totals and mount state through it, so they depend on DoInit having run.
        /// </summary>
        QYGlobalData globalData;

        /// <summary>
        /// Multiplier applied to the final player score in CalulateCombatEffect. It is parsed from
        /// config in DoInit.
        /// </summary>
        public float CombatEffectPlayerParam;
        /// <summary>
        /// Pet counterpart of the player multiplier, parsed in DoInit from the same config row.
        /// </summary>
        public float CombatEffectPetParam;

        /// <summary>
        /// The server's player record. It is null until the first player-info reply, and most
        /// properties return defaults while it is null.
        /// </summary>
        private PlayerDto _playerInfo;

        /// <summary>
        /// Countdown to the next physical-power point. Each TickPhysicalPower call decrements it,
        /// and it is reset from config after each regeneration.
        /// </summary>
        private int _physicalPowerUpdataTime;

        private ProfessionCfg _professionCfg;
        private AnimationCfg _animCfg;

        /// <summary>
        /// Per-pet effectiveness entries. Each combat-effectiveness reply replaces the list, and
        /// CalculateTotalCombatEffectiveness sums it.
        /// </summary>
        private List<PetCombatEffectiveness> pet_combats = new List<PetCombatEffectiveness>();
        /// <summary>
        /// After the player-info reply this is the same list object as PlayerInfo.slot_info, sorted
        /// by equipment_type. EnhanceEquipment and EquipmentRisingStar index it by type minus one.
        /// </summary>
        public List<EquipmentSlotInfoDto> EquipmentSlotInfoList = new List<EquipmentSlotInfoDto>();
        /// <summary>
        /// Owned titles with their equip flags. The self-title reply replaces the list,
        /// GetNewTitleHandler appends to it, and title-change pushes reset the flags.
        /// </summary>
        private List<TitleInfoDto> SelfTitleInfo = new List<TitleInfoDto>();

        /// <summary>
        /// Kept outside PlayerDto; the PhysicalPower setter clamps it at zero.
        /// </summary>
        private int _playerPhysicalPower = 0;

        private int mToday_rmb;

        /// <summary>
        /// Kept outside PlayerDto. It is seeded from player.virtualPvpScore and updated from change
        /// DTOs.
        /// </summary>
        private int mVirtualPvpScore;

        public bool ClaimedFirstPurchaseReward = false;
        #region Game Fields

        public QYPlayerInfoData()
        {
        }

        /// <summary>
        /// Reads config row 960101 and parses Para1 and Para2 with float.Parse. That call uses the
        /// current culture and throws on null or malformed text, so a bad row stops initialisation
        /// here.
        /// </summary>
        protected override void DoInit()
        {
            globalData = QYGlobalData.Instance;

            MiscCfg dataConfig = CfgManager.GetConfigById<MiscCfg>(960101);
            CombatEffectPlayerParam = float.Parse(dataConfig.Para1);
            CombatEffectPetParam = float.Parse(dataConfig.Para2);
        }

        public override void Cleanup()
        {
           
        }

        /// <summary>
        /// Order matters here. Handlers and the physical-power timer are removed before Cleanup,
        /// and the field is cleared last so a later Instance read builds a fresh object. With no
        /// instance the call does nothing.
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
        /// Every id bound here has a matching entry in UnregisterMsgHandler with the same delegate.
        /// Any handler added here must also be added there, or it stays bound after Destroy.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PLAYER_INFO, GetPlayerInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, ChangeTalentTypeResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, GetCombatPropertiesResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO, GetPlayerPhysicalPowerResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_COMBAT_EFFECTIVENESS, GetCombatEffectivenessResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_FASHION, EquipFashionResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, EquipAuxiliaryPetResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_WING, EquipWingResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO, GetOtherPlayerBasicInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS, NoticeShareSucess_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_SHARE_REWARD, ClaimShareSucess_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_CHANGE_TITLE, Get_ChangeTitleHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_ADD_TITLE, GetNewTitleHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_BUY_FASHION_ITEM, BuyFashionResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SELF_TITLE_INFO, GetSelfTitleInfo_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_SEND_BIG_EXPRESSION, Get_ShowBigExpressionHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_CUMULATIVE_LOGIN_INFO, GetCumulativeLoginInfoHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MY_MARRY_INFO, GetMyMarryInfoResponseHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_ORDER_MARRIAGE, OrderMarriagePushHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OTHER_RESPONSE_ORDER, OtherResponseOrderPushHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_INVITE_GUEST, InviteGuestPushHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RESPONSE_INVITE_MARRIAGE, ResponseInviteMarriagePushHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_CONFIRM_DIVORCE, ConfirmDivorcePushHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OTHER_RESPONSE_ORDER, OtherResponseOrderHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO, GetMyInvitationInfoHandler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OTHER_CANCEL_ORDER, OtherCancelOrderPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_EQUIP_MOUNT, EquipMountResponse_Handler);
		}

        /// <summary>
        /// Also removes the PHYSICAL_POWER timer that GetPlayerInfoResponse_Handler starts, so
        /// regeneration stops together with the handlers.
        /// </summary>
        protected override void UnregisterMsgHandler()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.PHYSICAL_POWER);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PLAYER_INFO, GetPlayerInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, ChangeTalentTypeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, GetCombatPropertiesResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO, GetPlayerPhysicalPowerResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_COMBAT_EFFECTIVENESS, GetCombatEffectivenessResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, EquipAuxiliaryPetResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_FASHION, EquipFashionResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_WING, EquipWingResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO, GetOtherPlayerBasicInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS, NoticeShareSucess_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_SHARE_REWARD, ClaimShareSucess_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_CHANGE_TITLE, Get_ChangeTitleHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_ADD_TITLE, GetNewTitleHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_BUY_FASHION_ITEM, BuyFashionResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SELF_TITLE_INFO, GetSelfTitleInfo_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_SEND_BIG_EXPRESSION, Get_ShowBigExpressionHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_CUMULATIVE_LOGIN_INFO, GetCumulativeLoginInfoHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MY_MARRY_INFO, GetMyMarryInfoResponseHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_ORDER_MARRIAGE, OrderMarriagePushHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OTHER_RESPONSE_ORDER, OtherResponseOrderPushHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_INVITE_GUEST, InviteGuestPushHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RESPONSE_INVITE_MARRIAGE, ResponseInviteMarriagePushHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_CONFIRM_DIVORCE, ConfirmDivorcePushHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OTHER_RESPONSE_ORDER, OtherResponseOrderHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO, GetMyInvitationInfoHandler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OTHER_CANCEL_ORDER, OtherCancelOrderPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_EQUIP_MOUNT, EquipMountResponse_Handler);
		}

        /// <summary>
        /// Every assignment raises HavePlayerData, even when the same object is assigned again.
        /// Refresh relies on this to rebroadcast after in-place edits.
        /// </summary>
        [ExportToLua]
        public PlayerDto PlayerInfo
        {
            get { return _playerInfo; }
            set
            {
                _playerInfo = value;
                QEventCenter.Instance.SendEvent(QEventType.HavePlayerData, null);
            }
        }

        [ExportToLua]
        public int PlayerId
        {
            get
            {
                // Returns 0 before any player data has arrived.
                return _playerInfo != null ? _playerInfo.public_info.id : 0;
            }
        }

        /// <summary>
        /// ConfigId and Profession read the same field and share the fallback of 1 when no player
        /// is loaded.
        /// </summary>
        public int ConfigId
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.profession : 1;
            }
        }

        [ExportToLua]
        public int Profession
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.profession : 1;
            }
        }

        /// <summary>
        /// Caches the profession row and re-fetches it only when the cached Id differs from
        /// Profession. A profession change therefore picks up the matching row, and so does the
        /// fallback value 1 before login.
        /// </summary>
        public ProfessionCfg Config
        {
            get 
            {
                if (_professionCfg == null || _professionCfg.Id != Profession)
                {
                     _professionCfg = CfgManager.GetConfigById<ProfessionCfg>(Profession);
                }

                return _professionCfg;
            }
        }

        /// <summary>
        /// Chained cache: resolves Config first, then reloads the animation row when the cached Id
        /// no longer equals Config.Model. Model is cast to int for the lookup.
        /// </summary>
        public AnimationCfg AnimCfg {
            get {
                if(_animCfg==null || _animCfg.Id !=Config.Model){
                    _animCfg = CfgManager.GetConfigById<AnimationCfg>((int)Config.Model);
                }

                return _animCfg;
            }
        }

        /// <summary>
        /// With no player loaded the getter returns an empty string and the setter is ignored.
        /// </summary>
        [ExportToLua]
        public string Name
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.name : string.Empty;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.public_info.name = value;
                }
            }
        }

        [ExportToLua]
        public int Level
        {
            get
            {
                // Defaults to level 1 rather than 0 while no player is loaded, so IsLevelEnough(1)
                // is true even before login.
                return _playerInfo != null ? _playerInfo.public_info.level : 1;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.public_info.level = value;
                }
            }
        }

        public int Exp
        {
            get
            {
                return _playerInfo != null ? _playerInfo.xp : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.xp = value;
                }
            }
        }

        /// <summary>
        /// Without player data the getter returns a new empty DTO on each call, so edits to it are
        /// lost. The setter requires PlayerInfo to be loaded.
        /// </summary>
        public TransFormationDto TransformationInfo 
        {
            get { return PlayerInfo != null ? PlayerInfo.public_info.transfer_info : new TransFormationDto(); }
            set { PlayerInfo.public_info.transfer_info = value; }
        }

        /// <summary>
        /// Stores the value and clamps negatives to zero, so setting -50 leaves 0. It then calls
        /// Refresh so HavePlayerData listeners redraw. With no player the whole call does nothing.
        /// </summary>
        public int Gold
        {
            get
            {
                return _playerInfo != null ? _playerInfo.gold : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.gold = value;

                    if (_playerInfo.gold < 0)
                    {
                        _playerInfo.gold = 0;
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Follows the same store, clamp and Refresh pattern as Gold.
        /// </summary>
        [ExportToLua]
        public int BlueDiamond
        {
            get
            {
                return _playerInfo != null ? _playerInfo.blue_diamond : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.blue_diamond = value;

                    if (_playerInfo.blue_diamond < 0)
                    {
                        _playerInfo.blue_diamond = 0;
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Follows the same store, clamp and Refresh pattern as Gold. UpdateData bypasses this
        /// setter and writes red_diamond directly.
        /// </summary>
        [ExportToLua]
        public int RedDiamond
        {
            get
            {
                return _playerInfo != null ? _playerInfo.red_diamond : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.red_diamond = value;

                    if (_playerInfo.red_diamond < 0)
                    {
                        _playerInfo.red_diamond = 0;
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Unlike the other currencies, this property has no null fallback, clamp or Refresh. It
        /// requires PlayerInfo to be loaded.
        /// </summary>
        [ExportToLua]
        public int LimitTimeDiamond
        {
            get
            {
                return _playerInfo.limit_blue_diamond;
            }

            set
            {
                _playerInfo.limit_blue_diamond = value;
            }
        }

        /// <summary>
        /// Follows the same clamp and Refresh pattern. UpdateData writes pet_soul directly and
        /// relies on its own final Refresh instead.
        /// </summary>
        public int PetSoul
        {
            get
            {
                return _playerInfo != null ? _playerInfo.pet_soul : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.pet_soul = value;

                    if (_playerInfo.pet_soul < 0)
                    {
                        _playerInfo.pet_soul = 0;
                    }

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Plain pass-through with no clamp and no event.
        /// </summary>
        public int Stamina
        {
            get
            {
                return _playerInfo != null ? _playerInfo.stamina : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.stamina = value;
                }
            }
        }

        /// <summary>
        /// Clamps zero or less to 0. It raises EVENT_UI_UPDATE_PHYSICALPOWER on every set, even
        /// when the value is unchanged. TickPhysicalPower increments through this setter, so each
        /// regenerated point notifies the UI.
        /// </summary>
        [ExportToLua]
        public int PhysicalPower
        {
            get { return _playerPhysicalPower; }
            set
            {
                _playerPhysicalPower = value > 0 ? value : 0;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_UPDATE_PHYSICALPOWER);
            }
        }

        /// <summary>
        /// Exposed to Lua. A write takes effect on the next TickPhysicalPower call.
        /// </summary>
        [ExportToLua]
        public int PhysicalPowerUpdataTime
        {
            get { return _physicalPowerUpdataTime; }
            set { _physicalPowerUpdataTime = value; }
        }

        /// <summary>
        /// Writes only into PlayerDto. UpdateData separately copies the same score into
        /// QAdvancedPVPData.
        /// </summary>
        public int AdvancedScore
        {
            get
            {
                return _playerInfo != null ? _playerInfo.advancedpvpScore : 0;
            }
            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.advancedpvpScore = value;
                }
            }
        }

        /// <summary>
        /// After clamping, asks QTotemData to recheck its reminder before Refresh runs. The totem
        /// check therefore sees the new essence before HavePlayerData listeners do.
        /// </summary>
        public int Essence
        {
            get
            {
                return _playerInfo != null ? _playerInfo.essence : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.essence = value;

                    if (_playerInfo.essence < 0)
                    {
                        _playerInfo.essence = 0;
                    }

                    QTotemData.Instance.CheckNewRemind();

                    Refresh();
                }
            }
        }

        /// <summary>
        /// Calls Refresh without clamping. HavePurchased treats any positive value as a past
        /// top-up.
        /// </summary>
        public int chongzhirmb
        {
            get
            {
                return _playerInfo != null ? _playerInfo.top_up_rmb : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.top_up_rmb = value;

                    Refresh();
                }
            }
        }

        [ExportToLua]
        public int Today_rmb 
        {
            get{return mToday_rmb;}
            set{mToday_rmb = value;}
        }

        /// <summary>
        /// RequestChangeTalentType and its handler switch this between 1 and 2.
        /// CalculatePassiveSkillParam indexes the skill lists by Talent minus one, so talent 1 maps
        /// to index 0.
        /// </summary>
        public int Talent
        {
            get
            {
                return _playerInfo != null ? _playerInfo.talent : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.talent = value;
                }
            }
        }

        public string TeamTag
        {
            get
            {
                return _playerInfo != null ? _playerInfo.team_tag : string.Empty;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.team_tag = value;
                }
            }
        }

        public int HuntCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.hunt_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.hunt_count = value;
                }
            }
        }

        /// <summary>
        /// Daily purchase counter. Like the other daily counters below, it is a plain pass-through
        /// with no clamp, event or Refresh.
        /// </summary>
        public int DailyBuyPhysicalPowerCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.daily_buy_physical_power_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.daily_buy_physical_power_count = value;
                }
            }
        }

        public int DailyBuyMagicKeyCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.daily_buy_specia_key_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.daily_buy_specia_key_count = value;
                }
            }
        }

        public int DailyBuyCityRuinsKeyCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.daily_buy_city_ruins_key_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.daily_buy_city_ruins_key_count = value;
                }
            }
        }

        public int DailyBuyGuildFightToken
        {
            get
            {
                return _playerInfo != null ? _playerInfo.daily_buy_guild_war_token_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.daily_buy_guild_war_token_count = value;
                }
            }
        }

        [ExportToLua]
        public int VipLevel
        {
            get
            {
                return _playerInfo != null ? _playerInfo.vip_level : 0;
            }

            // The event is raised after the new level is stored, so listeners reading VipLevel
            // during it see the new value. Setting the same level raises nothing.
            set
            {
                if (_playerInfo != null)
                {
                    if (_playerInfo.vip_level != value)
                    {
                        _playerInfo.vip_level = value;
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_VIP_LEVEL_CHANG);
                    }
                }
            }
        }

        public int DailyUsedNormalTreasureMapCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.use_normal_treasure_map_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.use_normal_treasure_map_count = value;
                }
            }
        }

        public int DailyUsedGoldenTreasureMapCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.use_golden_treasure_map_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.use_golden_treasure_map_count = value;
                }
            }
        }

        public CombatPropertiesDto Props
        {
            // The getter returns a fresh empty DTO when no player is loaded. The setter calls
            // Refresh even then, which reassigns the null PlayerInfo and still raises
            // HavePlayerData.
            get { return _playerInfo != null ? _playerInfo.properties_dto : new CombatPropertiesDto(); }
            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.properties_dto = value;
                }

                Refresh();
            }
        }

        [ExportToLua]
        public bool IsCompareNotesClosed
        {
            get { return _playerInfo != null ? _playerInfo.compete_is_closed : false; }
            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.compete_is_closed = value;
                }
            }
        }

        [ExportToLua]
        public bool RefusedToBeQueried
        {
            get { return _playerInfo != null ? _playerInfo.refused_to_be_queried : false; }
            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.refused_to_be_queried = value;
                }
            }
        }

        /// <summary>
        /// guild_id, together with GuildStatus, decides whether guild data is requested at login.
        /// It also decides whether guild science counts toward combat effectiveness.
        /// </summary>
        [ExportToLua]
        public int GuildId
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.guild_id : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.public_info.guild_id = value;
                }
            }
        }

        [ExportToLua]
        public int GuildStatus
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.guild_statue : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.public_info.guild_statue = value;
                }
            }
        }

        [ExportToLua]
        public int GuildPosition
        {
            get
            {
                return _playerInfo != null ? _playerInfo.public_info.guild_position : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.public_info.guild_position = value;
                }
            }
        }

        /// <summary>
        /// Stored in this class rather than in PlayerDto, but it still calls Refresh. It therefore
        /// raises HavePlayerData even before any player is loaded.
        /// </summary>
        public int VirtualPvpScore
        {
            get { return mVirtualPvpScore; }

            set
            {
                mVirtualPvpScore = value;
                Refresh();
            }
        }
        
        /// <summary>
        /// Player-only effectiveness, set from the server reply or by CalulateCombatEffect.
        /// CalculateTotalCombatEffectiveness adds the pet values to it.
        /// </summary>
        float player_combat_effectiveness = 0;

        [ExportToLua]
        public float PlayerCombatEffectiveness
        {
            get
            {
                return player_combat_effectiveness;
            }
            set
            {
                player_combat_effectiveness = value;
            }
        }

        public int EternalTowerAssCount
        {
            get
            {
                return _playerInfo != null ? _playerInfo.eternal_tower_assist_count : 0;
            }

            set
            {
                if (_playerInfo != null)
                {
                    _playerInfo.eternal_tower_assist_count = value;
                }
            }
        }

        /// <summary>
        /// Replaces the player and pet values and recomputes the shared total. The total becomes
        /// OldTotalCombatEffectiveness only while that old value is still 0. The first reply thus
        /// sets the baseline, and later replies leave it for comparison. The UI refresh event fires
        /// before the popup call.
        /// </summary>
        void GetCombatEffectivenessResponse_Handler(QProtoMessage msg)
        {
            GetCombatEffectivenessResponse response = msg.Msg as GetCombatEffectivenessResponse;

            player_combat_effectiveness = response.player_combat_effectiveness;
            pet_combats = response.pet_combats;

            CalculateTotalCombatEffectiveness();

            if (globalData.OldTotalCombatEffectiveness == 0)
            {
                globalData.OldTotalCombatEffectiveness = globalData.TotalCombateffectiveness;
            }

            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS);

            QCommon.PopupCombatEffectiveness();
        }

        /// <summary>
        /// Sums the pet values as floats, adds the player value and truncates toward zero. Example:
        /// pets 1200.5 and 800.7 plus player 3000.2 give 5001.4, stored as 5001. An empty pet list
        /// leaves just the truncated player value.
        /// </summary>
        void CalculateTotalCombatEffectiveness()
        {
            float temp = 0;
            for (int i = 0; i < pet_combats.Count; ++i)
            {
                temp += pet_combats[i].pet_combat_effectiveness;
            }
            globalData.TotalCombateffectiveness = (int)(temp + player_combat_effectiveness);
        }

        public void RequestGetPlayerInfo()
        {
            // Requests the full player record. Its reply drives most of the login-time setup
            // below.
            GetPlayerInfoRequest request = new GetPlayerInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PLAYER_INFO, request);
        }

        void GetPlayerInfoResponse_Handler(QProtoMessage msg)
        {
            GetPlayerInfoResponse response = msg.Msg as GetPlayerInfoResponse;

            // The VirtualPvpScore setter calls Refresh. HavePlayerData therefore fires once with
            // the previous PlayerDto before the new one is assigned, and again on the next line.
            VirtualPvpScore = response.player.virtualPvpScore;

            PlayerInfo = response.player;

            QFriendData.Instance.numNotRead = PlayerInfo.no_read_msg;

            // Takes a reference to slot_info rather than a copy, so the in-place sort below also
            // reorders the DTO's own list.
            EquipmentSlotInfoList = PlayerInfo.slot_info;

            // Sorts ascending by equipment_type using subtraction. When the types run 1..N without
            // gaps, type N then sits at index N-1, which EnhanceEquipment and EquipmentRisingStar
            // rely on.
            EquipmentSlotInfoList.Sort(delegate (EquipmentSlotInfoDto info1, EquipmentSlotInfoDto info2)
            {
                return (int)info1.equipment_type - (int)info2.equipment_type;
            });

            QHuntData.Instance.HuntRewardCount = PlayerInfo.extra_hunt_reward_count;

            // Guild data is fetched only for a positive guild id with status 2 or higher.
            // NeedUpdateCombatEffect is cleared before the info and apply-list requests are sent.
            if (PlayerInfo.public_info.guild_id > 0 && PlayerInfo.public_info.guild_statue >= 2)
            {
                QGuildData.Instance.NeedUpdateCombatEffect = false;
                QGuildData.Instance.RequestGuildInfo(PlayerInfo.public_info.guild_id);
                QGuildData.Instance.RequestGetApplyList();
            }
            else
            {
                // Only reads the singleton; no request is sent on this path.
                QGuildData guildData = QGuildData.Instance;
            }

            // Starts the repeating physical-power timer with interval argument 1 and repeat
            // argument -1. UnregisterMsgHandler removes it by the same event type.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.PHYSICAL_POWER, TickPhysicalPower, null, 1, -1);

            // Mount state is seeded only while it is still 0. State 8 is set first, then 1 if a
            // mount is equipped or 2 if not. Later replies leave the state alone.
            if (globalData.MountState == 0)
            {
                globalData.SetMountState(8);
                if (PlayerInfo.equip_mount_id > 0)
                {
                    globalData.SetMountState(1);
                }
                else
                {
                    globalData.SetMountState(2);
                }
            }

            // Looks up the head image in the cache by player id. On a miss it starts a download
            // for this one player and leaves texHeadImage null here.
            texHeadImage = QResourceManager.GetHeadImageFromCache(PlayerId, 1);

            if (texHeadImage == null)
            {
                QResourceManager.Instance.DownloadHeadImage(new List<int>() { PlayerId }, new List<int>() { 0 }, 1);
            }
        }

        /// <summary>
        /// Filled from the head-image cache during the player-info reply, and still null while a
        /// download is pending.
        /// </summary>
        [ExportToLua]
        public Texture2D texHeadImage = null;

        [ExportToLua]
        public string headIconName = "";

        [ExportToLua]
        public void RequestGetOtherPlayerBasicInfo(int player_id, bool showInteractiveUi = false)
        {
            // A request for the local player's own id returns without sending anything.
            if (PlayerId == player_id)
            {
                return;
            }
            GetOtherPlayerBasicInfoRequest request = new GetOtherPlayerBasicInfoRequest()
            {
                player_id = player_id
            };

            // Stored in a field, so only the most recent request's choice applies when a reply
            // arrives.
            this.showInteractiveUi = showInteractiveUi;

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO, request);
        }
        private bool showInteractiveUi = false;
        /// <summary>
        /// With the flag set, the reply fills a fresh UI_Interactive window; otherwise it goes to
        /// rank listeners. EVENT_LOGIC_OTHER_PLAYER_INFO fires in both cases. The flag is not reset
        /// here, so it carries over until the next request sets it.
        /// </summary>
        void GetOtherPlayerBasicInfoResponse_Handler(QProtoMessage msg)
        {
            GetOtherPlayerBasicInfoResponse response = msg.Msg as GetOtherPlayerBasicInfoResponse;

            if (showInteractiveUi)
            {
                QUIManager.Instance.RemoveUIByName("UI_Interactive"); // 重复请求的处理办法

				QUIManager.UI_Instance obj = QUIManager.Instance.CreateUI("UI_Interactive");
                QInteractiveUIController controller = obj.objRoot.GetComponent<QInteractiveUIController>();
                controller.SetParam(response.player_id, response.name, response.level, response.profession, response.clothes_id,
                                                            response.guild_id, response.is_online, response.is_in_team);
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.GetOtherPlayerInfo_InRank, response);
            }

            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_INFO, response);
        }

        public void RequestChangeTalentType(int talent_type)
        {
            // Asks for the opposite of the given talent: 1 requests 2, and any other value
            // requests 1.
            ChangeTalentTypeRequest request = new ChangeTalentTypeRequest()
            {
                new_talent_type = (talent_type == 1) ? 2 : 1
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_TALENT_TYPE, request);
        }

        /// <summary>
        /// Flips Talent locally the same way instead of reading the reply. It then re-requests
        /// combat properties.
        /// </summary>
        void ChangeTalentTypeResponse_Handler(QProtoMessage msg)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("ChangeTalentSuccess"), 3);
            Talent = (Talent == 1) ? 2 : 1;

            RequestGetCombatProperties();
        }

        public void RequestGetCombatProperties()
        {
            GetCombatPropertiesRequest request = new GetCombatPropertiesRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_COMBAT_PROPERTIES, request);
        }

        /// <summary>
        /// Props calls Refresh. needUpdatePetCombatEffect is read and then cleared, so a pending
        /// pet refresh applies to exactly this one properties reply.
        /// </summary>
        void GetCombatPropertiesResponse_Handler(QProtoMessage msg)
        {

            GetCombatPropertiesResponse response = msg.Msg as GetCombatPropertiesResponse;
            Props = response.properties_dto;

            globalData.UpdateTotalCombatEffect(QYGlobalData.Instance.needUpdatePetCombatEffect);

            globalData.needUpdatePetCombatEffect = false;
        }

        public void RequestPlayerPhysicalPowerInfo()
        {
            GetPhysicalPowerInfoRequest request = new GetPhysicalPowerInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO, request);
        }

        /// <summary>
        /// Derives the countdown to the next point. Example: frequency 5 gives 300; with now 1000
        /// and last update 880 the elapsed time is 120, leaving 180. If the elapsed time exceeds
        /// frequency times 60, the result is negative and the next tick regenerates at once.
        /// </summary>
        void GetPlayerPhysicalPowerResponse_Handler(QProtoMessage msg)
        {
            GetPhysicalPowerInfoResponse response = (GetPhysicalPowerInfoResponse)msg.Msg;
            PhysicalPower = response.physical_power;

            MiscCfg dataMisc = CfgManager.GetConfigById<MiscCfg>(90012);
            int frequency = int.Parse(dataMisc.Para1);
            int nowSecond = globalData.GetCurrTime();
            int updataSecond = response.last_update_time;
            int time = nowSecond - updataSecond;
            _physicalPowerUpdataTime = frequency * 60 - time;
        }

        public void RequestEquipFashion(int id, bool eq)
        {

            EquipFashionRequest request = new EquipFashionRequest()
            {
                fashion_id = id,
                equip = eq
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_FASHION, request);
        }

        public void RequestEquipAuxiliaryPet(int id)
        {
            EquipAuxiliaryPetRequest request = new EquipAuxiliaryPetRequest()
            {
                auxiliary_id = id
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_AUXILIARY_PET, request);
        }

        public void RequestEquipWing(int id)
        {
            EquipWingRequest request = new EquipWingRequest()
            {
                wing_id = id
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_WING, request);
        }


        /// <summary>
        /// Shared between RequestEquipMount and its reply handler, so overlapping requests use this
        /// one field.
        /// </summary>
        bool isEquipMount = false;
        /// <summary>
        /// If mount state 4 is present, the player is first dismounted through QMapData. The equip
        /// flag is then saved for the reply handler.
        /// </summary>
        public void RequestEquipMount(int id, bool isEquip)
        {
            isEquipMount = isEquip;

            if (globalData.ContainsMountState(4))
            {
                QMapData.Instance.RequestRideMount(false);
            }
            EquipMountRequest request = new EquipMountRequest()
            {
                mount_id = id,
                is_equip = isEquip
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_EQUIP_MOUNT, request);
        }

        /// <summary>
        /// On equip, stores both ids, remounts if state 4 is still present and sets state 1. On
        /// unequip, zeroes both ids and sets state 2 then state 8. Both paths then refresh combat
        /// properties and recompute the global total.
        /// </summary>
        void EquipMountResponse_Handler(QProtoMessage msg)
        {
            EquipMountResponse response = (EquipMountResponse)msg.Msg;

            if (isEquipMount)
            {
                PlayerInfo.equip_mount_id = response.mount_id;
                PlayerInfo.public_info.mount_cfg_id = response.mount_cfg_id;

                if (globalData.ContainsMountState(4))
                {
                    QMapData.Instance.RequestRideMount(true);
                }

                globalData.SetMountState(1);
            }
            else
            {
                PlayerInfo.equip_mount_id = 0;
                PlayerInfo.public_info.mount_cfg_id = 0;

                globalData.SetMountState(2);
                globalData.SetMountState(8);
            }

            RequestGetCombatProperties();// 装备变化，战斗力刷新

            QEventCenter.Instance.SendEvent(QEventType.PlayObtainMount, response.mount_cfg_id);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT);
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        /// <summary>
        /// Toggles a fashion slot. If the reply's id already sits in the clothes slot, or the
        /// weapon slot for any non-clothes type, that slot is cleared to 0; otherwise the id is
        /// placed there. Example: clothes 0 with reply 305 gives 305, and a second reply for 305
        /// gives 0. The config is read through the bag entry, so the item must be in the bag.
        /// </summary>
        void EquipFashionResponse_Handler(QProtoMessage msg)
        {
            EquipFashionResponse response = msg.Msg as EquipFashionResponse;

            QBagFashionItem bagFashionItem = QYBagData.Instance.GetFashionInBag(response.fashion_id);

            FashionCfg fashionCfg = bagFashionItem.GetFashionCfg();

            if (fashionCfg != null)
            {
                if (fashionCfg.FashionType == (int)FashionItemType.Clothes)
                {
                    if (PlayerInfo.fashion_clothes_id == response.fashion_id)
                    {
                        PlayerInfo.fashion_clothes_id = 0;
                    }
                    else
                    {
                        PlayerInfo.fashion_clothes_id = response.fashion_id;
                    }
                }
                else
                {
                    if (PlayerInfo.fashion_weapon_id == response.fashion_id)
                    {
                        PlayerInfo.fashion_weapon_id = 0;
                    }
                    else
                    {
                        PlayerInfo.fashion_weapon_id = response.fashion_id;
                    }
                }
            }

            // These notifications and refreshes run even when no fashion config was found.
            QEventCenter.Instance.SendEvent(QEventType.BagItemInventory, (int)BagItemType.FASHION);
            RequestGetCombatProperties();// 装备变化，战斗力刷新
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT);
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        void EquipAuxiliaryPetResponse_Handler(QProtoMessage msg)
        {
            EquipAuxiliaryPetResponse response = msg.Msg as EquipAuxiliaryPetResponse;

            // Copies the reply's ids straight into the record, then follows the same refresh
            // sequence as the other equip replies.
            PlayerInfo.auxiliary_pet_id = response.auxiliary_id;
            PlayerInfo.public_info.auxiliary_pet_cfg = response.auxiliary_cfg;

            RequestGetCombatProperties();// 装备变化，战斗力刷新
            QEventCenter.Instance.SendEvent(QEventType.PlayObtainPet);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT);
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        void EquipWingResponse_Handler(QProtoMessage msg)
        {
            EquipWingResponse response = msg.Msg as EquipWingResponse;

            // Same pattern as the auxiliary pet reply: store both ids, re-request properties,
            // notify, then recompute the global total.
            PlayerInfo.equip_wing_id = response.wing_id;
            PlayerInfo.public_info.wing_cfg = response.wing_cfg_id;

            RequestGetCombatProperties();// 装备变化，战斗力刷新
            QEventCenter.Instance.SendEvent(QEventType.PlayObtainWing);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT);
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        public void RequestBuyFashion(int fashionID, int fashionPriceID)
        {
            BuyFashionItemRequest request = new BuyFashionItemRequest()
            {
                fashion_price_id = fashionPriceID,
                fashion_id = fashionID
            };

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_BUY_FASHION_ITEM, request);
        }

        /// <summary>
        /// Maps each known result to a localised tip. Only success raises the new-fashion and
        /// combat events, and result values not listed here show nothing.
        /// </summary>
        void BuyFashionResponse_Handler(QProtoMessage msg)
        {
            BuyFashionItemResponse response = msg.Msg as BuyFashionItemResponse;

            if (response.result == BuyFashionResult.BUY_FASHION_SUCCESS)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buy_Fashion_Successful"), 3);

                QEventCenter.Instance.SendEvent(QEventType.GetNewFashionItem);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_PROTECT_UPDATE_COMBAT_EFFECT);
            }
            else if (response.result == BuyFashionResult.DIAMOND_NO_ENOUGH)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Diamond_Not_Enough"), 3);
            }
            else if (response.result == BuyFashionResult.GLAMOUR_NO_ENOUGH)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buy_Fashion_Glamour_Not_Enough"), 3);
            }
            else if (response.result == BuyFashionResult.FASHION_NOT_MATCH)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buy_Fashion_Not_Match"), 3);
            }
            else if (response.result == BuyFashionResult.LEVEL_TOO_LOW)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Buy_Fashion_Level_Too_Low"), 3);
            }
        }

        public void RequestGetSelfTitleInfo()
        {
            GetSelfTitleInfoRequest request = new GetSelfTitleInfoRequest();

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SELF_TITLE_INFO, request);
        }

        void GetSelfTitleInfo_Handler(QProtoMessage msg)
        {
            // Replaces the whole owned-title list, then recomputes the player-info reminder.
            GetSelfTitleInfoResponse response = msg.Msg as GetSelfTitleInfoResponse;
            SelfTitleInfo = response.self_title.title_info;

            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.PLAYER_INFO,
                hasNew = QNewEventRemindManager.Instance.PlayerInfoRemindUpdate()
            });
        }

        /// <summary>
        /// True only when at least one title is owned and none is equipped. Three owned titles with
        /// none equipped give true; any equipped title gives false; an empty list gives false.
        /// </summary>
        public bool IsShowTitleRemind()
        {
            for (int i = 0; i < SelfTitleInfo.Count; i++)
            {
                if (SelfTitleInfo[i].equip)
                    return false;
            }

            if (SelfTitleInfo.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Reassigns the current record to itself only to raise HavePlayerData. Setters call this
        /// after editing the record in place.
        /// </summary>
        public void Refresh()
        {
            PlayerInfo = _playerInfo;
        }

        [ExportToLua]
        public bool IsSelf(int player_id)
        {
            return PlayerId == player_id;
        }

        public bool IsSelf(string name)
        {
            // Uses string.Equals, which compares ordinally and is case-sensitive.
            return Name.Equals(name);
        }

        public bool IsLevelEnough(int level)
        {
            return Level >= level;
        }

        public bool IsFashionEquipped(int fashion_id)
        {
            // Checks both slots, so an id counts as equipped if it is in either the clothes or the
            // weapon slot.
            return PlayerInfo != null ? PlayerInfo.fashion_clothes_id == fashion_id || PlayerInfo.fashion_weapon_id == fashion_id : false;
        }

        public bool IsAuxiliaryPetEquipped(int auxiliary_pet_id)
        {
            return PlayerInfo != null ? PlayerInfo.auxiliary_pet_id == auxiliary_pet_id : false;
        }

        public bool IsWingEquipped(int wing_id)
        {
            return PlayerInfo != null ? PlayerInfo.equip_wing_id == wing_id : false;
        }

        public bool IsMountEquipped(int mount_id)
        {
            return PlayerInfo != null ? PlayerInfo.equip_mount_id == mount_id : false;
        }

        public bool HavePurchased()
        {
            // Any positive top-up total counts as a purchase.
            return chongzhirmb > 0;
        }

        /// <summary>
        /// type is 1-based, so type 1 writes index 0. This relies on the sorted slot list from the
        /// player-info reply. Unlike EquipmentRisingStar, it raises no Refresh.
        /// </summary>
        public void EnhanceEquipment(int type, int enhanced_level, int enhanced_progress)
        {
            EquipmentSlotInfoList[type - 1].enhance_level = enhanced_level;
            EquipmentSlotInfoList[type - 1].enhance_progress = enhanced_progress;
        }

        /// <summary>
        /// Uses the same 1-based indexing as EnhanceEquipment, followed by Refresh.
        /// </summary>
        public void EquipmentRisingStar(int type, int star)
        {
            EquipmentSlotInfoList[type - 1].star = star;
            Refresh();
        }

        /// <summary>
        /// Plain sum over all slots; an empty list gives 0.
        /// </summary>
        public int GetEquipmentTotalEnhanceLevel()
        {
            int total_enhance_level = 0;

            for (int i = 0; i < EquipmentSlotInfoList.Count; ++i)
            {
                total_enhance_level += EquipmentSlotInfoList[i].enhance_level;
            }

            return total_enhance_level;
        }

        public int GetEquipmentTotalStar()
        {
            int total_star = 0;

            for (int i = 0; i < EquipmentSlotInfoList.Count; ++i)
            {
                total_star += EquipmentSlotInfoList[i].star;
            }

            return total_star;
        }

		/// <summary>
		/// Applies only the fields whose Specified flag is set, issues a single Refresh at the end
		/// and always returns false. Requires PlayerInfo to be loaded.
		/// </summary>
		public bool UpdateData(PlayerChangeDto dto)
        {
            //游戏通知中心添加钻石数量
            if (dto.new_blue_diamond != _playerInfo.blue_diamond || _playerInfo.limit_blue_diamond != dto.new_limit_blue)  
            {
                // Fires when either the blue or the limited diamond value in the DTO differs from
                // the stored one. The check runs before any field is overwritten.
                globalData.DiamondChang();
            }

            if (dto.new_blue_diamondSpecified)
            {
                // A drop counts as spending for the seven-goal tracker: stored 500 and received
                // 420 reports 80. A rise reports nothing.
                if (dto.new_blue_diamond < _playerInfo.blue_diamond)
                {                  
                    QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.SPEND_DIAMOND, _playerInfo.blue_diamond - dto.new_blue_diamond);
                }

                _playerInfo.blue_diamond = dto.new_blue_diamond;
            }

            if (dto.new_red_diamondSpecified)
            {
                // Red diamond spending feeds the same SPEND_DIAMOND goal as blue.
                if (dto.new_red_diamond < _playerInfo.red_diamond)
                {
                    QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.SPEND_DIAMOND, _playerInfo.red_diamond - dto.new_red_diamond);                                        
                }

                _playerInfo.red_diamond = dto.new_red_diamond;
            }

            // Gold and exp are written directly, so no clamp applies and only the final Refresh
            // announces them.
            if (dto.new_goldSpecified)
            {
                _playerInfo.gold = dto.new_gold;
            }
            if (dto.new_expSpecified)
            {
                _playerInfo.xp = dto.new_exp;
            }
            if (dto.new_levelSpecified)
            {
                // A level change raises GetNewPlayerLevel and refreshes combat properties. When
                // the new level equals the profession's RequireLevel, it also re-requests skill
                // info.
                _playerInfo.public_info.level = dto.new_level;

                QEventCenter.Instance.SendEvent(QEventType.GetNewPlayerLevel, _playerInfo.public_info.level);

                RequestGetCombatProperties();

                if (Config != null && Config.RequireLevel == dto.new_level)//如果是获得天赋
                {
                    QSkillData.Instance.RequestSkillInfo();
                }
            }

            if (dto.new_essenceSpecified)
            {
                // Goes through the Essence setter, so clamping, the totem reminder check and an
                // extra Refresh all happen here.
                Essence = dto.new_essence;
            }

            if (dto.new_ladder_creditesSpecified)
            {
                QPVPLadderArenaData.Instance.credits = dto.new_ladder_credites;
            }

            if (dto.new_staminaSpecified)
            {
                // Stamina is written directly, with no clamp or event of its own.
                _playerInfo.stamina = dto.new_stamina;
            }

            if (dto.new_physical_powerSpecified)
            {
                // Goes through the setter, so the value is clamped and announced right away.
                PhysicalPower = dto.new_physical_power;
            }

            if (dto.new_advanced_scoreSpecified)
            {
                // The score is stored in both PlayerDto and QAdvancedPVPData.
                AdvancedScore = dto.new_advanced_score;

                //修改深渊 积分的赋值
                QAdvancedPVPData.Instance.mTotalscore = dto.new_advanced_score;
            }

            if (dto.new_virtual_scoreSpecified)
            {
                VirtualPvpScore = dto.new_virtual_score;
            }

            if (dto.GlamourInfoDto != null)
            {
                _playerInfo.public_info.glamour_info = dto.GlamourInfoDto;
            }

            if (dto.new_limit_blueSpecified)
            {
                // Goes through the setter, which writes without clamping or raising an event.
                LimitTimeDiamond = dto.new_limit_blue;
            }

            if (dto.new_pet_soulSpecified)
            {
                _playerInfo.pet_soul = dto.new_pet_soul;
            }

            // One broadcast covers every direct write above.
            Refresh();

            return false;
        }

        /// <summary>
        /// Each call first spends the countdown. At zero or below, it reads the interval row and
        /// the cap row at 90001 plus VipLevel. Below the cap, it restarts the countdown and adds
        /// one point. At or above the cap the countdown stays put, so every later tick re-checks.
        /// Example: cap 120 with power 119 gives 120 and a new countdown; power 120 adds nothing.
        /// </summary>
        void TickPhysicalPower(object param)
        {
            if (_physicalPowerUpdataTime > 0)
            {
                _physicalPowerUpdataTime--;
                return;
            }

            MiscCfg dataMisc = CfgManager.GetConfigById<MiscCfg>(90012);
            MiscCfg dataMax = CfgManager.GetConfigById<MiscCfg>(90001 + VipLevel);
            int rewardMax = int.Parse(dataMax.Para1);

            if (rewardMax > PhysicalPower)
            {
                int frequency = int.Parse(dataMisc.Para1);
                _physicalPowerUpdataTime = frequency * 60;
                PhysicalPower += 1;
            }
        }

        /// <summary>
        /// Linear search of purchased back-info items by cfg id. Returns null when back_info or its
        /// list is absent, or when nothing matches. Requires PlayerInfo to be loaded.
        /// </summary>
        [ExportToLua]
        public BackItemDto GetBackItemDto(int CfgId)
        {
            if (PlayerInfo.back_info != null && PlayerInfo.back_info.has_buy != null)
            {
                for (int i = 0; i < PlayerInfo.back_info.has_buy.Count; ++i)
                {
                    if (PlayerInfo.back_info.has_buy[i].cfg_id == CfgId)
                    {
                        return PlayerInfo.back_info.has_buy[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// False when config row 940001 is missing. Otherwise it is true only if Level meets the
        /// Para1 threshold, back_info exists and the current time is before end_time.
        /// </summary>
        public bool IsBackUser()
        {
            MiscCfg info = CfgManager.GetConfigById<MiscCfg>(940001);
            bool result = false;

            if (info != null)
            {
                int level = int.Parse(info.Para1);
                result = Level >= level && PlayerInfo.back_info != null && globalData.GetCurrTime() < PlayerInfo.back_info.end_time;
            }

            return result;
        }

        /// <summary>
        /// 是否需要提示分享
        /// </summary>
        /// <returns></returns>
        bool NeedRemindShare()
        {
            // States 0 and 1 ask for a reminder. The notice handler sets 1 and the claim handler
            // sets 2, so the reminder stays on until the reward is claimed.
            if (_playerInfo.share_state_type == 1 || _playerInfo.share_state_type == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pushes the share reminder state to the remind manager. Both share reply handlers call
        /// this after changing share_state_type.
        /// </summary>
        [ExportToLua]
        public void CheckRemindShare()
        {
            bool hasNewEvent = NeedRemindShare();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.SHARE,
                hasNew = hasNewEvent
            });
        }

        //------------分享相关--------
        public void RequestNoticeShareSuccess()
        {
            NoticeShareSuccessRequest request = new NoticeShareSuccessRequest();

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_NOTICE_SHARE_SUCCESS, request);
        }

        void NoticeShareSucess_Handler(QProtoMessage msg)
        {
            // Cancels the pending SHARE_SUCCESS_TIP timer before marking state 1 and refreshing
            // the share button.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.SHARE_SUCCESS_TIP);
            PlayerInfo.share_state_type = 1;
            QEventCenter.Instance.SendEvent(QEventType.RefreshShareBtn);
            CheckRemindShare();
        }

        [ExportToLua]
        public void RequestClaimShareReward()
        {
            ClaimShareRewardRequest request = new ClaimShareRewardRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CLAIM_SHARE_REWARD, request);
        }

        void ClaimShareSucess_Handler(QProtoMessage msg)
        {
            PlayerInfo.share_state_type = 2;

            QEventCenter.Instance.SendEvent(QEventType.GetShareRewardSuccess);
            QEventCenter.Instance.SendEvent(QEventType.RefreshShareBtn);

            CheckRemindShare();
        }

        /// <summary>
        /// For the local player, the stored title ids are replaced with the pushed list. The
        /// current map, when present, updates the shown title for any player. Then, for the local
        /// player only, each owned title's equip flag is set by whether its id is in the list, and
        /// both reminders are recomputed.
        /// </summary>
        void Get_ChangeTitleHandler(QProtoMessage msg)
        {
            ChangeTitlePush dto = (ChangeTitlePush)msg.Msg;
            if (dto.playerId == PlayerId)
            {
                PlayerInfo.public_info.titleIds.Clear();
                PlayerInfo.public_info.titleIds.AddRange(dto.titleIds);
            }

            QMapController controller = globalData.CurrentMap;
            if (controller != null)
            {
                controller.ChangePlayerTitle(dto.playerId, dto.titleIds);
            }

            if (PlayerId == dto.playerId && dto.titleIds != null)
            {
                for (int i = 0; i < SelfTitleInfo.Count; i++)
                {
                    if (dto.titleIds.Contains(SelfTitleInfo[i].title_id))
                        SelfTitleInfo[i].equip = true;
                    else
                        SelfTitleInfo[i].equip = false;
                }

                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
                {
                    type = QRemindType.GET_NEW_TITLE,
                    hasNew = IsShowTitleRemind()
                });

                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
                {
                    type = QRemindType.PLAYER_INFO,
                    hasNew = QNewEventRemindManager.Instance.PlayerInfoRemindUpdate()
                });
            }
        }


        //展示大表情
        void Get_ShowBigExpressionHandler(QProtoMessage msg)
        {
            // Forwards the push unchanged to listeners.
            SendBigExpressionPush push = (SendBigExpressionPush)msg.Msg;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_SHOW_BIG_EXPRESSION, push);
        }


        //累计登录
        public void GetCumulativeLoginInfoRequest()
        {
            GetCumulativeLoginInfoRequest request = new GetCumulativeLoginInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_CUMULATIVE_LOGIN_INFO, request);
        }

        /// <summary>
        /// Clamps the current day into 1..max, where max is the Id of the last CumulativeLoginCfg
        /// entry. With max 7, a reported 9 becomes 7 and 0 becomes 1. At least one config entry
        /// must exist.
        /// </summary>
        void GetCumulativeLoginInfoHandler(QProtoMessage msg)
        {
            GetCumulativeLoginInfoResponse response = (GetCumulativeLoginInfoResponse)msg.Msg;
            CumulativeLoginInfo = response.claimed_day;
            CumulativeLoginCurrentDay = response.current_day;

            var cumulativeLoginCfg = CfgManager.GetConfig<CumulativeLoginCfg>();
            CumulativeLoginCfg lastDayInfo = cumulativeLoginCfg[cumulativeLoginCfg.Count - 1] as CumulativeLoginCfg;

            CumulativeMaxDay = lastDayInfo.Id;
            CumulativeLoginCurrentDay = Mathf.Min(CumulativeLoginCurrentDay, CumulativeMaxDay);
            CumulativeLoginCurrentDay = Mathf.Max(CumulativeLoginCurrentDay, 1);

            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.RECHARGEBONUS,
                hasNew = IsCumulativeLoginNewRemind()
            });
        }

        /// <summary>
        /// Claimed day numbers from the last reply; the reminder check uses only their count.
        /// </summary>
        [ExportToLua]
        public List<int> CumulativeLoginInfo = new List<int>();

        /// <summary>
        /// The reply handler clamps this into 1..CumulativeMaxDay.
        /// </summary>
        [ExportToLua]
        public int CumulativeLoginCurrentDay = 0; //已过的天数

        public int CumulativeMaxDay;

        /// <summary>
        /// Reminds while fewer days are claimed than have passed: 3 claimed on day 5 gives true.
        /// </summary>
        public bool IsCumulativeLoginNewRemind()
        {
            return CumulativeLoginInfo.Count < CumulativeLoginCurrentDay;
        }

        // 结婚 begin ------------
        public void RequestGetMyMarryInfo()
        {
            // Requests marriage info; several marriage pushes below call this to resync.
            GetMyMarryInfoRequest request = new GetMyMarryInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_MY_MARRY_INFO, request);
        }
        [ExportToLua]
        public MarryPlayerDto SpouseInfo = null;

        /// <summary>
        /// Holds the marry_state from the previous reply so the handler can detect a change between
        /// replies.
        /// </summary>
        public int MyFormerMarryState = 0;
        public int MyMarryState = 0;
        public int MyMarryScope = 0;
        public bool IsMainPlayer = false;
        public List<MarryPlayerDto> InvitationGuestList = null;
        public List<MarryOrderDto> MyInvitationList = null;
        void GetMyMarryInfoResponseHandler(QProtoMessage msg)
        {
            GetMyMarryInfoResponse response = msg.Msg as GetMyMarryInfoResponse;

            SpouseInfo = response.other_info;
            MyMarryState = response.marry_state;
            MyMarryScope = response.marry_scope;
            InvitationGuestList = response.invite_list;
            IsMainPlayer = response.is_main_player;

            // Only a change from state 1 in the previous reply to state 2 in this one posts the
            // world-channel notice, with %1 replaced by the spouse's name.
            if (MyFormerMarryState == 1 && MyMarryState == 2)//求婚成功
            {
                string msgChat = QLanguage.GetLangCustom("Marry_Engage_Success_Chat_Notice");
                msgChat = msgChat.Replace("%1", SpouseInfo.player_name);
                QCommon.SendSelfMessage((int)ProtoBuf.ChannelType.CHANNEL_WORLD, msgChat);
            }
            // Updated after the comparison, so the next reply is compared against this one.
            MyFormerMarryState = response.marry_state;
            // With a positive marry_id, a new order is built in global data from the local player
            // and the spouse, and the invite list is appended to its guest list. Without one, the
            // existing order is left as it is.
            if (response.marry_id > 0)
            {
                globalData.My_Marry_Order = new MarryOrderDto()
                {
                    marry_id = response.marry_id,
                    marry_scope = response.marry_scope
                };
                globalData.My_Marry_Order.main_player_info = new MarryPlayerDto()
                {
                    player_id = PlayerInfo.public_info.id,
                    player_name = PlayerInfo.public_info.name,
                    profession = PlayerInfo.public_info.profession
                };
                globalData.My_Marry_Order.other_player_info = new MarryPlayerDto()
                {
                    player_id = response.other_info.player_id,
                    player_name = response.other_info.player_name,
                    profession = response.other_info.profession
                };

                globalData.My_Marry_Order.guest.AddRange(response.invite_list);
            }

            // Every reply ends by re-requesting team info.
            QTeamData.Instance.RequestGetMyTeam();
        }
        /// <summary>
        /// Linear scan by player id. InvitationGuestList starts null and is filled by the
        /// marry-info reply, so call this only after that reply.
        /// </summary>
        public bool IsInInviteList(int player_id)
        {
            bool result = false;
            for (int i = 0; i < InvitationGuestList.Count; i++)
            {
                MarryPlayerDto m = InvitationGuestList[i];
                if (player_id == m.player_id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        void OrderMarriagePushHandler(QProtoMessage msg)
        {
            OrderMarriagePush response = msg.Msg as OrderMarriagePush;

            // When is_order is true, opens UI_MarryInvite in mode 1 and passes scope, time and
            // main player to the Lua set_info. When it is false, re-fetches marriage and mail
            // instead.
            if (response.is_order == true)
            {

                QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_MarryInvite");

                BaseLua uiLua = uiInstance.objRoot.GetComponent<BaseLua>();
                // The Lua call is skipped when the UI root has no BaseLua component.
                if (null != uiLua)
                {
                    int uiID = 1;
                    object[] args = new object[] { uiID, response.marry_scope, response.order_time, response.main_player };
                    uiLua.CallLuaFunction("set_info", args);
                }
            }
            else
            {
                RequestGetMyMarryInfo();
                QMailData.Instance.RequestMailInfo();
            }
        }
        void ConfirmDivorcePushHandler(QProtoMessage msg)
        {
            RequestGetMyMarryInfo();
            QMailData.Instance.RequestMailInfo();
        }
        void OtherResponseOrderPushHandler(QProtoMessage msg)
        {
            OtherResponseOrderPush response = msg.Msg as OtherResponseOrderPush;

            // Builds the localisation key from the numeric result, so result 2 reads
            // Marry_Order_Result_2. The same text is shown as a tip and sent to the world channel.
            string tips = QLanguage.GetLangCustom("Marry_Order_Result_" + (int)response.result);
            QCommon.CreateAutoTips(tips, 3);

            QCommon.SendSelfMessage((int)ProtoBuf.ChannelType.CHANNEL_WORLD, tips);
        }
        void OtherResponseOrderHandler(QProtoMessage msg)
        {
            RequestGetMyMarryInfo();
        }

        public void RequestInviteWedding(int player_id)
        {
            InviteGuestRequest request = new InviteGuestRequest();
            request.be_invited_id = player_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_INVITE_GUEST, request);
        }
        /// <summary>
        /// Opens UI_MarryInvite in mode 2 with the wedding info; OrderMarriagePushHandler uses mode
        /// 1.
        /// </summary>
        void InviteGuestPushHandler(QProtoMessage msg)
        {
            InviteGuestPush response = msg.Msg as InviteGuestPush;

            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_MarryInvite");

            BaseLua uiLua = uiInstance.objRoot.GetComponent<BaseLua>();
            if (null != uiLua)
            {
                int uiID = 2;
                object[] args = new object[] { uiID, response.marry_info };
                uiLua.CallLuaFunction("set_info", args);
            }

        }
        void ResponseInviteMarriagePushHandler(QProtoMessage msg)
        {
            ResponseInviteMarriagePush request = msg.Msg as ResponseInviteMarriagePush;

            string tips = string.Empty;

            // Response 3 uses the overtime text. Otherwise the reply text gets accept for 1, and
            // the guest is added to InvitationGuestList, or refuse for any other value.
            if (request.response == 3)
            {
                tips = QLanguage.GetLangCustom("Marry_Invite_Guest_Response_Overtime");
                tips = tips.Replace("%1", request.invited_player.player_name);
            }
            else
            {
                tips = QLanguage.GetLangCustom("Marry_Invite_Guest_Response_Reply");
                tips = tips.Replace("%1", request.invited_player.player_name);
                if (request.response == 1)
                {
                    tips = tips.Replace("%2", QLanguage.GetLangCustom("Common_Accept"));
                    InvitationGuestList.Add(request.invited_player);
                }
                else
                {
                    tips = tips.Replace("%2", QLanguage.GetLangCustom("Common_Refuse"));
                }
            }

            QCommon.CreateAutoTips(tips, 3);
            QChatService.Instance.SendSelfMessage(ChannelType.CHANNEL_SYSTEM, tips);
        }
        public void RequestGetMyInvitationInfo()
        {
            GetMyMarriageInviteInfoRequest request = new GetMyMarriageInviteInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_MY_MARRIAGE_INVITE_INFO, request);
        }
        void GetMyInvitationInfoHandler(QProtoMessage msg)
        {
            GetMyMarriageInviteInfoResponse response = msg.Msg as GetMyMarriageInviteInfoResponse;
            // Stores the reply's invite_list as-is.
            MyInvitationList = response.invite_list;
        }
        void OtherCancelOrderPush_Handler(QProtoMessage msg)
        {
            RequestGetMyMarryInfo();
        }

        // 结婚 end ------------

        public bool isUseTitleItem = false;

        /// <summary>
        /// Every push schedules a combat refresh with delay argument 4 and caches a REACH_TITLE
        /// event. Only ids above 100 go further. If a title item was just used, the flag is
        /// cleared, the title UI opens and a delayed animation event is sent. Otherwise the
        /// new-title flag is set, the title is added unless already owned, and the player-info
        /// reminder is recomputed.
        /// </summary>
        void GetNewTitleHandler(QProtoMessage msg)
        {

            AddTitlePush get = (AddTitlePush)msg.Msg;

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.TITLE_COMBAT_UPDATE, ShowCombatEffect_Handler, null, 4f);

            var cachedParams = new Dictionary<string, object>()
            {
                {"id", get.title_id},
            };

            QEventCenter.Instance.SendEvent(QEventType.CachedEvent, new QCachedEventParam
            {
                type = QCachedEventType.REACH_TITLE,
                data = cachedParams,
            });


            if (get.title_id > 100)
            {
                globalData.getNewTitleId = get.title_id;
                if (isUseTitleItem)//优先级高
                {
                    isUseTitleItem = false;
                    //打开称号界面
                    QUIManager.Instance.CreateUI("UI_Title");

                    //动画
                    int titleId = get.title_id;
                    QEventCenter.Instance.SendTimerEvent(QEventType.SHOW_GET_NEW_TITLE, titleId, 0.5f, false);
                }
                else
                {
                    globalData.isGetNewTitle = true;

                    TitleInfoDto titleDto = new TitleInfoDto()
                    {
                        title_id = get.title_id,
                        equip = false
                    };
                    if (!TitleIsExist(get.title_id))
                        SelfTitleInfo.Add(titleDto);

                    QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
                    {
                        type = QRemindType.PLAYER_INFO,
                        hasNew = QNewEventRemindManager.Instance.PlayerInfoRemindUpdate()
                    });
                }
            }
        }

        /// <summary>
        /// Keeps a title pushed twice from being added to SelfTitleInfo twice.
        /// </summary>
        bool TitleIsExist(int title_id)
        {
            for (int i = 0; i < SelfTitleInfo.Count; i++)
            {
                if (SelfTitleInfo[i].title_id == title_id)
                    return true;
            }
            return false;
        }

        void ShowCombatEffect_Handler(object param)
        {
            QYGlobalData.Instance.UpdateTotalCombatEffect(false);
        }

        /// <summary>
        /// Computes (prep + passiveValue) × (1 + passiveRate + signetRate + ForcePara) ×
        /// CombatEffectPlayerParam, truncated to int. ForcePara comes from the pierce level row.
        /// Example: prep 10000, passive 500, rates 0.1 and 0.05, ForcePara 0.05 and multiplier 1
        /// give 10500 × 1.2 = 12600. Also stores the result in PlayerCombatEffectiveness.
        /// </summary>
        public int CalulateCombatEffect()
        {
            float prep = CalculatePrepValue();
            float passiveValue;
            float passiveRate;
            CalculatePassiveSkillParam(out passiveValue, out passiveRate);
            float signetRate = CalculateSignetRate();
            int pierce_level = PlayerInfo.properties_dto.pierce_level;
            PierceLvUpCfg pl_cfg = CfgManager.GetConfigById<PierceLvUpCfg>(pierce_level);
            int resultCE = (int)((prep + passiveValue) * (1 + passiveRate + signetRate + pl_cfg.ForcePara) * CombatEffectPlayerParam);
            PlayerCombatEffectiveness = resultCE;
            return resultCE;
        }

        /// <summary>
        /// Guild science counts only for a positive guild id with status 2 or 3. The login guild
        /// fetch uses status 2 or higher instead.
        /// </summary>
        public bool IsGuildScienceUsable()
        {
            if (GuildId > 0)
            {
                if (GuildStatus == 2 || GuildStatus == 3)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Builds an offensive score and a defensive score from the combat properties, each scaled
        /// by soul level and guild tree bonuses, and returns their sum.
        /// </summary>
        float CalculatePrepValue()
        {
            float resultPow = 0f;

            CombatPropertiesDto prepVal = PlayerInfo.properties_dto;

            QGuildData guildData = QGuildData.Instance;

            float level = 0;
            if (QBeastData.Instance.BeastInfo != null)
            {
                level = QBeastData.Instance.BeastInfo.soul_level;
            }
            float buildAtt = 0f;
            float buildDef = 0f;
            float buildSpd = 0f;

            if (guildData.guildDto != null && IsGuildScienceUsable())
            {
                buildAtt = guildData.guildDto.my_guild_info.courage_tree_level;
                buildDef = guildData.guildDto.my_guild_info.wisdom_tree_level;
                buildSpd = guildData.guildDto.my_guild_info.justice_tree_level;
            }

            QYPetData petData = QYPetData.Instance;

            // Pet protection bonuses are added to attack, defense and HP before any weighting.
            float fightAtt = prepVal.attack + petData.PetProtectAddPlayerAtt;
            float fightDef = prepVal.defense + petData.PetProtectAddPlayerDef;
            float fightHp = prepVal.hp + petData.PetProtectAddPlayerHp;// HP换算值严重偏低
            // Odds are stored in thousandths, so a hit_odds of 150 becomes 0.15.
            float hitAm = prepVal.hit_odds / 1000f;
            float wreckAm = prepVal.wreck_odds / 1000f;
            float critcalAm = prepVal.critical_odds / 1000f;
            float criticalDamage = prepVal.criti_damage_factor / 1000f;
            float dodgeAm = prepVal.dodge_odds / 1000f;
            float guardAm = prepVal.parry_odds / 1000f;
            float toughnessAm = prepVal.toughness_odds / 1000f;

            // Offense: attack is scaled by speed (speed 200 gives 1.1) and divided by 1 minus
            // buildSpd × ScienceParamSpd. That result is multiplied by 1 plus the hit, half-wreck
            // and crit terms. Finally, the same odds sum times 1000 is added.
            resultPow = fightAtt * (1 + prepVal.speed / 20f * 0.01f) / (1 - buildSpd * guildData.ScienceParamSpd) * (1 + hitAm + wreckAm * 0.5f + critcalAm * (0.5f + criticalDamage)) + (hitAm + wreckAm * 0.5f + critcalAm * (0.5f + criticalDamage)) * 1000f;
            // Offense is scaled by 1 + level/100 + buildAtt × ScienceParamAtt. Defense plus HP/8
            // gets the dodge, half-parry and toughness terms plus their sum times 1000, scaled by
            // 1 + level/100 + buildDef × ScienceParamDef. Soul level 10 adds 0.1 to both scales.
            resultPow = resultPow * (1 + level / 100 + buildAtt * guildData.ScienceParamAtt) + ((fightDef + fightHp / 8) * (1 + dodgeAm + guardAm * 0.5f + toughnessAm) + (dodgeAm + guardAm * 0.5f + toughnessAm) * 1000f) * (1 + level / 100 + buildDef * guildData.ScienceParamDef);

            return resultPow;
        }

        /// <summary>
        /// Sums value and rate over every active passive skill in the list for Talent minus one.
        /// Inactive skills add nothing, and an empty list gives 0 and 0.
        /// </summary>
        void CalculatePassiveSkillParam(out float value, out float rate)
        {
            float temValue = 0f;
            float temRate = 0f;

            int c = Talent - 1;
            foreach (KeyValuePair<int, QSkillData.QSkillStruct> skill in QSkillData.Instance.skillListInfo[c][(int)SkillMenu.Passive])
            {
                QSkillData.QSkillStruct info = skill.Value;
                if (info.isActive)
                {
                    float value1;
                    float value2;
                    QCommon.GetCombatEffectByPassiveSkill(info.cfgId, out value1, out value2);
                    temValue = temValue + value1;
                    temRate = temRate + value2;
                }
            }
            value = temValue;
            rate = temRate;
        }

        /// <summary>
        /// Plain mean of six properties using float division by 6f; for example, a sum of 30 gives
        /// 5.
        /// </summary>
        float CalculateSignetRate()
        {
            CombatPropertiesDto prepVal = PlayerInfo.properties_dto;

            float rst = (prepVal.kill_fly + prepVal.damage_kill + prepVal.clean_buff + prepVal.remedy_adjust + prepVal.reduce_cd + prepVal.damage_reduce) / 6f;
            return rst;
        }

		#endregion
	}
}
