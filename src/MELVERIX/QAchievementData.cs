/*
 * Keeps the client's view of achievements. Every achievement config becomes one unit, and server
 * data is merged into these units. The units are split into an unachieved list and an achieved
 * list, keyed by the two list-type constants. Server responses and pushes arrive through handlers
 * registered on the message service; they update units, change TotalPoint and raise UI events.
 * Stars come from progress measured against three config thresholds, which may rise or fall. A
 * claim needs ClaimIndex set to the unit's position in the unachieved list before the response
 * arrives. CheckHaveUnclaimReward refreshes the reminder flag after every change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX {

    public class QAchievementData : QBaseData {
        public const int TOTAL_STAR_NUM = 3;
        public const int LIST_TYPE_UNACHIEVED = 0;
        public const int LIST_TYPE_ACHIEVED = 1;
        /// <summary>
        /// Created on first access of Instance and dropped by Destroy, so the next access builds a
        /// fresh object with empty lists.
        /// </summary>
        private static QAchievementData instance;
        /// <summary>
        /// Once InitListData has run it always holds key 0 (unachieved) and key 1 (achieved); the
        /// rest of the class indexes both keys without checking.
        /// </summary>
        private readonly Dictionary<int, List<AchievementUnit>> achievementList = new Dictionary<int, List<AchievementUnit>>();

        public static QAchievementData Instance {
            get { return instance ?? (instance = new QAchievementData()); }
        }

        protected override void DoInit() {
            InitListData();
        }

        public override void Cleanup() {
            
        }

        /// <summary>
        /// Handlers are unregistered before the reference is cleared, so the old instance stops
        /// receiving messages; Cleanup is empty, so its lists simply go with it.
        /// </summary>
        public static void Destroy() {
            if (instance != null) {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        #region MsgHandler
        protected override void RegisterMsgHandler() {
            // Each id is bound to a method-group delegate of this instance; UnregisterMsgHandler
            // passes the same methods, so the pairs must be kept in step.
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO, this.GetAchievementList_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, this.ClaimAchievementReward_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.PUSH_REACH_ACHIEVEMENT, this.ReachAchievementPush_Handler);
        }

        protected override void UnregisterMsgHandler() {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO, this.GetAchievementList_Handler, null);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, this.ClaimAchievementReward_Handler, null);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.PUSH_REACH_ACHIEVEMENT, this.ReachAchievementPush_Handler, null);
        }
        #endregion

        public Dictionary<int, List<AchievementUnit>> AchievementList {
            get {
                return achievementList;
            }
        }

        /// <summary>
        /// Sum of GetPointByStar over the stars of the units. InitListData resets it to zero, and
        /// pushes adjust it by the difference in points.
        /// </summary>
        public int TotalPoint {
            get; private set;
        }

        /// <summary>
        /// Position in the unachieved list, read by ClaimAchievementReward_Handler when the claim
        /// response arrives; nothing here checks its range.
        /// </summary>
        public int ClaimIndex {
            get; set;
        }

        /// <summary>
        /// Rebuilds the lists from config alone. The two lists are created on the first call and
        /// cleared on later calls. Every config becomes an unachieved unit with zero progress and
        /// stars, and its target is Star1Progress, because GetTargetProgress(0) asks for the first
        /// star.
        /// </summary>
        private void InitListData() {
            if (AchievementList.Count == 0) {
                AchievementList[LIST_TYPE_UNACHIEVED] = new List<AchievementUnit>();
                AchievementList[LIST_TYPE_ACHIEVED] = new List<AchievementUnit>();
            }
            
            TotalPoint = 0;
            AchievementList[LIST_TYPE_UNACHIEVED].Clear();
            AchievementList[LIST_TYPE_ACHIEVED].Clear();
            var cfgs = CfgManager.GetConfig<AchievementCfg>();
            for (int i = 0; i < cfgs.Count; i++) {
                var cfg = (AchievementCfg)cfgs[i];
                var unit = new AchievementUnit {
                    cfg = cfg,
                    name = QLanguage.GetLang(LangConfig.ACHIEVEMENT_NAME, cfg.Id),
                    desc = QLanguage.GetLang(LangConfig.ACHIEVEMENT_DESC, cfg.Id),
                    progress = 0,
                    star = 0,
                    rewardStar = 0
                };
                unit.targetProgress = GetTargetProgress(unit.star, unit.cfg);
                // Reward slots 0 to 2 hold the rewards for stars 1 to 3, in that order.
                unit.rewardItem[0] = unit.cfg.Star1Reward;
                unit.rewardItem[1] = unit.cfg.Star2Reward;
                unit.rewardItem[2] = unit.cfg.Star3Reward;
                AchievementList[LIST_TYPE_UNACHIEVED].Add(unit);
            }
        }

        #region Get AchievementList
        public void RequestGetAchievementList() {
            var request = new ProtoBuf.GetAchievementInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_ACHIEVEMENT_INFO, request);
        }

        private void GetAchievementList_Handler(QProtoMessage msg) {
            var response = (ProtoBuf.GetAchievementInfoResponse)msg.Msg;
            // Merging first and checking the reminder afterwards means the reminder sees the
            // rebuilt lists.
            UpdateAchievementList(response.achievement);
            CheckHaveUnclaimReward();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ACHIEVEMENT_UPDATE_LIST, null);
        }

        /// <summary>
        /// Rebuilds from config, then matches each unit to a server entry by id in a nested loop. A
        /// matched unit takes the server progress and reward star, and its star is recomputed on
        /// the client. Units with all three stars claimed move to the achieved list. A unit with a
        /// prerequisite stays only if the prerequisite is in the server list and has reached three
        /// stars. Units the server does not list keep zero progress.
        /// </summary>
        private void UpdateAchievementList(List<ProtoBuf.AchievementDto> list) {
            InitListData();
            List<AchievementUnit> removeList = new List<AchievementUnit>();
            List<AchievementUnit> transferList = new List<AchievementUnit>();
            for (int i = 0; i < AchievementList[LIST_TYPE_UNACHIEVED].Count; i++) {
                var now = AchievementList[LIST_TYPE_UNACHIEVED][i];
                for (int j = 0; j < list.Count; j++) {
                    if (list[j].id == now.cfg.Id) {
                        now.progress = list[j].progress;
                        now.star = GetReachStar(now.progress, now.cfg);
                        now.rewardStar = list[j].reward_star;
                        now.targetProgress = GetTargetProgress(now.star, now.cfg);
                        // Points are summed from the reached star, not the claimed one: a unit at
                        // star 2 adds the points for stars 1 and 2.
                        TotalPoint += GetPointByStar(now.star);
                        if (now.rewardStar == TOTAL_STAR_NUM) {
                            removeList.Add(now);
                            transferList.Add(now);
                        }
                        break;
                    }
                }
                
                // This check runs for every unit, matched or not. A fully claimed unit whose
                // prerequisite fails is added to removeList twice; the second Remove finds nothing
                // and does no harm, and the unit still moves to the achieved list.
                var preId = now.cfg.PreAchievement;
                if (preId != 0) {
                    bool isRemove = true;
                    for (int j = 0; j < list.Count; j++) {
                        if (list[j].id == preId) {
                            var preCfg = CfgManager.GetConfigById<AchievementCfg>(list[j].id, false);
                            int preStar = GetReachStar(list[j].progress, preCfg);
                            if (preStar >= TOTAL_STAR_NUM) {
                                isRemove = false;
                            }
                            break;
                        }
                    }
                    if (isRemove) {
                        removeList.Add(now);
                    }
                }
            }

            // Removal happens after the loop because removing inside it would shift the indices
            // the loop walks.
            for (int i = 0; i < removeList.Count; i++) {
                AchievementList[LIST_TYPE_UNACHIEVED].Remove(removeList[i]);
            }

            for (int i = 0; i < transferList.Count; i++) {
                AchievementList[LIST_TYPE_ACHIEVED].Add(transferList[i]);
            }            

            SortAchievemenList();
        }

        /// <summary>
        /// Unachieved order: units with unclaimed stars first, then higher progress/target ratio,
        /// then fewer stars, then ascending Id. Example: with no rewards waiting, progress 8/10
        /// (0.8) sorts before 5/10 (0.5). Achieved units sort by ascending Id alone.
        /// </summary>
        private void SortAchievemenList() {
            var unachieved = AchievementList[LIST_TYPE_UNACHIEVED];
            unachieved.Sort(delegate (AchievementUnit unit1, AchievementUnit unit2) {
                int unit1RewardState = unit1.rewardStar < unit1.star ? 1 : 0;
                int unit2RewardState = unit2.rewardStar < unit2.star ? 1 : 0;
                if (unit1RewardState == unit2RewardState) {
                    float nowProgress1 = unit1.progress;
                    float targetProgress1 = unit1.targetProgress;
                    // Integer values are converted to float first, so 5 and 10 give 0.5 instead of
                    // integer 0.
                    float progress1 = nowProgress1 / targetProgress1;
                    float nowProgress2 = unit2.progress;
                    float targetProgress2 = unit2.targetProgress;
                    float progress2 = nowProgress2 / targetProgress2;
                    // float.Epsilon is the smallest positive float, so this test is in effect
                    // exact equality of the two ratios.
                    if (Mathf.Abs(progress1 - progress2) < float.Epsilon) {
                        if (unit1.star == unit2.star) {
                            return unit1.cfg.Id > unit2.cfg.Id ? 1 : unit1.cfg.Id == unit2.cfg.Id ? 0 : -1;
                        }
                        return unit1.star > unit2.star ? 1 : -1;
                    }
                    return progress1 < progress2 ? 1 : -1;
                }
                return unit1RewardState < unit2RewardState ? 1 : -1;
            });

            var achieved = AchievementList[LIST_TYPE_ACHIEVED];
            achieved.Sort(delegate (AchievementUnit unit1, AchievementUnit unit2) {
                return unit1.cfg.Id > unit2.cfg.Id ? 1 : unit1.cfg.Id == unit2.cfg.Id ? 0 : -1;
            });
        }
        #endregion

        #region Reach Achievement Push
        private void ReachAchievementPush_Handler(QProtoMessage msg) {
            var response = (ProtoBuf.ReachAchievementPush)msg.Msg;
            // The list is updated and the UI list event raised before the cached push event is
            // queued, so listeners of that event see the new state.
            ExecutePush(response);
            var param = new Dictionary<string, object> {
                {"id", response.id},
                {"star", response.star},
                {"progress", response.progress}
            };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PUSH_ADD_EVENT, new QCachedEventParam() {
                type = QCachedEventType.REACH_ACHIEVEMENT,
                data = param
            });
            CheckHaveUnclaimReward();
        }

        private void ExecutePush(ProtoBuf.ReachAchievementPush response) {
            UpdateListUnit(response);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ACHIEVEMENT_UPDATE_LIST, null);
        }

        /// <summary>
        /// Finds the unachieved unit with the pushed id and applies the server's star directly,
        /// without recomputing it. TotalPoint changes by the point difference: going from star 1 to
        /// 2 adds the points for star 2 only. rewardStar is left alone, so a unit at three stars
        /// stays unachieved until it is claimed. If no unit matches, only the re-sort runs.
        /// </summary>
        private void UpdateListUnit(ProtoBuf.ReachAchievementPush push) {
            List<AchievementUnit> transferList = new List<AchievementUnit>();
            for (int i = 0; i < AchievementList[LIST_TYPE_UNACHIEVED].Count; i++) {
                var unit = AchievementList[LIST_TYPE_UNACHIEVED][i];
                if (unit.cfg.Id == push.id) {
                    unit.progress = push.progress;
                    TotalPoint += GetPointByStar(push.star) - GetPointByStar(unit.star);
                    unit.star = push.star;
                    unit.targetProgress = GetTargetProgress(unit.star, unit.cfg);
                    if (push.star == TOTAL_STAR_NUM) {
                        // The follow-up is the config whose PreAchievement is this unit's Id. It starts
                        // with the pushed progress, its stars are recomputed against its own
                        // thresholds, and no reward is claimed yet.
                        var nextCfg = GetFollowUpCfg(unit.cfg.Id);
                        if (nextCfg != null) {
                            var newUnit = new AchievementUnit {
                                cfg = nextCfg,
                                desc = QLanguage.GetLang(LangConfig.ACHIEVEMENT_DESC, nextCfg.Id),
                                name = QLanguage.GetLang(LangConfig.ACHIEVEMENT_NAME, nextCfg.Id),
                                progress = push.progress,
                                star = GetReachStar(push.progress, nextCfg),
                                rewardStar = 0
                            };
                            newUnit.targetProgress = GetTargetProgress(newUnit.star, nextCfg);
                            newUnit.rewardItem[0] = nextCfg.Star1Reward;
                            newUnit.rewardItem[1] = nextCfg.Star2Reward;
                            newUnit.rewardItem[2] = nextCfg.Star3Reward;
                            // The follow-up is added after the loop, so the list is never changed
                            // while it is being walked.
                            transferList.Add(newUnit);
                        }             
                    }
                    break;
                }
            }
            for (int i = 0; i < transferList.Count; i++) {
                AchievementList[LIST_TYPE_UNACHIEVED].Add(transferList[i]);
            }
            SortAchievemenList();
        }
        #endregion

        /// <summary>
        /// If Star1Progress &lt; Star2Progress, the thresholds rise: with 10/20/30, progress 25
        /// gives 2 stars. Otherwise lower is better: with 60/40/20, progress 45 gives 1 star and 15
        /// gives 3, while 0 or anything above 60 gives none. Equal first and second thresholds take
        /// the falling branch.
        /// </summary>
        private int GetReachStar(int progress, AchievementCfg cfg) {
            int star = 0;
            if (GetSequenceType(cfg)) {
                if (progress < cfg.Star1Progress) {
                    star = 0;
                } else if (progress >= cfg.Star1Progress && progress < cfg.Star2Progress) {
                    star = 1;
                } else if (progress >= cfg.Star2Progress && progress < cfg.Star3Progress) {
                    star = 2;
                } else {
                    star = 3;
                }
            } else if (progress > cfg.Star1Progress || progress == 0) {
                star = 0;
            } else if (progress <= cfg.Star1Progress && progress > cfg.Star2Progress) {
                star = 1;
            } else if (progress <= cfg.Star2Progress && progress > cfg.Star3Progress) {
                star = 2;
            } else {
                star = 3;
            }
            return star;
        }

        /// <summary>
        /// The total grows with each star: it sums Para1 of MiscCfg ids 190001 up to 190000+star,
        /// so star 3 adds three entries. int.Parse throws if Para1 is not an integer.
        /// </summary>
        private int GetPointByStar(int star) {
            if (star == 0) { return 0; }

            int total = 0;
            for (int i = 1; i < star + 1; i++) {
                var point = CfgManager.GetConfigById<MiscCfg>(190000 + i, false);
                total += int.Parse(point.Para1);
            }
            return total;
        }

        /// <summary>
        /// Returns the first config, in config order, whose PreAchievement equals id, or null if
        /// there is none.
        /// </summary>
        private AchievementCfg GetFollowUpCfg(int id) {
            var cfgs = CfgManager.GetConfig<AchievementCfg>();
            for (int i = 0; i < cfgs.Count; i++) {
                var cfg = (AchievementCfg)cfgs[i];
                if (cfg.PreAchievement == id) {
                    return cfg;
                }
            }
            return null;
        }

        private bool GetSequenceType(AchievementCfg cfg) {
            if (cfg.Star1Progress < cfg.Star2Progress) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the threshold for the next star. Stars 2 and above both give Star3Progress, so a
        /// three-star unit keeps Star3Progress as its target.
        /// </summary>
        private int GetTargetProgress(int star, AchievementCfg cfg) {
            int progress = 0;
            int next = star + 1;
            if (next == 1) {
                progress = cfg.Star1Progress;
            } else if (next == 2) {
                progress = cfg.Star2Progress;
            } else {     
                progress = cfg.Star3Progress;
            }

            return progress;
        }

        #region ClaimAchievementReward
        /// <summary>
        /// The response handler finds the unit through ClaimIndex, so ClaimIndex must be set to
        /// this unit's position before the response comes back.
        /// </summary>
        public void RequestClaimAchievementReward(int id) {
            var req = new ProtoBuf.ClaimAchievementRewardRequest {
                id = id
            };
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_CLAIM_ACHIEVEMENT_REWARD, req);
        }

        private void ClaimAchievementReward_Handler(QProtoMessage msg) {
            var response = (ProtoBuf.ClaimAchievementRewardResponse)msg.Msg;
            // Only result 1 counts as failure: it shows a tip and leaves the state as it was.
            // Every other value is handled as success.
            if (response.result == 1) {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Achievement_Claim_Reward_Fail"), 3, 1, 0f);
                return;
            }

            // The index is read when the response arrives, so it must still point at the claimed
            // unit; a push that re-sorts the list in between changes which unit it selects.
            var unit = AchievementList[LIST_TYPE_UNACHIEVED][ClaimIndex];
            // One claim collects every reached star at once: a unit at star 2 with rewardStar 0
            // goes straight to rewardStar 2.
            unit.rewardStar = unit.star;
            if (unit.rewardStar == TOTAL_STAR_NUM) {
                AchievementList[LIST_TYPE_UNACHIEVED].Remove(unit);
                AchievementList[LIST_TYPE_ACHIEVED].Add(unit);
                SortAchievemenList();
            }      

            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_ACHIEVEMENT_CLAIM_REWARD, unit);
            CheckHaveUnclaimReward();
        }
        #endregion

        /// <summary>
        /// Sets the reminder when any unit in either list has rewardStar below star. The unachieved
        /// list is scanned first, and the scan stops at the first hit.
        /// </summary>
        public void CheckHaveUnclaimReward() {
            bool hasNew = false;
            for (int i = 0; i < AchievementList[LIST_TYPE_UNACHIEVED].Count; i++) {
                var unit = AchievementList[LIST_TYPE_UNACHIEVED][i];
                if (unit.rewardStar < unit.star) {
                    hasNew = true;
                    break;
                }                
            }
            if (!hasNew) {
                for (int i = 0; i < AchievementList[LIST_TYPE_ACHIEVED].Count; i++) {
                    var unit = AchievementList[LIST_TYPE_ACHIEVED][i];
                    if (unit.rewardStar < unit.star) {
                        hasNew = true;
                        break;
                    }
                }
            }
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam {
                type = QRemindType.ACHIEVEMENT,
                hasNew = hasNew
            });
        }

    }

}
