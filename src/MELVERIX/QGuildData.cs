/*
 * Client-side store of the player's guild state: the guild snapshot, apply list, pending invites
 * and merge offers, queued red packets, guild task progress and campfire effects. Server responses
 * and pushes reach the handlers registered in RegisterMsgHandler. Those handlers update this
 * object, the player's public info and head info, then raise QEventCenter events for the UI and
 * recompute the guild remind flag through UpdateGuildRemind. Many handlers read basicInfo and
 * myselfInfo, which only GetGuildInfo_Handler fills, so guild info must be loaded first. The
 * nested InternalData holds the task action handlers and is reference-counted by callers through
 * CreateInternalData and DestroyInternalData.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QGuildData : QBaseData
    {
        /// <summary>
        /// Guild task kinds as GuildTaskCfg.Type gives them, numbered as ProtoBuf.GuildTaskType.
        /// </summary>
        public enum SubTaskType
        {
            ITEM = (int)GuildTaskType.HAND_IN_ITEM,
            PET = (int)GuildTaskType.HAND_IN_PET,
            SINGLE_BATTLE = (int)GuildTaskType.COMBAT_1,
            DOUBLE_BATTLE = (int)GuildTaskType.COMBAT_2,
            NPC_LOC = (int)GuildTaskType.GUILD_TASK_COLLECT,
            DIALOG = (int)GuildTaskType.GUILD_TASK_NPC_DIALOG,
            /// <summary>
            /// ANSWER is the only member written as a plain literal rather than mapped from a
            /// GuildTaskType value.
            /// </summary>
            ANSWER = 8,
        }

        public const int GUILD_NAME_INPUT_LIMIT = 10;
        /// <summary>
        /// Built on first access to Instance; Destroy sets it back to null, so the next access
        /// builds a fresh object and runs its setup again.
        /// </summary>
        private static QGuildData instance;
        [ExportToLua]
        public static QGuildData Instance
        {
            get { return instance ?? (instance = new QGuildData()); }
        }

        /// <summary>
        /// One pending invitation taken from an InviteJoinGuildPush. Entries queue in inviteList,
        /// and ShowInvitePanel always presents the front one.
        /// </summary>
        private class InviteStruct
        {
            public string invitedGuildName;
            public int invitedGuildId;
            public string invitedPlayerName;
        }

        /// <summary>
        /// A red packet push that arrived while UI_RedPacket was already open. create_time is later
        /// compared with QYGlobalData's current time to decide whether the packet is still
        /// showable.
        /// </summary>
        private class RedPacketInfo
        {
            public string uuid;
            public string sender_name;
            public int red_packet_id;
            public int create_time;
        }

        /// <summary>
        /// Cached in DoInit. Guild handlers write GuildId, GuildStatus and public_info through this
        /// reference.
        /// </summary>
        private QYPlayerInfoData playerData;
        [ExportToLua] public bool MemberDisplayIsType1 = true;
        [ExportToLua] public bool TraineeDisplayIsType1 = true;

        /// <summary>
        /// These gate the blessing part and the apply-list part of UpdateGuildRemind.
        /// ApplyJoinGuildPush_Handler sets ShowApplyListRedPoint back to true whenever a push is
        /// not blocked by a full guild.
        /// </summary>
        [ExportToLua] public bool ShowBlessRedPoint = true;
        [ExportToLua] public bool ShowApplyListRedPoint = true;
        /// <summary>
        /// One-shot flag. The next GetGuildInfo_Handler call recomputes the total combat effect and
        /// then clears it, so later guild info responses skip that work until something sets it
        /// again.
        /// </summary>
        [ExportToLua] public bool NeedUpdateCombatEffect = true;

        /// <summary>
        /// When false, the next basic info response only raises EVENT_UI_GUILD_BASIC_INFO and skips
        /// the tips UI. The handler resets it to true after every response, so a suppression covers
        /// exactly one response.
        /// </summary>
        public bool ShowGuildInfo = true;

        // 当前社团数据
        [ExportToLua]
        public GuildDto guildDto { get; set; }
        /// <summary>
        /// Both point into the current guildDto and are replaced by GetGuildInfo_Handler. They stay
        /// null until a snapshot for the player's own guild arrives. NeedRemindMemberFull,
        /// CheckCanInviteJoinGuild, RequestResponseMerge and PushGuildEvent_Handler read them
        /// without checking.
        /// </summary>
        private GuildMemberDto myselfInfo;
        private GuildBasicInfoDto basicInfo;
        /// <summary>
        /// FIFO of invitations. Rejecting removes the front entry, and a successful acceptance
        /// clears the whole list.
        /// </summary>
        private List<InviteStruct> inviteList;

        // 社团任务数据
        public int taskId;
        public int weekly_finishedTaskCount;
        /// <summary>
        /// The meaning depends on the task type. For collect tasks it counts matching collections.
        /// For dialog tasks it indexes the Para1 location list. For type 7 it is the 1-based
        /// position found in Para1.
        /// </summary>
        public int taskProgress;
        /// <summary>
        /// Starts from the server's refresh_countdown and is incremented locally by every refresh
        /// response.
        /// </summary>
        public int refreshCount;
        public int guildTaskStar;
        private int _guildTaskStatus;
        public int comboMax;
        public int guildTaskDifficult;

        /// <summary>
        /// Five claim flags indexed 0 to 4 within the current difficulty band. See the index
        /// formula in GetGuildTaskInfo_Handler and tempIndex in InternalData.
        /// </summary>
        public bool[] hasClaimReward;

        /// <summary>
        /// The only member that raises an event on write. Every assignment, including one that sets
        /// the same value and the one in DoInit, sends UI_EVENT_GUILD_TASK_CHANGED.
        /// </summary>
        public int guildTaskStatus
        {
            get { return _guildTaskStatus; }
            set
            {
                _guildTaskStatus = value;
                QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_GUILD_TASK_CHANGED, null);
            }
        }

        // 成员列表
        [ExportToLua]
        public int MemberListSortType = 0;
        [ExportToLua]
        public int TraineeListSortType = 0;
        // 申请列表
        [ExportToLua]
        public int ApplyListSortType = 0;

        /// <summary>
        /// Null until the first apply-list response or apply push. GetApplyList_Handler replaces it
        /// wholesale with the server's list, while the push handler appends to it.
        /// </summary>
        private List<GuildApplyMemberDto> ApplyList;

        // 科技数值
        public float ScienceParamAtt;
        public float ScienceParamDef;
        public float ScienceParamSpd;

        // 限制成为正式成员的等级
        private int BecomeMemberLevel;
        // 社团任务开启等级
        public int GuildTaskOpenLevel;

        // 界面信息缓存，引用归零后延时销毁
        public InternalData internalData;

        [ExportToLua] public bool isOpenCampFire;
        /// <summary>
        /// GetCampFire_Handler acts only while this is set and clears it on use, so each
        /// RequesetCampFireInfo call lets exactly one response through.
        /// </summary>
        private bool isNeedUpdate = false;
        /// <summary>
        /// UpadateCampFireShow rebuilds the effects only when campFireLevel differs from
        /// lastCampFireLevel. Resetting lastCampFireLevel to 0 when the effects are released makes
        /// the next open draw them again.
        /// </summary>
        private int campFireLevel = 1;
        public int lastCampFireLevel = 0;
        /// <summary>
        /// Flame effects created per campfire level. They are released together when the campfire
        /// is closed or the player is not on map 400.
        /// </summary>
        private List<QFxManager.FxInfo> fxList = new List<QFxManager.FxInfo>();

        /// <summary>
        /// Queue of merge offers from MergeGuildPush. Only the front entry is shown and answered.
        /// </summary>
        private List<GuildBasicInfoDto> mergedDto = new List<GuildBasicInfoDto>();
        private List<RedPacketInfo> mRedPacket = new List<RedPacketInfo>();

        /// <summary>
        /// Sent as the payload of EVENT_GUILD_CAMP_OPEN_REMIND. Inside versus outside is decided by
        /// whether the current map id is 400.
        /// </summary>
        public enum CampFireRemind
        {
            // 社团内部首次开始
            INSIDE_GUILD_OPEN = 1,
            // 社团内部首次结束
            INSIDE_GUILD_END = 2,
            // 社团外首次开始
            OUTSIDE_GUILD_OPEN = 3,
            // 社团外首次结束
            OUTSIDE_GUILD_END = 4,
        }

        /// <summary>
        /// Resets task state, allocates the five reward flags and reads five MiscCfg entries.
        /// int.Parse and float.Parse throw FormatException if a Para1 text is not numeric, and
        /// float.Parse follows the current culture's number format. The apply list, invites, merge
        /// offers and red packet queue are not touched here.
        /// </summary>
        protected override void DoInit()
        {
            playerData = QYPlayerInfoData.Instance;
            inviteList = new List<InviteStruct>();

            taskId = 0;
            taskProgress = 0;
            refreshCount = 0;
            guildTaskStar = 0;
            // Going through the property means UI_EVENT_GUILD_TASK_CHANGED is raised during setup.
            guildTaskStatus = 0;
            weekly_finishedTaskCount = 0;

            // Five slots, matching the stride of 5 reward ids per difficulty used in
            // GetGuildTaskInfo_Handler.
            hasClaimReward = new bool[5];
            hasClaimReward[0] = false;
            hasClaimReward[1] = false;
            hasClaimReward[2] = false;
            hasClaimReward[3] = false;
            hasClaimReward[4] = false;

            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(230102);
            ScienceParamAtt = float.Parse(cfg.Para1);
            cfg = CfgManager.GetConfigById<MiscCfg>(230104);
            ScienceParamDef = float.Parse(cfg.Para1);
            cfg = CfgManager.GetConfigById<MiscCfg>(230106);
            ScienceParamSpd = float.Parse(cfg.Para1);

            cfg = CfgManager.GetConfigById<MiscCfg>(230004);
            BecomeMemberLevel = int.Parse(cfg.Para1);

            cfg = CfgManager.GetConfigById<MiscCfg>(220017);
            GuildTaskOpenLevel = int.Parse(cfg.Para1);
        }

        /// <summary>
        /// Drops the snapshot and destroys internalData at once, whatever its reference count. Task
        /// fields, ApplyList, invites and queues keep their values.
        /// </summary>
        public override void Cleanup()
        {
            guildDto = null;

            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }

        /// <summary>
        /// Handlers are unregistered before Cleanup so that no message can arrive while state is
        /// half cleared. Clearing instance then makes the next Instance access build a new object.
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
        /// MSG_ ids are replies to requests this class sends; PUSH_ ids arrive unsolicited. Every
        /// registration here has a matching unregister with the same handler in
        /// UnregisterMsgHandler, so keep the two lists in step when adding a message.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_RESPOND_MERGE_GUILD, ResponseMergeGuild_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD, AgreeInviteJoinGuild_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_INFO, GetGuildInfo_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO, GetApplyList_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_INVITE_JOIN_GUILD, InviteJoinGuild_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_TASK_INFO, GetGuildTaskInfo_Handler);
            // The combat reply id is shared with other combat kinds; the handler filters for guild
            // task combats.
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatGuildTaskResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_COLLECT_NPC, ResponseCollectNpc_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_INVITE_JOIN_GUILD, InvitedJoinGuild_PushHandler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_STATUS, OnGuildStatusUpdate_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_MERGE_GUILD, MergeGuildPush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET, CreateGuildRedPacketPush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_APPLY_JOIN_GUILD, ApplyJoinGuildPush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_RENAME_GUILD, GetRenameGuildResult_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_RENAME_GUILD, GetPushRenameGuild_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_CAMPFIRE_INFO, GetCampFire_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_CAMPFIRE, GetCampFirePush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_EVENT, PushGuildEvent_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_TITLE_CHANGE, GuildTitleChangePush_Handler);

            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_BASIC_INFO, GetGuildBasicInfo_Handler);

            // Arrival at an auto-move destination drives the next step of a guild task, such as
            // starting a combat.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_RAB_PACKET_LIST, GetRedPacketDisappear_Handler);
        }


        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_RESPOND_MERGE_GUILD, ResponseMergeGuild_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD, AgreeInviteJoinGuild_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_INFO, GetGuildInfo_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO, GetApplyList_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_TASK_INFO, GetGuildTaskInfo_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_INVITE_JOIN_GUILD, InviteJoinGuild_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatGuildTaskResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_COLLECT_NPC, ResponseCollectNpc_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_INVITE_JOIN_GUILD, InvitedJoinGuild_PushHandler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_STATUS, OnGuildStatusUpdate_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_MERGE_GUILD, MergeGuildPush_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET, CreateGuildRedPacketPush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_APPLY_JOIN_GUILD, ApplyJoinGuildPush_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_RENAME_GUILD, GetRenameGuildResult_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_RENAME_GUILD, GetPushRenameGuild_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_CAMPFIRE_INFO, GetCampFire_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_CAMPFIRE, GetCampFirePush_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_EVENT, PushGuildEvent_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_GUILD_TITLE_CHANGE, GuildTitleChangePush_Handler);

            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_BASIC_INFO, GetGuildBasicInfo_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_AUTO_MOVE_END_DEST, PlayerAutoMoveEnd_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_RAB_PACKET_LIST, GetRedPacketDisappear_Handler);
        }

        /// <summary>
        /// If no UI_RedPacket is open, it creates one and passes MaterialCfg.Para3 as the fourth
        /// SetInfo argument; GetRedPacketDisappear_Handler treats that value as a lifetime in
        /// GetCurrTime units. If one is already open, the packet is queued. In either case, a
        /// packet sent by the player also shows a tip with the configured initial glamour.
        /// </summary>
        private void CreateGuildRedPacketPush_Handler(QProtoMessage msg)
        {
            CreateGuildRedPacketPush rsp = (CreateGuildRedPacketPush)msg.Msg;

            QUIManager.UI_Instance uiInst = QUIManager.Instance.GetUIByName("UI_RedPacket");
            if (uiInst == null)
            {
                QUIManager.UI_Instance uiRedPacket = QUIManager.Instance.CreateUI("UI_RedPacket");
                if (uiRedPacket != null)
                {
                    QRedPacketUIController ctrl = uiRedPacket.objRoot.GetComponent<QRedPacketUIController>();
                    if (ctrl != null)
                    {
                        MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(rsp.red_packet_id);
                        if (cfg != null)
                        {
                            int glamour = int.Parse(cfg.Para3);
                            ctrl.SetInfo(rsp.uuid, rsp.sender_name, rsp.red_packet_id, glamour);
                        }
                    }
                }
            }
            else
            {
                RedPacketInfo info = new RedPacketInfo();
                info.uuid = rsp.uuid;
                info.sender_name = rsp.sender_name;
                info.red_packet_id = rsp.red_packet_id;
                info.create_time = rsp.create_time;

                // Queued entries are shown later, one at a time, by GetRedPacketDisappear_Handler.
                mRedPacket.Add(info);
            }

            // Compares by name against the local player. MaterialCfg.Para1 gives the RedPacketCfg
            // id whose InitGlamour fills %1 in the tip.
            if (rsp.sender_name.Equals(playerData.Name))
            {
                MaterialCfg matcfg = CfgManager.GetConfigById<MaterialCfg>(rsp.red_packet_id);
                if (matcfg != null)
                {
                    RedPacketCfg cfg = CfgManager.GetConfigById<RedPacketCfg>(matcfg.Para1);
                    if (cfg != null)
                    {
                        string str = QLanguage.GetLangCustom("RED_PACKET_MEILI");
                        if(str != null)
                        {
                            str = str.Replace("%1", cfg.InitGlamour.ToString());
                            QCommon.CreateAutoTips(str, QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the red packet list updates. It pops entries from the front, drops any with no
        /// MaterialCfg or whose lifetime has passed, and opens the UI for the first one still
        /// valid, then stops; the rest wait for the next event. Example: Para3 60, created at 1000,
        /// now 1025 gives elapsed 25, below 60, so it opens with 35 left. An entry whose UI or
        /// controller cannot be created is dropped and the loop moves on.
        /// </summary>
        void GetRedPacketDisappear_Handler(object param)
        {
            while (mRedPacket.Count > 0)
            {
                RedPacketInfo info = mRedPacket[0];
                // Removing by reference drops index 0 itself, so the loop always advances.
                mRedPacket.Remove(info);                

                MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(info.red_packet_id);
                if (cfg != null)
                {
                    int glamour = int.Parse(cfg.Para3);
                    if ((QYGlobalData.Instance.GetCurrTime() - info.create_time) < glamour)
                    {
                        QUIManager.UI_Instance uiRedPacket = QUIManager.Instance.CreateUI("UI_RedPacket");
                        if (uiRedPacket != null)
                        {
                            QRedPacketUIController ctrl = uiRedPacket.objRoot.GetComponent<QRedPacketUIController>();
                            if (ctrl != null)
                            {
                                ctrl.SetInfo(info.uuid, info.sender_name, info.red_packet_id, (glamour - (QYGlobalData.Instance.GetCurrTime() - info.create_time)));
                                break;
                            }
                        }
                    }
                }
            }

            // An optional string payload is shown as a tip after the queue is handled.
            if(param != null)
            {
                string str = (string)param;
                if (!string.IsNullOrEmpty(str))
                {
                    QCommon.CreateAutoTips(str, QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                }
            }
        }

        /// <summary>
        /// Raises the guild remind and queues the offer. Nothing is shown until ShowMergedPanel is
        /// called.
        /// </summary>
        void MergeGuildPush_Handler(QProtoMessage msg)
        {
            QRemindParam param1 = new QRemindParam();
            param1.type = QRemindType.GUILD;
            param1.hasNew = true;
            QNewEventRemindManager.Instance.UpdateRemind(param1);

            MergeGuildPush push = (MergeGuildPush)msg.Msg;
            mergedDto.Add(push.guild_info);
        }

        /// <summary>
        /// Adds the applicant unless an entry with the same player_id is already present, so
        /// repeated pushes do not duplicate. The remind and red point are raised only when
        /// NeedRemindMemberFull finds room, and that check reads basicInfo, so guild info must be
        /// loaded.
        /// </summary>
        void ApplyJoinGuildPush_Handler(QProtoMessage msg)
        {
            ApplyJoinGuildPush push = (ApplyJoinGuildPush)msg.Msg;

            bool isNew = true;
            GuildApplyMemberDto dto = push.apply_member;

            if (ApplyList == null)
            {
                ApplyList = new List<GuildApplyMemberDto>();
            }
            for (int i = 0; i < ApplyList.Count; i++)
            {
                GuildApplyMemberDto info = ApplyList[i];
                if (info.player_id == dto.player_id)
                {
                    isNew = false;
                }
            }

            if (isNew)
            {
                ApplyList.Add(dto);
            }

            if (!NeedRemindMemberFull())
            {
                ShowApplyListRedPoint = true;
                QRemindParam param2 = new QRemindParam();
                param2.type = QRemindType.GUILD;
                param2.hasNew = true;
                QNewEventRemindManager.Instance.UpdateRemind(param2);
            }
        }

        /// <summary>
        /// Builds a popup for the front offer. Button texts and callbacks are index-aligned: Cancel
        /// first, then OK. Cancel drops the front offer locally and calls this again, so popups
        /// chain through the queue until it is empty.
        /// </summary>
        [ExportToLua]
        public void ShowMergedPanel()
        {
            if (mergedDto.Count > 0)
            {
                string str = QLanguage.GetLangCustom("Guild_Merged_Desc");
                str = str.Replace("%1", mergedDto[0].name);

                List<string> btnList = new List<string>();
                btnList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                btnList.Add(QLanguage.GetLangCustom("Common_OK"));

                List<QCommonPopupUIController.Callback> callbackList = null;
                callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(OnClickMergeCancleBtn);
                callbackList.Add(OnClickMergeOKBtn);

                QCommon.CreateCommonPopup(str, btnList, callbackList);
            }
        }

        /// <summary>
        /// Sends agree 1 and closes UI_GuildMainNew even if RequestResponseMerge refuses because of
        /// the guild fight sign. mergedDto is cleared only by a success response.
        /// </summary>
        void OnClickMergeOKBtn()
        {
            RequestResponseMerge(1);

            QUIManager.Instance.RemoveUIByName("UI_GuildMainNew");
        }

        void OnClickMergeCancleBtn()
        {
            mergedDto.RemoveAt(0);
            ShowMergedPanel();
        }

        /// <summary>
        /// Same popup pattern as ShowMergedPanel: %1 is the inviter's name and %2 the guild name,
        /// and rejecting pops the front invite and shows the next.
        /// </summary>
        [ExportToLua]
        public void ShowInvitePanel()
        {
            if (inviteList.Count > 0)
            {
                string str = QLanguage.GetLangCustom("Guild_Invite_Tips");
                str = str.Replace("%1", inviteList[0].invitedPlayerName);
                str = str.Replace("%2", inviteList[0].invitedGuildName);

                List<string> btnList = new List<string>();
                btnList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                btnList.Add(QLanguage.GetLangCustom("Common_OK"));

                List<QCommonPopupUIController.Callback> callbackList = null;
                callbackList = new List<QCommonPopupUIController.Callback>();
                callbackList.Add(OnClickInviteRejectButton);
                callbackList.Add(OnClickOKButton);

                QCommon.CreateCommonPopup(str, btnList, callbackList);
            }
        }

        /// <summary>
        /// Accepts the front invite. The queue is cleared only by a result 0 response; on failure
        /// the entries stay.
        /// </summary>
        void OnClickOKButton()
        {
            RequestAgreeInviteJoinGuild(inviteList[0].invitedGuildId);
        }

        void OnClickInviteRejectButton()
        {
            inviteList.RemoveAt(0);
            ShowInvitePanel();
        }

        /// <summary>
        /// Refuses with a tip while basicInfo.guild_fight_sign is set. Otherwise it answers the
        /// front merge offer; Instance is this same singleton.
        /// </summary>
        private void RequestResponseMerge(int agree)
        {
            if (basicInfo.guild_fight_sign)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("GuildFight_Tip9"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                return;
            }

            RespondMergeGuildRequest req = new RespondMergeGuildRequest();
            req.guild_id = Instance.mergedDto[0].id;
            req.agree = agree;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_RESPOND_MERGE_GUILD, req);
        }

        /// <summary>
        /// Result 0 drops every queued offer, adopts new_guild_id and reloads guild info for it.
        /// Result 1 shows a failure tip. Any other result gives no feedback.
        /// </summary>
        private void ResponseMergeGuild_Handler(QProtoMessage msg)
        {
            RespondMergeGuildResponse rsp = (RespondMergeGuildResponse)msg.Msg;
            if (rsp.result == 0)
            {
                mergedDto.Clear();
                playerData.GuildId = rsp.new_guild_id;
                RequestGuildInfo(playerData.GuildId);
            }
            else if (rsp.result == 1)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Merge_Failed"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
            }
        }

        private void RequestAgreeInviteJoinGuild(int guildId)
        {
            AgreeInviteJoinGuildRequest req = new AgreeInviteJoinGuildRequest();
            req.guild_id = guildId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_AGREE_INVITE_JOIN_GUILD, req);
        }

        /// <summary>
        /// Result 0 clears every pending invite, since the player has now joined. Result 1 shows a
        /// generic failure. Any other result shows a wait message with leave_guild_left_time
        /// formatted by QCommon.Sec2TimeString.
        /// </summary>
        private void AgreeInviteJoinGuild_Handler(QProtoMessage msg)
        {
            AgreeInviteJoinGuildResponse rsp = (AgreeInviteJoinGuildResponse)msg.Msg;
            if (rsp.result == 0)
            {
                inviteList.Clear();
            }
            else if (rsp.result == 1)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("GuildAgreeInviteFail"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("GuildApplyMemberFailWithTime").Replace("%1", QCommon.Sec2TimeString(rsp.leave_guild_left_time)), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
            }
        }

        /// <summary>
        /// Reference-counted acquire. If an instance already exists, any pending delayed destroy
        /// scheduled by DestroyInternalData is cancelled, so reacquiring within the delay keeps the
        /// same object and its registered handlers. Example: count 1, release to 0 schedules a
        /// destroy, create before it fires cancels it, count 1 again.
        /// </summary>
        public void CreateInternalData()
        {
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.UI_EVENT_EXIT_GUILD);
            }
            internalData.ReferenceCount++;
        }

        /// <summary>
        /// Reference-counted release. At zero or below it schedules destruction on the
        /// UI_EVENT_EXIT_GUILD timer with delay 8. The callback reads the internalData field when
        /// it fires, not the value seen here.
        /// </summary>
        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                if (internalData.ReferenceCount <= 0)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.UI_EVENT_EXIT_GUILD, delegate (object o)
                    {
                        internalData.Destroy();
                        internalData = null;
                    }, null, 8f);
                }
            }
        }

        public void RequestGuildInfo(int guildId)
        {
            GetGuildInfoRequest req = new GetGuildInfoRequest();
            req.guild_id = guildId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_INFO, req);
        }

        /// <summary>
        /// Ignores snapshots whose id differs from playerData.GuildId, such as one for a guild just
        /// left. On the first snapshot held, with guildDto still null and a non-empty manifesto, it
        /// posts the notice into guild chat. It then stores the snapshot, copies guild id, status,
        /// name, position and title into player data, refreshes the local head info, and raises the
        /// remind and UI events.
        /// </summary>
        private void GetGuildInfo_Handler(QProtoMessage msg)
        {
            GetGuildInfoResponse rsp = (GetGuildInfoResponse)msg.Msg;
            GuildBasicInfoDto _basic = rsp.guild.basic_info;
            if (_basic.id != playerData.GuildId)
            {
                return;
            }

            if (guildDto == null && !string.IsNullOrEmpty(_basic.manifesto))
            {
                string str = QLanguage.GetLangCustom("Chat_Guild_Announcement").Replace("%1", rsp.guild.notice);
                QChatService.Instance.SendSelfNotice(ChannelType.CHANNEL_GUILD, str);
            }
            guildDto = rsp.guild;
            basicInfo = guildDto.basic_info;
            myselfInfo = guildDto.my_guild_info;
            playerData.GuildStatus = _basic.guild_status;
            playerData.GuildId = _basic.id;
            playerData.PlayerInfo.public_info.guild_name = _basic.name;
            playerData.PlayerInfo.public_info.guild_position = myselfInfo.member_basic_info.position;
            // GetTitleString reads guildDto.guild_title, which is why it runs after guildDto is
            // assigned above.
            playerData.PlayerInfo.public_info.guild_title = GetTitleString(myselfInfo.member_basic_info.position, myselfInfo.member_basic_info.title_index);
            playerData.PlayerInfo.public_info.guild_title_index = myselfInfo.member_basic_info.title_index;

            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (null != map && null != map.player)
            {
                map.player.HeadInfo.UpdateHeadInfo();
            }

            if (NeedUpdateCombatEffect)
            {
                QYGlobalData.Instance.UpdateTotalCombatEffect();
                NeedUpdateCombatEffect = false;
            }
            

            UpdateGuildRemind();

            QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_GET_GUILD_INFO);
        }

        public void RequestGetApplyList()
        {
            GetGuildApplyMemberInfoRequest req = new GetGuildApplyMemberInfoRequest();
            req.start_index = 0;
            req.end_index = 2;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_APPLY_MEMBER_INFO, req);
        }

        /// <summary>
        /// The server list replaces any entries added by pushes.
        /// </summary>
        private void GetApplyList_Handler(QProtoMessage msg)
        {
            GetGuildApplyMemberInfoResponse rsp = (GetGuildApplyMemberInfoResponse)msg.Msg;
            ApplyList = rsp.apply_member;
            UpdateGuildRemind();
        }

        /// <summary>
        /// hasNew is the OR of four checks. The apply-list check needs a non-empty list, the
        /// Approve permission of at least 1 for the player's position, the red point flag, and no
        /// full category. The bless check needs no blessing chosen yet. The other two are the guild
        /// fight open flag and the campfire open flag. Outside a guild, or before myselfInfo
        /// exists, it sends a GUILD param with hasNew left unset.
        /// </summary>
        [ExportToLua]
        public void UpdateGuildRemind()
        {
            if (QYPlayerInfoData.Instance.GuildId > 0 && myselfInfo != null)
            {
                GuildPermissionCfg cfg = CfgManager.GetConfigById<GuildPermissionCfg>(myselfInfo.member_basic_info.position);
                bool RespondCheck = ApplyList != null && ApplyList.Count > 0 && cfg.Approve >= 1 && ShowApplyListRedPoint && !NeedRemindMemberFull();
                bool blessCheck = guildDto != null && myselfInfo.blessing_cfg_id == 0 && ShowBlessRedPoint;
                bool isOpen = QGuildFightData.Instance.IsOpen;
                bool isCampOpen = isOpenCampFire;

                QRemindParam param = new QRemindParam();
                param.type = QRemindType.GUILD;
                param.hasNew = RespondCheck || blessCheck || isOpen || isCampOpen;

                QNewEventRemindManager.Instance.UpdateRemind(param);
            }
            else
            {
                QRemindParam param = new QRemindParam();
                param.type = QRemindType.GUILD;
                QNewEventRemindManager.Instance.UpdateRemind(param);
            }
        }


        /// <summary>
        /// Walks the applicants. The first one below BecomeMemberLevel checks trainee room, and the
        /// first at or above it checks member room; members exclude trainees. It returns true as
        /// soon as a checked category is full, and false once both have room or the list ends.
        /// Example: TraineeLimit 10, MemberLimit 30, member_num 35, trainee_num 8, levels [5, 40],
        /// BecomeMemberLevel 20: 8&lt;10 and 27&lt;30 give false. With member_num 38, members is 30
        /// and the result is true.
        /// </summary>
        [ExportToLua]
        public bool NeedRemindMemberFull()
        {
            if (ApplyList != null)
            {
                bool isMember = false;
                bool isTrainee = false;
                GuildLevelCfg cfg = CfgManager.GetConfigById<GuildLevelCfg>(basicInfo.level);
                int traineeNum = basicInfo.trainee_num;
                int memberNum = basicInfo.member_num - traineeNum;

                for (int i = 0; i < ApplyList.Count; i++)
                {
                    GuildApplyMemberDto apply = ApplyList[i];
                    if (apply.level < BecomeMemberLevel)
                    {
                        if (!isTrainee)
                        {
                            if (traineeNum >= cfg.TraineeLimit)
                            {
                                return true;
                            }
                            else
                            {
                                isTrainee = true;
                            }
                        }
                    }
                    else
                    {
                        if (!isMember)
                        {
                            if (memberNum >= cfg.MemberLimit)
                            {
                                return true;
                            }
                            else
                            {
                                isMember = true;
                            }
                        }
                    }

                    if (isTrainee == true && isMember == true)
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        public void RequestInviteJoinGuild(int guildId, int playerId)
        {
            InviteJoinGuildRequest req = new InviteJoinGuildRequest();
            req.guild_id = guildId;
            req.invitee_id = playerId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_INVITE_JOIN_GUILD, req);
        }

        /// <summary>
        /// Shows the success tip for any reply without reading it.
        /// </summary>
        private void InviteJoinGuild_Handler(QProtoMessage msg)
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("InviteGuild_Success"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
        }

        /// <summary>
        /// Once a task id is cached, it only asks the UI to redraw from local state and sends no
        /// request. A request goes out only for a player in a guild whose status is above 1.
        /// </summary>
        public void RequestGuildTaskInfo()
        {
            if (taskId != 0)
            {

                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_TASK);
                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_MAIN);
                return;
            }

            if (playerData.GuildId > 0 && playerData.GuildStatus > 1)
            {
                GetGuildTaskInfoRequest req = new GetGuildTaskInfoRequest();
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_TASK_INFO, req);
            }
        }

        /// <summary>
        /// Sets the task id, derives comboMax and progress, copies the server's status, counts and
        /// star, marks claimed rewards, then raises the task and main UI events.
        /// </summary>
        private void GetGuildTaskInfo_Handler(QProtoMessage msg)
        {
            GetGuildTaskInfoResponse rsp = (GetGuildTaskInfoResponse)msg.Msg;
            taskId = rsp.guild_task_id;

            // combat max num
            MiscCfg max_cfg = CfgManager.GetConfigById<MiscCfg>(230201);
            if (!String.IsNullOrEmpty(max_cfg.Para2))
            {
                string[] strList = max_cfg.Para2.Split(';');
                if (strList.Length > 0)
                {
                    for (int i = 0; i < strList.Length; i++)
                    {
                        string[] info = strList[i].Split(',');
                        if (info.Length > 0)
                        {
                            int difficult = int.Parse(info[0]);
                            int max = int.Parse(info[1]);
                            if (difficult == rsp.task_difficult)
                            {
                                comboMax = max;
                                break;
                            }
                        }

                    }
                }

            }


            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(taskId);

            taskProgress = 0;

            // For type 7, progress becomes the 1-based position of task_progress within Para1's
            // ';' list. Example: "3;6;9" with 6 gives 2. The last match wins, and no match leaves
            // 0.
            if (cfg.Type == 7)
            {
                string[] numlist = cfg.Para1.Split(';');
                for (int i = 0; i < numlist.Length; i++)
                {
                    if (rsp.task_progress == int.Parse(numlist[i]))
                    {
                        taskProgress = i + 1;
                    }
                }
            }
            else
            {
                taskProgress = rsp.task_progress;
            }

            guildTaskStatus = rsp.guild_status;
            weekly_finishedTaskCount = rsp.weekly_finished_count;
            refreshCount = rsp.refresh_countdown;
            guildTaskStar = rsp.guild_star;
            guildTaskDifficult = rsp.task_difficult;
            // Reward ids run in bands of 5 per difficulty, and subtracting the band start gives
            // the slot. Example: difficulty 2 and id 8 give 8-5-1 = slot 2. Ids must lie in
            // 5*(d-1)+1 to 5*d or the index leaves the array. Flags are only set here, never
            // cleared.
            for (int i = 0; i < rsp.guild_count_reward.Count; i++)
            {
                hasClaimReward[(rsp.guild_count_reward[i] - 5 * (guildTaskDifficult - 1)) - 1] = true;
            }

            QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_TASK);
            QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_MAIN);
        }

        /// <summary>
        /// Requires a guild status above 1, room in the member count (trainees excluded) and the
        /// Invite permission equal to 1. Only the full-member case shows a tip.
        /// </summary>
        public bool CheckCanInviteJoinGuild()
        {
            if (playerData.GuildId > 0 && playerData.GuildStatus > 1)
            {
                GuildLevelCfg cfg = CfgManager.GetConfigById<GuildLevelCfg>(basicInfo.level);
                int memberNum = basicInfo.member_num - basicInfo.trainee_num;
                if (memberNum >= cfg.MemberLimit)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("InviteGuildMemberMax"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                    return false;
                }

                GuildPermissionCfg permission_cfg = CfgManager.GetConfigById<GuildPermissionCfg>(myselfInfo.member_basic_info.position);
                if (permission_cfg.Invite == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless the task is unfinished. It resolves a map and target for each task
        /// kind and starts auto-pathing tagged GuildTaskType, whose arrival
        /// PlayerAutoMoveEnd_Handler handles. For collect tasks, _x carries the first refresh
        /// location id and _z the NPC id.
        /// </summary>
        public void GuildTaskMove()
        {
            if (guildTaskStatus != (int)GuildTaskStatus.UNFINISHED_GUILD_TASK)
            {
                return;
            }

            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(taskId);

            int _mapId;
            int _x;
            int _z;
            if (cfg.Type == (int)GuildTaskType.GUILD_TASK_COLLECT)
            {
                int _id = int.Parse(cfg.Para1);
                CollectionNpcCfg collectionCfg = CfgManager.GetConfigById<CollectionNpcCfg>(_id);
                // Takes the first ';' entry when there are several. Example: "51;52" gives 51.
                int refreshLocationId = int.Parse(collectionCfg.RefreshLocations.Contains(";") ? collectionCfg.RefreshLocations.Split(';')[0] : collectionCfg.RefreshLocations);

                _mapId = collectionCfg.MapId;
                _x = refreshLocationId;
                _z = collectionCfg.NpcId;
            }
            else if (cfg.Type == (int)GuildTaskType.GUILD_TASK_NPC_DIALOG)
            {
                // current dialog npc id;
                int _dialogId = GetCurrentDialogNpcId();

                // The location id packs the map as id/10000 and the position as id%10000. Example:
                // 1230045 gives map 123 and position 45.
                _mapId = _dialogId / 10000;
                _x = _dialogId % 10000;
                _z = _dialogId;
            }
            else
            {
                // Other kinds read "map;position" from NpcPosition.
                int[] posArr = QCommon.SplitIntsBySemicolon(cfg.NpcPosition);
                _mapId = posArr[0];
                _x = posArr[1];
                _z = 0;
            }

            QYGlobalData.Instance.IsTalkingToNpc = true;

            QDialogData.Instance.SetTargetNpcInfo(_mapId, _x, _z, QActorType.NPC);
            QCommonFindPathController.Instance.StartMove(_mapId, _x, QCommonFindPathController.AutoFindPathType.GuildTaskType);
        }

        /// <summary>
        /// Acts only on guild-task combats whose challenge succeeded; other combat types and
        /// failures return without action here.
        /// </summary>
        private void ChallengeCombatGuildTaskResponse_Handler(QProtoMessage msg)
        {
            ChallengeCombatResponse rsp = (ChallengeCombatResponse)msg.Msg;
            if (rsp.combat_type == CombatType.COMBAT_GUILD_TASK)
            {
                if (rsp.fail_type != CombatChallengeFailType.CHALLENGE_OK) return;

                QMapData.Instance.EnterCombat(rsp.combat_type, rsp.combat, rsp.combat_stage_count, rsp.combat_cfg_id);
            }
        }

        /// <summary>
        /// On success, progress rises only when the current task is a collect task whose Para1
        /// matches the collected NPC, and status becomes finished once progress reaches Para2.
        /// Example: Para2 3, so the third matching collection finishes it. On failure the NPC is
        /// handed to QCollectionNpcData to refresh.
        /// </summary>
        private void ResponseCollectNpc_Handler(QProtoMessage msg)
        {
            CollectNpcResponse rsp = (CollectNpcResponse)msg.Msg;
            if (rsp.ok)
            {
                if (taskId <= 0)
                {
                    return;
                }
                GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(taskId, true);
                if (cfg == null)
                {
                    return;
                }

                if ((GuildTaskType)cfg.Type != GuildTaskType.GUILD_TASK_COLLECT)
                {
                    return;
                }

                if (rsp.npc.cfg_id == int.Parse(cfg.Para1))
                {
                    taskProgress++;

                    if ((GuildTaskType)cfg.Type == GuildTaskType.GUILD_TASK_COLLECT)
                    {
                        guildTaskStatus = taskProgress >= cfg.Para2 ? (int)GuildTaskStatus.FINISHED_GUILD_TASK : (int)GuildTaskStatus.UNFINISHED_GUILD_TASK;
                    }
                }
            }
            else
            {
                QCollectionNpcData.Instance.CollectionNpcRefresh(rsp.npc);
            }
        }

        /// <summary>
        /// The event payload is a boxed int holding the move type. Arrival from GuildTaskMove sends
        /// a combat request only for the two combat kinds; other kinds do nothing here. A
        /// GuildTaskNPCType arrival goes to QCommon.CanOpenGuildTaskUI.
        /// </summary>
        private void PlayerAutoMoveEnd_Handler(object param)
        {
            QCommonFindPathController.AutoFindPathType movetype = (QCommonFindPathController.AutoFindPathType)(int)param;

            if (movetype == QCommonFindPathController.AutoFindPathType.GuildTaskType)
            {
                GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(Instance.taskId);
                switch (cfg.Type)
                {
                    case (int)GuildTaskType.COMBAT_1:
                    case (int)GuildTaskType.COMBAT_2:
                        RequestChallengeCombatGuildTask();
                        break;
                }
            }
            else if (movetype == QCommonFindPathController.AutoFindPathType.GuildTaskNPCType)
            {
                QCommon.CanOpenGuildTaskUI();
            }
        }

        /// <summary>
        /// The task id doubles as the challenge config id. Guard pets are filled into the request's
        /// list before sending.
        /// </summary>
        private void RequestChallengeCombatGuildTask()
        {
            ChallengeCombatRequest req = new ChallengeCombatRequest();
            req.combat_type = CombatType.COMBAT_GUILD_TASK;
            req.challenge_cfg_id = Instance.taskId;
            QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CHALLENGE_COMBAT, req);
        }

        /// <summary>
        /// True only when the current task is a collect task and both map and NPC match its
        /// CollectionNpcCfg. Null lookups give false.
        /// </summary>
        public bool IsGuildTaskCollectNpc(int mapId, int npcId)
        {
            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(Instance.taskId, true);
            if (cfg != null)
            {
                if (cfg.Type != (int)GuildTaskType.GUILD_TASK_COLLECT)
                {
                    return false;
                }
                int _id = int.Parse(cfg.Para1);
                CollectionNpcCfg npcCfg = CfgManager.GetConfigById<CollectionNpcCfg>(_id, true);
                if (npcCfg != null)
                {
                    if (mapId == npcCfg.MapId && npcId == npcCfg.NpcId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Para1 entry at taskProgress, a location id used with NpcLocationCfg, or -1
        /// when the config is null or progress has passed the list. Example: "1001;1002" gives 1002
        /// at progress 1 and -1 at progress 2.
        /// </summary>
        private int GetCurrentDialogNpcId()
        {
            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(Instance.taskId);
            if (cfg != null)
            {
                string[] strList = cfg.Para1.Split(';');
                if (Instance.taskProgress >= strList.Length)
                {
                    return -1;
                }

                return int.Parse(strList[Instance.taskProgress]);
            }

            return -1;
        }

        /// <summary>
        /// The map is derived from the location id as in GuildTaskMove, and the NPC from
        /// NpcLocationCfg.
        /// </summary>
        public bool IsGuildTaskDialogNpc(int mapId, int npcId)
        {
            GuildTaskCfg cfg = CfgManager.GetConfigById<GuildTaskCfg>(Instance.taskId, true);
            if (cfg != null)
            {
                if (cfg.Type != (int)GuildTaskType.GUILD_TASK_NPC_DIALOG)
                {
                    return false;
                }
                int nId = GetCurrentDialogNpcId();

                NpcLocationCfg locationCfg = CfgManager.GetConfigById<NpcLocationCfg>(nId, true);
                if (locationCfg != null)
                {
                    if (mapId == (nId / 10000) && npcId == locationCfg.NpcId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves the current dialog location to its NPC id through NpcLocationCfg.
        /// </summary>
        public int GetGuildDialogNpcId()
        {
            int _locationId = GetCurrentDialogNpcId();
            int npcId = CfgManager.GetConfigById<NpcLocationCfg>(_locationId).NpcId;
            return npcId;
        }

        /// <summary>
        /// Picks the NPC dialog whose condition text contains the task id as a plain substring.
        /// Later conditions override earlier ones, so Condition4 wins over Condition1 when both
        /// match. htmlId stays 0 if none match.
        /// </summary>
        public List<int> GetGuildDialogIdList()
        {
            int _locationId = GetCurrentDialogNpcId();
            int npcId = CfgManager.GetConfigById<NpcLocationCfg>(_locationId).NpcId;
            NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(npcId);
            int htmlId = 0;

            string conId = Instance.taskId.ToString();
            if (npcCfg.Condition1.Contains(conId))
            {
                htmlId = npcCfg.Dialog1;
            }
            if (npcCfg.Condition2.Contains(conId))
            {
                htmlId = npcCfg.Dialog2;
            }
            if (npcCfg.Condition3.Contains(conId))
            {
                htmlId = npcCfg.Dialog3;
            }
            if (npcCfg.Condition4.Contains(conId))
            {
                htmlId = npcCfg.Dialog4;
            }
            return CfgManager.GetDialogIdList(htmlId, true);
        }

        /// <summary>
        /// Reports the current location before advancing, so the server sees the step just
        /// finished. If another location remains, status stays unfinished and pathing starts toward
        /// it; otherwise the task is marked finished. Example: two entries at progress 1 sends
        /// entry 1, moves to 2, finds -1 and finishes.
        /// </summary>
        public void OnGuildTaskDialogEnd()
        {
            NpcDialogRequest req = new NpcDialogRequest();
            req.npc_location = GetCurrentDialogNpcId();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_NPC_DIALOG, req);

            Instance.taskProgress++;
            int nextLocationId = GetCurrentDialogNpcId();
            if (nextLocationId > 0)
            {
                Instance.guildTaskStatus = (int)GuildTaskStatus.UNFINISHED_GUILD_TASK;

                Instance.GuildTaskMove();
            }
            else
            {
                Instance.guildTaskStatus = (int)GuildTaskStatus.FINISHED_GUILD_TASK;
            }

            QDialogData.Instance.m_GuildDialog = false;
        }

        /// <summary>
        /// Queues the invite, raises the guild remind and shows a tip naming the inviter. The popup
        /// waits for ShowInvitePanel.
        /// </summary>
        private void InvitedJoinGuild_PushHandler(QProtoMessage msg)
        {
            InviteJoinGuildPush push = (InviteJoinGuildPush)msg.Msg;
            InviteStruct invite = new InviteStruct();
            invite.invitedGuildId = push.guild_id;
            invite.invitedGuildName = push.guild_name;
            invite.invitedPlayerName = push.inviter_name;

            inviteList.Add(invite);

            QRemindParam param = new QRemindParam();
            param.type = QRemindType.GUILD;
            param.hasNew = true;
            QNewEventRemindManager.Instance.UpdateRemind(param);

            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_SomeOneInvite").Replace("%1", push.inviter_name), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
        }

        private void OnGuildStatusUpdate_Handler(QProtoMessage msg)
        {
            GuildStatusPush push = (GuildStatusPush)msg.Msg;
            ChangeGuildStatus(push.guild_id, (GuildStatus)push.status);
        }

        /// <summary>
        /// Decides whether a pushed status is adopted. NO_GUILD drops the snapshot and guild id
        /// unless already BREAK_FINISHED, and always clears the own guild head info and remind.
        /// CREATED is adopted only from NO_GUILD and BREAK_FINISHED only from BREAK_UP; FINISHED,
        /// UNREPAIR and BREAK_UP are always adopted. Adoption writes id and status, raises
        /// UI_EVENT_UPDATE_GUILDINFO, reloads guild info for status above 1, and requests mail.
        /// </summary>
        private void ChangeGuildStatus(int guildId, GuildStatus status)
        {
            bool needRefreshInfo = false;
            switch (status)
            {
                // 解散
                case GuildStatus.GUILD_STATUS_NO_GUILD:
                    if (playerData.GuildStatus != (int)GuildStatus.GUILD_STATUS_BREAK_FINISHED)
                    {
                        guildId = 0;
                        QGuildData.Instance.guildDto = null;
                        needRefreshInfo = true;
                    }
                    if (null != QYGlobalData.Instance.CurrentMap)
                    {
                        QYGlobalData.Instance.CurrentMap.player.GuildStatus = 0;
                    }
                    ChangeGuildHeadInfo(playerData.PlayerId, string.Empty, (int)GuildPosition.GUILD_POSITION_MEMBER, string.Empty);
                    UpdateGuildRemind();
                    break;
                case GuildStatus.GUILD_STATUS_CREATED:
                    if (playerData.GuildStatus == (int)GuildStatus.GUILD_STATUS_NO_GUILD)
                    {
                        needRefreshInfo = true;
                    }
                    break;

                // 当前社团解除
                case GuildStatus.GUILD_STATUS_FINISHED:
                    needRefreshInfo = true;
                    break;

                case GuildStatus.GUILD_STATUS_UNREPAIR:
                    needRefreshInfo = true;
                    break;

                case GuildStatus.GUILD_STATUS_BREAK_UP:
                    needRefreshInfo = true;
                    break;

                case GuildStatus.GUILD_STATUS_BREAK_FINISHED:
                    if (playerData.GuildStatus == (int)GuildStatus.GUILD_STATUS_BREAK_UP)
                    {
                        needRefreshInfo = true;
                    }
                    break;

                default:
                    break;
            }
            if (needRefreshInfo)
            {
                playerData.GuildId = guildId;
                playerData.GuildStatus = (int)status;
                QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO);
                if (playerData.GuildId > 0 && playerData.GuildStatus > 1)
                {
                    QGuildData.Instance.RequestGuildInfo(playerData.GuildId);
                }
                QMailData.Instance.RequestMailInfo();
            }
        }

        /// <summary>
        /// For the local player it writes name, position and title into public_info and refreshes
        /// the own head. For anyone else it broadcasts UPDATE_ROLE_GUILD_INFO for their actor.
        /// guild_title_index is not changed here.
        /// </summary>
        private void ChangeGuildHeadInfo(int playerId, string guildName, int guildPosition, string guildTitle = "")
        {
            if (playerData.IsSelf(playerId))
            {
                PublicPlayerInfo publicInfo = playerData.PlayerInfo.public_info;
                publicInfo.guild_name = guildName;
                publicInfo.guild_position = guildPosition;
                publicInfo.guild_title = guildTitle;
                if (null != QYGlobalData.Instance.CurrentMap)
                {
                    QYGlobalData.Instance.CurrentMap.player.HeadInfo.UpdateHeadInfo();
                }
            }
            else
            {
                QActorHeadInfo.HeadInfoStuct info = new QActorHeadInfo.HeadInfoStuct
                {
                    playerId = playerId,
                    guildName = guildName,
                    guildPosition = guildPosition,
                    guildTitle = guildTitle
                };
                QEventCenter.Instance.SendEvent(QEventType.UPDATE_ROLE_GUILD_INFO, info);
            }
        }

        /// <summary>
        /// Uses public_info.guild_id rather than playerData.GuildId. A guild id of zero or below
        /// never matches, so two players without a guild are not treated as guildmates.
        /// </summary>
        public bool IsInSameGuild(int guild_id)
        {
            return playerData.PlayerInfo.public_info.guild_id > 0 && playerData.PlayerInfo.public_info.guild_id == guild_id;
        }

        /// <summary>
        /// Codes 1 to 4 each show their own tip, and code 1 also asks guild UIs to refresh. Other
        /// codes are silent.
        /// </summary>
        private void GetRenameGuildResult_Handler(QProtoMessage msg)
        {
            RenameGuildResponse rsp = (RenameGuildResponse)msg.Msg;
            switch (rsp.result)
            {
                case 1:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Rename_Guild_Success"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                    QEventCenter.Instance.SendEvent(QEventType.UI_EVENT_UPDATE_GUILDINFO);
                    break;
                case 2:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Rename_Guild_Has_Used"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                    break;
                case 3:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Rename_Guild_Name_Illegal"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                    break;
                case 4:
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Rename_Guild_Not_Count"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
                    break;
                default:
                    break;
            }
        }

        private void GetPushRenameGuild_Handler(QProtoMessage msg)
        {
            RenameGuildPush rsp = (RenameGuildPush)msg.Msg;
            QEventCenter.Instance.SendEvent(QEventType.GUILD_RENAME_UPDATE, rsp);
        }

        /// <summary>
        /// Open only when the campfire is open today and time remains. It then syncs the exp timer,
        /// the flame effects, the remind and the guild tab. Responses not asked for through
        /// RequesetCampFireInfo are ignored.
        /// </summary>
        private void GetCampFire_Handler(QProtoMessage msg)
        {
            GetCampfireInfoResponse rsp = (GetCampfireInfoResponse)msg.Msg;

            if (isNeedUpdate)
            {
                isNeedUpdate = false;
                if (rsp.is_daily_open && rsp.left_time > 0)
                {
                    isOpenCampFire = true;
                }
                else
                {
                    isOpenCampFire = false;
                }
                campFireLevel = rsp.level;

                UpdateCampFireExpReward();
                UpadateCampFireShow();
                UpdateGuildRemind();
                object[] param = new object[] { null, 3, isOpenCampFire };
                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_TAB, param);
            }
        }

        public void RequesetCampFireInfo()
        {
            isNeedUpdate = true;
            GetCampfireInfoRequest req = new GetCampfireInfoRequest();
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_CAMPFIRE_INFO, req);
        }

        /// <summary>
        /// On map 400 with the campfire open, the exp config comes from MiscCfg 860000 plus the
        /// level, for example 860003 at level 3, whose Para2 holds an AutoGainExpCfg id. The old
        /// timer is removed first so only one timer repeats every Frequency. In any other state the
        /// timer is stopped.
        /// </summary>
        private void UpdateCampFireExpReward()
        {
            if (isOpenCampFire && QYGlobalData.Instance.CurrentMapId == 400)
            {
                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(860000 + campFireLevel);
                AutoGainExpCfg expCfg = CfgManager.GetConfigById<AutoGainExpCfg>(int.Parse(cfg.Para2));

                QEventCenter.Instance.RemoveTimerEvent(QEventType.AUTOGAINEXP_UPDATE8);
                QEventCenter.Instance.SendTimerActionEvent(QEventType.AUTOGAINEXP_UPDATE8, delegate (object newValue)
                {
                    QFallenWelfareData.Instance.RequestGetFallenWelfareExp();
                }, null, expCfg.Frequency);

                var param = new Dictionary<string, object>   
                {
                    {"is_show", expCfg.ShowType == 1},
                    {"duration", expCfg.Frequency}
                };
                QEventCenter.Instance.SendEvent(QEventType.UI_FALLEN_CAMPFIRE_UPDATE, param);
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.AUTOGAINEXP_UPDATE8);
            }
        }

        /// <summary>
        /// Rebuilds the effects only when the level changed. The base fire is created, then flames
        /// 1 to the level; names already found among active scene objects are skipped. Example:
        /// going from level 2 to 3 finds 1 and 2 and creates only 3. Otherwise every tracked flame
        /// is released.
        /// </summary>
        private void UpadateCampFireShow()
        {
            if (isOpenCampFire && QYGlobalData.Instance.CurrentMapId == 400)
            {
                if (lastCampFireLevel != campFireLevel)
                {
                    lastCampFireLevel = campFireLevel;

                    QMapController map = QYGlobalData.Instance.CurrentMap;
                    Transform pos = map.transform.Find("Root/CampPoint");

                    // 底下的静态火
                    QFxManager.FxInfo fxBG = QFxManager.Instance.CreateFx("2_GongHui_huo_6", 2, true);
                    if (fxBG != null && fxBG.fxObject != null && pos != null)
                    {
                        fxBG.fxObject.transform.position = pos.position;
                    }

                    // 火焰
                    for (int i = 1; i <= campFireLevel; i++)
                    {

                        string path = "2_GongHui_huo_" + i;

                        var fx = GameObject.Find(path);
                        if (fx != null)
                        {
                            continue;
                        }

                        QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(path, 2);
                        if (fxInfo != null && fxInfo.fxObject != null)
                        {
                            if (pos != null)
                            {
                                fxInfo.fxObject.transform.position = pos.position;
                            }
                            fxList.Add(fxInfo);
                        }
                    }
                }
            }
            else
            {
                foreach(QFxManager.FxInfo fx in fxList)
                {
                    QFxManager.Instance.ReleaseFx(fx);
                }
                fxList.Clear();
                lastCampFireLevel = 0;
            }
        }

        /// <summary>
        /// A join updates head info for the new member. Counters change only for others, and
        /// trainees also raise trainee_num. A quit clears head info without touching counters. A
        /// promotion lowers only trainee_num, since member_num includes trainees. A title update
        /// replaces the title table and recomputes the local player's title.
        /// </summary>
        private void PushGuildEvent_Handler(QProtoMessage msg)
        {
            GuildEventPush push = (GuildEventPush)msg.Msg;
            switch (push.guild_event.event_type)
            {
                //加入社团（申请）
                case (int)GuildEventType.NEW_MEMBER_JOIN:
                    GuildMemberBasicDto memberInfo1 = push.guild_event.member_join.new_member;
                    ChangeGuildHeadInfo(memberInfo1.player_id, playerData.PlayerInfo.public_info.guild_name, memberInfo1.position, string.Empty);
                    if (!QYPlayerInfoData.Instance.IsSelf(memberInfo1.player_id))
                    {
                        basicInfo.member_num++;
                        if (memberInfo1.position == (int)GuildPosition.GUILD_POSITION_TRAINEE_MEMBER)
                        {
                            basicInfo.trainee_num++;
                        }
                        UpdateGuildRemind();
                    }
                    break;
                //退出社团
                case (int)GuildEventType.MEMBER_QUITE:
                    int playerId = push.guild_event.member_quit.quiter_id;
                    ChangeGuildHeadInfo(playerId, string.Empty, (int)GuildPosition.GUILD_POSITION_MEMBER);
                    break;
                //提拔成员
                case (int)GuildEventType.TRAINEE_BECOME_MEMBER:
                    basicInfo.trainee_num--;
                    UpdateGuildRemind();
                    ChangeGuildHeadInfo(push.guild_event.become_member.player_id, playerData.PlayerInfo.public_info.guild_name,
                        (int)GuildPosition.GUILD_POSITION_MEMBER);
                    break;
                case (int)GuildEventType.UPDATE_GUILD_TITLE:
                    guildDto.guild_title = push.guild_event.update_title;
                    int guild_position = playerData.PlayerInfo.public_info.guild_position;
                    int title_index = playerData.PlayerInfo.public_info.guild_title_index;
                    playerData.PlayerInfo.public_info.guild_title = GetTitleString(guild_position, title_index);
                    ChangeGuildHeadInfo(playerData.PlayerId, playerData.PlayerInfo.public_info.guild_name, guild_position, playerData.PlayerInfo.public_info.guild_title);
                    break;
            }
        }

        private void GuildTitleChangePush_Handler(QProtoMessage msg)
        {
            GuildTitleChangePush rsp = (GuildTitleChangePush)msg.Msg;
            ChangeGuildHeadInfo(rsp.player_id, rsp.guild_name, rsp.positon, rsp.new_title);
        }

        /// <summary>
        /// player_id is optional and defaults to 0.
        /// </summary>
        public void RequestGetGuildBasicInfo(int guild_id, int player_id = 0)
        {
            GetGuildBasicInfoRequest req = new GetGuildBasicInfoRequest();
            req.guild_id = guild_id;
            req.player_id = player_id;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_GUILD_BASIC_INFO, req);
        }

        /// <summary>
        /// A missing guild shows a tip. Otherwise it raises the event and, unless suppressed by
        /// ShowGuildInfo, opens UI_GuildInfoTips. The array order must match the Lua set_guild_id
        /// function's parameters.
        /// </summary>
        private void GetGuildBasicInfo_Handler(QProtoMessage msg)
        {
            GetGuildBasicInfoResponse rsp = (GetGuildBasicInfoResponse)msg.Msg;
            if (rsp.not_exist)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Is_Not_Exist"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_GUILD_BASIC_INFO, rsp);
                if (ShowGuildInfo)
                {
                    QUIManager.UI_Instance uiInst = QUIManager.Instance.CreateUI("UI_GuildInfoTips");
                    BaseLua lua = uiInst.objRoot.GetComponent<BaseLua>();
                    if (null != lua)
                    {
                        GuildBasicInfoDto basic_info = rsp.guild;
                        object[] param = new object[] { 
                            basic_info.level, basic_info.name, basic_info.president_name, basic_info.member_num, 
                            basic_info.trainee_num, basic_info.manifesto, rsp.player_position };
                        lua.CallLuaFunction("set_guild_id", param);
                    }
                }
            }
            ShowGuildInfo = true;
        }

        /// <summary>
        /// Open and end flip the flag and, on map 400, request fresh campfire info so effects and
        /// timers follow. The remind event tells inside from outside. Open forces the guild remind
        /// on directly, while end recomputes it. Level up applies the new level at once.
        /// </summary>
        private void GetCampFirePush_Handler(QProtoMessage msg)
        {
            GuildCampfirePush push = (GuildCampfirePush)msg.Msg;
            switch (push.event_type) {
                case (int)GuildEventType.OPEN_CAMP_FIRE:
                    isOpenCampFire = true;

                    QRemindParam param1 = new QRemindParam();
                    param1.type = QRemindType.GUILD;
                    param1.hasNew = true;
                    QNewEventRemindManager.Instance.UpdateRemind(param1);

                    if (QYGlobalData.Instance.CurrentMapId == 400)
                    {
                        RequesetCampFireInfo();
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, CampFireRemind.INSIDE_GUILD_OPEN);
                    }
                    else
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, CampFireRemind.OUTSIDE_GUILD_OPEN);
                    }
                    break;
                case (int)GuildEventType.CAMP_FIRE_END:
                    isOpenCampFire = false;
                    UpdateGuildRemind();

                    if (QYGlobalData.Instance.CurrentMapId == 400)
                    {
                        RequesetCampFireInfo();
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, CampFireRemind.INSIDE_GUILD_END);
                    }
                    else
                    {
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_CAMP_OPEN_REMIND, CampFireRemind.OUTSIDE_GUILD_END);
                    }
                    break;
                case (int)GuildEventType.CAMP_FIRE_LEVEL_UP:
                    campFireLevel = push.level;
                    UpdateCampFireExpReward();
                    UpadateCampFireShow();
                    break;
                default:
                    break;
            }
        }


        [ExportToLua]
        public void ClearRedPacket()
        {
            mRedPacket.Clear();
        }

        /// <summary>
        /// Only the four listed positions have custom title lists. title_index is 1-based into that
        /// list, so 2 gives the second custom title, and 0 or any other position falls back to the
        /// localized default for the position. Requires guildDto.
        /// </summary>
        [ExportToLua]
        public string GetTitleString(int guild_position, int title_index)
        {
            string title;
            List<string> titleList = null;
            switch (guild_position)
            {
                case (int)GuildPosition.GUILD_POSITION_PRESIDENT:
                    titleList = guildDto.guild_title.president;
                    break;
                case (int)GuildPosition.GUILD_POSITION_VICE_PRESIDENT:
                    titleList = guildDto.guild_title.vice_president;
                    break;
                case (int)GuildPosition.GUILD_POSITION_ELITE:
                    titleList = guildDto.guild_title.elite;
                    break;
                case (int)GuildPosition.GUILD_POSITION_MEMBER:
                    titleList = guildDto.guild_title.member;
                    break;
            }

            if (titleList != null && title_index > 0)
            {
                title = titleList[title_index - 1];
            }
            else
            {
                title = QLanguage.GetLangCustom("Guild_PositionHead_" + guild_position);
            }
            return title;
        }

        /// <summary>
        /// Holds the handlers for refreshing, completing, starring up and claiming guild tasks.
        /// They are live from construction until Destroy and write task state through the outer
        /// singleton.
        /// </summary>
        public class InternalData
        {
            public int ReferenceCount = 0;

            public InternalData()
            {
                Init();
                RegisterMsgHandler();
            }

            private void Init()
            {

            }

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_COMPLETE_GUILD_TASK, GetCompleteGuildTask_Handler);
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_REFRESH_GUILD_TASK, GetRefreshGuildTask_Handler);
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, ResponseLevelUpTaskStar_Handler);
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, ClaimGuildTaskCountReward_Handler);
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_COMPLETE_GUILD_TASK, GetCompleteGuildTask_Handler);
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_REFRESH_GUILD_TASK, GetRefreshGuildTask_Handler);
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, ResponseLevelUpTaskStar_Handler);
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, ClaimGuildTaskCountReward_Handler);
            }

            public void Destroy()
            {
                UnregisterMsgHandler();
            }

            // 刷新社团任务
            public void RequestRefreshGuildTask()
            {
                RefreshGuildTaskRequest req = new RefreshGuildTaskRequest();
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_REFRESH_GUILD_TASK, req);
            }

            /// <summary>
            /// A fresh task starts at progress 0. The star comes from the reply's start field, and
            /// refreshCount is incremented locally.
            /// </summary>
            private void GetRefreshGuildTask_Handler(QProtoMessage msg)
            {
                RefreshGuildTaskResponse rsp = (RefreshGuildTaskResponse)msg.Msg;
                Instance.taskId = rsp.guild_task_id;
                Instance.taskProgress = 0;
                Instance.guildTaskStar = rsp.start;
                Instance.guildTaskStatus = rsp.guild_status;
                Instance.refreshCount++;

                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_MAIN);

                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Task_Refresh"), QAutoTipsData.AutoTipsType.AUTO_TIPS_TYPE_MIDDLE, QAutoTipsData.AUTOTIPS_DURATION);
            }

            // 请求完成社团任务
            public void RequestCompleteGuildTask(List<int> petIds = null, bool IsQuick_complete = false)
            {
                if (QYBagData.Instance.IsAnyBagFull())
                {
                    QCommon.CreateBagFullTipsUI();
                    return;
                }

                CompleteGuildTaskRequest req = new CompleteGuildTaskRequest();
                if (petIds != null)
                {
                    req.pet_ids.AddRange(petIds);
                }
                req.quick_complete = IsQuick_complete;
                req.guild_task_id = Instance.taskId;

                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_COMPLETE_GUILD_TASK, req);
            }

            /// <summary>
            /// The reply carries the next task. Progress resets to 0 and the weekly count goes up
            /// by one locally.
            /// </summary>
            private void GetCompleteGuildTask_Handler(QProtoMessage msg)
            {
                CompleteGuildTaskResponse rsp = (CompleteGuildTaskResponse)msg.Msg;
                Instance.taskId = rsp.guild_task_id;

                // 刷新为下一个任务
                Instance.taskProgress = 0;
                Instance.guildTaskStatus = rsp.guild_status;
                Instance.weekly_finishedTaskCount++;
                Instance.guildTaskStar = rsp.star;

                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_MAIN);
                QEventCenter.Instance.SendEvent(QEventType.UI_REFRESH_GUILD_LIST);
            }

            /// <summary>
            /// Sends the star currently held; the reply's star replaces it.
            /// </summary>
            public void RequestLevelUpTaskStar()
            {
                LevelUpTaskStarRequest req = new LevelUpTaskStarRequest();
                req.current_star = Instance.guildTaskStar;
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_LEVEL_UP_TASK_STAR, req);
            }

            private void ResponseLevelUpTaskStar_Handler(QProtoMessage msg)
            {
                LevelUpTaskStarResponse rsp = (LevelUpTaskStarResponse)msg.Msg;
                Instance.guildTaskStar = rsp.star;

                QEventCenter.Instance.SendEvent(QEventType.UI_UPDATE_GUILD_MAIN);
            }

            /// <summary>
            /// Remembers the last 1-based index requested. The handler marks slot tempIndex-1 on
            /// any reply without reading it; for example, index 3 marks slot 2.
            /// </summary>
            int tempIndex = 0;
            public void ClaimGuildTaskCountReward(int index)
            {
                ClaimTaskCountRewardRequest req = new ClaimTaskCountRewardRequest();
                req.index = index;
                tempIndex = index;
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLAIM_TASK_COUNT_REWARD, req);
            }

            void ClaimGuildTaskCountReward_Handler(QProtoMessage msg)
            {
                Instance.hasClaimReward[tempIndex - 1] = true;
                QEventCenter.Instance.SendEvent(QEventType.REFRESH_LOOP_REWARD_STATUS);
            }
        }
    }
}
