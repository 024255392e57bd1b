using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Data shared by several screens: the server's world level (and the experience bonus of a
    /// player below it), quick buys of stamina, keys and tokens, and the compare-notes duel
    /// between two players on the map (an invitation shows a popup, the result is shown over
    /// the players' heads by QMapController).
    /// </summary>
    [ExportToLua]
    public class QCommonData : QBaseData
    {
        private static QCommonData instance;
        public static QCommonData Instance
        {
            get { return instance ?? (instance = new QCommonData()); }
        }

        public int WorldLevel;
        /// <summary>
        /// Extra experience, as a fraction, for a player below the world level.
        /// </summary>
        private float worldLevelExpAddRatio;
        private bool hasWorldLevelInfo;

        /// <summary>
        /// Invitations received and not yet shown, oldest first.
        /// </summary>
        private readonly Queue<CompareNotesPlayerDto> compareNotesInvitations = new Queue<CompareNotesPlayerDto>();
        private CompareNotesPlayerDto showingInvitation;

        public QCommonData()
        {
        }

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
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_WORLD_LEVEL_INFO, GetWorldLevelInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_COMPARE_NOTES, CompareNotesPush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_REPLY_TO_COMPARE_NOTES, ReplyToCompareNotesPush_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.PUSH_SYNC_COMPARE_NOTES_RESULT, SyncCompareNotesResultPush_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_WORLD_LEVEL_INFO, GetWorldLevelInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_COMPARE_NOTES, CompareNotesPush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_REPLY_TO_COMPARE_NOTES, ReplyToCompareNotesPush_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.PUSH_SYNC_COMPARE_NOTES_RESULT, SyncCompareNotesResultPush_Handler);
        }

        public override void Cleanup()
        {
            compareNotesInvitations.Clear();
            showingInvitation = null;
        }

        #region world level
        public void RequestGetWorldLevelInfo()
        {
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_WORLD_LEVEL_INFO, new GetWorldLevelInfoRequest());
        }

        private void GetWorldLevelInfoResponse_Handler(QProtoMessage msg)
        {
            GetWorldLevelInfoResponse res = (GetWorldLevelInfoResponse)msg.Msg;
            WorldLevel = res.world_level;
            worldLevelExpAddRatio = res.exp_add_ratio;
            hasWorldLevelInfo = true;
        }

        /// <summary>
        /// How far the player is below the world level and the experience factor that follows;
        /// null until the server has told the world level.
        /// </summary>
        public WorldLevelInfo GetWorldLevelInfo()
        {
            if (!hasWorldLevelInfo)
            {
                return null;
            }
            WorldLevelInfo info = new WorldLevelInfo();
            info.LevelDifference = WorldLevel - QYPlayerInfoData.Instance.Level;
            info.AddRatio = info.LevelDifference > 0 ? 1f + worldLevelExpAddRatio : 1f;
            info.DescContent = QLanguage.GetLangCustom("WorldLevel_Desc")
                .Replace("%1", WorldLevel.ToString())
                .Replace("%2", Mathf.RoundToInt((info.AddRatio - 1f) * 100).ToString());
            return info;
        }
        #endregion

        /// <summary>
        /// buyType is a QuicklyBuyType; count is how many, 0 for the fixed amount of that kind.
        /// </summary>
        public void RequestQuicklyBuy(int buyType, int count)
        {
            QuicklyBuyRequest req = new QuicklyBuyRequest();
            req.buy_type = buyType;
            req.buy_count = count;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_QUICKLY_BUY, req);
        }

        #region compare notes
        public void LaunchCompareNotes(int playerId)
        {
            CompareNotesRequest req = new CompareNotesRequest();
            req.to_player_id = playerId;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_COMPARE_NOTES, req);
        }

        /// <summary>
        /// Ends the duel; isRefused when it ends by the player's refusal.
        /// </summary>
        public void RequestCloseCompareNotes(bool isRefused)
        {
            CloseCompareNotesRequest req = new CloseCompareNotesRequest();
            req.is_refused = isRefused;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_CLOSE_COMPARE_NOTES, req);
        }

        private void CompareNotesPush_Handler(QProtoMessage msg)
        {
            CompareNotesPush push = (CompareNotesPush)msg.Msg;
            if (push.player != null)
            {
                compareNotesInvitations.Enqueue(push.player);
            }
        }

        /// <summary>
        /// The invited player said no.
        /// </summary>
        private void ReplyToCompareNotesPush_Handler(QProtoMessage msg)
        {
            ReplyToCompareNotesPush push = (ReplyToCompareNotesPush)msg.Msg;
            if (push.player != null)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("CompareNotes_Refused").Replace("%1", push.player.name));
            }
        }

        private void SyncCompareNotesResultPush_Handler(QProtoMessage msg)
        {
            SyncCompareNotesResultPush push = (SyncCompareNotesResultPush)msg.Msg;
            // Kept until the map shows it, as the map may still be loading.
            QYGlobalData.Instance.CachedCompareNotesResult = push;
            QEventCenter.Instance.SendEvent(QEventType.RefreshHeadUIControler, push);
        }

        /// <summary>
        /// Called each frame on the map: shows the oldest invitation when none is shown and the
        /// player is free to answer.
        /// </summary>
        public void CheckCompareNotesRemind()
        {
            if (showingInvitation != null || compareNotesInvitations.Count == 0)
            {
                return;
            }
            if (QYGlobalData.Instance.IsInLoading)
            {
                return;
            }
            showingInvitation = compareNotesInvitations.Dequeue();
            string content = QLanguage.GetLangCustom("CompareNotes_Invite").Replace("%1", showingInvitation.name);
            List<string> labels = new List<string> { QLanguage.GetLangCustom("Common_Refuse"), QLanguage.GetLangCustom("Common_Accept") };
            List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback> { RefuseCompareNotes, AcceptCompareNotes };
            QCommon.CreateCommonPopup(content, labels, callbacks);
        }

        private void AcceptCompareNotes()
        {
            ReplyCompareNotes(true);
        }

        private void RefuseCompareNotes()
        {
            ReplyCompareNotes(false);
        }

        private void ReplyCompareNotes(bool agreed)
        {
            if (showingInvitation == null)
            {
                return;
            }
            ReplyToCompareNotesRequest req = new ReplyToCompareNotesRequest();
            req.player_id = showingInvitation.id;
            req.agreed = agreed;
            showingInvitation = null;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_REPLY_TO_COMPARE_NOTES, req);
        }
        #endregion
    }
}
