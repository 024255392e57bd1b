/*
 * Keeps the client's copy of today's daily sign-in entry and the VIP sign-in reward flag, and
 * turns them into the DAY_SIGN reminder. RequestGetSignInInfo sends the info request. Its response
 * sets Activity_day, picks today's entry from the returned list, and stores the reward flag. The
 * sign-in and reward-claim responses then change that cached state, and a UI event can also
 * trigger a check. Every path ends in NewRemind, which recomputes the reminder from the current
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    using ProtoBuf;

    public class QEveryDayData : QBaseData
    {
        /// <summary>
        /// Created lazily by Instance; Destroy sets it back to null.
        /// </summary>
        private static QEveryDayData instance;

        public static QEveryDayData Instance
        {
            get
            {
                if (instance == null)
                    instance = new QEveryDayData();
                return instance;
            }
        }

        /// <summary>
        /// Only the entry whose day equals Activity_day is kept. It stays null until an info
        /// response arrives, or when no entry matches, and while it is null the reminder is always
        /// off.
        /// </summary>
        private SignInDto mSignInDto;
        /// <summary>
        /// Stays -1 until the first info response sets it.
        /// </summary>
        private int mActivity_day = -1;

        /// <summary>
        /// Starts true, so no VIP reminder can appear before the server reports the real value.
        /// </summary>
        public bool mIsVIPRewardPickUp = true;

        protected override void DoInit()
        {
        }

        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            // Handlers are unregistered before the instance is dropped, so the next Instance call
            // builds a fresh object with default fields.
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SIGN_IN_INFO, GetSiginInfoResponse_handler);//获取签到信息回包
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_SIGN_IN_REWARD, GetClaimSignInRewardResponse_handler);//领取VIP签到奖励回包
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SIGN_IN, GetSiginInResponse_handler);//签到回包
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_CHONG_ZHI, UpdateSiginNew_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SIGN_IN_INFO, GetSiginInfoResponse_handler, null);//获取签到信息回包
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_SIGN_IN_REWARD, GetClaimSignInRewardResponse_handler, null);//领取VIP签到奖励回包
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SIGN_IN, GetSiginInResponse_handler, null);//签到回包
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_CHONG_ZHI, UpdateSiginNew_Handler);
        }

        public int Activity_day
        {
            get
            {
                return mActivity_day;
            }
            set
            {
                mActivity_day = value;
            }
        }

        void UpdateSiginNew_Handler(object param)
        {
            NewRemind();
        }

        /// <summary>
        /// 请求签到信息
        /// </summary>
        public void RequestGetSignInInfo()
        {
            GetSignInInfoRequest msg = new GetSignInInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SIGN_IN_INFO, msg);
        }
        //5844
        void GetSiginInfoResponse_handler(QProtoMessage msg)
        {
            GetSignInInfoResponse response = (GetSignInInfoResponse)msg.Msg;
            // Must be set before GetSignInDto, which matches list entries against Activity_day.
            Activity_day = response.activity_day;
            mSignInDto = GetSignInDto(response.day_signs);
            mIsVIPRewardPickUp = response.reward;
            NewRemind();
        }
        //5843
        void GetClaimSignInRewardResponse_handler(QProtoMessage msg)
        {
            // Any reply to the claim is taken as success; the message body is not read.
            mIsVIPRewardPickUp = true;
            NewRemind();
        }
        void GetSiginInResponse_handler(QProtoMessage msg)
        {
            SignInResponse response = (SignInResponse)(msg.Msg);
            if (mSignInDto != null)
                mSignInDto.status = response.status;
            // When the daily-reset flag is set, the status just written is replaced with
            // SIGN_IN_STATUS_NO and the flag is cleared. The event below still carries the
            // server's status.
            if (QYGameDataManager.Instance.ResetDailyData)
            {
                ClearSignInDto();
                QYGameDataManager.Instance.ResetDailyData = false;
            }
            NewRemind();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_UPDATE_SIGININ, (int)response.status);
        }

        void ClearSignInDto()
        {
            if (mSignInDto != null)
                mSignInDto.status = SignInStatus.SIGN_IN_STATUS_NO;
        }

        public void NewRemind()
        {
            var hasNewRemind = IsShowNewRemind();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.DAY_SIGN, hasNew = hasNewRemind });
        }

        /// <summary>
        /// Checks run in order, and the first hit wins. Example: with Para1 "100", Today_rmb 150
        /// and the VIP reward already picked up, status 1 gives true and status 2 gives false.
        /// </summary>
        bool IsShowNewRemind()
        {
            var todaySignItem = mSignInDto;
            if (todaySignItem == null)
                return false;

            if (QYPlayerInfoData.Instance.VipLevel > 0 && !mIsVIPRewardPickUp)
                return true;

            if ((int)todaySignItem.status == 0)
                return true;

            MiscCfg misccfg = CfgManager.GetConfigById<MiscCfg>(330002, false);
            if (misccfg == null)
                return false;
            // Para1 must parse as an integer. It is the threshold compared against Today_rmb.
            int getRangeUnLock = int.Parse(misccfg.Para1);

            if (QYPlayerInfoData.Instance.Today_rmb >= getRangeUnLock && (int)todaySignItem.status < 2)
                return true;
            return false;
        }

        /// <summary>
        /// Scans the list in order and returns the first entry whose day equals Activity_day, or
        /// null if none does.
        /// </summary>
        SignInDto GetSignInDto(List<SignInDto> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].day == Activity_day)
                    return list[i];
            }
            return null;
        }
    }
}
