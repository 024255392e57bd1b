/*
 * Keeps the client's ladder arena state in a lazily created singleton. Stamina limit, cost and
 * intervals are read from misc config at init; credits, rank and best rank come from the server's
 * rival list reply. Requests for the rival list, a duel and the duel log go out through
 * QMessageService. Each reply is forwarded on QEventCenter for the UI, and a successful duel reply
 * also starts ladder combat. A lookup maps a rank to a credit amount from the ladder credits
 * table.
 */
using System.Collections.Generic;
namespace MELVERIX
{
    public class QPVPLadderArenaData : QBaseData
    {
        /// <summary>
        /// Created on first Instance access and cleared by Destroy.
        /// </summary>
        private static QPVPLadderArenaData instance = null;

        #region state info
        public int credits = 0;
        /// <summary>
        /// 0 means no best rank is stored yet; smaller numbers are better ranks.
        /// </summary>
        public int BestRank = 0;
        public int BestRankReward = 0;
        public int rank = 0;
        /// <summary>
        /// The four stamina and credit interval values below are filled from misc config in
        /// GetMiscConfigValues.
        /// </summary>
        public int staminaLimit;
        public int creditInc_Interval;
        public int staminaInc_Interval;
        public int staminaCost;
        public int rewardCredits = 0;

        public int lastRank = 0;

        public bool lastChallengeWon = false;

        public int lastActiveTab = -1;
        #endregion

        #region singleton
        public static QPVPLadderArenaData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QPVPLadderArenaData();
                }
                return instance;
            }
        }
        #endregion

        #region init/clean up

        protected override void DoInit()
        {
            GetMiscConfigValues();
        }

        public override void Cleanup()
        {

        }

        /// <summary>
        /// Unregisters the handlers before dropping the instance, so the next Instance call builds
        /// a new object.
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
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST, HandleGetLadderRivalListResponse);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_PK_LADDER_RIVAL, HandlePkLadderRivalResponse);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_PK_LOG_LIST, HandleGetPkLogListResponse);
            QEventCenter.Instance.RegisterEvent(QEventType.REFRESH_PLAYER_INFO, PlayerDataChange_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST, HandleGetLadderRivalListResponse);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_PK_LADDER_RIVAL, HandlePkLadderRivalResponse);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_PK_LOG_LIST, HandleGetPkLogListResponse);
            QEventCenter.Instance.UnregisterEvent(QEventType.REFRESH_PLAYER_INFO, PlayerDataChange_Handler);
        }
        #endregion

        #region misc config
        /// <summary>
        /// MiscCfg row ids read by GetMiscConfigValues; each row's Para1 holds the value.
        /// </summary>
        private static int PVP_StaminaLimit_ID { get { return 150002; } }
        private static int PVP_StaminaRecInv_ID { get { return 150003; } }
        private static int PVP_StCost_ID { get { return 150004; } }
        private static int PVP_CdtGainInv_ID { get { return 150005; } }
        #endregion

        #region Message to Server
        public void RequestGetLadderRivalList()
        {
            ProtoBuf.GetLadderRivalListRequest req = new ProtoBuf.GetLadderRivalListRequest();
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_LADDER_RIVAL_LIST, req);
        }
        /// <summary>
        /// A null body is ignored. Otherwise the stored values are updated before the UI event goes
        /// out, so listeners can read them from Instance.
        /// </summary>
        private void HandleGetLadderRivalListResponse(QProtoMessage msg)
        {
            ProtoBuf.GetLadderRivalListResponse res = (ProtoBuf.GetLadderRivalListResponse)msg.Msg;
            if (res == null)
            {
                return;
            }
            credits = res.my_credits;
            rank = res.my_rank;
            // Stamina is stored on the player info data, not here.
            QYPlayerInfoData.Instance.Stamina = res.my_stamina;

            QEventCenter.Instance.SendEvent(QEventType.UI_GetLadderRivalListResponse, res);

            // A new best is a smaller rank number, or any rank when none is stored yet. For
            // example, best 12 and new rank 8 opens the reward screen and sets the best to 8. The
            // screen opens only while a map is loaded and a best rank was already stored, but the
            // best rank updates either way.
            if (BestRank == 0 || rank < BestRank)
            {
                if (BestRank != 0 && null != QYGlobalData.Instance.CurrentMap)
                    QUIManager.Instance.CreateUI("UI_PVPLadderArena_Reward");
                BestRank = rank;
            }
        }
        public void RequestPkLadderRival(int playerID, bool revenge)
        {
            // When the game mode forbids this, tips are shown and no request is sent.
            if (QGameModeManager.Instance.IsForbidden(210021))
            {
                QGameModeManager.Instance.ShowForbiddenTips();
                return;
            }
            ProtoBuf.PkLadderRivalRequest req = new ProtoBuf.PkLadderRivalRequest();
            req.rival_id = playerID;
            req.revenge = revenge;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_PK_LADDER_RIVAL, req);

        }
        private void HandlePkLadderRivalResponse(QProtoMessage msg)
        {
            ProtoBuf.PkLadderRivalResponse res = (ProtoBuf.PkLadderRivalResponse)msg.Msg;
            // The UI receives the reply whether or not it succeeded; combat starts only when ok is
            // set.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_PVP_LADDER_PK_RESPONSE, res);

            if (res.ok)
            {
                QMapData.Instance.EnterCombat(ProtoBuf.CombatType.COMBAT_LADDER, res.combat);
            }
        }
        private void PlayerDataChange_Handler(object param)
        {
        }
        public void RequestGetPkLogList()
        {
            ProtoBuf.GetPkLogListRequest req = new ProtoBuf.GetPkLogListRequest();
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_PK_LOG_LIST, req);
        }
        private void HandleGetPkLogListResponse(QProtoMessage msg)
        {
            ProtoBuf.GetPkLogListResponse res = (ProtoBuf.GetPkLogListResponse)msg.Msg;

            QEventCenter.Instance.SendEvent(QEventType.UI_Get_Ladder_Log, res);
        }
        #endregion

        #region getter
        /// <summary>
        /// Each value goes through int.Parse, which throws if Para1 is not an integer.
        /// </summary>
        void GetMiscConfigValues()
        {
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(PVP_StaminaLimit_ID);
            staminaLimit = int.Parse(cfg.Para1);

            cfg = CfgManager.GetConfigById<MiscCfg>(PVP_StaminaRecInv_ID);
            staminaInc_Interval = int.Parse(cfg.Para1);

            cfg = CfgManager.GetConfigById<MiscCfg>(PVP_StCost_ID);
            staminaCost = int.Parse(cfg.Para1);

            cfg = CfgManager.GetConfigById<MiscCfg>(PVP_CdtGainInv_ID);
            creditInc_Interval = int.Parse(cfg.Para1);
        }

        /// <summary>
        /// Finds the bracket that holds the rank: an exact StartRank match, an entry below the rank
        /// whose next entry starts above it, or the last entry when it is below. Example with rows
        /// starting at 1, 11 and 51: rank 30 passes row 1 (11 is not above 30) and returns row 11's
        /// credits; rank 60 reaches the last row; rank 0 matches none and returns 0. Rows are
        /// walked in table order, so brackets resolve this way only when StartRank ascends.
        /// </summary>
        public int GetCreditIncAmount(int _rank)
        {
            IList<CfgBase> ladderCfgs = CfgManager.GetConfig<LadderCreditsCfg>();
            for (int i = 0; i < ladderCfgs.Count; i++)
            {
                LadderCreditsCfg l = (LadderCreditsCfg)ladderCfgs[i];
                if (l.StartRank == _rank)
                    return l.RewardCredits;
                if (l.StartRank < _rank)
                {
                    if (i < ladderCfgs.Count - 1)
                    {
                        var nCfg = (LadderCreditsCfg)ladderCfgs[i + 1];
                        if (nCfg.StartRank > _rank)
                        {
                            return l.RewardCredits;
                        }
                    }
                    else
                    {
                        return l.RewardCredits;
                    }
                }
            }
            return 0;
        }

        public int GetStaminaIncAmount()
        {
            return 1;
        }
        #endregion
    }
}
