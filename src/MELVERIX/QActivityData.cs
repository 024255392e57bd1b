/*
 * Keeps the client-side state of timed activities: it asks the server for challenge counts,
 * rebuilds one ActivityRec per ActivityCfg, works out whether each is open now and when its next
 * open or close point falls, and lights board badges for records that can still be entered. A
 * heartbeat timer re-sends the record request after the seconds to the nearest checkpoint, so
 * request, response, rebuild and reschedule form a loop that RequestActivityRecord both starts and
 * continues. Selection state (cfg, mode from team status, difficulty) feeds the solo, sweep and
 * team launch requests, and launches snapshot it into challengedCfg so later responses can still
 * resolve it. Team launches track each other member's reply in a shared list and a
 * waitingForTeamReply flag, which a rejection, a cancel or a team change clears. The same
 * singleton also computes the leveling reward badge from the player's claimed list.
 */
using System.Collections.Generic;

using ProtoBuf;
using UnityEngine;
using System;

namespace MELVERIX
{
    /// <summary>
    /// Singleton data holder; handlers are wired by RegisterMsgHandler and removed by
    /// UnregisterMsgHandler, and Destroy drops the instance so the next Instance access builds a
    /// fresh one.
    /// </summary>
    [ExportToLuaAttribute]
    public class QActivityData : QBaseData
    {
        /// <summary>
        /// Per-activity runtime record held in _playerRecords, keyed by config id;
        /// InitAllActivities creates one for every ActivityCfg and RefreshRecord and
        /// UpdateRecordState mutate it in place.
        /// </summary>
        public class ActivityRec
        {
            // basics
            public bool alive;
            /// <summary>
            /// Only UpdateNextCheckPointTime sets this to the result of IsCurrentOpen;
            /// RefreshRecord forces it false on days not listed in listOpenDays.
            /// </summary>
            public bool opened;
            /// <summary>
            /// Challenges used so far, copied from the server's challenged_count and reset to 0 by
            /// RefreshRecord when a refresh point passes.
            /// </summary>
            public int count;
            /// <summary>
            /// 1 when nextCheckPoint is a close time inside a running slot, 0 when it is the next
            /// open time; RefreshRecord only resets counts on the type 0 path.
            /// </summary>
            public int checkType;
            public System.DateTime lastUpdateTime;
            /// <summary>
            /// Moment at which RefreshRecord next recomputes this record; the seconds until it
            /// compete for the heartbeat delay.
            /// </summary>
            public System.DateTime nextCheckPoint;
            public ActivityCfg cfg;
            public List<ActivityCombatLogDto> history;       // completion history

            public ActivityRec() {
                count = 0;
                lastUpdateTime = new DateTime(0);
                nextCheckPoint = new DateTime(0);
                checkType = 0;
                alive = false;
                opened = false;
            }

            /// <summary>
            /// Chooses between two checkpoints: the close of the slot dt may still be inside, or
            /// the next open time. listOpenTime and listCloseTime are used as parallel arrays, so
            /// index i of both describes one slot. Example with slots 10:00-12:00 and 18:00-20:00
            /// on dt's day: at 11:00 the next open is index 1, the close of index 0 is 12:00, 11:00
            /// is before it, so the checkpoint is 12:00 with type 1; at 13:00 the checkpoint
            /// becomes 18:00 with type 0.
            /// </summary>
            public void UpdateNextCheckPointTime(System.DateTime dt, ActivityCfg _cfg) {
                DateTime tOpenTime;
                // Index of the earliest open time strictly after dt, or -1 when none remains;
                // tOpenTime then holds dt plus one year.
                int openDayIndex = GetClosestTimeForward(dt, _cfg.listOpenTime, out tOpenTime);
                DateTime tCloseTime;
                // No later opening: compare against the last slot's close, which needs
                // listCloseTime to hold at least one entry.
                if (openDayIndex == -1) {
                    tCloseTime = QCommon.Int2Date(dt, _cfg.listCloseTime[_cfg.listCloseTime.Length - 1]);  // lastest close
                } else if (openDayIndex > 0) {
                    // The slot just before the next opening is the only one dt can still be
                    // inside.
                    tCloseTime = QCommon.Int2Date(dt, _cfg.listCloseTime[openDayIndex-1]);
                } else {
                    // Next opening is the first slot, so no earlier slot can be running; one day
                    // back makes the comparison below fail and selects the open time.
                    tCloseTime = dt.AddDays(-1d);
                }

                // At 21:00 in the example no opening remains, 21:00 is past 20:00, and the
                // checkpoint becomes tOpenTime, one year ahead, with type 0.
                if ( dt < tCloseTime ) {
                    nextCheckPoint = tCloseTime;
                    checkType = 1;
                } else {
                    nextCheckPoint = tOpenTime;
                    checkType = 0;
                }

                opened = IsCurrentOpen(dt, _cfg);
            }
        }

        /// <summary>
        /// Upper bounds for the mode (1..2) and difficulty (1..3) loops in UpdateRecordState and
        /// the difficulty getter.
        /// </summary>
        const int MAX_MODE = 2;
        const int MAX_DIFFICULTY = 3;

        /// <summary>
        /// Name the two values UpdateNextCheckPointTime stores in ActivityRec.checkType.
        /// </summary>
        const int CHECKPOINT_TYPE_START = 0;
        const int CHECKPOINT_TYPE_END = 1;
        /// <summary>
        /// RefreshType value that selects the fixed daily RefreshTime reset in RefreshRecord; any
        /// other value resets on slot openings.
        /// </summary>
        const int REFRESH_DRAW_BACK = 0;


        static QActivityData instance;

        public int ChallengeType = 1;      // Normal Daily Activity = 1; Eternal Tower = 2
        public int EternalTower_CurrFloor;

        /// <summary>
        /// Rebuilt from scratch on every record response; keys are ActivityCfg ids.
        /// </summary>
        Dictionary<int, ActivityRec> _playerRecords = new Dictionary<int, ActivityRec>();

        QGameModeManager gameModeMgr;

        const int TEAM_MODE = 2;
        const int SINGLE_MODE = 1;

        /// <summary>
        /// Result codes of IsPlayable, checked in that method's order, and turned into tips by
        /// ShowPlayableMsg.
        /// </summary>
        const int ENTER_FAIL_MSG_NO_ERROR = 0;
        const int ENTER_FAIL_MSG_NOT_OPENED = 1;
        const int ENTER_FAIL_MSG_TIME_LIMITED = 2;
        const int ENTER_FAIL_MSG_LEVEL_NOT_ENOUGH = 3;
        const int ENTER_FAIL_MSG_SHOULD_INTO_TEAM = 4;
        const int ENTER_FAIL_MSG_ACTIVITY_CFG_ERROR = 5;
        const int ENTER_FAIL_MSG_SHOULD_OUT_TEAM = 6;
        const int ENTER_FAIL_MSG_CAPABLE_PEOPLE = 7;

        [ExportToLuaAttribute] //lua脚本文件要添加这个
        public bool waitingForTeamReply = false;       // leader cannot click anything (until everything goes well)
        public int CurrentActivityFunctionId;       //为解决activity与eternaltower 局外战斗结束可弹窗切只在活动内弹窗的bug

        /// <summary>
        /// curSelectedCfg reads _curSelectedCfg and falls back to challengedCfg, the snapshot taken
        /// when a challenge is sent.
        /// </summary>
        private ActivityCfg _curSelectedCfg = null, challengedCfg = null;       // current selected activity cfg (also platform for double-click enter activity)   

        /// <summary>
        /// Replaced in DoInit from the misc config entry when it exists; shown in the sweep
        /// wave-count tip.
        /// </summary>
        public int MIN_WAVE_COUNT = 10;

        // currnet selected operating parameters
        private int _curSelectedDifficulty = -1;      // current selected difficulty
        public int sweepWaveCount=0;                   // current selected sweep wave count

        /// <summary>
        /// Scratch list refilled on each computed read of curSelectedDifficulty with the ChooseLv
        /// of difficulties 1 to 3.
        /// </summary>
        private List<int> lsitChooseLv = new List<int>();
        /// <summary>
        /// Holds the difficulty snapshot taken on launch and also the value the difficulty getter
        /// computes from the player level.
        /// </summary>
        private int challengedDifficulty = 1;

        // activity alarm setup helper
        private int _closestChk = 0;
        /// <summary>
        /// Set when RefreshRecord found a checkpoint not yet passed; when false UpdateAllRecords
        /// falls back to the next day boundary.
        /// </summary>
        private bool _foundChk = false;

        /// <summary>
        /// Replies from the other team members, null until TryAddTeamMemberReply first creates it;
        /// IsPlayable iterates it in team mode.
        /// </summary>
        private List<TeamMemberReplyInfo> teamMemberRelpyInfo = null;  // reply times of each member

        /// <summary>
        /// 
        /// interface & functions
        /// 
        /// </summary>
        /// 
        [ExportToLuaAttribute]
        public static QActivityData Instance
        {
            get
            {
                // Created lazily on first access; Destroy sets it back to null.
                if (instance == null)
                {
                    instance = new QActivityData();
                }
                return instance;
            }
        }

        protected override void DoInit()
        {
            gameModeMgr = QGameModeManager.Instance;

            // int.Parse throws if Para1 is not an integer; with no config entry the default of 10
            // stays.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(880001);
            if (cfg != null)
            {
                MIN_WAVE_COUNT = int.Parse(cfg.Para1);
            }
        }

        public override void Cleanup()
        {
            // Stops the heartbeat so no further record request is sent after teardown.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.REQUEST_ACTIVITY_CHECK_HEARTBEAT);
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Handlers are removed before the timer is cleared and the reference dropped, so
                // no message reaches the discarded instance.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            // Each registration here has a matching UnregisterMsg with the same delegate; adding
            // one without the other leaves a handler bound to a destroyed instance.
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_INFO, RequestActivityRecord_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, ClaimLevelingActivityReward_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO, GetActivityTeamInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, LaunchTeamChallengeResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY, LaunchTeamChallengePush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_RESPONSE_CHALLENGE_ACTIVITY, ReplyTeamChallengePush_Handler);
            // The close-UI message is handled as a cancel of the pending team launch.
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLOSE_ACTIVITY_UI, CancelActivityPush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT, SweepActivityCombatResponse_Handler);
            
            QEventCenter.Instance.RegisterEvent(QEventType.UpdateTeamInfo, UpdateTeamInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.LaunchCombatActivity, EternalTowerLaunchChallenge_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_INFO, RequestActivityRecord_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, ClaimLevelingActivityReward_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO, GetActivityTeamInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, LaunchTeamChallengeResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_LAUNCH_CHALLENGE_ACTIVITY, LaunchTeamChallengePush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_RESPONSE_CHALLENGE_ACTIVITY, ReplyTeamChallengePush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLOSE_ACTIVITY_UI, CancelActivityPush_Handler);
            
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT, SweepActivityCombatResponse_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.UpdateTeamInfo, UpdateTeamInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.LaunchCombatActivity, EternalTowerLaunchChallenge_Handler);
        }

        public int curSelectedMode
        {
            get
            {
                // Matches TEAM_MODE (2) and SINGLE_MODE (1), so the mode always follows the live
                // team state rather than a stored choice.
                return gameModeMgr.IsInTeamMode ? 2 : 1;
            }
        }

        public int curSelectedDifficulty
        {
            get
            {
                // A value set through the setter wins; 0 or negative falls through to the
                // level-based choice.
                if (_curSelectedDifficulty > 0)
                {
                    return _curSelectedDifficulty;
                }
                // Picks the highest difficulty whose ChooseLv the player has reached, using
                // _curSelectedCfg only (not the challengedCfg fallback) and needing a detail
                // config for all three difficulties in the current mode. Example: ChooseLv 1, 30,
                // 60 at level 45 gives 2. The three checks are independent, so a later difficulty
                // wins whenever its level is met; below every ChooseLv the earlier
                // challengedDifficulty is returned unchanged.
                lsitChooseLv.Clear();
                int LVA = QYPlayerInfoData.Instance.Level;
                for (int i = 1; i <= MAX_DIFFICULTY; ++i)
                {
                    ActivityDetailCfg cfgD = GetActivityDetailCfg(_curSelectedCfg, curSelectedMode, i);

                    lsitChooseLv.Add((int)cfgD.ChooseLv);
                }
                if (LVA >= lsitChooseLv[0])
                {
                    challengedDifficulty = 1;
                }
                if (LVA >= lsitChooseLv[1])
                {
                    challengedDifficulty = 2;
                }
                if (LVA >= lsitChooseLv[2])
                {
                    challengedDifficulty = 3;
                }
                return challengedDifficulty;
            }
            set
            {
                _curSelectedDifficulty = value;
            }
        }

        public ActivityCfg curSelectedCfg
        {
            get
            {
                return _curSelectedCfg ?? challengedCfg;
            }
            set
            {
                // Reassigning the same reference keeps the current difficulty untouched.
                if (value == _curSelectedCfg)
                    return;

                _curSelectedCfg = value;
                if (_curSelectedCfg != null)
                {
                    int playerLvl = QYPlayerInfoData.Instance.Level;
                    // default select an available difficulty.
                    int oldDif = curSelectedDifficulty;
                    curSelectedDifficulty = 1;
                    if (oldDif > 1)
                    {
                        // Walks down from the old difficulty to the first one the new activity
                        // defines and the player's level reaches; if none above 1 qualifies, 1
                        // stays. Example: old 3, new cfg ChooseLv 60 and 30 for difficulties 3 and
                        // 2, level 45 gives 2.
                        for (int i = oldDif; i > 1; --i)
                        {
                            var dif = GetActivityDetailCfg(_curSelectedCfg, curSelectedMode, i);
                            if (dif != null && playerLvl >= dif.ChooseLv)
                            {
                                curSelectedDifficulty = i;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public ActivityDetailCfg curSelectedDetail
        {
            get
            {
                // Null when the cfg has no detail id for this mode and difficulty.
                return GetActivityDetailCfg(curSelectedCfg, curSelectedMode, curSelectedDifficulty);
            }
        }

        /// <summary>
        /// Returns the index and time of the earliest entry strictly after dt; entries equal to dt
        /// are skipped and ties keep the lower index. Starting from dt plus one year makes that the
        /// result when nothing qualifies, with index -1.
        /// </summary>
        static int GetClosestTimeForward(DateTime dt, int[] dts, out DateTime result)
        {
            DateTime closestDate = dt;
            closestDate = closestDate.AddYears(1);
            int closestIndex = -1;
            for (int i = 0; i < dts.Length; ++i)
            {
                DateTime _tDT = QCommon.Int2Date(dt, dts[i]);
                if (_tDT < closestDate && dt < _tDT)
                {
                    closestDate = _tDT;
                    closestIndex = i;
                }
            }
            if (closestIndex == -1)
            {
                result = closestDate;
                return closestIndex;
            }

            result = closestDate;
            return closestIndex;
        }

        /// <summary>
        /// True only on a listed weekday and with dt strictly between some slot's open and close;
        /// both boundaries count as closed.
        /// </summary>
        static bool IsCurrentOpen(DateTime dt, ActivityCfg cfg)
        {
            bool isCurrentOpen = false;

            if (CheckDayOfWeek(dt, cfg))
            {
                for (int i = 0; i < cfg.listOpenTime.Length; ++i)
                {
                    if (dt > QCommon.Int2Date(dt, cfg.listOpenTime[i]) && dt < QCommon.Int2Date(dt, cfg.listCloseTime[i]))
                    {
                        isCurrentOpen = true;
                        break;
                    }
                }
            }
            return isCurrentOpen;
        }

        static bool CheckDayOfWeek(DateTime dt, ActivityCfg cfg)
        {
            bool isOpen = false;
            // The numeric day value from QCommon.GetDayOfWeek must use the same numbering as
            // listOpenDays.
            int currDayOfWeek = (int)QCommon.GetDayOfWeek(dt);
            foreach (int day in cfg.listOpenDays)
            {
                if (day == currDayOfWeek)
                {
                    isOpen = true;
                    break;
                }
            }
            return isOpen;
        }

        static bool CheckLevelLimit(ActivityCfg cfg, int mode, int difficulty)
        {
            ActivityDetailCfg detail = GetActivityDetailCfg(cfg, mode, difficulty);
            if (detail != null)
            {
                // Uses RequiredLvl, the entry requirement, unlike the difficulty pick which uses
                // ChooseLv; a missing detail counts as not met.
                return QYPlayerInfoData.Instance.Level >= detail.RequiredLvl;
            }
            return false;
        }

        /// <summary>
        /// Also the heartbeat callback; removing the timer first keeps a still-pending tick from
        /// sending a second request.
        /// </summary>
        public void RequestActivityRecord(object param = null)
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.REQUEST_ACTIVITY_CHECK_HEARTBEAT);

            GetActivityInfoRequest req = new GetActivityInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_INFO, req);
        }

        void RequestActivityRecord_Handler(QProtoMessage msg)
        {
            GetActivityInfoResponse res = (GetActivityInfoResponse)msg.Msg;
            List<ActivityDto> acts = res.activity_info.activity;
        
            // Rebuild the records before scheduling, since StartCoreTimedEventCheck reads their
            // checkpoints to pick the next delay.
            InitAllActivities(acts);
            StartCoreTimedEventCheck();
        }

        #region 普通活动

        // Challenge Response handler		
        void ChallengeCombatResponse_Handler(QProtoMessage msg)
        {
            ChallengeCombatResponse res = (ChallengeCombatResponse)msg.Msg;
            // The challenge response is shared with other combat types; only activity combats are
            // handled here.
            if (res.combat_type != CombatType.COMBAT_ACTIVITY)
            {
                return;
            }

            // Falls back to challengedCfg, so this passes after the selection is cleared as long
            // as StartActivity took its snapshot.
            if (curSelectedCfg == null)
            {
                QDebug.Log(DEBUG_LEVEL.LOG, "There is no such activity");
                return;
            }

            // Fail types other than the four listed produce no tip.
            switch (res.fail_type)
            {
                case CombatChallengeFailType.CHALLENGE_OK:
                    {
                        QMapData.Instance.EnterCombat(res.combat_type, res.combat, res.combat_stage_count, res.combat_cfg_id,true);
                    }
                    break;
                case CombatChallengeFailType.ACTIVITY_NOT_OPEN:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Not_Open"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case CombatChallengeFailType.ACTIVITY_TIME_LIMIT:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Time_Limit"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case CombatChallengeFailType.ACTIVITY_LEVEL_NOT_ENOUGH:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
            }
            
        }

        /// <summary>
        /// waveCount is not part of the request; it is kept in sweepWaveCount for the result screen
        /// after the request is sent.
        /// </summary>
        public void RequestSweepActivityCombat(int activityId,int difficulty,int waveCount)
        {
            SweepActivityCombatRequest req = new SweepActivityCombatRequest();
            req.activityId = activityId;
            req.difficulty = difficulty;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_SWEEP_ACTIVITY_COMBAT, req);
            sweepWaveCount = waveCount;
        }

        void SweepActivityCombatResponse_Handler(QProtoMessage msg)
        {
            SweepActivityCombatResponse res = (SweepActivityCombatResponse)msg.Msg;
            switch (res.result)
            {
                case SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_OK:
                    // Marks the result data as a sweep of an activity combat before the result UI
                    // opens, so the UI reads the right state.
                    QResultData.Instance.IsSweepActivity = true;
                    QResultData.Instance.m_CombatType = ProtoBuf.CombatType.COMBAT_ACTIVITY;
                    QResultUIController.OpenResultUi(false);
                    break;
                case SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_ROUND_NOT_ENOUGH:
                    // The tip text's %1 placeholder is replaced with MIN_WAVE_COUNT.
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("SweepActivity_WaveNotEnough").Replace("%1", MIN_WAVE_COUNT.ToString()), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_IN_TEAM:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("SweepActivity_ForbidInTeam"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case SweepActivityCombatResponse.SweepActivityCombatResult.SWEEP_TIME_NOT_ENOUGH:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("EnterLevelERROR-2"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region levelupactivity

        public void RequestClaimLevelingActivityReward(int cfg_id)
        {
            ClaimLevelingActivityRewardRequest req = new ClaimLevelingActivityRewardRequest()
            {
                cfg_id = cfg_id
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_LEVELING_ACTIVITY_REWARD, req);
        }

        void ClaimLevelingActivityReward_Handler(QProtoMessage msg)
        {
            ClaimLevelingActivityRewardResponse res = (ClaimLevelingActivityRewardResponse)msg.Msg;
            // Listeners get the server result first; the badge is then recomputed from the
            // player's claimed list.
            QEventCenter.Instance.SendEvent(QEventType.LevelingActivityRewardClaimed, res.result);
            CheckHaveNew_ClaimLvUpActivity();
        }

        /// <summary>
        /// The badge is lit only when some reward is still unclaimed and the player's level reaches
        /// its NeedLv; the all-claimed event fires separately.
        /// </summary>
        public void CheckHaveNew_ClaimLvUpActivity()
        {
            bool bHasNew = false;
            if (!IsAllRewardClaimed())
            {
                bHasNew = HaveAnyRewardToClaim();        // find new
            }
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam{type= QRemindType.LV_UP_ACTIVITY, hasNew = bHasNew});
            if (IsAllRewardClaimed())
            {
                QEventCenter.Instance.SendEvent(QEventType.LevelingActivityAllRewardClaimed);
            }
        }

        bool HaveAnyRewardToClaim()
        {
            // Returns on the first config whose NeedLv the player reached and whose id is not in
            // the claimed list.
            IList<CfgBase> cfgbaseList = CfgManager.GetConfig<LvUpActiveCfg>();
            List<int> claimedList = QYPlayerInfoData.Instance.PlayerInfo.claimedLevelingActivityReward;
            int playerLvl = QYPlayerInfoData.Instance.Level;
            for (int i = 0; i < cfgbaseList.Count; ++i)
            {
                LvUpActiveCfg tmpCfg = (LvUpActiveCfg)cfgbaseList[i];
                if (playerLvl >= tmpCfg.NeedLv && !claimedList.Contains(tmpCfg.Id))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsRewardClaimed(int cfg_id)
        {
            List<int> claimed = QYPlayerInfoData.Instance.PlayerInfo.claimedLevelingActivityReward;
            for (int i = 0; i < claimed.Count; ++i)
            {
                int id = claimed[i];
                if (id == cfg_id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every LvUpActiveCfg id must be in the claimed list; an empty claimed list returns false
        /// even when there are no configs.
        /// </summary>
        public bool IsAllRewardClaimed()
        {
            IList<CfgBase> cfgbaseList = CfgManager.GetConfig<LvUpActiveCfg>();
            for (int i = 0; i < cfgbaseList.Count; ++i)
            {
                if (!QYPlayerInfoData.Instance.PlayerInfo.claimedLevelingActivityReward.Contains(cfgbaseList[i].Id))
                {
                    return false;
                }
            }
            if (QYPlayerInfoData.Instance.PlayerInfo.claimedLevelingActivityReward.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds to the player info's list only when absent, so repeated calls keep one entry per
        /// id.
        /// </summary>
        public void AddRewardClaimed(int cfg_id)
        {
            List<int> claimed = QYPlayerInfoData.Instance.PlayerInfo.claimedLevelingActivityReward;
            if (!claimed.Contains(cfg_id))
            {
                claimed.Add(cfg_id);
            }
        }
        #endregion


        #region team

        /// <summary>
        /// Recomputes refresh points with UpdateAllRecords(false), which sets _closestChk, then
        /// schedules RequestActivityRecord after that many seconds.
        /// </summary>
        void StartCoreTimedEventCheck()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.REQUEST_ACTIVITY_CHECK_HEARTBEAT);
            UpdateAllRecords(false);

            // check nearest time (use timer to check refresh)
            if (_closestChk <= 0)
            {
                _closestChk = 1;
            }
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.REQUEST_ACTIVITY_CHECK_HEARTBEAT, RequestActivityRecord, null, _closestChk, 1);
        }

        #endregion team

        #region wait
        public void StartActivity(int activityId,int difficulty)
        {
            // Snapshot the selection so the challenge response can still resolve the activity
            // through challengedCfg.
            challengedCfg = curSelectedCfg;
            challengedDifficulty = curSelectedDifficulty;
            ChallengeCombatRequest req = new ChallengeCombatRequest
            {
                combat_type = CombatType.COMBAT_ACTIVITY,
                challenge_cfg_id = activityId,
                activity_difficulty = difficulty,
            };

            // Fills the request's pet guard list from the pet data before sending.
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, req);
        }



        public void RequestTeamCondition()
        {
            // Without a selected or challenged cfg no request is sent.
            if (curSelectedCfg != null)
            {
                GetActivityTeamInfoRequest req = new GetActivityTeamInfoRequest
                {
                    activity_id = curSelectedCfg.Id
                };
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_ACTIVITY_TEAM_INFO, req);
            }
        }

        void GetActivityTeamInfoResponse_Handler(QProtoMessage msg)
        {
            GetActivityTeamInfoResponse res = (GetActivityTeamInfoResponse)msg.Msg;
            // Forwards the server's team activity info to the UI through the SetTeamCondition
            // event.
            QEventCenter.Instance.SendEvent(QEventType.SetTeamCondition, res.activity_info);
        }

        /// <summary>
        /// Team activity launch request.
        /// </summary>
        public void RequestLaunchTeamChallenge(int activityId, int difficulty)
        {
            // Same snapshot as StartActivity, taken before the launch request leaves.
            challengedCfg = curSelectedCfg;
            challengedDifficulty = curSelectedDifficulty;
            LaunchChallengeActivityRequest req = new LaunchChallengeActivityRequest
            {
                challeng_type = 1,      //普通活动
                activity_id = activityId,
                difficulty = difficulty
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, req);
        }

        void LaunchTeamChallengeResponse_Handler(QProtoMessage msg)
        {
            // A new launch starts a new reply round: stored replied and agreed flags are reset
            // while member entries stay.
            ClearTeamReplies();
            QEventCenter.Instance.SendEvent(QEventType.ActivitySentForTeam);
        }

        /// <summary>
        /// Inform other member that leader has launched activities, ONLY squad members are sent this message.
        /// </summary>
        /// <param name="msg"></param>
        void LaunchTeamChallengePush_Handler(QProtoMessage msg)
        {
            LaunchChallengeActivityPush lcao = (ProtoBuf.LaunchChallengeActivityPush)(msg.Msg);
            // Team leaders and players outside a team ignore the push.
            if (QTeamData.Instance.IsInTeam() && !QTeamData.Instance.IsTeamLeader())
            {
                QUIManager.UI_Instance _instance = QUIManager.Instance.CreateUI("UI_TeamActivityInvitation");
                if (_instance != null && _instance.objRoot != null)
                {
                    QActivityTeamInvUI question = _instance.objRoot.GetComponent<QActivityTeamInvUI>();
                    if (question != null)
                    {
                        // ChallengeType is only updated when the invitation UI and its component
                        // exist.
                        ChallengeType = lcao.challeng_type;
                        if (lcao.challeng_type == 2)      //永恒塔的挑战
                        {
                            question.ShowEternalContent(lcao.activity_id, lcao.difficulty);
                        }
                        else 
                        {
                            // The cfg must be set before the difficulty: the curSelectedCfg setter
                            // picks its own difficulty, which the pushed value then overrides.
                            curSelectedCfg = CfgManager.GetConfigById<ActivityCfg>(lcao.activity_id);

                            curSelectedDifficulty = lcao.difficulty;
                            question.ShowContent();
                        }

                    }
                }
            }
        }
        //处理永恒塔组队
        void EternalTowerLaunchChallenge_Handler(object param)
        {   
            // While a launch is pending, a second event clears the flag and returns, so a repeated
            // entry sends no second request.
            if (waitingForTeamReply == true)
            {
                //重复进入会请求两次，避免第二次请求
                waitingForTeamReply = false;
                return;
            }
            ChallengeType = 2; //表示队长还有队友是永恒塔队伍
            // param is a list whose first item is the activity id and second the tower floor; the
            // floor travels in the request's difficulty field.
            List<int> Mylist = (List<int>)param;
            int id = Mylist[0];  
            EternalTower_CurrFloor =Mylist[1];   //记录层数,会在结算里计算通关层数
            // Set before sending so a repeated event during the send is caught by the check above.
            waitingForTeamReply = true;
            LaunchChallengeActivityRequest req = new LaunchChallengeActivityRequest
            {
                activity_id = id,
                difficulty = EternalTower_CurrFloor,
                challeng_type =ChallengeType

            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_LAUNCH_CHALLENGE_ACTIVITY, req);
        }
        public void RequestReplyTeamChallenge(bool agreed)
        {
            // Only agreeing to a normal activity snapshots the selection; a tower invitation keeps
            // the old snapshot.
            if (!IsEternalTower() && agreed)
            {
                challengedCfg = curSelectedCfg;
                challengedDifficulty = curSelectedDifficulty;
            }
            ResponseChallengeActivityRequest req = new ResponseChallengeActivityRequest
            {
                response = agreed ? ResponseChallengeActivityType.AGREE : ResponseChallengeActivityType.REJECT
            };
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_RESPONSE_CHALLENGE_ACTIVITY, req);
        }
        bool IsEternalTower()
        {
            return ChallengeType == 2;
        }
        void ReplyTeamChallengePush_Handler(QProtoMessage msg)
        {
            // Every reply push is forwarded once even when this client is not waiting.
            ResponseChallengeActivityPush rca = (ResponseChallengeActivityPush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.ChallengeReplyPush, rca);

            // Replies are recorded only while this client is in a team and its own launch is
            // pending.
            if (QTeamData.Instance.IsInTeam() && waitingForTeamReply)    // leader must also reside in team
            {
                // Reuses the stored entry so its level and chance survive; a new entry has level
                // and chance 0.
                TeamMemberReplyInfo rpinfo = GetTeamMemberReply(rca.player_id);
                if (rpinfo == null)
                {
                    rpinfo = new TeamMemberReplyInfo();
                }
                rpinfo.agreed = (rca.response == ResponseChallengeActivityType.AGREE);
                rpinfo.replied = true;
                rpinfo.pid = rca.player_id;
                TryAddTeamMemberReply(rca.player_id, rpinfo);
                // Listeners receive ChallengeReplyPush once more, now after the reply is stored.
                QEventCenter.Instance.SendEvent(QEventType.ChallengeReplyPush, rca);

                // Payload keys id and reply carry the member id and whether it agreed.
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["id"] = rpinfo.pid;
                data["reply"] = rpinfo.agreed;

                QEventCenter.Instance.SendEvent(QEventType.NewTeamCombatAgentRequest, data);

                // Any single rejection ends the pending launch, reported with the rejecting
                // member's id.
                if (rca.response != ResponseChallengeActivityType.AGREE)               // agree no any information for leader
                {
                    CancelLaunchTeamActivity(rca.player_id);
                }
            }
        }

        public void RequestCancelActivity()
        {
            CloseActivityUiRequest cau = new CloseActivityUiRequest();
            // Sent under MSG_CANCEL_ACTIVITY while the body is a CloseActivityUiRequest.
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CANCEL_ACTIVITY, cau);
        }

        void CancelActivityPush_Handler(QProtoMessage msg)
        {
            // Reported with this player's own id, since the push carries no member id.
            CancelLaunchTeamActivity(QYPlayerInfoData.Instance.PlayerId);
        }

        void UpdateTeamInfo_Handler(object msg)
        {
            // A team change while a launch is pending cancels it: the tip is shown, the flag
            // cleared, then the cancel request sent.
            if (QTeamData.Instance.IsInTeam() && waitingForTeamReply)      // exists when already inside a team
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_UI_TeamChanged_Cancel_Invitation"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                waitingForTeamReply = false;
                RequestCancelActivity();
            }
        }
        #endregion
        // base
        void InitAllActivities(List<ActivityDto> acts)
        {
            // Every new record gets this same time as lastUpdateTime and checkpoint base.
            DateTime dt = QYGlobalData.Instance.GetCurrDateTime();
            if (_playerRecords != null)     // for we are refreshing all...
                _playerRecords.Clear();
            else
                _playerRecords = new Dictionary<int, ActivityRec>();

            // One record per configured activity, so activities absent from the server response
            // still exist with count 0 and null history.
            IList<CfgBase> origs = CfgManager.GetConfig<ActivityCfg>();
            for (int i = 0; i < origs.Count; ++i)
            {
                ActivityCfg opt = (ActivityCfg)origs[i];
                ActivityRec ar = new ActivityRec()
                {
                    lastUpdateTime = dt,
                    cfg = opt,
                };
                ar.UpdateNextCheckPointTime(dt, opt);        // 更新下一次刷新点
                SetActivityRecord(opt.Id, ar);
            }

            // init
            for (int i = 0; i < acts.Count; ++i)
            {
                ActivityDto ad = acts[i];
                // Server entries whose cfg id has no ActivityCfg are logged and skipped.
                if (HasRecord(ad.cfg_id))
                {
                    ActivityRec rec = GetActivityRecord(ad.cfg_id);
                    rec.count = ad.challenged_count;
                    rec.history = ad.combat_logs;
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.LOG, "The Activity of " + ad.cfg_id + " not exist!", false);
                }
            }
            // Only alive states are recomputed here; counts and checkpoints are refreshed by
            // UpdateAllRecords(false) in StartCoreTimedEventCheck right after.
            UpdateAllRecords(true);
        }

        // 获取可进入活动并发给 Activity ui/其他等
        public void QueryAnyOpenedAlive()
        {
            bool loopFound = false, loopAlive = false, dailyFound = false, dailyAlive = false;
            foreach (ActivityRec ar in _playerRecords.Values)
            {
                // Config id 1 drives the loop board badge, and every other id drives the daily
                // board badge. Each badge is lit when any of its records is alive.
                if (ar.cfg.Id == 1)
                {
                    loopFound = true;
                    loopAlive |= ar.alive;
                }
                else
                {
                    dailyFound = true;
                    dailyAlive |= ar.alive;
                }
            }
            // A badge is updated only when its group has at least one record, so an empty group
            // leaves the previous badge state as it was.
            if (loopFound)
            {
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.LOOP_CHALLENGE_BOARD, hasNew = loopAlive });
            }
            if (dailyFound)
            {
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.DAILY_CHALLENGE_BOARD, hasNew = dailyAlive });
            }
        }

        void UpdateAllRecords(bool stateOnly)
        {
            // Only a full pass resets the checkpoint search; a state-only pass leaves _closestChk
            // and _foundChk as they were.
            if (!stateOnly)
            {
                _closestChk = Int32.MaxValue;
                _foundChk = false;
            }

            DateTime dt = QYGlobalData.Instance.GetCurrDateTime();

            // The loop changes record fields only, never the dictionary, so the enumeration stays
            // valid; the cfg is looked up again by id.
            foreach (int cfgId in _playerRecords.Keys)
            {
                ActivityCfg cfg = CfgManager.GetConfigById<ActivityCfg>(cfgId);
                if (!stateOnly)
                {
                    // Refresh runs first so the alive check sees reset counts and new opened
                    // flags.
                    RefreshRecord(cfg);
                }
                UpdateRecordState(cfg);
            }

            // Should get the nearest check point in this day, if no activities opened in the remainning of this day
            if (!stateOnly && !_foundChk)
            {
                // a DateTime(0:00:00) + 1day - Now
                DateTime tNextTick = QCommon.Int2Date(dt, 0).AddDays(1);

                // Seconds to the next day boundary; for a dt 1.5 hours before tNextTick this gives
                // 5400.
                _closestChk = (int)(tNextTick - dt).TotalSeconds;
            }

            // send information
            QueryAnyOpenedAlive();
            // Sent after badges are updated, so listeners read the new record state.
            QEventCenter.Instance.SendEvent(QEventType.UpdateActivityRecord);        // TOP BAR
        }

        void RefreshRecord(ActivityCfg cfg)
        {
            if (cfg == null)
                return;
            if (!HasRecord(cfg.Id))
                return;

            ActivityRec rec = GetActivityRecord(cfg.Id);
            DateTime dt = QYGlobalData.Instance.GetCurrDateTime();
            // Counts and checkpoints only change on open weekdays and once the record has been
            // challenged at least once.
            if (CheckDayOfWeek(dt, cfg))
            {
                if (rec.count > 0)
                {
                    if (cfg.RefreshType == REFRESH_DRAW_BACK)
                    {
                        // Daily reset at RefreshTime: it runs once the refresh point has passed
                        // and the last update was before it. Example: refresh point 05:00, last
                        // update the previous evening, now 06:00 resets the count and moves
                        // lastUpdateTime to 05:00, so a later pass the same day does not reset
                        // again.
                        DateTime tUpdateDateTime = QCommon.Int2Date(dt, cfg.RefreshTime);
                        if (dt > tUpdateDateTime && rec.lastUpdateTime < tUpdateDateTime)
                        {
                            rec.count = 0;
                            rec.lastUpdateTime = tUpdateDateTime;
                        }
                    }
                    else
                    {
                        TimeSpan offsetT = new TimeSpan(0);      // has beginning offset, 严格契合约定的时间点
                        // Per-slot reset: only when the record was waiting for an opening (type
                        // 0), that opening has passed, and the last update came before it.
                        if (rec.checkType == 0 && (dt + offsetT) > rec.nextCheckPoint && rec.lastUpdateTime + offsetT < rec.nextCheckPoint)
                        {
                            rec.count = 0;
                            rec.lastUpdateTime = dt;
                        }
                    }
                    // A passed checkpoint is replaced from the current time, which also refreshes
                    // opened.
                    if (dt > rec.nextCheckPoint)
                    {
                        rec.lastUpdateTime = dt;
                        rec.UpdateNextCheckPointTime(dt, cfg);
                    }
                }
            }
            else
            {
                rec.opened = false;           // by default its false
            }

            // Already passed checkpoints give a negative value and are ignored; the smallest
            // non-negative one across all records becomes the heartbeat delay.
            int dtChk = (int)(rec.nextCheckPoint - dt).TotalSeconds;
            if (dtChk >= 0 && dtChk < _closestChk)
            {
                _closestChk = dtChk;
                _foundChk = true;
            }
        }

        void UpdateRecordState(ActivityCfg cfg)
        {
            if (cfg == null)
                return;
            if (!HasRecord(cfg.Id))
                return;

            ActivityRec rec = GetActivityRecord(cfg.Id);

            // Cleared first so every early return below leaves the record not alive.
            rec.alive = false;
            if (!rec.opened)
                return;

            // only when challenged count is under limit
            if (rec.count < cfg.Limit)
            {
                for (int i = 0; i < MAX_MODE; ++i)
                {
                    if (HasMode(cfg, i + 1))
                    {
                        for (int j = 0; j < MAX_DIFFICULTY; ++j)
                        {
                            if (CheckLevelLimit(cfg, i + 1, j + 1))
                            {
                                // exist a condition meet.
                                rec.alive = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary> Activity State functions...
        /// GetActivityRecord/SetActivityRecord
        /// HasRecord
        /// </summary>
        /// <param name="cfgID"></param>
        /// <returns></returns>
        public ActivityRec GetActivityRecord(int cfgID)
        {
            ActivityRec ar = null;
            // Null when no record exists for this id.
            _playerRecords.TryGetValue(cfgID, out ar);
            return ar;
        }

        void SetActivityRecord(int cfgID, ActivityRec ac)
        {
            if (_playerRecords.ContainsKey(cfgID))
                _playerRecords[cfgID] = ac;
            else
                _playerRecords.Add(cfgID, ac);
        }

        bool HasRecord(int cfgID)
        {
            return _playerRecords.ContainsKey(cfgID);
        }

        /// <summary>
        /// Activity Cfg Static functions
        /// </summary>
        /// <param name="act"></param>
        /// <param name="mode"></param>
        /// <param name="difficulty"></param>
        /// <returns></returns>
        static int GetActivityDetailCfgID(ActivityCfg act, int mode, int difficulty)
        {
            // -1 for a missing cfg and 0 for a mode or difficulty outside 1..2 and 1..3; callers
            // treat anything not above 0 as no detail.
            if (act == null)
                return -1;

            int dtlCfgID = 0;
           
            if (mode == 1)          // 单人
            {
                if (difficulty == 1)
                {
                    dtlCfgID = act.SingleDetail1;
                }
                else if (difficulty == 2)
                {
                    dtlCfgID = act.SingleDetail2;
                }
                else if (difficulty == 3)
                {
                    dtlCfgID = act.SingleDetail3;
                }
            }
            else if (mode == 2)     // 组队
            {
                if (difficulty == 1)
                {
                    dtlCfgID = act.TeamDetail1;
                }
                else if (difficulty == 2)
                {
                    dtlCfgID = act.TeamDetail2;
                }
                else if (difficulty == 3)
                {
                    dtlCfgID = act.TeamDetail3;
                }
            }
            return dtlCfgID;
        }

        static ActivityDetailCfg GetActivityDetailCfg(ActivityCfg act, int mode, int difficulty)
        {
            int dtlCfgID = GetActivityDetailCfgID(act, mode, difficulty);

            ActivityDetailCfg dtl = null;
            // Only positive ids are looked up, so both -1 and 0 give null.
            if (dtlCfgID > 0)
            {
                dtl= CfgManager.GetConfigById<ActivityDetailCfg>(dtlCfgID);
            }
            return dtl;
        }

        public int GetBattleCount(ActivityDetailCfg detail)
        {
            if (detail != null)
                return detail.Combat.Split(';').Length;
            return 0;
        }

        static bool HasMode(ActivityCfg cfg, int mode)
        {
            // Type 0 supports both modes; otherwise Type must equal the mode number.
            if (cfg.Type == 0)      // support all mode
                return true;

            return (cfg.Type == mode);
        }

        public static bool HasDifficulty(ActivityCfg cfg, int mode, int dif)
        {
            return GetActivityDetailCfgID(cfg, mode, dif) > 0;
        }

        // NON STATIC FUNCTIONS
        public int IsPlayable(ActivityCfg cfg, int mode, int dif)
        {
            ActivityRec rec = GetActivityRecord(cfg.Id);
            ActivityDetailCfg dtl = GetActivityDetailCfg(cfg, mode, dif);
            if (rec == null || dtl == null)
            {
                UnityEngine.Debug.LogError("Activity detail not found : " + cfg.Id + ", " + mode + ", " + dif);
                return ENTER_FAIL_MSG_ACTIVITY_CFG_ERROR;
            }
            // Asking for the solo mode while in a team, or for the team mode while solo, fails
            // before any level or count check.
            if (mode == 1 && curSelectedMode == TEAM_MODE)           // 单人模式
            {
                UnityEngine.Debug.LogWarning("Activity_Should_Not_In_Team");
                return ENTER_FAIL_MSG_SHOULD_OUT_TEAM;
            }
            if (mode == 2 && curSelectedMode == SINGLE_MODE)           // 多人模式
            {
                UnityEngine.Debug.LogWarning("Activity_Not_In_Team");
                return ENTER_FAIL_MSG_SHOULD_INTO_TEAM;
            }
            if (QYPlayerInfoData.Instance.Level < dtl.RequiredLvl)
            {
                UnityEngine.Debug.LogWarning("Common_Level_Not_Enough");
                return ENTER_FAIL_MSG_LEVEL_NOT_ENOUGH;
            }
            if (rec.count >= cfg.Limit)
            {
                UnityEngine.Debug.LogWarning("Activity_Time_Limit");
                return ENTER_FAIL_MSG_TIME_LIMITED;
            }
            if (!rec.opened)
            {
                UnityEngine.Debug.LogWarning("Activity_Not_Open");
                return ENTER_FAIL_MSG_NOT_OPENED;
            }
            // Each stored member must meet the RequiredLvl and have a chance from 0 up to but
            // below Limit; the list must exist, which TryAddTeamMemberReply or CheckOutTeamData
            // ensures.
            if (curSelectedMode == 2)                   // 组队 (actually team data exist without exceptions)
            {
                foreach (TeamMemberReplyInfo rcInfo in teamMemberRelpyInfo)
                {
                    if (rcInfo.level < dtl.RequiredLvl || rcInfo.chance >= cfg.Limit || rcInfo.chance < 0)
                    {
                        return ENTER_FAIL_MSG_CAPABLE_PEOPLE;
                    }
                }
            }

            return ENTER_FAIL_MSG_NO_ERROR;
        }

        public void ShowPlayableMsg(int msg)
        {
            switch (msg)
            {
                case ENTER_FAIL_MSG_CAPABLE_PEOPLE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Member_Incapable"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case ENTER_FAIL_MSG_SHOULD_OUT_TEAM:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Should_Not_In_Team"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                // IsPlayable already logged the config error, so no tip is shown.
                case ENTER_FAIL_MSG_ACTIVITY_CFG_ERROR:
                    break;
                case ENTER_FAIL_MSG_SHOULD_INTO_TEAM:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Should_In_Team"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case ENTER_FAIL_MSG_LEVEL_NOT_ENOUGH:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case ENTER_FAIL_MSG_TIME_LIMITED:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Time_Limit"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                case ENTER_FAIL_MSG_NOT_OPENED:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Activity_Not_Open"), (int)QCommon.TipsType.CFG_TIPS, (int)TipsPos.TOP);
                    break;
                default:
                    break;
            }
        }

        // TEAM
        /* Notes
        * If On The Leader,Team Members Are Saved in the list. Packed in each announcement/push
        * If On the Members, Only Their Chances are Valid, The Rest Are All Pushes Of Leader
        * **/

        public TeamMemberReplyInfo GetTeamMemberReply(int playerId)
        {
            if (teamMemberRelpyInfo != null)
            {
                for (int i = 0; i < teamMemberRelpyInfo.Count; ++i)
                {
                    TeamMemberReplyInfo tmri = teamMemberRelpyInfo[i];
                    if (tmri.pid == playerId)
                        return tmri;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces an existing entry with the same pid and returns false, otherwise appends and
        /// returns true; the list is created on first use.
        /// </summary>
        public bool TryAddTeamMemberReply(int playerId, TeamMemberReplyInfo info)
        {
            if (teamMemberRelpyInfo == null)
            {
                teamMemberRelpyInfo = new List<TeamMemberReplyInfo>();
            }
            for (int i = 0; i < teamMemberRelpyInfo.Count; ++i)
            {
                TeamMemberReplyInfo tmri = teamMemberRelpyInfo[i];
                if (tmri.pid == playerId)
                {
                    teamMemberRelpyInfo[i] = info;
                    return false;                           //already in team
                }
            }
            teamMemberRelpyInfo.Add(info);
            return true;
        }

        public void CheckOutTeamData(bool clear)
        {
            // if member& data exist
            // clear drops the entries of players no longer in the team.
            if (clear && teamMemberRelpyInfo != null)
                teamMemberRelpyInfo.RemoveAll(info => !QTeamData.Instance.IsTeamMember(info.pid));
            // Existing entries are updated in place and keep their replied and agreed flags.
            // chance is not filled here.
            foreach (TeamPlayerDto playerInfo in QTeamData.Instance.TeamMemberList)
            {
                // The player's own entry is never stored, so the list only holds other members.
                if (playerInfo != null && !QYPlayerInfoData.Instance.IsSelf(playerInfo.player_id))
                {
                    TeamMemberReplyInfo rpinfo = GetTeamMemberReply(playerInfo.player_id);
                    if (rpinfo == null)
                    {
                        rpinfo = new TeamMemberReplyInfo();
                    }

                    rpinfo.pid = playerInfo.player_id;
                    rpinfo.level = playerInfo.level;
                    TryAddTeamMemberReply(playerInfo.player_id, rpinfo);
                }
            }
        }

        void ClearTeamReplies()
        {
            if (teamMemberRelpyInfo != null)
            {
                // Level and chance are kept; only the reply state of the round is reset.
                for (int i = 0; i < teamMemberRelpyInfo.Count; ++i)
                {
                    TeamMemberReplyInfo rpinfo = teamMemberRelpyInfo[i];
                    rpinfo.replied = false;
                    rpinfo.agreed = false;
                }
            }
        }
        [ExportToLuaAttribute]
        public bool CheckAllMemberReplies()
        {
            // check out whether all replied.
            foreach (TeamPlayerDto playerInfo in QTeamData.Instance.TeamMemberList)
            {
                if (playerInfo != null && !QYPlayerInfoData.Instance.IsSelf(playerInfo.player_id))
                {
                    TeamMemberReplyInfo rpinfo = GetTeamMemberReply(playerInfo.player_id);
                    if (rpinfo == null || !rpinfo.replied || !rpinfo.agreed)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        public void CancelLaunchTeamActivity(int playerID)
        {
            // Clears the pending flag before listeners of CancelCombatActivity run, so LockUI is
            // already false for them.
            waitingForTeamReply = false;
            QEventCenter.Instance.SendEvent(QEventType.CancelCombatActivity, playerID);
        }

        public bool LockUI
        {
            get
            {
                // Non-leader members are always locked; the leader is locked only while a launch
                // is pending; outside a team nothing is locked.
                if (QTeamData.Instance.IsInTeam())
                {
                    if (!QTeamData.Instance.IsTeamLeader())
                    {
                        return true;
                    }
                    else if (waitingForTeamReply)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public string GetPlayerName(int id)
        {
            // Looks only at the current team list; an unknown id gives an empty string.
            foreach (TeamPlayerDto player in QTeamData.Instance.TeamMemberList)
            {
                if (player != null)
                {
                    if (player.player_id == id)
                    {
                        return player.name;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 
        ///  datas
        ///  
        /// </summary>

        public class TeamMemberReplyInfo
        {
            /// <summary>
            /// Member player id, the key used by GetTeamMemberReply and TryAddTeamMemberReply.
            /// </summary>
            public int pid;
            /// <summary>
            /// Compared against the activity Limit in IsPlayable; CheckOutTeamData does not set it,
            /// so a new entry keeps 0.
            /// </summary>
            public int chance;
            public int level;

            /// <summary>
            /// Reset to false by ClearTeamReplies when a new launch is answered;
            /// CheckAllMemberReplies needs both flags true.
            /// </summary>
            public bool replied;
            public bool agreed;
        }
    };
}
