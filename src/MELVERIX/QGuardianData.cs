/*
 * Keeps one shared QGuardianData whose fields are filled only by the server replies and pushes
 * bound in RegisterMsgHandler. The Request methods send messages through QMessageService, and each
 * reply handler copies the result into GuardianList, Guardian, DailyRewardInfo, AssistCount or
 * TeamGuardianStateList, then sends a QEventCenter event so open windows redraw. The guardian list
 * joins every MapGuardianCfg row with the guardians the server reports as open. The chosen
 * guardian (SelectedMapGuardianCfg) and difficultyMode, set from the windows, shape the challenge
 * request, the team-matching check and the walk to the NPC. Destroy unbinds the handlers and drops
 * the instance, so the next Instance read builds a new one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// The map guardians (bosses guarding each map): which are open and how far each is beaten,
    /// the one chosen and its difficulty, the daily essence reward, the assists left today, and
    /// the team's readiness when a team fights one together. Fights cost keys: the common key,
    /// the daemon key, or the guardian's own key (MAP_GUARDIAN_SPECIAL_KEY_START + its id).
    /// </summary>
    public class QGuardianData : QBaseData
    {
        public const int MAP_GUARDIAN_NORMAL_COMMON_KEY = 201999;
        /// <summary>
        /// For example, guardian 7's own key id is 202000 + 7 = 202007.
        /// </summary>
        public const int MAP_GUARDIAN_SPECIAL_KEY_START = 202000;
        /// <summary>
        /// A fixed assist limit; AssistCount holds the count the server last sent.
        /// </summary>
        public const int MAP_GUARDIAN_ASSIST_COUNT_LIMIT = 3;

        /// <summary>
        /// The daemon key, the third entry of the daemon challenge's cost row
        /// ("commonKey;count;daemonKey;count").
        /// </summary>
        public static int MAP_GUARDIAN_DAEMON_COMMON_KEY
        {
            get
            {
                // The row is looked up again on every read of this property; nothing is cached.
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(GlobalID.MAP_GUARDIAN_DAEMON_CHALLENGE_MISC_ID, true);
                // id stays 0 when the row is missing, Para1 is empty, it has fewer than three
                // fields, or the third field is not a number, because int.TryParse writes 0 when
                // it fails. For example, "201999;1;205000;2" gives 205000.
                int id = 0;
                if (cfg != null && !string.IsNullOrEmpty(cfg.Para1))
                {
                    string[] para = cfg.Para1.Split(';');
                    if (para.Length > 2)
                    {
                        int.TryParse(para[2], out id);
                    }
                }
                return id;
            }
        }

        public class MapGuardianState
        {
            public MapGuardianDto dto;
            public bool isOpen;
        }

        /// <summary>
        /// HasDailyReward is set only when there is a reward and it has not been claimed yet.
        /// </summary>
        public class QDailyRewardParam
        {
            public int DailyReward;
            public bool HasDailyReward;
        }

        private static QGuardianData instance;
        public static QGuardianData Instance
        {
            // Built on the first read of Instance.
            get { return instance ?? (instance = new QGuardianData()); }
        }

        /// <summary>
        /// Read when a challenge is sent and by IsEnterDaemonGuardian, so it must be set before
        /// RequestChallengeMapGuardian is called.
        /// </summary>
        public GuardianDifficulty difficultyMode = GuardianDifficulty.NORMAL_MODE;
        /// <summary>
        /// Every guardian of the config, in config order; isOpen for those the server lists and
        /// the player's level allows.
        /// </summary>
        public List<MapGuardianState> GuardianList = new List<MapGuardianState>();
        public QDailyRewardParam DailyRewardInfo = new QDailyRewardParam();
        /// <summary>
        /// Written by both the guardian info reply and the team sync push; whichever comes last
        /// wins.
        /// </summary>
        public int AssistCount;
        /// <summary>
        /// The guardian shown in the guardian window.
        /// </summary>
        public MapGuardianDto Guardian;
        /// <summary>
        /// Null until the first team sync push; CheckCanChallege treats null as having no team to
        /// wait for.
        /// </summary>
        public List<TeamGuardianStateDto> TeamGuardianStateList;
        /// <summary>
        /// Set together with SelectedMapGuardianCfg in CreateGuardianInfoUI.
        /// </summary>
        public int SelectedMapGuardianCfgId;

        private MapGuardianCfg selectedMapGuardianCfg;
        /// <summary>
        /// Setting it tells the difficulty window which guardian is chosen.
        /// </summary>
        public MapGuardianCfg SelectedMapGuardianCfg
        {
            get { return selectedMapGuardianCfg; }
            set
            {
                selectedMapGuardianCfg = value;
                // The event is sent on every set, even when the value is unchanged or null.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_SELECTED_CURRENT_GUARDIAN, value);
            }
        }

        public bool IsEnterDaemonGuardian
        {
            get { return difficultyMode == GuardianDifficulty.DAEMON_MODE; }
        }

        public QGuardianData()
        {
        }

        /// <summary>
        /// Handlers are unbound before Cleanup so no reply can reach an instance being torn down.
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

        protected override void RegisterMsgHandler()
        {
            // The five ids bound here must match the five unbound in UnregisterMsgHandler, or a
            // stale delegate stays bound.
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO, GetMapGuardianInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO, GetSpecificGuardianInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO, GetDailyRewardInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, ClaimDailyEssenceResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_SYNC_OPERATE_TEAM_GUARDIAN, SyncOperateTeamGuardianPush_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO, GetMapGuardianInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO, GetSpecificGuardianInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO, GetDailyRewardInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, ClaimDailyEssenceResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_SYNC_OPERATE_TEAM_GUARDIAN, SyncOperateTeamGuardianPush_Handler);
        }

        #region requests
        public void RequestGetMapGuardianInfo()
        {
            // Each request only sends; its result comes back later in the matching handler below.
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_INFO, new GetMapGuardianInfoRequest());
        }

        public void RequestGetSpecificGuardianInfo(int cfgId)
        {
            GetSpecificGuardianInfoRequest req = new GetSpecificGuardianInfoRequest();
            req.cfg_id = cfgId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_SPECIFIC_GUARDIAN_INFO, req);
        }

        public void RequestGetMapGuardianDailyRewardInfo()
        {
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MAP_GUARDIAN_DAILY_REWARD_INFO, new GetMapGuardianDailyRewardInfoRequest());
        }

        public void RequestClaimGuardianDailyEssence()
        {
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_GUARDIAN_DAILY_ESSENCE, new ClaimGuardianDailyEssenceRequest());
        }

        /// <summary>
        /// The team's guardian window: open, close, get ready, assist, ... (cfgId 0 where no
        /// guardian is meant).
        /// </summary>
        public void RequestOperateTeamGuadian(TeamGuardianOperationType operation, int cfgId)
        {
            OperateTeamGuardianRequest req = new OperateTeamGuardianRequest();
            req.operation_type = operation;
            req.cfg_id = cfgId;
            // This request has no handler in this class; the team state comes in through the sync
            // push.
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_OPERATE_TEAM_GUARDIAN, req);
        }

        /// <summary>
        /// The fight, at the chosen difficulty.
        /// </summary>
        public void RequestChallengeMapGuardian(int cfgId)
        {
            ChallengeCombatRequest req = new ChallengeCombatRequest();
            req.combat_type = CombatType.COMBAT_MAP_GUARDIAN;
            req.challenge_cfg_id = cfgId;
            // The difficulty enum goes into the request as its int value.
            req.activity_difficulty = (int)difficultyMode;
            // Fills the request's pet guard list before sending, so the pets to protect travel
            // with the challenge.
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, req);
        }
        #endregion

        #region responses
        private void GetMapGuardianInfoResponse_Handler(QProtoMessage msg)
        {
            GetMapGuardianInfoResponse res = (GetMapGuardianInfoResponse)msg.Msg;
            // Keyed by cfg_id; if the server lists an id twice, the later entry wins.
            Dictionary<int, MapGuardianDto> opened = new Dictionary<int, MapGuardianDto>();
            if (res.map_guardians != null)
            {
                for (int i = 0; i < res.map_guardians.Count; i++)
                {
                    opened[res.map_guardians[i].cfg_id] = res.map_guardians[i];
                }
            }

            // The list is rebuilt from scratch, so it follows config order, not the server's
            // order.
            GuardianList.Clear();
            IList<CfgBase> cfgs = CfgManager.GetConfig<MapGuardianCfg>();
            // A missing config leaves GuardianList empty.
            for (int i = 0; cfgs != null && i < cfgs.Count; i++)
            {
                MapGuardianCfg cfg = (MapGuardianCfg)cfgs[i];
                MapGuardianState state = new MapGuardianState();
                MapGuardianDto dto;
                // Open needs both a server entry and enough level. For example, a listed guardian
                // with OpenLv 40 stays closed for a level 35 player but keeps the server's dto.
                state.isOpen = opened.TryGetValue(cfg.Id, out dto) && QYPlayerInfoData.Instance.IsLevelEnough(cfg.OpenLv);
                state.dto = dto ?? new MapGuardianDto { cfg_id = cfg.Id };
                GuardianList.Add(state);
            }
            AssistCount = res.assist_count;
            // The list event is sent before the assist event, after both fields are set.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_LIST, null);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, null);
        }

        private void GetSpecificGuardianInfoResponse_Handler(QProtoMessage msg)
        {
            GetSpecificGuardianInfoResponse res = (GetSpecificGuardianInfoResponse)msg.Msg;
            // Replaces the shown guardian wholesale with the server's entry.
            Guardian = res.map_guardian;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_INFO, null);
        }

        private void GetDailyRewardInfoResponse_Handler(QProtoMessage msg)
        {
            GetMapGuardianDailyRewardInfoResponse res = (GetMapGuardianDailyRewardInfoResponse)msg.Msg;
            DailyRewardInfo.DailyReward = res.daily_reward;
            // For example, daily_reward 50 with is_claimed false gives true; a reward of 0 gives
            // false whatever is_claimed says.
            DailyRewardInfo.HasDailyReward = res.daily_reward > 0 && !res.is_claimed;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, null);
            CheckRemind();
        }

        private void ClaimDailyEssenceResponse_Handler(QProtoMessage msg)
        {
            // The reply's content is not read; a successful claim simply zeroes the local reward.
            DailyRewardInfo.DailyReward = 0;
            DailyRewardInfo.HasDailyReward = false;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_DAILY_REWARD, null);
            // Refreshes the reminder so it goes out once the essence is claimed.
            CheckRemind();
        }

        private void SyncOperateTeamGuardianPush_Handler(QProtoMessage msg)
        {
            SyncOperateTeamGuardianPush push = (SyncOperateTeamGuardianPush)msg.Msg;
            // The whole list is replaced by the push's, not merged.
            TeamGuardianStateList = push.team_guardian_states;
            AssistCount = push.assist_count;
            QEventCenter.Instance.SendEvent(QEventType.UpdategTeamGuardianState, null);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUARDIAN_UPDATE_ASSIST_COUNT, null);
        }
        #endregion

        #region windows
        /// <summary>
        /// The guardian window for the chosen guardian and difficulty.
        /// </summary>
        public void CreateGuardianUI()
        {
            QUIManager.Instance.CreateUI("UI_Guardian");
        }

        /// <summary>
        /// Talking to a guardian's NPC: the difficulty window for that guardian.
        /// </summary>
        public void CreateGuardianInfoUI()
        {
            // The guardian is found from the NPC the player is talking to.
            int npcId = QDialogData.Instance.TargetNpcInfo.NpcId;
            MapGuardianCfg found = null;
            IList<CfgBase> cfgs = CfgManager.GetConfig<MapGuardianCfg>();
            // The first config row with this NpcId wins; if none matches, no window opens and the
            // selection is left as it was.
            for (int i = 0; cfgs != null && i < cfgs.Count; i++)
            {
                MapGuardianCfg cfg = (MapGuardianCfg)cfgs[i];
                if (cfg.NpcId == npcId)
                {
                    found = cfg;
                    break;
                }
            }
            if (found == null)
            {
                return;
            }
            SelectedMapGuardianCfgId = found.Id;
            QUIManager.Instance.CreateUI("UI_GuardianSelect");
            // Set after CreateUI, so its selection event is sent once the window has been created.
            SelectedMapGuardianCfg = found;
        }

        /// <summary>
        /// Walks to the chosen guardian's NPC.
        /// </summary>
        public void AutoFindPath()
        {
            // Without a chosen guardian there is nowhere to walk, so nothing moves.
            if (selectedMapGuardianCfg == null)
            {
                return;
            }
            // Moves to the NPC's map and position using the guardian path type.
            QCommonFindPathController.Instance.StartMove(selectedMapGuardianCfg.RequiredMap, selectedMapGuardianCfg.NpcPosition, QCommonFindPathController.AutoFindPathType.MapGuardianType);
        }
        #endregion

        #region checks
        public bool IsDaemonMode(MapGuardianCfg cfg)
        {
            // True only in daemon mode and for a guardian whose DemonModle is above 0.
            return IsEnterDaemonGuardian && cfg != null && cfg.DemonModle > 0;
        }

        public bool IsGuardianOpen(int cfgId)
        {
            // A linear search by cfg_id; an unknown id, or an empty list before the first info
            // reply, gives false.
            for (int i = 0; i < GuardianList.Count; i++)
            {
                if (GuardianList[i].dto.cfg_id == cfgId)
                {
                    return GuardianList[i].isOpen;
                }
            }
            return false;
        }

        /// <summary>
        /// Team matching is offered for an open guardian, and in daemon mode only for one that has
        /// a daemon form the player's level allows.
        /// </summary>
        public bool SupportQuickTeam(int cfgId)
        {
            if (!IsGuardianOpen(cfgId))
            {
                return false;
            }
            // In normal mode an open guardian is enough.
            if (!IsEnterDaemonGuardian)
            {
                return true;
            }
            MapGuardianCfg cfg = CfgManager.GetConfigById<MapGuardianCfg>(cfgId, true);
            // Daemon mode also needs a daemon form and the daemon opening level.
            return cfg != null && cfg.DemonModle > 0 && QYPlayerInfoData.Instance.IsLevelEnough(cfg.DemonOpenLevel);
        }

        /// <summary>
        /// The leader may start the team's fight once every other member is ready (or assists).
        /// </summary>
        public bool CheckCanChallege()
        {
            // No team state means there is no one to wait for.
            if (TeamGuardianStateList == null)
            {
                return true;
            }
            for (int i = 0; i < TeamGuardianStateList.Count; i++)
            {
                TeamGuardianStateDto dto = TeamGuardianStateList[i];
                // The player's own state is not checked.
                if (QYPlayerInfoData.Instance.IsSelf(dto.player_id))
                {
                    continue;
                }
                if (dto.state != TeamGuardianStateType.READY && dto.state != TeamGuardianStateType.ASSISTED)
                {
                    // Only the first member who is not ready is named in the tip (%1 is replaced
                    // by that name), and the check stops there.
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guardian_TeamNotReady").Replace("%1", dto.name));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The guardian reminder shows while today's essence can be claimed.
        /// </summary>
        public void CheckRemind()
        {
            // The reminder follows HasDailyReward, so it must be called after DailyRewardInfo
            // changes.
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.GUARDIAN,
                hasNew = DailyRewardInfo.HasDailyReward
            });
        }
        #endregion
    }
}
