/*
 * Sends the recharge-rebate claim and handles its outcome in two places: the response handler and
 * the player-data-change event for the same message id. On success the response handler only asks
 * QVipData to refresh VIP info, while the reward tip is built from the change push. Failure
 * results show a localized tip keyed by the numeric result. Destroy unregisters both handlers and
 * clears the lazily created singleton, so the next Instance access builds a new one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QReChargeRebateData : QBaseData
    {
        private const int MsgClaimRechargeRebate = 4114;
        private const int EventPlayerDataChange = 3110;
        private const int AutoTipsAlert = 1;

        private static QReChargeRebateData instance = null;

        public static QReChargeRebateData Instance => instance = instance ?? new QReChargeRebateData();

        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Unregistering before clearing the field stops the message service and event
                // center from calling handlers on the discarded object.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            // The same id is used to send the request and to receive its response.
            QMessageService.Instance.RegisterMsg(MsgClaimRechargeRebate,
                ClaimRechargeRebate_Handler);
            QEventCenter.Instance.RegisterEvent(EventPlayerDataChange, PlayerDataChange_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg(MsgClaimRechargeRebate,
                ClaimRechargeRebate_Handler, null);
            QEventCenter.Instance.UnregisterEvent(EventPlayerDataChange, PlayerDataChange_Handler);
        }

        // 领取充值返利
        public void ClaimRechargeRebateRequest()
        {
            ClaimRechargeRebateRequest request = new ClaimRechargeRebateRequest();
            QMessageService.Instance.SendLogicMsg(MsgClaimRechargeRebate, request);
        }

        private void ClaimRechargeRebate_Handler(QProtoMessage msg)
        {
            ClaimRechargeRebateResponse response = (ClaimRechargeRebateResponse) msg.Msg;
            // Any result not listed here gets neither a VIP refresh nor a tip.
            switch (response.result)
            {
                case ClaimRechargeRebateResponse.Result.OK:
                    QVipData.Instance.RequestGetVipInfo();
                    break;
                case ClaimRechargeRebateResponse.Result.NOT_AVALIABLE:
                case ClaimRechargeRebateResponse.Result.HAS_CLAIMED:
                case ClaimRechargeRebateResponse.Result.NOT_TIME_OUT:
                    // The key uses the result's integer value, so a result of 2 would look up
                    // "BeateTest_Charge_ERROR_2".
                    QCommon.CreateAutoTips(
                        QLanguage.GetLangCustom("BeateTest_Charge_ERROR_" + (int) response.result), 3,
                        AutoTipsAlert, 0f);
                    break;
            }
        }

        private void PlayerDataChange_Handler(object param)
        {
            PlayerChangePush push = (PlayerChangePush) param;
            // The direct cast throws on a non-null param of another type, so the null check only
            // covers a null param.
            if (push == null ||
                push.msg_id != MsgClaimRechargeRebate)
                return;
            List<QDropParam> rewardList = QYGameDataManager.Instance.GetAllDropList(push.change);
            int rmb = 0;
            int money = 0;
            // If several drops share a ConfigId, the last count wins rather than being summed, and
            // an absent id leaves 0.
            for (int i = 0; i < rewardList.Count; i++)
            {
                QDropParam drop = rewardList[i];
                if (drop.ConfigId == 4)
                {
                    rmb = drop.Count;
                }
                else if (drop.ConfigId == 5)
                {
                    money = drop.Count;
                }
            }

            string content = QLanguage.GetLangCustom("BeateTest_Charge_Success").Replace("%1", rmb.ToString());
            content = content.Replace("%2", money.ToString());
            QCommon.CreateAutoTips(content, 3, AutoTipsAlert, 0f);
        }
    }
}
