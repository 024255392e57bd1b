/*
 * Keeps the client's per-player data in step with the server. RequestPlayerData sends the login
 * batch of requests across the feature data singletons. The two push handlers registered in Init
 * then apply later changes: a player-change push is fanned out by UpdateData to the player, gem,
 * bag and pet stores, and a daily-reset push re-requests state that rolls over each day.
 * GetDropList and GetAllDropList turn the same change record into reward entries by diffing
 * against the cached stores, so they only show gains before those stores absorb the change. The
 * static Destroy tears every store down.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QYGameDataManager
    {
        private static QYGameDataManager instance = null;
        /// <summary>
        /// Created on first read; Destroy does not reset this field, it only unregisters the
        /// instance's push handlers.
        /// </summary>
        public static QYGameDataManager Instance { get { if (instance == null) { instance = new QYGameDataManager(); } return instance; } }
        /// <summary>
        /// Set to true by DailyResetPush_Handler; nothing in this class sets it back to false.
        /// </summary>
        public bool ResetDailyData;
        /// <summary>
        /// Hooks the player-change and daily-reset pushes, so it must run before either push can be
        /// handled; Destroy unhooks them through UnregisterMsgHandler.
        /// </summary>
        public void Init()
        {
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.PUSH_PLAYER_CHANGE, PlayerChangePush_Handler);
            QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.PUSH_DAILY_RESET, DailyResetPush_Handler);
            // Only the Instance read matters: it creates the global data singleton during Init,
            // and the local is never used.
            QYGlobalData global = QYGlobalData.Instance;
        }

        /// <summary>
        /// Static, so it runs whether or not the manager exists. It calls Destroy on each feature
        /// store, clears the Lua-backed data and the game mode state, and unhooks this manager's
        /// handlers only if the instance was ever created. Reading Instance here instead would
        /// create an object just to unregister it.
        /// </summary>
        public static void Destroy()
        {
            QYBagData.Destroy();
            QYEquipmentData.Destroy();
            QYGemData.Destroy();
            QYGlobalData.Destroy();
            QYPetData.Destroy();
            QYPlayerInfoData.Destroy();
            QAchievementData.Destroy();
            QActivityData.Destroy();
            QActivitySummaryData.Destroy();
            QBagData.Destroy();
            QBeastData.Destroy();
            QCommonData.Destroy();
            QFriendData.Destroy();
            QEquipmentData.Destroy();
            QPlayerInfoData.Destroy();
            QFightData.Destroy();
            QSelectLevelData.Destroy();
            QGuardianData.Destroy();
            QGuildData.Destroy();
            QHuntData.Destroy();
            QMapData.Destroy();
            QMapExploringData.Destroy();
            QAdTipsAutoData.Destroy();
            QDailyTaskData.Destroy();
            QEveryDayData.Destroy();
            QGMSupportData.Destroy();
            QMailData.Destroy();
            QNewbieGuideData.Destroy();
            QReChargeRebateData.Destroy();
            QRefreshMonsterData.Destroy();
            QResultData.Destroy();
            QSevenGoalData.Destroy();
            QVipData.Destroy();
            QFormationData.Destroy();
            QPetData.Destroy();
            QAdvancedPVPData.Destroy();
            QPVPLadderArenaData.Destroy();
            QRealPVPData.Destroy();
            QRechargeBonusData.Destroy();
            QSkillData.Destroy();
            QCollectionNpcData.Destroy();
            QDialogData.Destroy();
            QTaskDataNew.Destroy();
            QTaskFunctionData.Destroy();
            QTaskManager.Destroy();
            QTeamData.Destroy();
            QTotemData.Destroy();
            QShopData.Destroy();
            QTradeData.Destroy();
            QWorldBossData.Destroy();
            QCityRuinsData.Destroy();
            QGuildFightData.Destroy();
            QFallenWelfareData.Destroy();
            QSignetData.Destroy();

            QBaseLuaData.Instance.Clear();

            QGameModeManager.Instance.Cleanup();

            if (instance != null)
                instance.UnregisterMsgHandler();
        }

        /// <summary>
        /// Method-group delegates on the same instance and method compare equal, which is what lets
        /// these calls remove the ones added in Init.
        /// </summary>
        void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.PUSH_PLAYER_CHANGE, PlayerChangePush_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.PUSH_DAILY_RESET, DailyResetPush_Handler);
        }

        /// <summary>
        /// Handles every player-change push: it announces the raw push, applies the change, then
        /// decides whether to recompute total combat effect. The event goes out before UpdateData,
        /// so a listener that runs synchronously and calls GetDropList or GetAllDropList still
        /// diffs against the pre-change caches.
        /// </summary>
        void PlayerChangePush_Handler(QProtoMessage msg)
        {
            PlayerChangePush msg_data = msg.Msg as PlayerChangePush;
            QEventCenter.Instance.SendEvent(QEventType.OnMsgPlayerChangePush, msg_data);
            // True only when the pet store reports it; gem and bag updates never set this flag.
            bool needCalCombatEffect = UpdateData(msg_data.change);

            // 狩猎场有特殊算法上传
            bool needSkipCalCombatEffect = false;
            // msg_id names the request that caused the change. For the four hunt messages the
            // no-argument recompute runs whatever needCalCombatEffect says; every other message
            // recomputes, with true, only when the pet update asked for it.
            switch (msg_data.msg_id)
            {
                case (int)MsgIdEnum.MSG_UPDATE_HUNT:
                case (int)MsgIdEnum.MSG_RANDOM_REFRESH_TARGET:
                case (int)MsgIdEnum.MSG_START_CHALLENGE_HUNT:
                case (int)MsgIdEnum.MSG_CONTINUE_HUNT:
                    needSkipCalCombatEffect = true;
                    break;
            }

            if (needSkipCalCombatEffect)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect();
            }
            else
            {
                if (needCalCombatEffect)
                {
                    QYGlobalData.Instance.UpdateTotalCombatEffect(true);
                }
            }

            // When the server flags that items went to the mailbox, a localized tip tells the
            // player.
            if (msg_data.change.add_mail)
            {
                string str = QLanguage.GetLangCustom("Bag_GetGoodsWithMail");
                QCommon.CreateAutoTips(str, 3, 1, 0);
            }
        }

        /// <summary>
        /// Sends the login data requests in one pass and ends with RequestFinishLoadPlayer. The
        /// calls only send messages; as with RequestGetGemList, results arrive later through
        /// response handlers, so no data is ready when this returns. Order still matters where the
        /// inline notes say so, such as pets after the bag and physical power before the task-based
        /// unlock check.
        /// </summary>
        public void RequestPlayerData()
        {
            QGMSupportData gmData = QGMSupportData.Instance; //Gm客服特殊处理
            QAdTipsAutoData tipsData = QAdTipsAutoData.Instance;//省间提醒特殊处理
            QYGlobalData.Instance.RequestGetServerTime();
            QYPlayerInfoData.Instance.RequestGetPlayerInfo();
            QYBagData.Instance.RequestGetBag();
            QYPetData.Instance.RequestGetPetList();//必须在Bag之后
            QYPetData.Instance.RequestGetDepositPetList();
            QShopData.Instance.RequestGetFreeCapInfo();
            QSkillData.Instance.RequestSkillInfo();
            QTeamData.Instance.RequestGetMyTeam();
            QYGemData.Instance.RequestGetGemList();
            QTradeData.Instance.RequestGetMarketInfo();
            QGuardianData.Instance.RequestGetMapGuardianInfo();
            QSelectLevelData.Instance.RequestGetChapterList();
            QWorldBossData.Instance.RequestBossOpenInfo();
            QFriendData.Instance.RequestGetFriendInfo();
            QFormationData.Instance.RequestGetFormationList();
            QBeastData.Instance.RequestGetBeastInfo();
            QTotemData.Instance.RequestGetMagicLevel();
            // This and the unused locals below only create their singletons so they exist from
            // login on; the locals are never read.
            QGuardianData gudData = QGuardianData.Instance;
            //Request关注无Res,不关注有红点只能这样
            QAchievementData.Instance.RequestGetAchievementList();//攻成果时间提醒
            QCommonData commonData = QCommonData.Instance;//世界家更新提醒包
            QActivitySummaryData actSr = QActivitySummaryData.Instance;//推送活动开启提醒红点
            QChristmasData cmsData = QChristmasData.Instance;//圣诞树
            QBagData bagData = QBagData.Instance;//背包满
            QGuildFightData gdData = QGuildFightData.Instance;//公会战时间轴提醒及时间轴请求
            QFlowerData flwData = QFlowerData.Instance;//互送鲜花体力加成变化
            QResultData resultData = QResultData.Instance;//登录结算
            QActivityData.Instance.RequestActivityRecord();
            QYPlayerInfoData.Instance.RequestPlayerPhysicalPowerInfo(); //需要放在CheckFunctionUnlockByTaskProgress前
            QVipData.Instance.RequestGetVipInfo();
            QYGlobalData.Instance.RequestMergeServer();
            QTaskDataNew.Instance.RequestGetTaskInfo();
            QNewbieGuideData.Instance.Request_GetNewGuides();
            QMailData.Instance.RequestMailInfo();
            QMailData.Instance.SectionRequest();
            QRealPVPData.Instance.RequestGetRealPvpState();
            QPVPLadderArenaData.Instance.RequestGetLadderRivalList();
            QMapExploringData.Instance.RequestMapExplorationOfflineReward();
            QTradeData.Instance.RequestGetMyTradeInfo();
            QCityRuinsData.Instance.RequestGetCityRuinsState();
            QFallenWelfareData.Instance.RequestGetFallenWelfareState();
            QSignetData.instance.Request_GetSignetLV();
            QActivitySummaryData.Instance.RequestGetTimingActivityOpenInfo();
            // 请求世界等级相关信息
            QCommonData.Instance.RequestGetWorldLevelInfo();
            // 请求定时活动开启状态
            QActivitySummaryData.Instance.RequestGetTimeOpenActivityState();
            // 请求永恒之塔当前层数
            QActivitySummaryData.Instance.RequestGetEternalTowerCurrTower();
            //GM活动开启，解锁情况
            QActivitySummaryData.Instance.RequestGetGmOpenActivityInfo();
            //通行证首冲状态
            QActivitySummaryData.Instance.RequestOpenPurchasePanel();
            //公会战信息
            QGuildFightData.Instance.RequestGuildFightRivalInfo();
            QGuildFightData.Instance.RequestGuildFightWeeklyTop1();
            //宠物目标
            QPetData.Instance.RequestOpenPetTargetPanel();
            QGuildData.Instance.RequesetCampFireInfo();
            //情侣系统的红点
            QYPlayerInfoData.Instance.RequestGetMyMarryInfo();
            QYGlobalData.Instance.RequestGetWeddingInfo();
            QYPlayerInfoData.Instance.RequestGetMyInvitationInfo();
            QYPlayerInfoData.Instance.GetCumulativeLoginInfoRequest();
            //开服特惠
            QRechargeBonusData.Instance.RequestGetExtraOpenRechargeActivities();
            //lua表格请求

            QBaseLuaData.Instance.Init();

            //登录结束！！！
            QLoginData.Instance.RequestFinishLoadPlayer();
        }

        /// <summary>
        /// Routes one change record to the stores it touches and returns whether combat effect
        /// should be recomputed. A null record returns false with nothing applied. Each store is
        /// called only when its part of the record is non-empty. After that, the bag-full state,
        /// the skill and guardian reminders and the OnDataChangedPush event run on every non-null
        /// record, even an empty one.
        /// </summary>
        public bool UpdateData(PlayerChangeDto dto)
        {
            if (dto == null)
                return false;

            bool needCalculateCombatEffect = false;

            // A field counts as changed through its protobuf Specified flag, since a plain zero
            // can be a real new value; glamour is a nested message and is tested for null instead.
            bool update_player = dto.new_blue_diamondSpecified || dto.new_red_diamondSpecified ||
                                 dto.new_goldSpecified || dto.new_levelSpecified || dto.new_expSpecified ||
                                 dto.new_essenceSpecified || dto.new_ladder_creditesSpecified ||
                                 dto.new_staminaSpecified || dto.new_physical_powerSpecified ||
                                 dto.new_advanced_scoreSpecified || dto.new_virtual_scoreSpecified ||
                                 dto.GlamourInfoDto != null || dto.new_pet_soulSpecified || dto.new_limit_blueSpecified
                ;
            if (update_player)
                QYPlayerInfoData.Instance.UpdateData(dto);

            // removed_item is not split by type here, so any removal reaches the gem, bag and pet
            // stores alike and each picks out its own entries; QYGemData, for example, acts only
            // on entries whose config type is GEM.
            if (dto.new_gem.Count > 0 || dto.modified_gem.Count > 0 || dto.removed_item.Count > 0)
            {
                QYGemData.Instance.UpdateData(dto);
            }

            bool update_bag = (dto.new_fashion.Count > 0 || dto.new_auxiliary.Count > 0 || dto.new_wing.Count > 0 || dto.new_mount.Count > 0
                || dto.new_equipment.Count > 0 || dto.new_skill_book.Count > 0 || dto.new_material.Count > 0 || dto.new_pet_spirit.Count > 0
                || dto.new_signet.Count > 0
                || dto.new_combat_item.Count > 0 || dto.modified_fashion.Count > 0 || dto.modified_equipment.Count > 0 || dto.modified_skill_book.Count > 0
                || dto.modified_material.Count > 0 || dto.modified_pet_spirit.Count > 0 || dto.modified_auxiliary.Count > 0
                || dto.modified_wing.Count > 0 || dto.modified_mount.Count > 0 || dto.modified_combat_item.Count > 0
                || dto.removed_item.Count > 0);

            if (update_bag)
                QYBagData.Instance.UpdateData(dto);

            if (dto.new_pet.Count > 0 || dto.modified_pet.Count > 0 || dto.removed_item.Count > 0)
            {
                needCalculateCombatEffect = QYPetData.Instance.UpdateData(dto);
            }

            // Runs on every non-null record, even one with no bag fields, so the bag-full state is
            // re-evaluated after each push.
            QYBagData.Instance.UpdateBagFullState();

            QSkillData.Instance.CheckHasNewSkillRemind();

            QGuardianData.Instance.CheckRemind();
            QEventCenter.Instance.SendEvent(QEventType.OnDataChangedPush);

            return needCalculateCombatEffect;
        }
        /// <summary>
        /// Collects new and then modified pets into a fresh list without merging duplicates; a null
        /// record gives null rather than an empty list.
        /// </summary>
        public List<PetDto> GetDropPetList(PlayerChangeDto dto)
        {
            if (dto == null)
                return null;

            List<PetDto> list = new List<PetDto>();

            for (int i = 0; i < dto.new_pet.Count; i++)
            {
                list.Add(dto.new_pet[i]);
            }
            for (int i = 0; i < dto.modified_pet.Count; i++)
            {
                list.Add(dto.modified_pet[i]);
            }
            return list;
        }

        /// <summary>
        /// Builds the item reward entries for a change record, each holding config id, count and
        /// id. Equipment, pets, pet spirits, signets, fashions, wings, auxiliaries and mounts count
        /// 1 each; materials, gems and combat items carry their own count. Modified materials and
        /// gems add only their increase over the cached copy, so those entries reflect the gain
        /// only while the bag and gem stores still hold the old counts. A null record returns null.
        /// </summary>
        public List<QDropParam> GetDropList(PlayerChangeDto dto)
        {
            if (dto == null)
                return null;
            List<QDropParam> list = new List<QDropParam>();

            for (int i = 0; i < dto.new_equipment.Count; i++)
            {
                list.Add(GetDropParm(dto.new_equipment[i].config_id, 1, dto.new_equipment[i].id));
            }

            // Skill books are folded by config id, and the config id also fills the entry id:
            // books 501, 501, 502 give (501, count 2) and (502, count 1), added in dictionary
            // enumeration order.
            Dictionary<int, int> tempDic = new Dictionary<int, int>();
            for (int i = 0; i < dto.new_skill_book.Count; i++)
            {
                SkillBookDto skill = dto.new_skill_book[i];
                if (tempDic.ContainsKey(skill.config_id))
                    tempDic[skill.config_id]++;
                else
                    tempDic.Add(skill.config_id, 1);
            }
            foreach (int key in tempDic.Keys)
            {
                list.Add(GetDropParm(key, tempDic[key], key));
            }

            for (int i = 0; i < dto.new_material.Count; i++)
            {
                list.Add(GetDropParm(dto.new_material[i].config_id, dto.new_material[i].count, dto.new_material[i].id));
            }

            for (int i = 0; i < dto.new_pet.Count; i++)
            {
                list.Add(GetDropParm(dto.new_pet[i].cfg_id, 1, dto.new_pet[i].pet_id));
            }

            for (int i = 0; i < dto.new_gem.Count; i++)
            {
                // Gems are identified by config id alone, so the config id also fills the id slot.
                list.Add(GetDropParm(dto.new_gem[i].config_id, dto.new_gem[i].count, dto.new_gem[i].config_id));
            }

            for (int i = 0; i < dto.new_pet_spirit.Count; i++)
            {
                list.Add(GetDropParm(dto.new_pet_spirit[i].cfg_id, 1, dto.new_pet_spirit[i].id));
            }

            // 印记
            for (int i = 0; i < dto.new_signet.Count; ++i)
            {
                // Signets are the only entries that also carry their source dto in QDropParam.Dto.
                list.Add(GetDropParm(dto.new_signet[i].cfgId, 1, dto.new_signet[i].id, dto.new_signet[i]));
            }

            for (int i = 0; i < dto.modified_material.Count; i++)
            {
                // Example: the bag holds 5 of this material and the record says 8, giving an entry
                // of 3. A drop to 4, or a material not yet in the bag, adds nothing.
                MaterialDto oldDto = QYBagData.Instance.GetMaterialInBag(dto.modified_material[i].config_id);
                if (oldDto != null)
                {
                    int dts_cnt = dto.modified_material[i].count - oldDto.count;
                    if (dts_cnt > 0)
                        list.Add(GetDropParm(oldDto.config_id, dts_cnt, oldDto.id));
                }
            }
            for (int i = 0; i < dto.modified_gem.Count; i++)
            {
                GemDto oldDto = QYGemData.Instance.GetGemFromGemBag(dto.modified_gem[i].config_id);
                if (oldDto != null)
                {
                    int dts_cnt = dto.modified_gem[i].count - oldDto.count;
                    if (dts_cnt > 0)
                        list.Add(GetDropParm(oldDto.config_id, dts_cnt, oldDto.config_id));
                }
            }
            for (int i = 0; i < dto.new_fashion.Count; i++)
            {
                list.Add(GetDropParm(dto.new_fashion[i].fashion_cfg, 1, dto.new_fashion[i].fashion_id));
            }
            for (int i = 0; i < dto.new_wing.Count; i++)
            {
                list.Add(GetDropParm(dto.new_wing[i].cfg_id, 1, dto.new_wing[i].id));
            }
            for (int i = 0; i < dto.new_auxiliary.Count; i++)
            {
                list.Add(GetDropParm(dto.new_auxiliary[i].cfg_id, 1, dto.new_auxiliary[i].id));
            }
            for (int i = 0; i < dto.new_mount.Count; i++)
            {
                list.Add(GetDropParm(dto.new_mount[i].cfg_id, 1, dto.new_mount[i].id));
            }
            for (int i = 0; i < dto.new_combat_item.Count; i++)
            {
                list.Add(GetDropParm(dto.new_combat_item[i].config_id, dto.new_combat_item[i].count, dto.new_combat_item[i].id));
            }
            return list;
        }
        /// <summary>
        /// Extends GetDropList with currency-style gains, each computed as the new total minus the
        /// cached one and added only when positive. It returns null only for a null record. Every
        /// difference reads QYPlayerInfoData, QPVPLadderArenaData or the glamour info as they
        /// stand, so the amounts are gains only before UpdateData has applied the same record.
        /// </summary>
        public List<QDropParam> GetAllDropList(PlayerChangeDto dto)//获取全部掉落，道具+经验等虚拟货币
        {
            List<QDropParam> list = GetDropList(dto);
            if (list == null)
                return null;

            int count = 0;
            if (dto.new_expSpecified)
            {
                // On a level-up it also notifies the SDK, then subtracts the new level's PlayerXp
                // from the old exp before taking the difference. With old exp 80, PlayerXp 100 for
                // the new level and new exp 30, the count is 30 - (80 - 100) = 50.
                if (dto.new_level > QYPlayerInfoData.Instance.Level)
                {
                    SDKManager.Instance.PlayerUpLevel(QYPlayerInfoData.Instance.Name, dto.new_level + "");
                    LevelXpCfg configLevel = CfgManager.GetConfigById<LevelXpCfg>(dto.new_level);
                    count = dto.new_exp - (QYPlayerInfoData.Instance.Exp - configLevel.PlayerXp);
                }
                else
                {
                    count = dto.new_exp - QYPlayerInfoData.Instance.Exp;
                }
                if (count > 0)
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_EXP, count, (int)QAttributeType.CFG_ID_EXP));
            }
            if (dto.new_essenceSpecified)
            {
                count = dto.new_essence - QYPlayerInfoData.Instance.Essence;
                if (count > 0)
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_ESSENCE, count, (int)QAttributeType.CFG_ID_ESSENCE));
            }
            if (dto.new_goldSpecified)
            {
                count = dto.new_gold - QYPlayerInfoData.Instance.Gold;
                if (count > 0)
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_GOLD, count, (int)QAttributeType.CFG_ID_GOLD));
            }
            if (dto.new_red_diamondSpecified)
            {
                count = dto.new_red_diamond - QYPlayerInfoData.Instance.RedDiamond;
                if (count > 0)
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_RED_DIAMOND, count, (int)QAttributeType.CFG_ID_RED_DIAMOND));
            }
            if (dto.new_blue_diamondSpecified)
            {
                count = dto.new_blue_diamond - QYPlayerInfoData.Instance.BlueDiamond;
                if (count > 0)
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_BLUE_DIAMOND, count, (int)QAttributeType.CFG_ID_BLUE_DIAMOND));
            }
            if (dto.new_ladder_creditesSpecified)
            {
                count = dto.new_ladder_credites - QPVPLadderArenaData.Instance.credits;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_ID_ARENA_POINT, count, (int)QAttributeType.CFG_ID_ARENA_POINT));
                }
            }
            if (dto.new_advanced_scoreSpecified)
            {
                count = dto.new_advanced_score - QYPlayerInfoData.Instance.AdvancedScore;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_ADVANCED_PVE_SCORE, count, (int)QAttributeType.CFG_ADVANCED_PVE_SCORE));
                }
            }
            if (dto.new_virtual_scoreSpecified)
            {
                count = dto.new_virtual_score - QYPlayerInfoData.Instance.VirtualPvpScore;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_VIRTUAL_BATTLE_SCORE, count, (int)QAttributeType.CFG_VIRTUAL_BATTLE_SCORE));
                }
            }

            if (dto.new_limit_blueSpecified)
            {
                count = dto.new_limit_blue - QYPlayerInfoData.Instance.LimitTimeDiamond;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_LIMIT_TIME_DIAMOND, count, (int)QAttributeType.CFG_LIMIT_TIME_DIAMOND));
                }
            }

            // Guild contribution arrives as an increment rather than a new total, so it is used as
            // the count directly.
            if (dto.add_guild_contributeSpecified)
            {
                count = dto.add_guild_contribute;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_GUILD_CONTRIBUTION, count, (int)QAttributeType.CFG_GUILD_CONTRIBUTION));
                }
            }

            if (dto.GlamourInfoDto != null)
            {
                // Reads the cached total through PlayerInfo.public_info.glamour_info, so those
                // nested objects have to be present when a glamour change arrives.
                int oldGlamour = QYPlayerInfoData.Instance.PlayerInfo.public_info.glamour_info.total_glamour;
                int newGlamour = dto.GlamourInfoDto.total_glamour;
                count = newGlamour - oldGlamour;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_GLAMOUR, count, (int)QAttributeType.CFG_GLAMOUR));
                }
            }

            //宠物魂魄
            if (dto.new_pet_soulSpecified)
            {
                count = dto.new_pet_soul - QYPlayerInfoData.Instance.PetSoul;
                if (count > 0)
                {
                    list.Add(GetDropParm((int)QAttributeType.CFG_PET_SOUL, count, (int)QAttributeType.CFG_PET_SOUL));
                }
            }

            return list;
        }
        /// <summary>
        /// Shared factory for reward entries; Dto stays null for everything but signets.
        /// </summary>
        QDropParam GetDropParm(int cfg_id, int count, int id, object dto = null)
        {
            return new QDropParam { ConfigId = cfg_id, Count = count, Id = id, Dto = dto };
        }

        /// <summary>
        /// 如果类型不匹配或者找不到返回0
        /// </summary>
        /// <param name="cfg_id">类型</param>
        public int GetItemCountByCfgId(int cfg_id)
        {
            int count = 0;
            // The config type is derived from the id itself. Only the attribute, equipment, skill
            // book and material types are counted, so gems or pets, for example, yield 0. Within
            // attributes, exp, gold, essence, both diamonds and physical power are read from the
            // player store, and any other attribute id also stays 0.
            QConfigType config_type = QCommon.GetConfigTypeByCfgId(cfg_id);
            switch (config_type)
            {
                case QConfigType.ATTRIBUTE:
                    switch (cfg_id)
                    {
                        case (int)QAttributeType.CFG_ID_EXP:
                            count = QYPlayerInfoData.Instance.PlayerInfo.xp;
                            break;
                        case (int)QAttributeType.CFG_ID_GOLD:
                            count = QYPlayerInfoData.Instance.PlayerInfo.gold;
                            break;
                        case (int)QAttributeType.CFG_ID_ESSENCE:
                            count = QYPlayerInfoData.Instance.PlayerInfo.essence;
                            break;
                        case (int)QAttributeType.CFG_ID_BLUE_DIAMOND:
                            count = QYPlayerInfoData.Instance.PlayerInfo.blue_diamond;
                            break;
                        case (int)QAttributeType.CFG_ID_RED_DIAMOND:
                            count = QYPlayerInfoData.Instance.PlayerInfo.red_diamond;
                            break;
                        case (int)QAttributeType.CFG_ID_PHYSICAL_POWER:
                            count = QYPlayerInfoData.Instance.PhysicalPower;
                            break;
                    }
                    break;
                case QConfigType.EQUIPMENT:
                    count = QYBagData.Instance.GetEquipmentCountInBag(cfg_id);
                    break;
                case QConfigType.SKILLBOOK:
                    count = QYBagData.Instance.GetSameSkillBookCountInBag(cfg_id);
                    break;
                case QConfigType.MATERIAL:
                    count = QYBagData.Instance.GetGoodsCountInBag(cfg_id);
                    break;
            }

            return count;
        }

        /// <summary>
        /// Handles the daily-reset push: it flags the reset, announces it, and re-requests state
        /// that rolls over each day. Sign-in, seven-day goals, shop free counts and the eternal
        /// tower are requested only when their function is unlocked, so locked features are never
        /// queried.
        /// </summary>
        void DailyResetPush_Handler(QProtoMessage msg)
        {
            ResetDailyData = true;

            QEventCenter.Instance.SendEvent(QEventType.OnResetDailyDataChange);
            QActivitySummaryData.Instance.RequestGetTimingActivityOpenInfo();
            QActivitySummaryData.Instance.RequestGetTimeOpenActivityState();
            //更新玩家信息
            QYPlayerInfoData.Instance.RequestGetPlayerInfo();
            //更新签到信息
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.DAY_SIGN))
                QEveryDayData.Instance.RequestGetSignInInfo();
            //更新七日目标
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.SEVEN_DAYS))
                QSevenGoalData.Instance.RequestSevenInfo();
            //更新免费货币次数
            if(QTaskDataNew.IsFunctionUnlock((int)FunctionId.SHOP))
            QShopData.Instance.RequestGetFreeCapInfo();
            if(QTaskDataNew.IsFunctionUnlock((int)FunctionId.ETERNAL_TOWER))
            {
                // Clears the selected tower back to 0 before the new current-floor request goes
                // out.
                QYGlobalData.Instance.Et_SelectedTower = 0;
                QActivitySummaryData.Instance.RequestGetEternalTowerCurrTower();
            }
            //获取活动记录
            QActivityData.Instance.RequestActivityRecord();
            // 更新世界等级信息
            QCommonData.Instance.RequestGetWorldLevelInfo();
            // 更新公会周冠军
            QGuildFightData.Instance.RequestGuildFightWeeklyTop1();
            //更新每日任务信息
            QDailyTaskData.Instance.RequestDailyTaskInfo();
            //更新已挑战挑战副本次数
            QSelectLevelData.Instance.RequestGetChapterList();
            //更新Vip相关信息
            QVipData.Instance.RequestGetVipInfo();
            //请求累计登录
            QYPlayerInfoData.Instance.GetCumulativeLoginInfoRequest();
            //重置宠物每日进化
            QYPetData.Instance.IsFirstEvolution = true;
        }
    }
}
