/*
 * Stores the outcome of the most recent combat the server reports, and spreads it to the other
 * data singletons. RequestGetCombatResult sends the request. GetCombatResultResponse_Handler keeps
 * the raw response and reads the result DTO that matches the combat type into IsWin, Star,
 * DropCfgId or Progress, adjusting hunt, ladder, guild, city-ruins and tower state along the way.
 * Unless the type is world boss, it then opens the result UI, updates task progress and applies
 * friend relation scores. Drops arrive separately through player-change push events, so the ladder
 * branch reads whatever list the most recent matching push left. The tower config id comes from
 * QEvent_EternalTowerInfoChange and is read when a tower battle is won.
 */
using System;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QResultData : QBaseData
    {
        /// <summary>
        /// Cap on the star count of a result; it is not read in this class.
        /// </summary>
        public const int STAR_NUM_MAX = 3;

        private static QResultData instance;

        //章节扫荡相关
        public bool m_bChapterSweep = false;
        public int m_iSweepRound = 0;

        /// <summary>
        /// The last raw response, overwritten by each combat-result message.
        /// </summary>
        public ProtoBuf.GetCombatResultResponse m_GetCombatResultResponse;

        public ProtoBuf.CombatType m_CombatType;

        /// <summary>
        /// Written only by activity combat results; other types leave the earlier value.
        /// </summary>
        public int winCount = 0;

        /// <summary>
        /// City-ruins key change; the loss message prints it negated, so a loss is expected to
        /// carry a negative value.
        /// </summary>
        public int m_ChangeCrKey;

        /// <summary>
        /// Set from the event payload; the tower branch reads it to decide whether the top floor
        /// was reached.
        /// </summary>
        public int m_EternalTowerCfgId;

        public int m_EternalTowerNextBattle;

        /// <summary>
        /// Set on every response and never reset here.
        /// </summary>
        public bool HasReceivedCombatResult;

        public bool IsSweepActivity;

        /// <summary>
        /// Filled by PlayerDataChange_Handler; it can be null until the first matching push
        /// arrives.
        /// </summary>
        public List<QDropParam> Drops { get; set; }

        /// <summary>
        /// Only the branches that read a result overwrite this, so a world-boss result leaves the
        /// previous combat's value.
        /// </summary>
        public bool IsWin { get; set; }

        /// <summary>
        /// Written only on a win in chapter and guardian battles; a loss keeps the earlier star
        /// count.
        /// </summary>
        public int Star { get; set; }       //战斗结束后 计算星数

        public int DropCfgId { get; set; }  //掉落列表的ID

        /// <summary>
        /// The server's percentage as a fraction, e.g. process 75 gives 0.75.
        /// </summary>
        public float Progress { get; set; }  //战斗结束后剩余扣血

        public static QResultData Instance
        {
            get { return instance != null ? instance : instance = new QResultData(); }
        }

        protected override void DoInit()
        {
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Unregisters handlers before Cleanup so no message arrives on a half-released instance.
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

        //消息监听
        protected override void RegisterMsgHandler()
        {
            QMessageService msgservice = QMessageService.Instance;
            msgservice.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COMBAT_RESULT, GetCombatResultResponse_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.QEvent_EternalTowerInfoChange, EternalTowerInfo_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService msgservice = QMessageService.Instance;
            msgservice.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COMBAT_RESULT, GetCombatResultResponse_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.QEvent_EternalTowerInfoChange, EternalTowerInfo_Handler);
        }

        /// <summary>
        /// C2S 获取战斗结果
        /// </summary>
        public void RequestGetCombatResult(ProtoBuf.CombatType combat_type, int combatTime)
        {
            QMessageService msgservice = QMessageService.Instance;
            ProtoBuf.GetCombatResultRequest request = new ProtoBuf.GetCombatResultRequest();
            request.combat_type = combat_type;
            request.combat_time = combatTime;

            msgservice.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COMBAT_RESULT, request);
        }

        /// <summary>
        /// S2C 获取战斗结果
        /// </summary>
        private void GetCombatResultResponse_Handler(QProtoMessage msg)
        {
            // Set before any branch runs, so it is true even on the early return for world boss.
            HasReceivedCombatResult = true;
            ProtoBuf.GetCombatResultResponse response = (ProtoBuf.GetCombatResultResponse)msg.Msg;
            m_GetCombatResultResponse = response;
            m_CombatType = response.combat_type;
            // Marks combat types whose win flag is read from default_combat_result after the
            // switch.
            bool b = false;
            // Auto hunt is turned off on every result; only a hunt win can turn it back on below.
            QHuntData.Instance.m_AutoHunt = false;

            switch (m_CombatType)
            {
                case ProtoBuf.CombatType.COMBAT_CHAPTER_LEVEL:
                    ProtoBuf.ChapterLevelCombatResultDto dataResult = response.chapter_level_combat_result;
                    IsWin = dataResult.is_win;
                    if (IsWin)
                    {
                        Star = dataResult.star;
                        DropCfgId = dataResult.drop_cfg_id;
                    }
                    break;

                case ProtoBuf.CombatType.COMBAT_MAP_GUARDIAN:
                    ProtoBuf.MapGuardianCombatResultDto mapGuardianResult = response.map_guardian_combat_result;
                    IsWin = mapGuardianResult.is_win;
                    if (IsWin)
                    {
                        Star = mapGuardianResult.star;
                        Progress = (1.0f * mapGuardianResult.process) / 100;
                        // A guardian win advances the seven-goal guardian target with the
                        // currently selected guardian config id.
                        QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.GUARDIAN, QGuardianData.Instance.SelectedMapGuardianCfgId);
                    }
                    break;
                case ProtoBuf.CombatType.COMBAT_TASK:
                    ProtoBuf.DefaultCombatResultDto dataResult1 = response.default_combat_result;
                    IsWin = dataResult1.is_win;
                    QTaskDataNew.Instance.TaskCombatWin = IsWin;
                    if (IsWin)
                    {
                        QTaskDataNew.Instance.Progress = 1;
                    }
                    break;
                case ProtoBuf.CombatType.COMBAT_MAP_EXPLORATION:
                    ProtoBuf.MapExplorationCombatResultDto dataResult2 = response.map_exploration_combat_result;

                    IsWin = dataResult2.is_win;

                    break;
                case ProtoBuf.CombatType.COMBAT_HUNT:
                    ProtoBuf.DefaultCombatResultDto dataResult3 = response.default_combat_result;

                    IsWin = dataResult3.is_win;
                    if (IsWin)
                    {
                        // A hunt win clears the hunt target in both the hunt data and the team
                        // info, then counts the hunt.
                        QHuntData.Instance.m_stHuntVar.NpcId = 0;
                        QHuntData.Instance.m_HuntLibId = 0;
                        QTeamData.Instance.TeamInfo.hunt_lib_id = 0;
                        QHuntData.Instance.m_HuntCount++;
                        QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.HUNT, 1);
                        // Only the team leader continues automatically, and not on every tenth
                        // hunt, e.g. count 10 stops while 11 continues.
                        if (QTeamData.Instance.IsTeamLeader() && (QHuntData.Instance.m_HuntCount%10) != 0)
                        {
                            QHuntData.Instance.m_AutoHunt = true;
                        }
                    }
                    break;

                case ProtoBuf.CombatType.COMBAT_LADDER:
                    ProtoBuf.LadderCombatResultDto ladderResult = response.ladder_combat_result;

                    IsWin = ladderResult.is_win;
                    QPVPLadderArenaData.Instance.BestRank = ladderResult.best_rank;
                    QPVPLadderArenaData.Instance.rank = ladderResult.new_rank;
                    // Drops come from a push event rather than this response, so reward figures
                    // depend on that push arriving first.
                    if (Drops != null)
                    {
                        for (int i = 0; i < Drops.Count; i++)
                        {
                            if (Drops[i].ConfigId == (int)ResourceType.LADDER_WIN_GOLDEN)
                            {
                                QPVPLadderArenaData.Instance.BestRankReward = Drops[i].Count;
                            }
                            else if (Drops[i].ConfigId == 6)
                            {
                                QPVPLadderArenaData.Instance.rewardCredits = Drops[i].Count;
                            }
                        }
                    }
                    break;

                case ProtoBuf.CombatType.COMBAT_WORLD_BOSS:
                    // Returns before the result UI, task progress and relation scores; IsWin stays
                    // as it was.
                    return;

                case ProtoBuf.CombatType.COMBAT_GUILD_TASK:
                    if (response.default_combat_result.is_win)
                    {
                        // Guild task status is set to 2 only for a team leader or a player with no
                        // team; every player still gets IsWin through b.
                        if (QTeamData.Instance.IsTeamLeaderOrNoTeam())
                            QGuildData.Instance.guildTaskStatus = 2;
                    }
                    b = true;
                    break;

                case ProtoBuf.CombatType.COMBAT_ACTIVITY:
                    ProtoBuf.ActivityCombatResultDto ar = response.activity_combat_result;

                    IsWin = ar.is_win;
                    winCount = ar.win_count;
                    // Team members who are not the leader ask for a fresh activity record after
                    // the fight.
                    if (QTeamData.Instance.IsInTeam() && !(QTeamData.Instance.IsTeamLeader()))
                    {
                        QActivityData.Instance.RequestActivityRecord(null);
                    }
                    break;
                case ProtoBuf.CombatType.COMBAT_REAL_PVP:
                    ProtoBuf.RealPVPCombatResultDto rp = response.real_pvp_combat_result;
                    IsWin = rp.is_win;
                    break;
                case ProtoBuf.CombatType.COMBAT_ADVANCED_PVP:
                    // Advanced PvP only refreshes its info here; the win flag comes from the
                    // default result.
                    QAdvancedPVPData.Instance.RequestGetAdvancedPvpInfo();
                    b = true;
                    break;
                case ProtoBuf.CombatType.COMBAT_CITY_RUINS:
                    ProtoBuf.CityRuinsCombatResultDto rs = response.city_ruins_result;
                    // One assignment sets both the global activity win flag and IsWin.
                    QYGlobalData.Instance.ActivityCombatWin = IsWin = rs.is_win;
                    m_ChangeCrKey = rs.change_key;

                    string record;
                    // Against a player, %1 is the opponent name and %2 the key change; a loss
                    // negates the change, e.g. -5 is shown as 5.
                    if (QYGlobalData.Instance.IsOpponentPlayer())
                    {
                        string OpponentName = QYGlobalData.Instance.CombatInfo.OpponentName;
                        if (IsWin)
                        {
                            record = QLanguage.GetLangCustom("CityRuins_PkPlayerWin");
                            record = record.Replace("%1", OpponentName);
                            record = record.Replace("%2", m_ChangeCrKey.ToString());
                        }
                        else
                        {
                            record = QLanguage.GetLangCustom("CityRuins_PkPlayerLose");
                            record = record.Replace("%1", OpponentName);
                            record = record.Replace("%2", (m_ChangeCrKey * -1).ToString());
                        }
                        QCityRuinsData.Instance.AddCityRuinsRecord(record);
                    }
                    else
                    {
                        // Losing to a monster adds no record.
                        if (IsWin)
                        {
                            record = QLanguage.GetLangCustom("CityRuins_PkMonsterWin");
                            record = record.Replace("%2", m_ChangeCrKey.ToString());
                            QCityRuinsData.Instance.AddCityRuinsRecord(record);
                        }
                    }
                    break;
                case ProtoBuf.CombatType.COMBAT_GUILD_BATTLE:
                    QYGlobalData.Instance.ActivityCombatWin = IsWin = response.guild_fight_result.is_Win;
                    // The fallen-welfare experience is requested only while the guild fight is
                    // open.
                    if(QGuildFightData.Instance.IsOpen)
                        QFallenWelfareData.Instance.RequestGetFallenWelfareExp();

                    int tokenNum = response.guild_fight_result.buy_token_num + response.guild_fight_result.sys_token_num;
                    // With no bought or system tokens left, a player in a team quits it.
                    if (tokenNum <= 0)
                    {
                        if(QTeamData.Instance.IsInTeam())
                          QTeamData.Instance.RequestQuitTeam();
                    }
                    break;
                case ProtoBuf.CombatType.COMBAT_MONSTER_NIAN:
                    IsWin = response.monster_nian_result.is_Win;
                    break;
                case ProtoBuf.CombatType.COMBAT_AION_BATTLE:
                    IsWin = response.eternal_combat_result.is_Win;
                    // Only the leader, or a player with no team, takes the physical power from the
                    // result.
                    bool isLeader = QTeamData.Instance.IsTeamLeaderOrNoTeam();
                    if (isLeader)
                    {
                        QYPlayerInfoData.Instance.PhysicalPower = response.eternal_combat_result.physical_power;
                    }
                    if (IsWin)
                    {
                        if (isLeader)
                        {
                            // The last four digits are compared with the max floor, e.g. 20035
                            // gives 35; at or above the max the tower state is refreshed.
                            int cfgId = m_EternalTowerCfgId % 10000;
                            if (cfgId >= GameConfig.EternalTowerMaxFloor)
                            {
                                QActivitySummaryData.Instance.RefreshEternalTowerState();
                            }
                            ProtoBuf.EternalCombatResultDto ect = response.eternal_combat_result;
                            int starNum = 0;
                            // Counts only positive entries in the star array as earned stars.
                            for (int i = 0; i < ect.stars.Count; ++i)
                            {
                                if (ect.stars[i] > 0)
                                {
                                    ++starNum;
                                }
                            }
                            Dictionary<string, object > dic = new Dictionary<string, object>();
                            // The seven-goal payload uses the globally cached tower config id, not
                            // m_EternalTowerCfgId.
                            dic.Add("cfgId",QYGlobalData.Instance.CachedEternalTowerCfgId);
                            dic.Add("starNum", starNum);
                            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.ETERNAL_TOWER, 1, dic);
                        }
                        else
                        {
                            // A win as a non-leader team member counts as an assist.
                            ++QYPlayerInfoData.Instance.EternalTowerAssCount;
                        }
                    }
                    break;

                default:
                    b = true;
                    break;
            }
            // Applies the default result's win flag for every type that set b, including all types
            // not listed above.
            if (b)
            {
                ProtoBuf.DefaultCombatResultDto dataResult4 = response.default_combat_result;

                IsWin = dataResult4.is_win;
            }

            QResultUIController.OpenResultUi(false);
            // Tower results pass the total number of star entries, not the count of positive ones;
            // other types update combat and ladder task progress.
            if (m_CombatType == ProtoBuf.CombatType.COMBAT_AION_BATTLE && response.eternal_combat_result != null)
            {
                QTaskDataNew.Instance.UpdateTaskProgress_EternalTower(IsWin, m_CombatType, response.eternal_combat_result.stars.Count);
            }
            else
            {
                QTaskDataNew.Instance.UpdateTaskProgress_CombatProgress(IsWin, m_CombatType);
                QTaskDataNew.Instance.UpdateTaskProgress_Ladder(m_CombatType);
            }

            // Applies each friend's total relation score from the response.
            for (int i = 0; i < response.relation_score.Count; ++i)
            {
                ProtoBuf.FriendRelationScoreDto dto = response.relation_score[i];
                QFriendData.Instance.SetFriendRelationById(dto.player_id, dto.total_get);
            }
        }

        /// <summary>
        /// 玩家属性变化，服务端需要将处于结算时刻的玩家属性变化统一打包发送给客户端
        /// </summary>
        private void PlayerDataChange_Handler(object param)
        {
            ProtoBuf.PlayerChangePush pushMsg = (ProtoBuf.PlayerChangePush)param;
            // The drop list is rebuilt for combat results and for both sweep messages.
            if (pushMsg.msg_id == (int)(ProtoBuf.MsgIdEnum.MSG_GET_COMBAT_RESULT) || pushMsg.msg_id == (int)(ProtoBuf.MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL) || pushMsg.msg_id == (int)(ProtoBuf.MsgIdEnum.MSG_SWEEP_CHAPTER_TOWER_MAP))
            {
                Drops = QYGameDataManager.Instance.GetAllDropList(pushMsg.change);
            }
            // A push carrying the negated combat-result id fills the hunt round drops instead.
            if (pushMsg.msg_id == -(int)(ProtoBuf.MsgIdEnum.MSG_GET_COMBAT_RESULT))
            {
                QHuntData.Instance.roundDrops = QYGameDataManager.Instance.GetAllDropList(pushMsg.change);
            }
        }

        private void EternalTowerInfo_Handler(object param)
        {
            // The payload must be a boxed double; it is unboxed, then truncated to int, e.g.
            // 20035.0 gives 20035.
            m_EternalTowerCfgId = (int)(double)param;
        }
    }
}
