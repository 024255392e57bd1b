/*
 * Keeps the player's VIP state from the server and keeps the VIP and first-purchase reminders in
 * step with it. The GET_VIP_INFO response and the PUSH_VIP_INFO push both run through
 * setVipInfoDto. It rebuilds the per-level reward table, copies recharge totals and diamonds into
 * QYPlayerInfoData, raises UI events and then recomputes the VIP reminder. Claim requests go out
 * to the server, and their responses set flags in the local table or player data. Handlers are
 * attached in RegisterMsgHandler and detached in Destroy, which also drops the lazily built
 * singleton.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QVipData : QBaseData
    {
        /// <summary>
        /// Created on first access to Instance and set back to null by Destroy, so the next access
        /// after Destroy builds a fresh object.
        /// </summary>
        private static QVipData instance;
        /// <summary>
        /// Keyed by VIP level. SetVipInfo fills levels 1 to GameConfig.MaxVipLevel with unclaimed
        /// defaults before it lays the server entries over them.
        /// </summary>
        private Dictionary<int, VipDetailDto> m_DicAllVipInfo = new Dictionary<int, VipDetailDto>();
        /// <summary>
        /// Added to the total recharge in GetCurrentRechargeMoney and subtracted in
        /// GetNextLevelNeedMoney. DoInit resets it to 0.
        /// </summary>
        private int rechargeRebate;
        public List<RechargeDto> mRecharged_rmbs;
        public GrowUpPlainDto mPlain;
        public bool is_NovicePack;
        /// <summary>
        /// Starts true. While it stays true, NeedRemindFirstPurchaseVip reports a reminder even
        /// when no purchase reward is waiting to be claimed.
        /// </summary>
        public bool EnterFirstPurchaseRewardUi = true;

        [ExportToLua]
        public static QVipData Instance
        {
            get { return instance ?? (instance = new QVipData()); }
        }

        #region implement QIData

        protected override void DoInit()
        {
            rechargeRebate = 0;
        }

        public override void Cleanup()
        { }

        public static void Destroy()
        {
            // Handlers are removed before Cleanup and before the reference is dropped, so no
            // callbacks reach the discarded object.
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        #endregion

        #region implement QBaseData

        protected override void RegisterMsgHandler()
        {
            // Each registration here has a matching line in UnregisterMsgHandler. Keep the two
            // lists paired, or a handler stays attached after Destroy.
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_VIP_REWARD, ClaimVipRewardResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_VIP_INFO, GetVipInfoResponse_handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, ClaimFirstPurchaseRewardResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_VIP_INFO, PushVipInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UpdateVIPNewRemind, UpdateVIPNewRemind_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_VIP_REWARD, ClaimVipRewardResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_VIP_INFO, GetVipInfoResponse_handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, ClaimFirstPurchaseRewardResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_VIP_INFO, PushVipInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UpdateVIPNewRemind, UpdateVIPNewRemind_Handler);
        }

        [ExportToLua]
        public GrowUpPlainDto plain
        {
            set
            {
                // Setting the plan through this property also refreshes the recharge-bonus
                // reminder. Writing mPlain directly, as SetPlainCliamRewardById does, skips that
                // refresh.
                mPlain = value;
                QRechargeBonusData.Instance.NewRemindState();
            }
            get
            {
                return mPlain;
            }
        }
        #endregion
        private void PushVipInfo_Handler(QProtoMessage msg)
        {
            VipInfoPush msgRaw = msg.Msg as VipInfoPush;
            // Pushes take the same path as the GET_VIP_INFO response, but they leave month card
            // info alone and do not raise InitUICharge.
            setVipInfoDto(msgRaw.vip_info);
        }

        private void UpdateVIPNewRemind_Handler(object param)
        {
            NewRemindState();
        }
        [ExportToLua]
        public void RequestGetVipInfo()
        {
            GetVipInfoRequest vipInfoResponse = new GetVipInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_VIP_INFO, vipInfoResponse);
        }

        private void GetVipInfoResponse_handler(QProtoMessage msg)
        {
            GetVipInfoResponse vipInfoResponse = msg.Msg as GetVipInfoResponse;

            // Month card info is refreshed only here, not on pushes.
            QYPlayerInfoData.Instance.PlayerInfo.month_card_info = vipInfoResponse.month_card_info;
            setVipInfoDto(vipInfoResponse.vip_info);

            QEventCenter.Instance.SendEvent(QEventType.InitUICharge);
        }

        private void setVipInfoDto(VipInfoDto dto)
        {
            // Order matters here. The table and VipLevel must be updated before NewRemindState at
            // the end, because NeedRemindVip reads both.
            SetVipInfo(dto.detail);
            plain = dto.plain;
            QYPlayerInfoData.Instance.VipLevel = dto.vip_level;
            QYPlayerInfoData.Instance.chongzhirmb = dto.total_recharge;
            QYPlayerInfoData.Instance.Today_rmb = dto.today_recharge;
            mRecharged_rmbs = dto.recharged_rmbs;
            QEventCenter.Instance.SendEvent(QEventType.UpdateChargeCount, dto.recharged_rmbs);
            rechargeRebate = dto.recharge_rebate;
            QYPlayerInfoData.Instance.RedDiamond = dto.current_red_diamond;
            QYPlayerInfoData.Instance.ClaimedFirstPurchaseReward = dto.claim_frist_recharge;
            // The old BlueDiamond value has to be compared before the next assignment overwrites
            // it. For example, stored 100 and incoming 150 raises the three reminder events, while
            // 100 to 80 raises none.
            if (dto.current_blue_diamond > QYPlayerInfoData.Instance.BlueDiamond)
            {
                QEventCenter.Instance.SendEvent(QEventType.UpdateVIPNewRemind);
                QEventCenter.Instance.SendEvent(QEventType.UpdateFavorableActivityRemind);
                QEventCenter.Instance.SendEvent(QEventType.UpdateFirstPurchaseNewRemind);
            }
            QYPlayerInfoData.Instance.BlueDiamond = dto.current_blue_diamond;
            QEventCenter.Instance.SendEvent(QEventType.DiamondCountChange);
            // Feeds the seven-goal PAY progress with today's recharge, which was assigned a few
            // lines above.
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.PAY, QYPlayerInfoData.Instance.Today_rmb);

            NewRemindState();
        }

        [ExportToLua]
        public void RequestClaimVipReward(int type, int VipLevel,int Price = 0)
        {
            // A full bag stops the request before any SDK report or message is sent.
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }
            ClaimVipRewardRequest msg = new ClaimVipRewardRequest { spend_type = (SpendType)type, vip_level = VipLevel };
            // Type 0 is sent only as the spend type. Any other type first reports a purchase of
            // Price to the SDK and then sends the claim.
            if (type != 0)
            {
                SDKManager.Instance.SDKOnPurchase((int)SDKManager.SDKPurchaseType.CHANNEL_BUY_FREYA, Price, (int)SDKManager.SDKPurchasePaySource.PS_VIP);
            }
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CLAIM_VIP_REWARD, msg);
        }

        private void ClaimVipRewardResponse_Handler(QProtoMessage msg)
        {
            ClaimVipRewardResponse response = msg.Msg as ClaimVipRewardResponse;
            // The flag is updated before NewRemindState so that the reminder sees the newly
            // claimed level.
            setVipDetailInfo(response);
            NewRemindState();
            QEventCenter.Instance.SendEvent(QEventType.ShowClaimReward, response);
        }

        public void CheckFirstPurchaseRemind()
        {
            bool canClaim = NeedRemindFirstPurchaseVip();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.FIRST_PURCHASE,
                hasNew = canClaim
            });
        }

        private bool NeedRemindFirstPurchaseVip()
        {
            // True when the player has purchased and has not claimed the reward yet. Otherwise the
            // result falls back to EnterFirstPurchaseRewardUi.
            bool canClaim = QYPlayerInfoData.Instance.HavePurchased() && !QYPlayerInfoData.Instance.ClaimedFirstPurchaseReward;
            if (!canClaim)
            {
                canClaim = EnterFirstPurchaseRewardUi;
            }
            return canClaim;
        }

        public void RequestClaimFirstPurchaseReward()
        {
            ClaimFirstRechargeRewardRequest firstPurchaseReward = new ClaimFirstRechargeRewardRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CLAIM_FIRST_RECHARGE_REWARD, firstPurchaseReward);
        }

        private void ClaimFirstPurchaseRewardResponse_Handler(QProtoMessage msg)
        {
            // The response body is not read. Any reply to this message marks the reward as claimed
            // locally and refreshes both reminders.
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Claim_Success"));
            QYPlayerInfoData.Instance.ClaimedFirstPurchaseReward = true;
            CheckFirstPurchaseRemind();
            QEventCenter.Instance.SendEvent(QEventType.UpdateFirstPurchaseNewRemind);
        }
        private void SetVipInfo(List<VipDetailDto> list)
        {
            // Example: with MaxVipLevel 10 and a list holding only level 3, keys 1 to 10 get
            // defaults and then key 3 is replaced by the server object. Levels from the server
            // above the maximum are added as extra keys.
            for (int i = 0; i < GameConfig.MaxVipLevel; i++)
            {
                VipDetailDto dto = new VipDetailDto { vip_level = i + 1, buy_item = false, free_item = false };
                m_DicAllVipInfo[dto.vip_level] = dto;
            }
            for (int i = 0; i < list.Count; i++)
            {
                VipDetailDto dto = list[i];
                m_DicAllVipInfo[dto.vip_level] = dto;
            }
        }

        private void setVipDetailInfo(ClaimVipRewardResponse response)
        {
            // Needs SetVipInfo to have stored this level, because the indexer throws
            // KeyNotFoundException otherwise. The stored DTO is changed in place. Any spend type
            // other than SPEND_FREE counts as a purchase.
            int key = response.vip_level;
            if (response.spend_type == SpendType.SPEND_FREE)
            {
                m_DicAllVipInfo[key].free_item = true;
            }
            else
            {
                m_DicAllVipInfo[key].buy_item = true;
            }
        }

        public VipDetailDto getVipDetailDtoByVIPLevel(int VIPLevel)
        {
            // Throws for a level that is not in the table. VipLevelItemIsBuy is the checked
            // lookup, which returns false instead.
            return m_DicAllVipInfo[VIPLevel];
        }

        public void NewRemindState()
        {
            bool hasNew = NeedRemindVip();
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.VIP,
                hasNew = hasNew
            });
        }

        private bool NeedRemindVip()
        {
            int currentVipLevel = QYPlayerInfoData.Instance.VipLevel;
            // VIP level 0 never shows a reminder.
            if (currentVipLevel == 0)
            {
                return false;
            }

            // Example: at VIP 3 with free items claimed for levels 1 and 2 but not 3, the loop
            // finds level 3 and returns true.
            foreach (int VIPLevel in m_DicAllVipInfo.Keys)
            {
                if (VIPLevel > 0 && VIPLevel <= currentVipLevel && !m_DicAllVipInfo[VIPLevel].free_item)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetVipLevelByBuyTimes(QuicklyBuyType type)
        {
            // Gold keeps 0 here and has no branch in the loop below, so it always returns 0.
            int buyTimes = 0;
            switch (type)
            {
                case QuicklyBuyType.QUICKLY_BUY_GOLD:
                    break;
                case QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER:
                    buyTimes = QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount;
                    break;
                case QuicklyBuyType.QUICKLY_BUY_SPECIALKEY:
                    buyTimes = QYPlayerInfoData.Instance.DailyBuyMagicKeyCount;
                    break;
                case QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY:
                    buyTimes = QYPlayerInfoData.Instance.DailyBuyCityRuinsKeyCount;
                    break;
                case QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN:
                    buyTimes = QYPlayerInfoData.Instance.DailyBuyGuildFightToken;
                    break;
            }
            var cfgs = CfgManager.GetConfig<VipCfg>();
            // Returns the VipLvl of the first config entry, in config order, whose daily limit is
            // above the count already bought. Example: 2 power purchases and limits 1, 2, 3 match
            // the entry with limit 3. The method returns 0 when nothing matches.
            for (var i = 0; i < cfgs.Count; i++)
            {
                VipCfg vipCfg = cfgs[i] as VipCfg;
                if (vipCfg == null)
                    continue;
                if (type == QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER)
                {
                    if (vipCfg.PhysicalPowerBuyLimit > buyTimes)
                        return vipCfg.VipLvl;
                }
                else if (type == QuicklyBuyType.QUICKLY_BUY_SPECIALKEY)
                {
                    if (vipCfg.KeyBuyLimit > buyTimes)
                        return vipCfg.VipLvl;
                }
                else if (type == QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY)
                {
                    if (vipCfg.CityRuinsKeyBuyLimit > buyTimes)
                        return vipCfg.VipLvl;
                }
                else if (type == QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN)
                {
                    if (vipCfg.TokenBuyLimit > buyTimes)
                        return vipCfg.VipLvl;
                }
            }
            return 0;
        }

        public int GetRechargeRebate()
        {
           return rechargeRebate; 
        }

        [ExportToLua]
        public bool VipLevelItemIsBuy(int VipLevel)
        {
            if (m_DicAllVipInfo.ContainsKey(VipLevel))
            {
                var dto = m_DicAllVipInfo[VipLevel];
                return dto.buy_item;
            }
            return false;
        }

        [ExportToLua]
        public void SetPlainCliamRewardById(int cfgid)
        {
            // Does nothing when no plan is loaded or the id is already listed, so ids are never
            // duplicated.
            if (mPlain != null  && !mPlain.claimed_reward.Contains(cfgid))
            {
                mPlain.claimed_reward.Add(cfgid);
            }


        }
        [ExportToLua]
        public int GetNextLevelNeedMoney()
        {
            int needMoney = -1;//满值了
            int level = QYPlayerInfoData.Instance.VipLevel;
            if (level < GameConfig.MaxVipLevel)
            {
                // Config id level + 2 is used as the next level's entry, which treats ids as VIP
                // level plus one, matching the MaxVipLevel + 1 lookup in GetNextNeedMoney.
                var cfg = CfgManager.GetConfigById<VipCfg>(level + 2);
                // Example: NeedRmb 500, total recharge 300 and rebate 50 give 150. The result can
                // be 0 or negative when the recharge already covers the threshold.
                needMoney = cfg.NeedRmb - QYPlayerInfoData.Instance.chongzhirmb - Instance.GetRechargeRebate();
            }
            return needMoney;
        }
        [ExportToLua]
        public int GetCurrentRechargeMoney()
        {
            // The same sum that GetNextLevelNeedMoney subtracts from the next threshold.
            return QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate();
        }

        [ExportToLua]
        public int GetNextNeedMoney()
        {
            int level = QYPlayerInfoData.Instance.VipLevel;
            VipCfg cfg;
            if (level < GameConfig.MaxVipLevel)
            {
                cfg = CfgManager.GetConfigById<VipCfg>(level + 2);
            }
            else
            {
                // At the maximum level the threshold of that level itself is returned, rather than
                // -1 as in GetNextLevelNeedMoney.
                cfg = CfgManager.GetConfigById<VipCfg>(GameConfig.MaxVipLevel + 1);
            
            }
            
            return cfg.NeedRmb;
        }


    }
}
