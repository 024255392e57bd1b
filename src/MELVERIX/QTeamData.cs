/*
 * Keeps the client's view of the player's team and turns server team messages into tips, events,
 * game-mode changes and scene changes. The QTeamData singleton registers its handlers in
 * RegisterMsgHandler. Request methods send logic messages, and the matching response or push
 * handlers update state, mostly by calling RefreshMyTeam. That call re-fetches the team, so
 * GetMyTeamResponse_Handler assigns TeamInfo and UpdateTeamInfo rebuilds TeamMemberList and the
 * game mode. Incoming invitations and applications are queued in CachedTeamRequestList and aged by
 * a timer event until they expire. The nested InternalData answers team-editing responses and
 * lives only while its reference count, driven by CreateInternalData and DestroyInternalData,
 * stays above zero.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QTeamData : QBaseData
    {
        /// <summary>
        /// Threshold used by IsTempOffline. A member whose offline time is less than this far
        /// behind QYGlobalData.GetCurrTime still counts as temporarily offline, in whatever units
        /// those two values share.
        /// </summary>
        private const float TEMP_OFFLINE_TIME = 600.0f;
        /// <summary>
        /// Backing field for the lazily created singleton; Destroy sets it back to null so the next
        /// Instance access builds a fresh object.
        /// </summary>
        static private QTeamData instance = null;
        /// <summary>
        /// Non-null only between CreateInternalData and either the delayed destroy scheduled by
        /// DestroyInternalData or Cleanup, so callers must check for null before use.
        /// </summary>
        public InternalData internalData = null;
        /// <summary>
        /// Number of TickTime_Handler ticks a cached team request survives before it is dropped;
        /// read once from configuration in DoInit.
        /// </summary>
        private int maxAliveTime;
        #region External Data

        [ExportToLua]
        static public QTeamData Instance
        {
            // The null-coalescing assignment creates the instance on first access and returns the
            // stored one afterwards.
            get { return instance ?? (instance = new QTeamData()); }
        }

        protected override void DoInit()
        {
            isNewRequest = false;
            // maxAliveTime comes from the Para1 string of config entry 220015; int.Parse throws if
            // that string is not an integer, so the config must hold a whole number.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(220015, false);
            maxAliveTime = int.Parse(cfg.Para1);
            // Starts the timer event that TickTime_Handler is registered for; without it cached
            // requests would never age or expire.
            QEventCenter.Instance.SendTimerEvent(QEventType.TimerEvent_CacheTeamRequest, null, 1, false, -1);
        }

        /// <summary>
        /// Destroys InternalData at once, regardless of its reference count, and drops the
        /// reference.
        /// </summary>
        public override void Cleanup()
        {
            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }

        /// <summary>
        /// Handlers are unregistered first so the message service stops calling into this instance,
        /// then state is cleaned up, and the field is cleared last so the next Instance access
        /// creates a new object.
        /// </summary>
        static public void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        /// <summary>
        /// Each registration here has a matching call in UnregisterMsgHandler with the same id and
        /// delegate; keep the two lists in step when adding or removing a message.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MY_TEAM, GetMyTeamResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_INVITATION_LIST, GetQuickTeamInvitationListResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_APPLICATION_LIST, GetQuickTeamApplicationListResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_QUIT_TEAM, QuitTeamResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_KICK_OUT_MEMBER, KickOutMemberPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_QUIT_TEAM, QuitTeamPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_TRANSFER_LEADER, TransferLeaderPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SEND_TEAM_INVITATION, SendTeamInvitationResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_SEND_TEAM_INVITATION, SendTeamInvaitaionPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_INVITATION, ReplyToTeamInvitationPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SEND_TEAM_APPLICATION, SendTeamApplicationResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_SEND_TEAM_APPLICATION, SendTeamApplicationPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_APPLICATION, ReplyToTeamApplicationPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_MEMBER_ONLINE, MemberOnLinePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_MEMBER_OFFLINE, MemberOffLinePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_CHALLENGE_COMBAT, ChallengeCombatPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_NEW_MEMBER_JOIN_IN, NewMemberJoinInPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_TEAM_LEADER_LOCATION, GetTeamLeaderLocationResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_LEAVE, OtherTeamMemberLeavePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_JOIN, OtherTeamMemberJoinPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_LEADER_CHANGED, OtherTeamLeaderChangedPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_SYNC_TEAM_LEADER_OPERATE, SyncTeamLeaderOperatePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_TEAM_CHANGE, OnTeamChangePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_TEAM_MATCH_RESULT, TeamMatchResultPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_SUMMON_TEAMMATE, OnSummonTeamPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RENAME, PushRename_Handler);
            // TickTime_Handler receives the timer event started in DoInit and ages the cached team
            // requests.
            QEventCenter.Instance.RegisterEvent(QEventType.TimerEvent_CacheTeamRequest, TickTime_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            // Mirrors RegisterMsgHandler entry for entry, including the timer event, so nothing
            // stays subscribed after Destroy.
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MY_TEAM, GetMyTeamResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_INVITATION_LIST, GetQuickTeamInvitationListResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_APPLICATION_LIST, GetQuickTeamApplicationListResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_QUIT_TEAM, QuitTeamResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_KICK_OUT_MEMBER, KickOutMemberPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_QUIT_TEAM, QuitTeamPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_TRANSFER_LEADER, TransferLeaderPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SEND_TEAM_INVITATION, SendTeamInvitationResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_SEND_TEAM_INVITATION, SendTeamInvaitaionPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_INVITATION, ReplyToTeamInvitationPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SEND_TEAM_APPLICATION, SendTeamApplicationResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_SEND_TEAM_APPLICATION, SendTeamApplicationPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_REPLY_TO_TEAM_APPLICATION, ReplyToTeamApplicationPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_MEMBER_ONLINE, MemberOnLinePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_MEMBER_OFFLINE, MemberOffLinePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_CHALLENGE_COMBAT, ChallengeCombatPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_NEW_MEMBER_JOIN_IN, NewMemberJoinInPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_TEAM_LEADER_LOCATION, GetTeamLeaderLocationResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_LEAVE, OtherTeamMemberLeavePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_MEMBER_JOIN, OtherTeamMemberJoinPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OTHER_TEAM_LEADER_CHANGED, OtherTeamLeaderChangedPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_SYNC_TEAM_LEADER_OPERATE, SyncTeamLeaderOperatePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_TEAM_CHANGE, OnTeamChangePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_TEAM_MATCH_RESULT, TeamMatchResultPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_SUMMON_TEAMMATE, OnSummonTeamPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RENAME, PushRename_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.TimerEvent_CacheTeamRequest, TickTime_Handler);
        }

        #region strcut member data

        public int ReplacePetRow { get; set; }

        public int ReplacePetCol { get; set; }

        /// <summary>
        /// Copied from teamInfo.leader_id in UpdateTeamInfo, and reset to 0 there when there is no
        /// team.
        /// </summary>
        [ExportToLua]
        public int TeamLeaderId { get; private set; }

        public readonly Dictionary<int, TeamPetDto> MyTeamPets = new Dictionary<int, TeamPetDto>();

        [ExportToLua]
        public ArrayList GetTeamMemberList()
        {
            return TeamMemberList;
        }

        /// <summary>
        /// One slot per team row, filled by UpdateTeamInfo. A slot is null when its row has no
        /// player, so Count equals the row count and GetTeamMemberCount counts only the non-null
        /// slots.
        /// </summary>
        public readonly ArrayList TeamMemberList = new ArrayList();

        /// <summary>
        /// Null means the player is not in a team; IsInTeam and the IsTeamLeader overloads test
        /// this field directly.
        /// </summary>
        private TeamDto teamInfo = null;

        public TeamDto TeamInfo
        {
            get { return teamInfo; }
            // Assigning runs UpdateTeamInfo. Setting null therefore also clears TeamMemberList,
            // resets TeamLeaderId and the hunt id, and may switch the game mode.
            set
            {
                teamInfo = value;
                UpdateTeamInfo();
            }
        }

        private List<QuickInvitationPlayerDto> invitationPlayerList = null;

        public List<QuickInvitationPlayerDto> InvitationPlayerList
        {
            get { return invitationPlayerList; }
            set
            {
                invitationPlayerList = value;
                // Sorts the received list in place by descending level before listeners are
                // notified. The comparer returns dto2.level minus dto1.level, so levels 10, 30, 20
                // become 30, 20, 10.
                invitationPlayerList.Sort((dto1, dto2) =>
                {
                    return dto2.level - dto1.level;
                });
                QEventCenter.Instance.SendEvent(QEventType.GET_QUICK_TEAM_INTITATION_LIST);
            }
        }

        private List<QuickApplicationTeamDto> applicationTeamList = null;

        public List<QuickApplicationTeamDto> ApplicationTeamList
        {
            get { return applicationTeamList; }
            set
            {
                // Kept in the server's order, unlike InvitationPlayerList, and then listeners are
                // notified.
                applicationTeamList = value;
                QEventCenter.Instance.SendEvent(QEventType.GET_QUICK_TEAM_APPLICATION_LIST);
            }
        }

        #endregion

        /// <summary>
        /// 快速匹配队伍
        /// </summary>
        public Dictionary<int, List<QuickMatchTeamParam>> MatchDic = new Dictionary<int, List<QuickMatchTeamParam>>();
        /// <summary>
        /// 快速匹配队伍开始匹配时间
        /// </summary>
        public float CallUpStartTime;//召集时间
        /// <summary>
        /// Set from Time.unscaledTime when a match request is sent, so it is unaffected by
        /// Time.timeScale.
        /// </summary>
        public float matchedTime;//上次匹配时间
        /// <summary>
        /// Backing field for IsInQuickMatchTeam; writing it directly would skip the game-mode and
        /// UI side effects of the property.
        /// </summary>
        bool isInQuickMatchTeam = false;
        /// <summary>
        /// 是否处于匹配队伍状态
        /// </summary>
        /// <value></value>
        public bool IsInQuickMatchTeam
        {
            get { return isInQuickMatchTeam; }
            // Every assignment runs side effects, even when the value does not change. true enters
            // QUICK_MATCH_TEAM_MODE and sends the match UI event. false sends the success UI event
            // and leaves the current game mode, whatever result led to it.
            set
            {
                isInQuickMatchTeam = value;
                if (isInQuickMatchTeam)
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.QUICK_MATCH_TEAM_MODE, false);
                    QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_QUITCK_MATCH_TEAM);
                }
                else
                {

                    QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_QUITCK_MATCH_TEAM_SUCCESS);
                    QGameModeManager.Instance.ExitCurrentGameMode();
                }
            }
        }

        /// <summary>
        /// 当tab=0，跳转的界面标签
        /// </summary>
        public int ActiveTabIndex = 0;
        /// <summary>
        /// 跨tab界面跳转，创建内部数据
        /// </summary>
        public void CreateInternalData()
        {
            // The first caller creates the data. Later callers cancel any delayed destroy
            // scheduled by DestroyInternalData, so the same object is reused. Example: opening two
            // tabs gives a count of 2, closing both schedules the destroy, and reopening one
            // before it fires removes that timer and brings the count to 1.
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_TEAM_INTERNAL);
            }

            // Every CreateInternalData call needs one matching DestroyInternalData call for the
            // count to return to zero.
            internalData.ReferenceCount++;
        }

        /// <summary>
        /// 跨tab界面关闭，销毁内部数据
        /// </summary>
        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                // At zero the destroy is deferred. A timer handler event with arguments 8 and 1
                // later runs the lambda, which unregisters InternalData's handlers and clears the
                // field; CreateInternalData removes this timer if it is called first.
                if (internalData.ReferenceCount <= 0)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_TEAM_INTERNAL, (object param) =>
                    {
                        internalData.Destroy();
                        internalData = null;
                    }, null, 8, 1);
                }
            }
        }

        /// <summary>
        /// Last known leader location. It is written by GetTeamLeaderLocationResponse_Handler, and
        /// by TransferToLeader when the leader is on another map, before the scene change starts.
        /// </summary>
        public MapLocationDto LeaderLocation;
        [ExportToLua]
        public void RequestQuitTeam()
        {
            QuitTeamRequest request = new QuitTeamRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_QUIT_TEAM, request);
        }

        private void QuitTeamResponse_Handler(QProtoMessage msg)
        {
            // Only the team is re-fetched; the quick invitation and application lists are left as
            // they are.
            RefreshMyTeam(false, false);
        }

        public void RequestStartMatchTeam(TeamMatchConditionDto condition)
        {
            // The flag is set before the request is sent, so the game mode changes at once;
            // matchedTime then records the send time.
            IsInQuickMatchTeam = true;
            StartMatchTeamRequest request = new StartMatchTeamRequest();
            request.match_condition = condition;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_START_MATCH_TEAM, request);
            matchedTime = Time.unscaledTime;
        }
        public void RequestCancelMatchTeam()
        {
            // Clearing the flag first leaves the match game mode immediately, without waiting for
            // any server reply.
            IsInQuickMatchTeam = false;
            CancelMatchTeamRequest request = new CancelMatchTeamRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CANCEL_MATCH_TEAM, request);
        }

        /// <summary>
        /// Cleared by ClearCachedTeamRequestList and RemoveCachedTeamRequest.
        /// </summary>
        public bool IsWatingForTeamRequestHandle = false;
        /// <summary>
        /// Sends the match condition as a summon request; no response handler for it is registered
        /// in this class.
        /// </summary>
        public void RequestSummonTeamRequest(TeamMatchConditionDto dto)
        {
            SummonTeammateRequest request = new SummonTeammateRequest();
            request.match_condition = dto;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SUMMON_TEAMMATE, request);
        }

        private void TeamMatchResultPush_Handler(QProtoMessage msg)
        {
            // The flag is cleared for every result, which sends the success UI event and exits the
            // match game mode before the switch runs.
            IsInQuickMatchTeam = false;
            TeamMatchResultPush push = (TeamMatchResultPush)msg.Msg;
            switch (push.result)
            {
                case TeamMatchResultType.TEAM_MATCH_RESULT_OK:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatchTeam_Success"), 3, 1);
                    // On success all UI except the map is closed. If a Scene_Totem object exists,
                    // a scene change is started before MatchSuccess applies the team data.
                    QUIManager.Instance.RemoveAllUIExcept(new List<string>() { "UI_Map" });
                    GameObject tml = GameObject.Find("Scene_Totem");
                    if (tml != null)
                    {
                        QSceneManager.Instance.ChangeScene(2048, (int)SceneType.SCEN_TYPE_TOTEM_MINGLING, -1);
                    }
                    MatchSuccess(push.team, push.member_in_same_map, push.leader_position);
                    break;
                case TeamMatchResultType.TEAM_MATCH_RESULT_TIME_OUT:
                    // Timeout closes the waiting UI and shows a tip; a failure only closes the
                    // waiting UI, and any other result does nothing further.
                    QUIManager.Instance.RemoveUIByName("UI_QuickMatchTeamWaiting");
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatchTeam_TimeOut"), 3, 1);
                    break;
                case TeamMatchResultType.TEAM_MATCH_RESULT_FAILED:
                    QUIManager.Instance.RemoveUIByName("UI_QuickMatchTeamWaiting");
                    break;
            }
        }

        /// <summary>
        /// 召集队伍
        /// </summary>
        /// <param name="msg"></param>
        private void OnSummonTeamPush_Handler(QProtoMessage msg)
        {
            SummonTeammatePush push = (SummonTeammatePush)msg.Msg;
            string tip = string.Empty;
            string showName = string.Empty;
            // Guardian matches name the target from the condition values; every other match type
            // uses the fixed hunt texts.
            if (push.match_condition.type == TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN)
            {
                // The highest value wins, starting from -1. Example: values 3 and 10005 give id
                // 10005, which is above 10000, so the demon name table is looked up with 10005 %
                // 10000 = 5. With no values, id stays -1 and the plain guardian branch is used.
                int id = -1;
                for (int i = 0; i < push.match_condition.value.Count; i++)
                {
                    id = Mathf.Max(id, push.match_condition.value[i]);
                }
                if (id > 10000)
                {
                    tip = QLanguage.GetLangCustom("QuickMatch_DaemonGuardinMsg");
                    showName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_DEMONCHATNAME, id % 10000);
                }
                else
                {
                    tip = QLanguage.GetLangCustom("QuickMatch_GuardinMsg");
                    showName = QLanguage.GetLang(LangConfig.MAPGUARDIAN_CHATNAME, id);
                }
            }
            else
            {
                tip = QLanguage.GetLangCustom("QuickMatch_HuntMsg");
                showName = QLanguage.GetLangCustom("QuickMatch_HuntMsgParam");
            }

            // Two links share the same condition and callback, the coloured target name and the
            // underlined join text, so clicking either opens the quick-match UI through
            // SELLERIXChatItemCallBack.
            List<QChatLinkParam> chatParam = new List<QChatLinkParam>();
            var param = new QChatLinkParam
            {
                txt = showName,
                param = push.match_condition,
                patternString = "[fff000]%1[-]",
                call = SELLERIXChatItemCallBack
            };
            chatParam.Add(param);
            var param1 = new QChatLinkParam
            {
                txt = QLanguage.GetLangCustom("QuickMatch_JoinMsg"),
                param = push.match_condition,
                patternString = "[ff0000][u]%1[-][-]",
                call = SELLERIXChatItemCallBack
            };
            chatParam.Add(param1);
            // The sender's id, name and pro_id from the push are posted with the tip and links to
            // the team-match channel.
            QChatService.Instance.SendSelfTeamLink(ChannelType.CHANNEL_TEAM_MATCH, tip, chatParam, push.player_id, push.player_name, push.pro_id);
        }

        /// <summary>
        /// 改名推送
        /// </summary>
        /// <param name="msg"></param>
        private void PushRename_Handler(QProtoMessage msg)
        {
            RenamePush push = (RenamePush)msg.Msg;
            // Renames of this player are skipped. For others, nothing happens when not in a team,
            // and otherwise only the first matching member has its name replaced.
            if (QYPlayerInfoData.Instance.IsSelf(push.player_id) == false)
            {
                if (IsInTeam())
                {
                    for (int i = 0; i < TeamMemberList.Count; i++)
                    {
                        TeamPlayerDto teamPlayer = (TeamPlayerDto)TeamMemberList[i];
                        // Null slots stand for empty rows and are skipped.
                        if (teamPlayer != null)
                        {
                            if (teamPlayer.player_id == push.player_id)
                            {
                                teamPlayer.name = push.player_name;
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void SELLERIXChatItemCallBack(ChatBlock.SplittedItem item, object obj)
        {
            // obj is the param set on the chat links, so it must be the TeamMatchConditionDto
            // built in OnSummonTeamPush_Handler or the cast throws.
            TeamMatchConditionDto condition = (TeamMatchConditionDto)obj;
            QCommon.CreateQuickMatchTeamUI(condition);
        }

        /// <summary>
        /// 匹配成功
        /// </summary>
        /// <param name="team_info"></param>
        /// <param name="member_in_same_map_list"></param>
        /// <param name="leader_location"></param>
        private void MatchSuccess(TeamDto team_info, List<OtherPlayerDto> member_in_same_map_list, MapLocationDto leader_location)
        {
            // TeamInfo is assigned first so that IsTeamLeader below reads the newly matched team.
            TeamInfo = team_info;
            // A leader, or a member given no leader location, handles same-map members through the
            // JOIN_TEAM event; any other member is moved to the leader.
            if (IsTeamLeader())
            {
                TeamMemberHandler(member_in_same_map_list);
            }
            else
            {
                if (leader_location == null)
                {
                    TeamMemberHandler(member_in_same_map_list);
                }
                else
                {
                    TransferToLeader(leader_location, false);
                }
            }
        }

        /// <summary>
        /// 如果自己是队长，这里会派发事件来处理同一张地图的队员数据处理（队员传送和队长看到队员）
        /// </summary>
        /// <param name="member_in_same_map_list"></param>
        private void TeamMemberHandler(List<OtherPlayerDto> member_in_same_map_list)
        {
            // The event carries the raw list of same-map players for its listeners.
            QEventCenter.Instance.SendEvent(QEventType.JOIN_TEAM, member_in_same_map_list);
        }

        public void RequestGetMyTeam()
        {
            GetMyTeamRequest request = new GetMyTeamRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_MY_TEAM, request);
        }

        private void GetMyTeamResponse_Handler(QProtoMessage msg)
        {
            GetMyTeamResponse response = (GetMyTeamResponse)msg.Msg;
            // Assigning TeamInfo, even to null, rebuilds TeamMemberList through UpdateTeamInfo;
            // this is where every RefreshMyTeam call finally lands.
            TeamInfo = response.team;
        }

        public void RequestGetQuickTeamInvitationList()
        {
            GetQuickTeamInvitationListRequest request = new GetQuickTeamInvitationListRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_INVITATION_LIST, request);
        }

        private void GetQuickTeamInvitationListResponse_Handler(QProtoMessage msg)
        {
            GetQuickTeamInvitationListResponse response = (GetQuickTeamInvitationListResponse)msg.Msg;
            // Going through the property sorts the list by level and sends the list event.
            InvitationPlayerList = response.player;
        }

        public void RequestGetQuickTeamApplicationList()
        {
            GetQuickTeamApplicationListRequest request = new GetQuickTeamApplicationListRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_QUICK_TEAM_APPLICATION_LIST, request);
        }

        private void GetQuickTeamApplicationListResponse_Handler(QProtoMessage msg)
        {
            GetQuickTeamApplicationListResponse response = (GetQuickTeamApplicationListResponse)msg.Msg;
            ApplicationTeamList = response.team;
        }

        private void QuitTeamPush_Handler(QProtoMessage msg)
        {
            QuitTeamPush push = (QuitTeamPush)msg.Msg;
            string tip = string.Empty;
            TeamOpPlayerDto quitter = push.quitter;
            // Chooses one of three tips: team dismissed, a plain quit, or a leader quit with the
            // new leader's name in %2. The team is then re-fetched rather than edited locally.
            if (push.is_dismissed)
            {
                tip = QLanguage.GetLangCustom("Team_Quit_Team_Dismiss");
                tip = tip.Replace("%1", quitter.name);
            }
            else
            {
                if (push.new_leader == null)
                {
                    tip = QLanguage.GetLangCustom("Team_Quit_Team");
                    tip = tip.Replace("%1", quitter.name);
                }
                else
                {
                    tip = QLanguage.GetLangCustom("Team_Leader_Leave");
                    tip = tip.Replace("%1", quitter.name);
                    tip = tip.Replace("%2", push.new_leader.name);
                }
            }
            QCommon.CreateAutoTips(tip, 3, 1);
            RefreshMyTeam(false, false);
        }

        private void KickOutMemberPush_Handler(QProtoMessage msg)
        {
            KickOutMemberPush push = (KickOutMemberPush)msg.Msg;
            string tip = string.Empty;
            // The kicked player gets a tip without a name; everyone else gets the dismiss or
            // normal kick tip with the kicked player's name in %1.
            if (QYPlayerInfoData.Instance.IsSelf(push.kicked_out.id))
            {
                tip = QLanguage.GetLangCustom("Team_Kick_Out_Self");
            }
            else
            {
                tip = QLanguage.GetLangCustom(push.is_dismissed ? "Team_Kick_Out_Dismiss" : "Team_Kick_Out");
                tip = tip.Replace("%1", push.kicked_out.name);
            }
            QCommon.CreateAutoTips(tip, 3, 1);
            RefreshMyTeam(false, false);
        }

        private void RequestSendTeamInvitation(int player_id)
        {
            // CanTeamByManual is checked here, after InviteJoinTeam's own checks, so a call can
            // still end with the forbidden tip instead of a request.
            if (QGameModeManager.Instance.CanTeamByManual)
            {
                SendTeamInvitationRequest request = new SendTeamInvitationRequest();
                request.to_player_id = player_id;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SEND_TEAM_INVITATION, request);
            }
            else
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
        }

        private void SendTeamInvitationResponse_Handler(QProtoMessage msg)
        {
            SendTeamInvitationResponse response = (SendTeamInvitationResponse)msg.Msg;
            // Each listed result maps to one tip; results not listed show nothing.
            switch (response.result)
            {
                case SendTeamInvitationResponse.Result.OK:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TeamInvitationSuccess"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.OFF_LINE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetOffLine"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.IN_TEAM:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetHasInTeam"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.NOT_OPEN:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetTeamNotOpen"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.GUILD_WAR:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetGUILD_WAR"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.GUILD_WAR_IN_FIGHT_RANGE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetGUILD_WAR_IN_FIGHT_RANGE"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.GUILD_WAR_NEED_TOKEN:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetGUILD_WAR_NEED_TOKEN"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.GUILD_WAR_NOT_SAME_GUILD:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetGUILD_WAR_NOT_SAME_GUILD"), 3, 1);
                    break;
                case SendTeamInvitationResponse.Result.GUILD_WAR_NOT_IN_FIGHT_RANGE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetGUILD_WAR_NOT_IN_FIGHT_RANGE"), 3, 1);
                    break;
            }
        }

        private void SendTeamInvaitaionPush_Handler(QProtoMessage msg)
        {
            SendTeamInvitationPush push = (SendTeamInvitationPush)msg.Msg;
            if (!QFriendData.Instance.IsInBlackList(push.sender.id) && !IsInTeam())
            { //对方不在黑名单，并且自己未组队
                // The invitation is queued in CachedTeamRequestList rather than answered here.
                AddTeamRequest(push.sender, true);
            }
        }

        private void ReplyToTeamInvitationPush_Handler(QProtoMessage msg)
        {
            ReplyToTeamInvitationPush push = (ReplyToTeamInvitationPush)msg.Msg;
            bool isAgree = push.agreed;
            string tip = string.Empty;
            // Sent to the inviter. The tip fills %1 with the name, %2 with the level and %3 with
            // the profession name.
            tip = QLanguage.GetLangCustom(isAgree ? "Team_Join_Team" : "Team_Refuse_Invitation");
            tip = tip.Replace("%1", push.player.name);
            tip = tip.Replace("%2", string.Empty + push.player.level);
            tip = tip.Replace("%3", string.Empty + QLanguage.GetProfessionName(push.player.profession));
            QCommon.CreateAutoTips(tip, 3, 1);
            if (isAgree)
            {
                // On agreement the team and both quick lists are re-fetched; TEAM_JOINED carries
                // the joining player's id, and the guardian open event follows.
                RefreshMyTeam(true, true);
                QEventCenter.Instance.SendEvent(QEventType.TEAM_JOINED, push.player.id);
                QEventCenter.Instance.SendEvent(QEventType.TEAMING_GUARDIAN, TeamGuardianOperationType.OPEN);
            }
        }

        private void RequestSendTeamApplication(int to_player_id)
        {
            SendTeamApplicationRequest request = new SendTeamApplicationRequest();
            request.to_player_id = to_player_id;

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SEND_TEAM_APPLICATION, request);
        }

        private void SendTeamApplicationResponse_Handler(QProtoMessage msg)
        {
            SendTeamApplicationResponse response = (SendTeamApplicationResponse)msg.Msg;
            // Unlike the invitation response, unlisted results fall to default and show the
            // state-changed tip.
            switch (response.result)
            {
                case SendTeamApplicationResponse.Result.OK:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TeamApplicationSuccess"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.OFFLINE:
                case SendTeamApplicationResponse.Result.NO_TEAM:
                case SendTeamApplicationResponse.Result.NOT_LEADER:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TeamStateChanged"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.TEAM_FULL:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Team_Full"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.GUILD_WAR:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_GUILD_WAR"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.GUILD_WAR_IN_FIGHT_RANGE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_GUILD_WAR_IN_FIGHT_RANGE"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.GUILD_WAR_NEED_TOKEN:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_GUILD_WAR_NEED_TOKEN"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.GUILD_WAR_NOT_SAME_GUILD:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_GUILD_WAR_NOT_SAME_GUILD"), 3, 1);
                    break;
                case SendTeamApplicationResponse.Result.GUILD_WAR_NOT_IN_FIGHT_RANGE:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_GUILD_WAR_NOT_IN_FIGHT_RANGE"), 3, 1);
                    break;
                default:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TeamStateChanged"), 3, 1);
                    break;
            }
        }

        private void SendTeamApplicationPush_Handler(QProtoMessage msg)
        {
            SendTeamApplicationPush push = (SendTeamApplicationPush)msg.Msg;
            if (!IsInTeam() || (IsTeamLeader() && !IsTeamFull()))
            { // 自己没组队 或 自己是队长且队伍没队满
                // The application is queued with is_invite false, so it does not clash with an
                // invitation from the same player.
                AddTeamRequest(push.sender, false);
            }
        }

        private void ReplyToTeamApplicationPush_Handler(QProtoMessage msg)
        {
            ReplyToTeamApplicationPush push = (ReplyToTeamApplicationPush)msg.Msg;
            string tip = string.Empty;
            // The applicant gets the join tip with the leader's name on agreement, or a refusal
            // tip with the leader's name, level and profession. Only an agreement moves the
            // applicant, using the location sent in the push.
            if (push.agreed)
            {
                tip = QLanguage.GetLangCustom("Team_JoinedTeam");
                tip = tip.Replace("%1", push.leader.name);
            }
            else
            {
                tip = QLanguage.GetLangCustom("Team_Refuse_Application");
                tip = tip.Replace("%1", push.leader.name);
                tip = tip.Replace("%2", string.Empty + push.leader.level);
                tip = tip.Replace("%3", QLanguage.GetProfessionName(push.leader.profession));
            }
            QCommon.CreateAutoTips(tip, 3, 1);
            if (push.agreed)
            {
                TransferToLeader(push.leader_location, push.is_open_guardian_ui);
            }
        }

        private void TransferLeaderPush_Handler(QProtoMessage msg)
        {
            TransferLeaderPush push = (TransferLeaderPush)msg.Msg;
            string tip = string.Empty;
            // When this player becomes leader on map 400, the old leader's guild is read from
            // TeamMemberList before RefreshMyTeam runs, so the list still holds the members from
            // before the transfer.
            if (QYPlayerInfoData.Instance.IsSelf(push.new_leader.id))
            {
                tip = QLanguage.GetLangCustom("Team_Transfer_Leader_Self");
                if (QYGlobalData.Instance.CurrentMapId == 400)
                {
                    int guildId = 0;
                    for (int i = 0; i < TeamMemberList.Count; i++)
                    {
                        TeamPlayerDto playDto = (TeamPlayerDto)TeamMemberList[i];
                        if (playDto != null && playDto.player_id == push.old_leader.id)
                        {
                            guildId = playDto.guild_id;
                            break;
                        }
                    }
                    // A scene change with target 0 is started only when the old leader's guild id
                    // is non-zero and differs from this player's guild.
                    if (guildId != 0 && QYPlayerInfoData.Instance.GuildId != guildId)
                    {
                        QSceneManager.Instance.ChangeScene(2048, -1, 0);
                    }
                }
            }
            else
            {
                tip = QLanguage.GetLangCustom("Team_Transfer_Leader");
                tip = tip.Replace("%1", push.new_leader.name);
            }
            QCommon.CreateAutoTips(tip, 3, 1);
            // The team is re-fetched after the tip so that leader flags and game mode follow the
            // new leader.
            RefreshMyTeam(false, false);
        }

        private void MemberOnLinePush_Handler(QProtoMessage msg)
        {
            // Ignored in any game state other than IN_GAME, so no tip or refresh runs then.
            if (QGameManager.Instance.GameState != QGameState.IN_GAME)
            {
                return;
            }
            MemberOnlinePush push = (MemberOnlinePush)msg.Msg;
            string tip = QLanguage.GetLangCustom("Team_OnLine_Push").Replace("%1", push.player.name);
            QCommon.CreateAutoTips(tip, 3, 1);
            RefreshMyTeam(false, false);
        }

        private void MemberOffLinePush_Handler(QProtoMessage msg)
        {
            if (QGameManager.Instance.GameState != QGameState.IN_GAME)
            {
                return;
            }

            MemberOfflinePush push = (MemberOfflinePush)msg.Msg;
            // The team is re-fetched before the tip is built. If this player is the new leader,
            // the guardian UI is closed and the self suffix is used; otherwise the suffix names
            // the new leader.
            RefreshMyTeam(false, false);
            string tip = string.Empty;
            if (push.new_leader != null)
            {
                if (QYPlayerInfoData.Instance.IsSelf(push.new_leader.id))
                {
                    QUIManager.Instance.RemoveUIByName("UI_Guardian");
                }
                tip = QLanguage.GetLangCustom("Team_OffLine_Push").Replace("%1", push.player.name) +
                 (QYPlayerInfoData.Instance.IsSelf(push.new_leader.id) ? QLanguage.GetLangCustom("Team_OffLine_Push_New_Leader_Self") : QLanguage.GetLangCustom("Team_OffLine_Push_New_Leader").Replace("%1", push.new_leader.name));
            }
            else
            {
                tip = QLanguage.GetLangCustom("Team_OffLine_Push").Replace("%1", push.player.name);
            }
            QCommon.CreateAutoTips(tip, 3, 1);
        }


        private void ChallengeCombatPush_Handler(QProtoMessage msg)
        {
            ChallengeCombatPush push = (ChallengeCombatPush)msg.Msg;
            // combat_cfg_id from the push is used when positive; otherwise each combat type
            // supplies its own default. The check after the switch sets 11 for unlisted types and
            // for lookups that still gave zero or less. Example: COMBAT_CITY_RUINS with id 0 asks
            // GetCityRuinsCombatId, and if that returns 0 the result is 11.
            Vector3 battleStartPos = Vector3.zero;
            int combatId = push.combat_cfg_id;
            switch (push.combat_type)
            {
                case CombatType.COMBAT_LADDER:
                case CombatType.COMBAT_REAL_PVP:
                case CombatType.COMBAT_DAILY_CHALLENGE:
                    if (combatId <= 0)
                    {
                        combatId = 11;
                    }
                    break;
                case CombatType.COMBAT_CITY_RUINS:
                    if (combatId <= 0)
                    {
                        combatId = QCityRuinsData.Instance.GetCityRuinsCombatId();
                    }
                    break;
                case CombatType.COMBAT_GUILD_BATTLE:
                    if (combatId <= 0)
                    {
                        combatId = GameConfig.CombatId_GuildBattle;
                    }
                    break;
                case CombatType.COMBAT_COMPARE_NOTES:
                case CombatType.COMBAT_TREASURE_MAP:
                    if (combatId <= 0)
                    {
                        // Reads the current map config; both compare-notes and treasure-map
                        // combats take the map's CompareNotesMap id.
                        MapCfg cfg = QYGlobalData.Instance.CurrentMapConfig;
                        combatId = cfg.CompareNotesMap;
                    }
                    break;
                case CombatType.COMBAT_ADVANCED_PVP:
                    // Both status branches fall back to 12, and the advanced PVP match is
                    // cancelled whatever the status.
                    switch (QAdvancedPVPData.Instance.PvpStatus)
                    {
                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1:
                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_STEP_1_MATCH_END:
                        case AdvancedPvpStatue.ADVANCED_PVP_STATUE_WAIT_STEP_2:
                            if (combatId <= 0)
                            {
                                combatId = 12;
                            }
                            break;
                        default:
                            if (combatId <= 0)
                            {
                                combatId = 12;
                            }
                            break;
                    }
                    QAdvancedPVPData.Instance.CancelMatch();
                    break;
                case CombatType.COMBAT_VIRTUAL_BATTLE:
                    if (combatId <= 0)
                    {
                        combatId = 13;
                    }
                    // The virtual battle state is reset before the combat is entered.
                    QVirtualBattleData.Instance.ResetState(false);
                    break;
            }
            if (combatId <= 0)
            {
                combatId = 11;
            }
            // battleStartPos stays Vector3.zero, and the push's combat data and join type are
            // passed through unchanged.
            QMapData.Instance.EnterCombat(push.combat_type, push.combat, push.combat_stage_count, combatId, true, (int)push.join_combat_type, battleStartPos);
        }

        public void RequestGetTeamLeaderLocation()
        {
            GetTeamLeaderLocationRequest request = new GetTeamLeaderLocationRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_TEAM_LEADER_LOCATION, request);
        }

        private void GetTeamLeaderLocationResponse_Handler(QProtoMessage msg)
        {
            GetTeamLeaderLocationResponse response = (GetTeamLeaderLocationResponse)msg.Msg;

            // The location is stored before the scene change, so LeaderLocation is already set
            // when the change begins.
            LeaderLocation = response.leader_location;

            QSceneManager.Instance.ChangeScene(2048, -1, response.leader_location.map_id);
        }

        private void NewMemberJoinInPush_Handler(QProtoMessage msg)
        {
            NewMemberJoinInPush push = (NewMemberJoinInPush)msg.Msg;
            // The tip fills %1, %2 and %3 with the new member's name, level and profession name,
            // then the team is re-fetched.
            string tip = QLanguage.GetLangCustom("Team_Join_Team");
            tip = tip.Replace("%1", push.member.name);
            tip = tip.Replace("%2", string.Empty + push.member.level);
            tip = tip.Replace("%3", string.Empty + QLanguage.GetProfessionName(push.member.profession));
            QCommon.CreateAutoTips(tip, 3, 1);
            RefreshMyTeam(false, false);
        }

        private void OtherTeamMemberLeavePush_Handler(QProtoMessage msg)
        {
            OtherTeamMemberLeavePush push = (OtherTeamMemberLeavePush)msg.Msg;
            // Only forwards the player id as an event; this class keeps no data about other teams.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_LEAVE, push.player_id);
        }

        private void OtherTeamMemberJoinPush_Handler(QProtoMessage msg)
        {
            OtherTeamMemberJoinPush push = (OtherTeamMemberJoinPush)msg.Msg;
            // Listeners read these string keys, so they must match what the event's handlers look
            // up.
            var values = new Dictionary<string, object>
            {
                { "leader_id", push.leader_id },
                { "member_id", push.player_id }
            };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_MEMBER_JOINED, values);
        }

        private void OtherTeamLeaderChangedPush_Handler(QProtoMessage msg)
        {
            OtherTeamLeaderChangedPush push = (OtherTeamLeaderChangedPush)msg.Msg;
            // The members_id key carries push.member_id as received.
            var values = new Dictionary<string, object>
            {
                { "new_leader_id", push.new_leader_id },
                { "members_id", push.member_id }
            };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIC_OTHER_TEAM_LEADER_CHANGED, values);
        }

        private void OnTeamChangePush_Handler(QProtoMessage msg)
        {
            TeamChangePush push = (TeamChangePush)msg.Msg;
            // A formation change re-fetches the whole team. Otherwise only the member's level is
            // patched locally, through GetPlayerDto, and UpdateTeamInfo rebuilds the list and
            // sends the update events.
            if (push.formation_change)
            {
                RequestGetMyTeam();
            }
            else
            {
                TeamPlayerDto dto = GetPlayerDto(push.member_id);
                if (dto != null)
                {
                    dto.level = push.member_new_level;
                }
                UpdateTeamInfo();
            }
        }

        private void SyncTeamLeaderOperatePush_Handler(QProtoMessage msg)
        {
            // Only ENTER_SCENE is acted on, and only when no battle is under way. A guild fight or
            // guild scene id is recorded in QYGlobalData before the scene change starts.
            TeamLeaderOperateType type = (TeamLeaderOperateType)((SyncTeamLeaderOperatePush)msg.Msg).operate_type;
            switch (type)
            {
                case TeamLeaderOperateType.ENTER_SCENE:
                    if (!QYGlobalData.Instance.encounteredBattle)
                    {
                        int sceneId = ((SyncTeamLeaderOperatePush)msg.Msg).operate_value;
                        if (QYGlobalData.Instance.IsGuildFightScene(sceneId))
                        {
                            QYGlobalData.Instance.GuildFightSceneId = sceneId;
                        }
                        else if (QYGlobalData.Instance.IsGuildScene(sceneId))
                        {
                            QYGlobalData.Instance.GuildSceneId = sceneId;
                        }
                        QSceneManager.Instance.ChangeScene(2048, -1, sceneId);
                    }
                    break;
                default:
                    break;
            }
        }

        [ExportToLua]
        public bool IsInTeam()
        {
            return teamInfo != null;
        }

        [ExportToLua]
        public bool IsTeamLeader()
        {
            // False when not in a team; otherwise compares the stored leader_id with this player's
            // id.
            return teamInfo == null ? false : teamInfo.leader_id == QYPlayerInfoData.Instance.PlayerId;
        }

        [ExportToLua]
        public bool IsTeamLeaderOrNoTeam()
        {
            // True for a player with no team or for the leader, i.e. anyone not led by someone
            // else.
            return !IsInTeam() || IsTeamLeader();
        }

        public bool IsTeamLeader(int player_id)
        {
            // Same test as IsTeamLeader(), but for any given player id.
            return teamInfo == null ? false : teamInfo.leader_id == player_id;
        }

        public bool IsTeamMember(int player_id)
        {
            // Linear scan that skips empty slots. It returns false when not in a team because
            // UpdateTeamInfo then leaves the list empty.
            for (int i = 0; i < TeamMemberList.Count; i++)
            {
                TeamPlayerDto dto = (TeamPlayerDto)TeamMemberList[i];
                if (dto != null && dto.player_id == player_id)
                {
                    return true;
                }
            }
            return false;
        }
        public TeamPlayerDto GetTeamMemberById(int player_id)
        {
            // Same scan as IsTeamMember, but returns the matching entry or null.
            for (int i = 0; i < TeamMemberList.Count; i++)
            {
                TeamPlayerDto dto = (TeamPlayerDto)TeamMemberList[i];
                if (dto != null && dto.player_id == player_id)
                {
                    return dto;
                }
            }
            return null;
        }
        /// <summary>
        /// 获得队伍人数
        /// </summary>
        /// <returns></returns>
        [ExportToLua]
        public int GetTeamMemberCount()
        {
            // Counts non-null slots only, so empty rows do not count as members.
            int amount = 0;
            for (int i = 0; i < TeamMemberList.Count; i++)
            {
                if (TeamMemberList[i] != null)
                {
                    amount++;
                }
            }
            return amount;
        }

        public bool IsTeamFull()
        {
            // Full at three or more members. Example: slots A, B, null count as 2, so the team is
            // not full.
            return GetTeamMemberCount() >= 3;
        }

        public bool HasMemberOffline()
        {
            // True as soon as any non-empty slot has online set to false.
            for (int i = 0; i < TeamMemberList.Count; i++)
            {
                TeamPlayerDto dto = (TeamPlayerDto)TeamMemberList[i];
                if (dto != null && !dto.online)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-fetches the team first. If the leader is on another map, LeaderLocation and
        /// IsOpenGuardianUI are stored before the scene change; on the same map the guardian UI is
        /// opened directly when asked. leader_location must not be null because map_id is read from
        /// it.
        /// </summary>
        public void TransferToLeader(MapLocationDto leader_location, bool is_open_guardian_ui)
        {
            RefreshMyTeam(false, false);
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Transer_To_Leader"), 3, 1);
            if (leader_location.map_id != QYGlobalData.Instance.CurrentMapId)
            {
                LeaderLocation = leader_location;
                QYGlobalData.Instance.IsOpenGuardianUI = is_open_guardian_ui;
                QSceneManager.Instance.ChangeScene(2048, -1, leader_location.map_id);
            }
            else if (is_open_guardian_ui)
            {
                QUIManager.Instance.CreateUI("UI_Guardian");
            }
        }
        /// <summary>
        /// 刷新队伍
        /// </summary>
        /// <param name="application"></param>
        /// <param name="invitation"></param>
        public void RefreshMyTeam(bool application, bool invitation)
        {
            // Always re-fetches the team, and the flags add the application and invitation lists.
            // The results arrive later through the response handlers, not from this call.
            RequestGetMyTeam();
            if (application)
            {
                RequestGetQuickTeamApplicationList();
            }
            if (invitation)
            {
                RequestGetQuickTeamInvitationList();
            }
        }

        #region LUA界面调用
        [ExportToLua]
        public bool InviteJoinTeam(int player_id)
        {
            // Checks run in order and the first failure shows its tip: function unlocked, not in
            // battle, mode allows invites, then, when in a team, being leader, room left, and
            // target not already a member. true only means the request path was reached.
            bool success = false;
            if (!QTaskDataNew.IsFunctionUnlock((int)FunctionId.TEAM, 0, 0, QTaskDataNew.UnlockType.OnlyId))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_OwnTeamNotOpen"), 3, 1);
            }
            else if (QYGlobalData.Instance.encounteredBattle)
            {
                QGameModeManager.Instance.ShowForbidInCombatTips();
            }
            else if (!QGameModeManager.Instance.CanInviteOrApplyToTeam)
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
            else if (IsInTeam() && !IsTeamLeader())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Can_Not_Invite"), 3, 1);
            }
            else if (IsInTeam() && IsTeamFull())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Team_Full"), 3, 1);
            }
            else if (IsInTeam() && IsTeamMember(player_id))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_HasInSameTeam"), 3, 1);
            }
            else
            {
                RequestSendTeamInvitation(player_id);
                success = true;
            }
            return success;
        }

        [ExportToLua]
        public void ApplyJoinTeam(int to_player_id)
        {
            // Only a player who is not in a team may apply. The game-mode and battle checks come
            // first, in the opposite order to InviteJoinTeam.
            if (!QGameModeManager.Instance.CanInviteOrApplyToTeam)
            {
                QGameModeManager.Instance.ShowForbiddenTips();
            }
            else if (QYGlobalData.Instance.encounteredBattle)
            {
                QGameModeManager.Instance.ShowForbidInCombatTips();
            }
            else if (IsInTeam())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Can_Not_Apply"), 3, 1);
            }
            else
            {
                RequestSendTeamApplication(to_player_id);
            }
        }
        #endregion

        /// <summary>
        /// Builds TeamMemberList with one entry per row: cell1's player if present, else cell2's,
        /// else null. Example: rows with A in cell1, a row with B only in cell2, and an empty row
        /// give A, B, null.
        /// </summary>
        private void UpdateTeamInfo()
        {
            TeamMemberList.Clear();
            if (teamInfo != null)
            {
                List<TeamRowDto> rows = teamInfo.row;

                for (int i = 0; i < rows.Count; i++)
                {
                    TeamRowDto row = rows[i];

                    if (row.cell1 != null && row.cell1.player != null)
                    {
                        TeamMemberList.Add(rows[i].cell1.player);
                    }
                    else if (row.cell2 != null && row.cell2.player != null)
                    {
                        TeamMemberList.Add(rows[i].cell2.player);
                    }
                    else
                    {
                        TeamMemberList.Add(null);
                    }
                }

                // With a team, the hunt id and leader id are copied. TEAM_MODE is entered unless
                // the mode is VIRTUAL_BATTLE_MODE or GUILD_FIGHT; those modes are re-applied with
                // the new leader flag instead.
                QHuntData.Instance.m_HuntLibId = teamInfo.hunt_lib_id;

                TeamLeaderId = teamInfo.leader_id;
                if (QGameModeManager.Instance.gameMode != QGameMode.VIRTUAL_BATTLE_MODE && QGameModeManager.Instance.gameMode != QGameMode.GUILD_FIGHT)
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameMode.TEAM_MODE, IsTeamLeader());
                }
                else
                {
                    QGameModeManager.Instance.ChangeGameMode(QGameModeManager.Instance.gameMode, IsTeamLeader());
                }
            }
            else
            {
                // Without a team, the hunt and leader ids are reset to 0. Virtual battle is
                // re-applied as leader, guild fight with IsTeamLeaderOrNoTeam (true here), team
                // mode falls back to FREE_MODE, and any other mode is left alone.
                QHuntData.Instance.m_HuntLibId = 0;

                TeamLeaderId = 0;
                switch (QGameModeManager.Instance.gameMode)
                {
                    case QGameMode.VIRTUAL_BATTLE_MODE:
                        QGameModeManager.Instance.ChangeGameMode(QGameMode.VIRTUAL_BATTLE_MODE, true);
                        break;
                    case QGameMode.GUILD_FIGHT:
                        QGameModeManager.Instance.ChangeGameMode(QGameMode.GUILD_FIGHT, IsTeamLeaderOrNoTeam());
                        break;
                    case QGameMode.TEAM_MODE:
                        QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE, false);
                        break;
                }
            }

            // The hunt status event is skipped only when NeedUpdateHuntStatus was false on entry.
            // It is set back to true afterwards, so clearing it suppresses exactly one update.
            if (QHuntData.Instance.NeedUpdateHuntStatus)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_UPDATE_HUNT_STATUS);
            }
            QHuntData.Instance.NeedUpdateHuntStatus = true;

            // Sent on every rebuild, with or without a team, after the list and game mode are
            // settled.
            QEventCenter.Instance.SendEvent(QEventType.UpdateTeamInfo);
        }

        #endregion

        #region 队伍召集和匹配快速入队

        public bool IsPlayerInTeam(int playerId)
        {
            // Reads the other player's LeaderId from the current map's player table, not from this
            // class's team data. It returns false when there is no current map (Unity's bool
            // conversion also treats a destroyed object as false) or when the player is not on it.
            var scene = QYGlobalData.Instance.CurrentMap;
            if (scene && scene.listOtherPlayer.TryGetValue(playerId, out var otherPlayer))
            {
                return otherPlayer.LeaderId > 0;
            }
            else
            {
                return false;
            }
        }

        private TeamPlayerDto GetPlayerDto(int playerId)
        {
            // Looks only at cell1 of each row and returns null when no team or no match.
            if (teamInfo != null)
            {
                for (int i = 0; i < teamInfo.row.Count; i++)
                {
                    TeamRowDto row = teamInfo.row[i];
                    if (row.cell1 != null && row.cell1.player != null && row.cell1.player.player_id == playerId)
                    {
                        return row.cell1.player;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// IsInvite separates an invitation (true) from an application (false); aliveTime counts
        /// TickTime_Handler ticks since the entry was queued.
        /// </summary>
        public class QCachedTeamRequestParam
        {
            public bool IsInvite;
            public TeamOpPlayerDto Player;
            public int aliveTime;
        }
        public List<QCachedTeamRequestParam> CachedTeamRequestList = new List<QCachedTeamRequestParam>();

        private void AddTeamRequest(TeamOpPlayerDto player, bool is_invite)
        {
            // Requests are dropped in CITY_RUINS mode. An entry with the same player id and the
            // same kind is not added twice, so one player can have both an invitation and an
            // application queued.
            if (QGameModeManager.Instance.gameMode == QGameMode.CITY_RUINS)
            {
                return;
            }
            bool isAdd = true;
            foreach (QCachedTeamRequestParam item in CachedTeamRequestList)
            {
                if (item.Player.id == player.id && item.IsInvite == is_invite)
                {
                    isAdd = false;
                    break;
                }
            }
            if (isAdd)
            {
                // A new entry starts at age 0 and the list is re-sorted by ascending age, so new
                // entries move to the front. List.Sort is not stable, so the order among equal
                // ages is not fixed.
                QSoundManager.Instance.PlaySfx(11017);
                QCachedTeamRequestParam param = new QCachedTeamRequestParam();
                param.IsInvite = is_invite;
                param.Player = player;
                param.aliveTime = 0;
                CachedTeamRequestList.Add(param);
                CachedTeamRequestList.Sort(CompareFunc);
                isNewRequest = true;
                QEventCenter.Instance.SendEvent(QEventType.TEAM_CACHED_REQUEST_UPDATE);
                QEventCenter.Instance.SendEvent(QEventType.TEAM_CACHED_REQUEST_UPDATE_TIP);
                // The reminder UI is created only when the map UI is not visible.
                if (!QCommon.GetUIVisible("UI_Map"))
                {
                    QUIManager.Instance.CreateUI("UI_CommonRemindTips");
                }
            }
        }

        public void ClearCachedTeamRequestList()
        {
            // Resets the queue and both flags together, so no stale "new request" state remains.
            CachedTeamRequestList.Clear();
            isNewRequest = false;
            IsWatingForTeamRequestHandle = false;
        }
        public bool isNewRequest = false;
        public void RemoveCachedTeamRequest()
        {
            // Removes the first entry, the youngest after the last sort, since ticks age every
            // entry equally. An empty list is left untouched and the waiting flag keeps its value.
            if (CachedTeamRequestList.Count > 0)
            {
                CachedTeamRequestList.RemoveAt(0);
                IsWatingForTeamRequestHandle = false;
            }
        }

        private int CompareFunc(QCachedTeamRequestParam a, QCachedTeamRequestParam b)
        {
            // Orders by ascending aliveTime using comparisons rather than subtraction.
            return a.aliveTime < b.aliveTime ? -1 : a.aliveTime > b.aliveTime ? 1 : 0;
        }

        private void TickTime_Handler(object param)
        {
            // Each tick adds one to every entry's age. An entry that reaches maxAliveTime is
            // removed, and i steps back so the next entry, now at the same index, is not skipped.
            // Example: with maxAliveTime 30, an entry queued at age 0 is removed on the 30th tick.
            for (int i = 0; i < CachedTeamRequestList.Count; i++)
            {
                QCachedTeamRequestParam item = CachedTeamRequestList[i];
                item.aliveTime++;
                if (item.aliveTime >= maxAliveTime)
                {
                    CachedTeamRequestList.Remove(item);
                    i--;
                    QEventCenter.Instance.SendEvent(QEventType.TEAM_CACHED_REQUEST_UPDATE);
                }
            }
        }
        /// <summary>
        /// 玩家是否暂时离线
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        public bool IsTempOffline(TeamPlayerDto player)
        {
            // Online players are never temporarily offline. Example: current time 1000 and
            // offline_time 500 differ by 500, below 600, so the result is true; at 1200 the
            // difference is 700 and it is false.
            if (!player.online)
            {
                return QYGlobalData.Instance.GetCurrTime() - player.offline_time < TEMP_OFFLINE_TIME;
            }
            return false;
        }
        #endregion

        #region Internal Data

        /// <summary>
        /// Handles responses for team editing and replies. Its handlers are registered in the
        /// constructor and removed in Destroy, so they are active only while an instance exists.
        /// </summary>
        public class InternalData
        {
            /// <summary>
            /// Counts CreateInternalData calls minus DestroyInternalData calls; QTeamData changes
            /// it, not this class.
            /// </summary>
            public int ReferenceCount;

            private QTeamData externalData;

            public InternalData()
            {
                // Keeps the singleton so responses can call RefreshMyTeam and TransferToLeader on
                // it.
                externalData = QTeamData.Instance;
                RegisterMsgHandler();
            }

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SWAP_TEAM_ROW, SwapTeamRowResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SWAP_TEAM_CELL, SwapTeamCellResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_KICK_OUT_MEMBER, KickOutMemberResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_TRANSFER_LEADER, TransferLeaderResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, ReplyToTeamInvitationResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, ReplyToTeamApplicationResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REPLACE_TEAM_PET, ReplaceTeamPetResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_TEAM_TAG, ChangeTeamTagResponse_Handler);
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SWAP_TEAM_ROW, SwapTeamRowResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SWAP_TEAM_CELL, SwapTeamCellResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_KICK_OUT_MEMBER, KickOutMemberResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_TRANSFER_LEADER, TransferLeaderResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, ReplyToTeamInvitationResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, ReplyToTeamApplicationResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REPLACE_TEAM_PET, ReplaceTeamPetResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_TEAM_TAG, ChangeTeamTagResponse_Handler);
            }

            public TeamPetDto ClickedTeamPet = null;

            public void Destroy()
            {
                // Only unregisters handlers; fields keep their values.
                UnregisterMsgHandler();
            }

            public void RequestSwapTeamRow(int row1, int row2)
            {
                // Swapping a row with itself is not sent to the server.
                if (row1 == row2)
                {
                    return;
                }

                SwapTeamRowRequest request = new SwapTeamRowRequest();
                request.row1 = row1;
                request.row2 = row2;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SWAP_TEAM_ROW, request);
            }

            private void SwapTeamRowResponse_Handler(QProtoMessage msg)
            {
                // Refreshes without reading the response contents.
                externalData.RefreshMyTeam(false, false);
            }

            public void RequestSwapTeamCell(int from_row, int from_col, int to_row, int to_col)
            {
                // A move onto the same cell is not sent.
                if (from_row == to_row && from_col == to_col)
                {
                    return;
                }

                SwapTeamCellRequest request = new SwapTeamCellRequest();
                request.from_row = from_row;
                request.from_col = from_col;
                request.to_row = to_row;
                request.to_col = to_col;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SWAP_TEAM_CELL, request);
            }

            private void SwapTeamCellResponse_Handler(QProtoMessage msg)
            {
                SwapTeamCellResponse response = (SwapTeamCellResponse)msg.Msg;
                // Only a successful swap triggers a refresh.
                if (response.ok)
                {
                    externalData.RefreshMyTeam(false, false);
                }
            }

            public void RequestKickOutMember(int member_id)
            {
                KickOutMemberRequest request = new KickOutMemberRequest();
                request.member_id = member_id;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_KICK_OUT_MEMBER, request);
            }

            private void KickOutMemberResponse_Handler(QProtoMessage msg)
            {
                KickOutMemberResponse response = (KickOutMemberResponse)msg.Msg;
                // Only a successful kick triggers a refresh; the kick push handler also refreshes.
                if (response.ok)
                {
                    externalData.RefreshMyTeam(false, false);
                }
            }

            public void RequestTransferLeader(int to_player_id)
            {
                TransferLeaderRequest request = new TransferLeaderRequest();
                request.to_player_id = to_player_id;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_TRANSFER_LEADER, request);
            }

            private void TransferLeaderResponse_Handler(QProtoMessage msg)
            {
                TransferLeaderResponse response = (TransferLeaderResponse)msg.Msg;
                // Refreshes only on success; other players learn of the change through the
                // transfer push.
                if (response.ok)
                {
                    externalData.RefreshMyTeam(false, false);
                }
            }

            /// <summary>
            /// Remembers the choice of the latest invitation reply so the response handler knows
            /// whether to act. It holds one value, so overlapping replies share it.
            /// </summary>
            private bool agreeTeamInvitation = false;

            public void RequestReplyToTeamInvitation(bool agreed, int player_id)
            {
                agreeTeamInvitation = agreed;

                ReplyToTeamInvitationRequest request = new ReplyToTeamInvitationRequest();
                request.sender_id = player_id;
                request.agreed = agreed;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_INVITATION, request);
            }

            private void ReplyToTeamInvitationResponse_Handler(QProtoMessage msg)
            {
                // The update event is sent before the check so the cached-request UI refreshes on
                // both agree and refuse; refusals stop here.
                QEventCenter.Instance.SendEvent(QEventType.TEAM_CACHED_REQUEST_UPDATE);
                if (!agreeTeamInvitation)
                {
                    return;
                }
                ReplyToTeamInvitationResponse response = (ReplyToTeamInvitationResponse)msg.Msg;
                switch (response.result)
                {
                    case ReplyToTeamInvitationResponse.Result.OK:
                        // OK moves this player to the leader, opening the guardian UI if the
                        // response asks for it.
                        externalData.TransferToLeader(response.leader_location, response.is_open_guardian_ui);
                        break;
                    case ReplyToTeamInvitationResponse.Result.FAILED:
                    case ReplyToTeamInvitationResponse.Result.OFFLINE:
                    case ReplyToTeamInvitationResponse.Result.EXPLORING:
                    case ReplyToTeamInvitationResponse.Result.NOT_LEADER:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Failed"), 3, 1);
                        break;
                    case ReplyToTeamInvitationResponse.Result.EXPIRED:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Expired"), 3, 1);
                        break;
                    case ReplyToTeamInvitationResponse.Result.TEAM_FULL:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Team_Full"), 3, 1);
                        break;
                    case ReplyToTeamInvitationResponse.Result.COMBATTING:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetIsInCombating"), 3, 1);
                        break;
                }
            }

            /// <summary>
            /// Same role as agreeTeamInvitation, for the latest reply to an application.
            /// </summary>
            private bool agreedTeamApplication = false;

            public void RequestReplyToTeamApplication(bool agreed, int applicant_id)
            {
                agreedTeamApplication = agreed;

                ReplyToTeamApplicationRequest request = new ReplyToTeamApplicationRequest();
                request.agreed = agreed;
                request.applicant_id = applicant_id;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REPLY_TO_TEAM_APPLICATION, request);
            }

            private void ReplyToTeamApplicationResponse_Handler(QProtoMessage msg)
            {
                // As with invitations, the update event goes out first and refusals stop after it.
                QEventCenter.Instance.SendEvent(QEventType.TEAM_CACHED_REQUEST_UPDATE);
                if (!agreedTeamApplication)
                {
                    return;
                }
                ReplyToTeamApplicationResponse response = (ReplyToTeamApplicationResponse)msg.Msg;
                switch (response.result)
                {
                    // OK shows the joiner tip and re-fetches the team along with both quick lists.
                    case ReplyToTeamApplicationResponse.Result.OK:
                        {
                            string tip = QLanguage.GetLangCustom("Team_Join_Team");
                            tip = tip.Replace("%1", response.member.name);
                            tip = tip.Replace("%2", string.Empty + response.member.level);
                            tip = tip.Replace("%3", string.Empty + QLanguage.GetProfessionName(response.member.profession));
                            QCommon.CreateAutoTips(tip, 3, 1);
                        }
                        externalData.RefreshMyTeam(true, true);
                        break;
                    case ReplyToTeamApplicationResponse.Result.FAILED:
                    case ReplyToTeamApplicationResponse.Result.EXPLORING:
                    case ReplyToTeamApplicationResponse.Result.NO_TEAM:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Failed"), 3, 1);
                        break;
                    case ReplyToTeamApplicationResponse.Result.OFFLINE:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetOffline"), 3, 1);
                        break;
                    case ReplyToTeamApplicationResponse.Result.EXPIRED:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Expired"), 3, 1);
                        break;
                    case ReplyToTeamApplicationResponse.Result.TEAM_FULL:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Reply_Team_Full"), 3, 1);
                        break;
                    case ReplyToTeamApplicationResponse.Result.JOIN_OTHER_TEAM:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_ApplyerJoinOtherTeam"), 3, 1);
                        break;
                    case ReplyToTeamApplicationResponse.Result.COMBATTING:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_TargetIsInCombating"), 3, 1);
                        break;
                }
            }

            public void RequestReplaceTeamPet(int new_pet_id, int row, int col)
            {
                ReplaceTeamPetRequest request = new ReplaceTeamPetRequest();
                request.new_pet_id = new_pet_id;
                request.row = row;
                request.col = col;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REPLACE_TEAM_PET, request);
            }

            private void ReplaceTeamPetResponse_Handler(QProtoMessage msg)
            {
                ReplaceTeamPetResponse response = (ReplaceTeamPetResponse)msg.Msg;
                // Only a successful replacement triggers a refresh.
                if (response.ok)
                {
                    externalData.RefreshMyTeam(false, false);
                }
            }

            /// <summary>
            /// Tag sent by the latest RequestChangeTeamTag, applied when the response arrives.
            /// </summary>
            private string newTag;

            public void RequestChangeTeamTag(string tag)
            {
                newTag = tag;

                ChangeTeamTagRequest request = new ChangeTeamTagRequest();
                request.new_tag = tag;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_TEAM_TAG, request);
            }

            private void ChangeTeamTagResponse_Handler(QProtoMessage msg)
            {
                // Stores and announces the tag from the last request; the response contents are
                // not read.
                QYPlayerInfoData.Instance.TeamTag = newTag;
                QEventCenter.Instance.SendEvent(QEventType.OWN_TEAMTAG_CHANGED, newTag);
            }
        }

        #endregion
    }
}
