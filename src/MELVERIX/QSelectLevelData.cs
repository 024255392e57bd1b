/*
 * Keeps the client's chapter and level progress in a lazily created singleton and exchanges the
 * chapter-list, challenge, sweep, star-reward and count-reset messages with the server. The
 * chapter-list handler fills in missing hard levels and chapters from config, then assigns
 * ChapterList, whose setter works out the furthest chapter and level, pads easy levels and raises
 * the chapter update event. Request methods store one-based chapter and level ids in QYGlobalData,
 * and the challenge response reads them back to set the initial level. Level ids are built as
 * chapter*10000 + level, plus 1000 for hard levels, and the query methods decode them with /10000
 * and %100. Most queries index ChapterList, so a chapter-list response must arrive before they are
 * used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QSelectLevelData : QBaseData
    {
        /// <summary>
        /// Backing field for Instance; Destroy sets it back to null so the next access builds a new
        /// object.
        /// </summary>
        static QSelectLevelData instance = null;

        /// <summary>
        /// Target chapter count that the list handler pads up to, and the ceiling for advancing
        /// ChapterIndex. Because it is static, the value DoInit reads from config stays in effect
        /// after Destroy.
        /// </summary>
        public static int MAX_LAYER = 18;

        /// <summary>
        /// Replaced in DoInit by parsing a config value; int.Parse throws if that Para1 is not an
        /// integer.
        /// </summary>
        public int needLevel = 30;
        public static QSelectLevelData Instance
        {
            // Creates the object on first access and returns that same object until Destroy clears
            // it.
            get { return (instance == null) ? (instance = new QSelectLevelData()) : instance; }
        }

        /// <summary>
        /// Chapters in order, where position i holds config id i+1, as ChapterList[chapter_cfg_id -
        /// 1] shows. The list is null until the first chapter-list response.
        /// </summary>
        private List<ChapterDto> chapter_list;
        /// <summary>
        /// Zero-based index of the furthest chapter reached, recomputed by the ChapterList setter.
        /// </summary>
        public int ChapterIndex = 0;
        /// <summary>
        /// Zero-based index of the last cleared easy level in chapter ChapterIndex; -1 means none
        /// is cleared.
        /// </summary>
        public int LevelIndex = -1;
        /// <summary>
        /// Level to open with; set by the challenge response or SetInitLevel and cleared to -1 by
        /// ResetInitLevel.
        /// </summary>
        public int InitChapterIndex = -1;
        public int InitLevelIndex = -1;
        public int lastLayerIndex = -1;
        /// <summary>
        /// Set by sweep requests; the ChapterList setter moves it forward one level after a
        /// normal-mode challenge unlocks the next level.
        /// </summary>
        public int lastLevelIndex = -1;
        /// <summary>
        /// True after SetInitLevel and false after ResetInitLevel.
        /// </summary>
        public bool isControlLayerOutSide = false;

        /// <summary>
        /// Mode of the most recent request or SetInitLevel call; GetlevelDto and getLevelStars read
        /// it.
        /// </summary>
        public bool isHard = false;
        /// <summary>
        /// True after a sweep request and false after a challenge; it blocks the lastLevelIndex
        /// advance in the ChapterList setter.
        /// </summary>
        public bool isSweep = false;

        /// <summary>
        /// Resets the progress indexes, then reads needLevel and, if that config entry exists,
        /// MAX_LAYER.
        /// </summary>
        protected override void DoInit()
        {
            ChapterIndex = 0;
            LevelIndex = -1;

            MiscCfg temp = CfgManager.GetConfigById<MiscCfg>(100010);
            needLevel = int.Parse(temp.Para1);

            // This entry is optional: when it is missing, MAX_LAYER keeps its current value, which
            // is 18 on first load.
            temp = CfgManager.GetConfigById<MiscCfg>(220027);

            if (temp != null)
            {
                MAX_LAYER = int.Parse(temp.Para1);
            }
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters the handlers before cleanup and drops the instance; when no instance exists,
        /// it does nothing.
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
        /// Each registration here has a matching removal in UnregisterMsgHandler, so the two lists
        /// must change together.
        /// </summary>
        protected override void RegisterMsgHandler() { 

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_CHAPTER_LIST,
            GetChapterListResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeChapterLevelResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, SweepChapterResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, ClaimChapterStarRewardResponse_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, BuyChapterBattleCountResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_CHAPTER_LIST,
            GetChapterListResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeChapterLevelResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, SweepChapterResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, ClaimChapterStarRewardResponse_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, BuyChapterBattleCountResponse_Handler);
        }

        #region 网络通信

        /// <summary>
        /// The setter recomputes ChapterIndex and LevelIndex, pads the current chapter's easy
        /// levels up to MaxLevel, and notifies listeners. It assumes the list is already padded,
        /// because it indexes chapter_list[ChapterIndex].
        /// </summary>
        public List<ChapterDto> ChapterList
        {
            get { return chapter_list; }
            set
            {
                chapter_list = value;

                // The scan stops at the first chapter with a negative total_star, which
                // placeholder chapters carry. For example, totals 5, 12, -1 give ChapterIndex 1.
                // ChapterIndex is not reset first, so if chapter 0 is negative it keeps its
                // previous value.
                for (int i = 0; i < chapter_list.Count; i++)
                {
                    if (chapter_list[i].total_star < 0)
                        break;
                    ChapterIndex = i;
                }

                // Config for chapter id ChapterIndex+1 supplies MaxLevel for padding and for the
                // chapter-advance check.
                ChapterCfg chapterCfg = CfgManager.GetConfigById<ChapterCfg>(ChapterIndex+1);

                List<LevelDto> easy_levels = chapter_list[ChapterIndex].easy_level;

                LevelIndex = -1;

                // LevelIndex ends on the last level of the starred run from the start; for
                // example, stars 3, 2, 0, 3 give 1.
                for (int i = 0; i < easy_levels.Count; i++)
                {
                    if (easy_levels[i].easy_star <= 0)
                        break;

                    LevelIndex = i;
                }

                // Locked placeholders get easy_star -1, buy_count -1 and the full daily limit.
                // They are added after LevelIndex is computed, so they cannot change it.
                if (easy_levels.Count < chapterCfg.MaxLevel)
                {
                    for (int i = easy_levels.Count; i < chapterCfg.MaxLevel; i++)
                    {
                        LevelDto ld = new LevelDto();
                        ld.cfg_id = ChapterLevel_GetLevelId(ChapterIndex + 1, i + 1);

                        ChapterLevelCfg cfg = CfgManager.GetConfigById<ChapterLevelCfg>(ld.cfg_id);
                        ld.easy_star = -1;
                        ld.challenge_count_left = cfg.DailyLimit;
                        ld.buy_count = -1;
                        easy_levels.Add(ld);
                    }
                }

                //按访问过 跳到下一个

                if (!isHard && !isSweep && lastLevelIndex >= 0 && lastLevelIndex < chapterCfg.MaxLevel - 1)
                {
                    // This runs only after a normal-mode challenge that has a following level. If
                    // the last level is cleared and the next is still a -1 placeholder, focus
                    // moves to the next level; for example, lastLevelIndex 4 with stars 3 then -1
                    // becomes 5. A server entry with 0 stars does not trigger the move.
                    if (easy_levels[lastLevelIndex].easy_star > 0
                        && easy_levels[lastLevelIndex + 1].easy_star < 0)
                    {
                        lastLevelIndex++;
                    }

                }

                //最后一关通过 跳到下一层
                if (LevelIndex + 1 == chapterCfg.MaxLevel && ChapterIndex < MAX_LAYER - 1)
                {
                    // When every level is cleared and this is not the last chapter, the next
                    // chapter becomes current with no level cleared. For example, MaxLevel 10,
                    // LevelIndex 9 and ChapterIndex 2 give ChapterIndex 3 and LevelIndex -1.
                    LevelIndex = -1;
                    ChapterIndex++;
                }

                // Listeners receive the final ChapterIndex, after any advance.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LEVEL_UPDATE_CHAPTER, ChapterIndex);

            }
        }

        /// <summary>
        /// The reply is handled by GetChapterListResponse_Handler.
        /// </summary>
        public void RequestGetChapterList()
        {
            GetChapterListRequest msgRequest = new GetChapterListRequest();

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_CHAPTER_LIST, msgRequest);
        }

        /// <summary>
        /// Builds a placeholder chapter with config id chapterCount+1 and total_star -1, so the
        /// setter's scan stops there. Its easy and hard levels start at 0 stars, 0 buys and the
        /// daily limit, and hard levels use the +1000 ids.
        /// </summary>
        private ChapterDto AddLastChapterData(int chapterCount)
        {
            ChapterDto chapter = new ChapterDto()
            {
                cfg_id = chapterCount + 1,
                total_star = -1
            };

            ChapterCfg cfg = CfgManager.GetConfigById<ChapterCfg>(chapter.cfg_id);

            for (int i = 0; i < cfg.MaxLevel; i++)
            {
                LevelDto ld = new LevelDto()
                {
                    cfg_id = ChapterLevel_GetLevelId(chapterCount + 1, i + 1),
                    easy_star = 0
                };

                ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(ld.cfg_id);
                ld.challenge_count_left = levelCfg.DailyLimit;
                ld.buy_count = 0;

                chapter.easy_level.Add(ld);
            }

            for (int i = 0; i < cfg.MaxHardLevel; i++)
            {
                LevelDto ld = new LevelDto()
                {
                    cfg_id = ChapterLevel_GetLevelId(chapterCount + 1, i + 1, true),
                    easy_star = 0
                };

                ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(ld.cfg_id);
                ld.challenge_count_left = levelCfg.DailyLimit;
                ld.buy_count = 0;

                chapter.hard_level.Add(ld);
            }

            return chapter;
        }

        /// <summary>
        /// Completes the server data from config before assigning it. Hard lists are filled and
        /// sorted, and chapters are appended up to MAX_LAYER, because the ChapterList setter and
        /// the index-based lookups expect full lists.
        /// </summary>
        private void GetChapterListResponse_Handler(QProtoMessage msg)
        {
            GetChapterListResponse msgRespone = (GetChapterListResponse)msg.Msg;

            //补齐数据  根据cfg数据

            for (int i = 0; i < msgRespone.chapter.Count; i++)
            {
                ChapterCfg cfg = CfgManager.GetConfigById<ChapterCfg>(msgRespone.chapter[i].cfg_id);

                List<LevelDto> hard_levels = msgRespone.chapter[i].hard_level;


                // Expected hard ids come from the chapter's position i+1, while the config lookup
                // above uses the chapter's own cfg_id.
                if (hard_levels.Count < cfg.MaxHardLevel)
                {
                    for (int j = 0; j < cfg.MaxHardLevel; j++)
                    {
                        int levelCfgId = ChapterLevel_GetLevelId(i + 1, j + 1, true);

                        bool isHasLevel = false;

                        // A linear search checks whether the server already sent this id; only
                        // missing ids are appended, as locked placeholders with -1 stars and buys.
                        for (int l = 0; l < hard_levels.Count; l++)
                        {
                            if (hard_levels[l].cfg_id == levelCfgId)
                            {
                                isHasLevel = true;
                                break;
                            }
                        }

                        if (!isHasLevel)
                        {
                            LevelDto ld = new LevelDto()
                            {
                                cfg_id = levelCfgId
                            };

                            ChapterLevelCfg levelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(ld.cfg_id);
                            ld.easy_star = -1;
                            ld.challenge_count_left = levelCfg.DailyLimit;
                            ld.buy_count = -1;

                            hard_levels.Add(ld);
                        }
                    }
                }

                // Sorting ascending by cfg_id moves the appended placeholders into place, so index
                // j holds level j+1 once the list is complete.
                hard_levels.Sort((x, y) =>
                {
                    return x.cfg_id < y.cfg_id ? -1 : (x.cfg_id > y.cfg_id ? 1 : 0);
                });      
            }

            //补齐关卡

            for (int c = msgRespone.chapter.Count; c < MAX_LAYER; c++)
            {
                // Count grows with each Add while c also increments, so the loop adds MAX_LAYER
                // minus the original count chapters. For example, 3 chapters with MAX_LAYER 18
                // adds ids 4 through 18; at or above MAX_LAYER it adds nothing.
                msgRespone.chapter.Add(AddLastChapterData(msgRespone.chapter.Count));
            }

            // Assigning through the property runs the setter logic and the update event; it has to
            // come after the padding above.
            ChapterList = msgRespone.chapter;

            // Task progress is refreshed after the new level data is in place.
            QTaskDataNew.Instance.UpdateCountTaskProgress(ProtoBuf.TaskType.TASK_WIN_CHAPTER_LEVEL);
            QTaskDataNew.Instance.UpdateCountTaskProgress(ProtoBuf.TaskType.TASK_CHAPTER_STAR);
        }

        /// <summary>
        /// Stores one-based ids for the response handler, then sends the encoded level id, which
        /// replaces the initializer's value. For example, chapterIndex 2, levelIndex 4 in hard mode
        /// sends 31005.
        /// </summary>
        public void RequestChallengeChapterLevel(int chapterIndex, int levelIndex,bool isHardMode)
        {
            isSweep = false;
            QYGlobalData.Instance.SelectedChapterId = chapterIndex + 1;
            QYGlobalData.Instance.SelectedLevelId = levelIndex + 1;
            isHard = isHardMode;
            ChallengeCombatRequest msgRequest = new ChallengeCombatRequest()
            {
                combat_type = CombatType.COMBAT_CHAPTER_LEVEL,
                challenge_cfg_id = QYGlobalData.Instance.SelectedChapterId,
                chapter_level_cfg_id = (QYGlobalData.Instance.SelectedChapterId * 10000 + QYGlobalData.Instance.SelectedLevelId)
            };

            //尝试设置ID
            msgRequest.chapter_level_cfg_id = ChapterLevel_GetLevelId(QYGlobalData.Instance.SelectedChapterId,
                            QYGlobalData.Instance.SelectedLevelId,
                            isHardMode);

            // Fills the request's pet guard list before sending.
            QYPetData.Instance.SetProtectPetIdListForCombat(msgRequest.pet_guard_list);

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, msgRequest);
        }

        private void ChallengeChapterLevelResponse_Handler(QProtoMessage msg)
        {
            ChallengeCombatResponse response = (ChallengeCombatResponse)msg.Msg;

            // The combat response type is shared, so only chapter-level combats are handled here.
            if (response.combat_type == CombatType.COMBAT_CHAPTER_LEVEL)
            {
                // Turns the stored one-based ids back into indexes so level select can reopen the
                // level that was fought.
                InitChapterIndex = QYGlobalData.Instance.SelectedChapterId - 1;
                InitLevelIndex = QYGlobalData.Instance.SelectedLevelId - 1;

                switch (response.fail_type)
                {
                    case CombatChallengeFailType.CHALLENGE_OK:
                        QMapData.Instance.EnterCombat(response.combat_type,
                        response.combat,
                        response.combat_stage_count,
                        response.combat_cfg_id,
                        true);
                        break;
                    // A power shortage shows a tip and asks the server for current power; other
                    // failure types are ignored.
                    case CombatChallengeFailType.PHYSICAL_POWER_NOT_ENOUGH:
                         string str = QLanguage.GetLangCustom("EnterLevelERROR-1");
                        QCommon.CreateAutoTips(str, 3);
                        QYPlayerInfoData.Instance.RequestPlayerPhysicalPowerInfo();
                        break;
                    default:
                        break;
                }
                
            }
        }

        /// <summary>
        /// Like a challenge, but it also records lastLevelIndex and sets isSweep. The round count
        /// goes to QResultData for the result screen.
        /// </summary>
        public void RequestSweepChallenge(int count, int chapterIndex, int levelIndex, bool isHardMode)
        {
            isSweep = true;

            lastLevelIndex = levelIndex;

            QYGlobalData.Instance.SelectedChapterId = chapterIndex + 1;
            QYGlobalData.Instance.SelectedLevelId = levelIndex + 1;
            isHard = isHardMode;
            SweepChapterLevelRequest msgRequest = new SweepChapterLevelRequest()
            {
                chapter_cfg_id = QYGlobalData.Instance.SelectedChapterId,
                count = count,
                level_cfg_id = ChapterLevel_GetLevelId(QYGlobalData.Instance.SelectedChapterId,
                        QYGlobalData.Instance.SelectedLevelId,
                        isHardMode)
            };

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, msgRequest);
            QResultData.Instance.m_iSweepRound = msgRequest.count;
        }

        /// <summary>
        /// Success flags a chapter sweep and opens the result UI. A challenge-count shortage shows
        /// a tip, and a power shortage copies the server's power value locally; other results do
        /// nothing.
        /// </summary>
        private void SweepChapterResponse_Handler(QProtoMessage msg)
        {
            SweepChapterLevelResponse msgRespone = (SweepChapterLevelResponse)msg.Msg;


            if (msgRespone.result == SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_OK)
            {
                QResultData.Instance.m_bChapterSweep = true;
                QResultData.Instance.m_CombatType = CombatType.COMBAT_CHAPTER_LEVEL;
                QResultUIController.OpenResultUi();
            }
            else if (msgRespone.result == SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_NOT_ENOUGH_CHALLENGE_COUNT)
            {
                string str = QLanguage.GetLangCustom("EnterLevelERROR-2");
                QCommon.CreateAutoTips(str, 3);
            }
            else if (msgRespone.result == SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_NOT_ENOUGH_PHYSIC_POWER)
            {
                //体力增加             
                QYPlayerInfoData.Instance.PhysicalPower = msgRespone.physical_power;
            }
        }

        /// <summary>
        /// The reply is handled by ClaimChapterStarRewardResponse_Handler.
        /// </summary>
        public void RequestClaimChapterStarReward(int chapterCfgId, int star)
        {
            ClaimChapterStarRewardRequest msgRequest = new ClaimChapterStarRewardRequest()
            {
                chapter_cfg_id = chapterCfgId,
                star = star
            };

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, msgRequest);
        }

        /// <summary>
        /// Maps the response's chapter config id to list position id-1 and records the claimed star
        /// tier, then refreshes the reward boxes and shows a tip. This requires ChapterList to be
        /// loaded.
        /// </summary>
        private void ClaimChapterStarRewardResponse_Handler(QProtoMessage msg)
        {
            ClaimChapterStarRewardResponse msgRespone = (ClaimChapterStarRewardResponse)msg.Msg;
            ChapterDto chapterDto = ChapterList[msgRespone.chapter_cfg_id - 1];
            chapterDto.claimed_star.Add(msgRespone.star);


            QEventCenter.Instance.SendEvent(QEventType.EVENT_LEVEL_UPDATA_BOX);

            string str = QLanguage.GetLangCustom("SelectLevelClaimBoxSuccess");
            QCommon.CreateAutoTips(str, 3);
        }

        /// <summary>
        /// The reply is handled by BuyChapterBattleCountResponse_Handler.
        /// </summary>
        public void RequestBuyChapterBattleCount(int chapterCfgId, int levelCfgId)
        {
            ResetChallengeCountRequest msgRequest = new ResetChallengeCountRequest()
            {
                chapter_cfg_id = chapterCfgId,
                level_cfg_id = levelCfgId
            };

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, msgRequest);
        }

        /// <summary>
        /// Stores the server's buy count on the level, then looks up QuickBuyCfg by that count to
        /// set the remaining challenges, using the hard or normal amount according to the level
        /// config.
        /// </summary>
        private void BuyChapterBattleCountResponse_Handler(QProtoMessage msg)
        {
            ResetChallengeCountResponse msgRespone = (ResetChallengeCountResponse)msg.Msg;

            int levelCfgId = msgRespone.level_cfg_id;
            //buy count

            LevelDto level = GetLevelDto(levelCfgId);
            ChapterLevelCfg cfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelCfgId);
            level.buy_count = msgRespone.buy_count;

            QuickBuyCfg qCfg = CfgManager.GetConfigById<QuickBuyCfg>(level.buy_count);

            level.challenge_count_left = cfg.IsHard >= 1 ? qCfg.HardLevelNum : qCfg.NormalLevelNum;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_LEVEL_BUY_BATTLE_COUNT_SUCCESS);
        }

        #endregion

        #region 流程

        /// <summary>
        /// Decodes the id; for example, 30005 gives chapter index 2 and level index 4. It returns
        /// -1 with no list or when the chapter is past the list's end, and 0 in hard mode. Locked
        /// placeholders yield -1.
        /// </summary>
        public int getLevelStars(int level_id)
        {
            int chapterIndex = level_id / 10000 - 1;
            int levelIndex = level_id % 100 - 1;
            

            if (chapter_list == null)
                return -1;

            if (chapterIndex >= chapter_list.Count)
                return -1;

            ChapterDto dto = chapter_list[chapterIndex];
            LevelDto levelDto = dto.easy_level[levelIndex];

            return (isHard == false) ? levelDto.easy_star : 0;
        }

        /// <summary>
        /// Decodes the level id into InitChapterIndex and InitLevelIndex, marks the layer as
        /// controlled from outside, and takes the mode from the level config.
        /// </summary>
        public void SetInitLevel(int level_id)    
        {
            ChapterLevelCfg cfg = CfgManager.GetConfigById<ChapterLevelCfg>(level_id);

            int chapterIndex = level_id / 10000 - 1;
            int levelIndex = level_id % 100 - 1;

            InitChapterIndex = chapterIndex;
            InitLevelIndex = levelIndex;
            isControlLayerOutSide = true;

            isHard = (cfg.IsHard == 1) ? true : false; 
        }
        /// <summary>
        /// Clears what SetInitLevel set.
        /// </summary>
        public void ResetInitLevel()
        {
            InitChapterIndex = -1;
            InitLevelIndex = -1;
            isControlLayerOutSide = false;
        }

        /// <summary>
        /// Chapters after ChapterIndex are closed. A hard level opens only when its whole chapter's
        /// easy levels are starred. In the current chapter, easy levels open up to one past the
        /// last cleared level; for example, LevelIndex 3 opens index 4 but not 5. Earlier chapters
        /// are fully open.
        /// </summary>
        public bool IsLevelOpen(int level_id)
        {
            ChapterLevelCfg cfg = CfgManager.GetConfigById<ChapterLevelCfg>(level_id);

            int chapterIndex = level_id / 10000 - 1;
            

            if (chapterIndex > ChapterIndex)
                return false;

            if (cfg.IsHard == 1)
            {
                ChapterDto dto = ChapterList[chapterIndex];
                return IsHardLevelOpen(dto);
            }
            
            int levelIndex = level_id % 100 - 1;

            if (chapterIndex == ChapterIndex)
            {
                return levelIndex <= LevelIndex + 1; 
            }

            return true;

        }

        /// <summary>
        /// Sums the chapter totals over every loaded chapter; chapters past ChapterIndex add 0.
        /// </summary>
        public int GetChapterAllStar()
        {
            int sum = 0;
            for (int i = 0; i < ChapterList.Count; i++)
            {
                sum += GetChapterTotalStar(i + 1);
            }

            return sum;
        }

        /// <summary>
        /// Takes a one-based chapter id and returns 0 past the current chapter. It adds only
        /// positive easy stars, so -1 placeholders do not lower the total, and hard stars are not
        /// counted.
        /// </summary>
        public int GetChapterTotalStar(int chapter_Id)
        {
            if (chapter_Id > ChapterIndex + 1)
                return 0;

            ChapterDto dto = ChapterList[chapter_Id - 1];

            int sum = 0;
            for (int i = 0; i < dto.easy_level.Count; i++)
            {
                if (dto.easy_level[i].easy_star > 0)
                {
                    sum += dto.easy_level[i].easy_star;
                }
            }
            return sum;
        }

        /// <summary>
        /// Returns true only when every easy level has stars above 0; an empty easy list returns
        /// true.
        /// </summary>
        public bool IsHardLevelOpen(ChapterDto dto)
        {
            for (int i = 0; i < dto.easy_level.Count; i++)
            {
                LevelDto level = dto.easy_level[i];
                if (level.easy_star <= 0)
                {
                    return false; 
                }
            }

            return true;
        }
        #endregion

        #region tools

        /// <summary>
        /// For example, (3, 5) gives 30005 and hard mode gives 31005. The decoders use %100, so
        /// they recover the level only for level numbers below 100.
        /// </summary>
        private int ChapterLevel_GetLevelId(int chapter, int level, bool isHardMode = false)
        {
            return isHardMode ? chapter * 10000 + 1000 + level : chapter * 10000 + level;
        }

        /// <summary>
        /// Picks the hard or easy list from the level config. The index comes from %100, which
        /// drops the hard +1000 offset.
        /// </summary>
        private LevelDto GetLevelDto(int levelCfgId)
        {
            ChapterLevelCfg cfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelCfgId);
            int chapterIndex = levelCfgId / 10000 - 1;
            int levelIndex = levelCfgId % 100 - 1;
            ChapterDto dto = ChapterList[chapterIndex];

            return (cfg.IsHard == 1) ? dto.hard_level[levelIndex] : dto.easy_level[levelIndex];

        }

        /// <summary>
        /// Chooses the list from the isHard flag rather than from any level id.
        /// </summary>
        public LevelDto GetlevelDto(ChapterDto chapterDto,int index)
        {
            return isHard ? chapterDto.hard_level[index] : chapterDto.easy_level[index];
        }


        /// <summary>
        /// Builds a system-channel message listing each reward as a count plus a quality-coloured
        /// name, with separators between items but not after the last one. list_GoodsNum must have
        /// at least as many entries as list_Goods.
        /// </summary>
        public void Reward_SendSelfMessage(List<QGoodsIconParamStruct> list_Goods, List<int> list_GoodsNum)
        {
            string[] GoodsName = new string[7]
            {
             "Common_Gold",
             "Common_Essence",
             "Common_Red_Diamond",
             "Common_Exp",
             "Common_ARENA_POINT",
             "VirtualBattle_Glory",
             "Common_Blue_Diamond"
            };//金币 精华 红钻 经验 竞技 点 荣耀值

            List<string> NameList = new List<string>();

            for (int i = 0; i < GoodsName.Length; i++)
            {
                NameList.Add(QLanguage.GetLangCustom(GoodsName[i]));
            }
            //添加系统自推送消息
            StringBuilder sb_SelfMessage = new StringBuilder();
            sb_SelfMessage.Append(QLanguage.GetLangCustom("Result_AddItem_Tips"));
            for (int k = 0; k < list_Goods.Count; k++)
            {
                //添加自推送消息
                string str_GetGoodsTip = null;
                // The check compares against the localized names, so the goods Name must already
                // be in the current language. Names in the list use the two-parameter template;
                // all others also append the number text.
                if (NameList.Contains(list_Goods[k].Name))//序列化的次序和GoodsName数组中的次序是一致的 （不会更改）
                {
                    str_GetGoodsTip = QLanguage.GetLangCustom("Result_AddItem_Tips_Goods");//获得多个物品时的提示 两个参数
                }
                else
                {
                    str_GetGoodsTip = QLanguage.GetLangCustom("Result_AddItem_Tips_Goods") + QLanguage.GetLangCustom("Result_Number");//获得多个物品时的提示 三个参数  
                }
                sb_SelfMessage.Append(str_GetGoodsTip.Replace("%1", list_GoodsNum[k].ToString()));
                sb_SelfMessage.Append(QCommon.GetQualitySixTeenColor(list_Goods[k].Quality) + list_Goods[k].Name);
                string string_Separate = string.Empty;
                if (k < list_Goods.Count - 1)
                {
                    string_Separate = QLanguage.GetLangCustom("Result_Separate");//分隔符
                }
                sb_SelfMessage.Append(string_Separate);
            }

            QChatService.Instance.SendSelfMessage(ChannelType.CHANNEL_SYSTEM, sb_SelfMessage.ToString());
        }
        #endregion
    }
}
