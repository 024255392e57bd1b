/*
 * Drives the VIP panel: the top half shows the player's real VIP level and recharge progress
 * toward the next level, and the bottom half shows the perks, free gift and paid gift of a viewed
 * level that the player can page through. PreInit caches the data singleton and wires the widgets,
 * and PostInit turns each VipCfg row's "id;count" item strings into an ItemInfo list before
 * drawing both halves. The viewed level, m_CurrentVipLevel, is shared by the paging buttons, icon
 * tips, buy flow and claim requests, so every action applies to the level on screen. Server
 * responses arrive as events that redraw the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Config rows are keyed one above the VIP level they describe, so each lookup here adds 1 to a
    /// level (level 3 reads row 4).
    /// </summary>
    public class QVipUIController : QBaseController
    {
        /// <summary>
        /// Per-level claim state, read through getVipDetailDtoByVIPLevel in UpdateVipInfo.
        /// </summary>
        private QVipData data;
        private UILabel LblCurrentVipLevel;
        private UILabel LblNextVipLevel;
        private UIProgressBar ExpProgrssBar;
        private UILabel mUIProgressBarValue;
        private UILabel LblTitle;
        private UILabel LblDetail;
        private UILabel LblNextLevelNeed;
        /// <summary>
        /// Level shown in the bottom half, kept at 1 or above; it starts at the player's own level
        /// and is also the level sent with claim and buy requests.
        /// </summary>
        private int m_CurrentVipLevel;
        /// <summary>
        /// Gift items parsed once in PostInit, one entry per VipCfg row, searched by
        /// getItemInfoByVipId.
        /// </summary>
        private List<ItemInfo> mItemInfo = new List<ItemInfo>();
        /// <summary>
        /// The raw VipCfg rows, kept so getMaxLookLevelById can search them again after PostInit.
        /// </summary>
        private IList<CfgBase> mlist;
        private Transform mBtnClaim;
        private Transform mBtnBuy;
        private Transform mIcon1;
        private Transform mIcon2;
        private UILabel mBtnClaimLable;
        private UILabel mBtnBuyLable;
        private Transform mNext;
        private Transform mfinal;
        private UILabel mNoteLable;

        /// <summary>
        /// Template from InitUI with %1 for the missing amount and %2 for the next level;
        /// UpdateUpperInfo reads it, so InitUI must run first.
        /// </summary>
        private string next_level_need;


        /// <summary>
        /// vipId holds the config row id, which is the VIP level plus 1, not the level.
        /// </summary>
        public struct ItemInfo
        {
            public int vipId;
            public int itemFreeCfgid;
            public int itemFreeNum;
            public int itemBuyItemCfgid;
            public int itemBuyItemNum;
        }

        /// <summary>
        /// Particle effect on the claim button, played only while a free gift can still be claimed
        /// at the viewed level.
        /// </summary>
        private QParticleMoveQuardEffect m_efxBtnClaim = null;


        protected override void PreInit()
        {
            data = QVipData.Instance;
            InitUI();           
        }

        protected override void PostInit()
        {           
            // Each row's FreeItem and BuyItem must read "id;count". Any other number of parts
            // leaves that pair at 0, and non-numeric parts make int.Parse throw, which stops the
            // setup.
            IList<CfgBase> list = CfgManager.GetConfig<VipCfg>();

            mlist = list;

            for (int i = 0; i < mlist.Count; i++)
            {

                VipCfg vipCfg = mlist[i] as VipCfg;

                if (vipCfg != null)
                {
                    ItemInfo itemInfo = new ItemInfo();                                             
                    string[] freeItemParts = vipCfg.FreeItem.Split(';');
                    if (freeItemParts.Length == 2)
                    {
                        itemInfo.itemFreeCfgid = int.Parse(freeItemParts[0]);
                        itemInfo.itemFreeNum = int.Parse(freeItemParts[1]);
                    }
                    string[] buyItemParts = vipCfg.BuyItem.Split(';');
                    if (buyItemParts.Length == 2)
                    {
                        itemInfo.itemBuyItemCfgid = int.Parse(buyItemParts[0]);
                        itemInfo.itemBuyItemNum = int.Parse(buyItemParts[1]);
                    }
                    itemInfo.vipId = vipCfg.Id;
                    mItemInfo.Add(itemInfo);
                }
            }

            // Draws the top half first, then the bottom half at the player's level, with 0 shown
            // as 1 because the bottom half has no page for level 0.
            UpdateUpperInfo();

            m_CurrentVipLevel = QYPlayerInfoData.Instance.VipLevel == 0 ? 1 : QYPlayerInfoData.Instance.VipLevel;
            UpdateVipInfo(m_CurrentVipLevel);
        }


        /// <summary>
        /// Linear search where the first match wins; an unknown id returns an all-zero ItemInfo, so
        /// the icons get cfg id 0 and count 0 instead of an exception.
        /// </summary>
        private ItemInfo getItemInfoByVipId(int vipid)
        {

            for (int i = 0; i < mItemInfo.Count; i++)
            {
                if (mItemInfo[i].vipId == vipid)
                {
                    return mItemInfo[i];
                }
            }

            return new ItemInfo();
        }

        /// <summary>
        /// Registered here and removed with the same handlers in UnregisterEvent, so the two lists
        /// must be edited together.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.VIP_INFO_RESP, UpdateVIPInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.VIP_CLAIM_RESPONSE, UpdataUIRewardResponse_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.VIP_INFO_RESP, UpdateVIPInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.VIP_CLAIM_RESPONSE, UpdataUIRewardResponse_Handler);
        }

        /// <summary>
        /// After a claim or purchase, only the bottom half needs redrawing, and the viewed level
        /// stays where the player paged to.
        /// </summary>
        private void UpdataUIRewardResponse_Handler(object param)
        {
            UpdateVipInfo(m_CurrentVipLevel);
        }

        //vip数据刷新
        private void UpdateVIPInfo_Handler(object param)
        {
            // A VIP data update can change the level and recharge total, so both halves are
            // redrawn and the view jumps back to the player's level.
            UpdateUpperInfo();

            m_CurrentVipLevel = QYPlayerInfoData.Instance.VipLevel == 0 ? 1 : QYPlayerInfoData.Instance.VipLevel;
            UpdateVipInfo(m_CurrentVipLevel);
        }
        //点击到物品
        private void OnclickIcon(GameObject obj)
        {
            // Icon_1 shows the paid gift and Icon_0 the free one (see UpdateVipInfo), so index 1
            // opens the paid item's tips and any other value opens the free item's tips, both from
            // the viewed level's row.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            ItemInfo mItemInfo = getItemInfoByVipId(m_CurrentVipLevel + 1);
            QUIManager.Instance.CreateCommonGoodsTips(index == 1 ? mItemInfo.itemBuyItemCfgid : mItemInfo.itemFreeCfgid);
        }
        //点击购买vip礼包
        private void OnClickBtnBuyTips(GameObject obj)
        {
            // The price shown in the prompt comes from the viewed level's row; the Buy button of
            // the popup calls OnClickConfirmBuy, and Cancel has no callback.
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(m_CurrentVipLevel + 1);
            string msStr = QLanguage.GetLangCustom("Take_Brick_for_Items");
            msStr = msStr.Replace("%1", vipCfg.PriceNum.ToString());
            List<string> btnTexts = new List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_Buy") };
            List<QCommonPopupUIController.Callback> callBacks = null;
            callBacks = new List<QCommonPopupUIController.Callback> { null, OnClickConfirmBuy };
            QCommon.CreateCommonPopup(msStr, btnTexts, callBacks);
        }

        //点击确认购买vip礼包
        private void OnClickConfirmBuy()
        {
            // The config row is fetched again here rather than passed in, so it follows
            // m_CurrentVipLevel as it is when the player confirms.
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(m_CurrentVipLevel + 1);
            int priceType = vipCfg.PriceType;
            // Only the two diamond types and gold are handled; a row with any other PriceType
            // makes confirming do nothing.
            switch (priceType)
            {
                case ((int)QAttributeType.CFG_ID_RED_DIAMOND):
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_RED_DIAMOND, vipCfg.PriceNum))
                    {
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_RED_DIAMOND, m_CurrentVipLevel, vipCfg.PriceNum);
                    }
                    else
                    {
                        // A player short on either diamond type is sent to the quick recharge
                        // screen, while a player short on gold is sent to the gold purchase
                        // screen.
                        QCommon.CreateQuickRechargeUI(string.Empty);
                    }


                    break;

                case ((int)QAttributeType.CFG_ID_BLUE_DIAMOND):
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, vipCfg.PriceNum))
                    {
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_BLUE_DIAMOND, m_CurrentVipLevel, vipCfg.PriceNum);
                    }
                    else
                    {
                        QCommon.CreateQuickRechargeUI(string.Empty);
                    }


                    break;

                case ((int)QAttributeType.CFG_ID_GOLD):
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, vipCfg.PriceNum))
                    {
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_GOLD, m_CurrentVipLevel, vipCfg.PriceNum);
                    }
                    else
                    {
                        QCommon.CreateBuyGold();
                    }
                    break;
            }
        }

        //领取免费礼包点击
        private void OnClickBtnClaim(GameObject obj)
        {
            // The free claim sends a price of 0 and SPEND_FREE as the currency; the button is
            // enabled only when the viewed level is at or below the player's and the gift is not
            // claimed yet.
            QVipData.Instance.RequestClaimVipReward((int)SpendType.SPEND_FREE, m_CurrentVipLevel, 0);
        }

        //点击前往充值
        private void OnClickBtnRecharge(GameObject obj)
        {
            CloseCurrentUi();
            QCommon.OpenRechargeUi();
        }

        private void InitUI()
        {           
            // Every widget path is resolved once here; a missing child makes Find return null and
            // the next call throw, so prefab renames must be made here too.
            Transform mRoot = transform.Find("Root/Panel");
            Transform tmpTransform;

            //Close Button
            tmpTransform = mRoot.Find("BtnClose");
            UIEventListener.Get(tmpTransform.gameObject).onClick = OnClick_BtnClose;

            //Top
            Transform topTransform = mRoot.Find("Top");

            LblCurrentVipLevel = topTransform.Find("Current/Level").GetComponent<UILabel>();
            LblNextVipLevel = topTransform.Find("Next/Level").GetComponent<UILabel>();
            ExpProgrssBar = topTransform.Find("ExpProgress").GetComponent<UIProgressBar>();
            mUIProgressBarValue = topTransform.Find("ExpProgress/Label").GetComponent<UILabel>();
            LblNextLevelNeed = topTransform.Find("NextLevelNeed").GetComponent<UILabel>();
            mNext = topTransform.Find("Next");
            mfinal = topTransform.Find("final");

            Transform bottomTransform = mRoot.Find("Bottom");

            //当前vip效果
            LblTitle = bottomTransform.Find("Title").GetComponent<UILabel>();
            LblDetail = bottomTransform.Find("Detail").GetComponent<UILabel>();


            //Switch Vip Level
            Transform preButton = bottomTransform.Find("BtnPreLevel");
            Transform nextButton = bottomTransform.Find("BtnNextLevel");

            //Claim Vip Reward For Free
            mBtnClaim = bottomTransform.Find("BtnClaim");
            mBtnClaimLable = mBtnClaim.Find("Label").GetComponent<UILabel>();

            //让按钮有特效
            Transform tran = mBtnClaim.Find("FX");  //充值按钮特效
            // The effect is sized from the FX widget and drawn at render queue 3100 so it sits
            // over the button; UpdateVipInfo later only starts and stops it.
            m_efxBtnClaim = tran.gameObject.AddComponent<QParticleMoveQuardEffect>();
            UIWidget _myWidget = tran.GetComponent<UIWidget>();
            m_efxBtnClaim.InitParticle("8_Common_Rotation", _myWidget.width, _myWidget.height, 100, 1);
            m_efxBtnClaim.SetRenderQueue(3100);


            //Recharge Button
            tmpTransform = mRoot.Find("Chongzhibtn");


            #region 购买按钮

            mBtnBuy = bottomTransform.Find("BtnBuy");
            mBtnBuyLable = mBtnBuy.Find("Label").GetComponent<UILabel>();

            mIcon1 = bottomTransform.Find("Icon_0");
            mIcon2 = bottomTransform.Find("Icon_1");
            mNoteLable = bottomTransform.Find("note").GetComponent<UILabel>();
            #endregion
            UIEventListener.Get(nextButton.gameObject).onClick = OnClick_BtnNextLevel;
            UIEventListener.Get(preButton.gameObject).onClick = OnClick_BtnPreLevel;

            UIEventListener.Get(mBtnBuy.gameObject).onClick = OnClickBtnBuyTips;
            UIEventListener.Get(mBtnClaim.gameObject).onClick = OnClickBtnClaim;

            UIEventListener.Get(tmpTransform.gameObject).onClick = OnClickBtnRecharge;

            UIEventListener.Get(mIcon1.gameObject).onClick = OnclickIcon;
            UIEventListener.Get(mIcon2.gameObject).onClick = OnclickIcon;
            //设置语言          
            UILabel llcurrent = topTransform.Find("Current/Label").GetComponent<UILabel>();
            llcurrent.text = QLanguage.GetLangCustom("The_Current");
            UILabel llnext = topTransform.Find("Next/Label").GetComponent<UILabel>();
            llnext.text = QLanguage.GetLangCustom("Vip_NextLevel");
            UILabel llcz = tmpTransform.Find("Label").GetComponent<UILabel>();
            llcz.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Recharge", 1);
            mBtnClaimLable.text = QLanguage.GetLangCustom("Common_Claim");
            mBtnBuyLable.text = QLanguage.GetLangCustom("Common_Buy");

            // Only the template is stored because the numbers change with each VIP update.
            next_level_need = QLanguage.GetLangCustom("Vip_Require_Rmb_To_NextLevel");
            UILabel box_desc = topTransform.Find("Desc").GetComponent<UILabel>();
            box_desc.text = QLanguage.GetLangCustom("Vip_PriceRatio");

            UILabel mCzlabel = mRoot.Find("Title/Label").GetComponent<UILabel>();
            mCzlabel.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Recharge", 1);
        }

        private void UpdateUpperInfo()
        {
            // The top half always follows the player's real level, whatever level is being viewed
            // below.
            int vipLevel = QYPlayerInfoData.Instance.VipLevel;
            LblCurrentVipLevel.text = vipLevel.ToString();
            VipCfg vipCfg ;

            if (vipLevel < GameConfig.MaxVipLevel)
            {
                // The next level is vipLevel + 1, and its row id is one higher again.
                vipCfg = CfgManager.GetConfigById<VipCfg>(vipLevel+2);
                mNext.gameObject.SetActive(true);
                mfinal.gameObject.SetActive(false);
                LblNextVipLevel.text = (vipLevel + 1).ToString();
                // Remaining amount = next row's NeedRmb minus recharged amount minus rebate. With
                // NeedRmb 500, 200 recharged and a rebate of 50, the text reads 250.
                string needText = next_level_need.Replace("%1", (vipCfg.NeedRmb - QYPlayerInfoData.Instance.chongzhirmb - QVipData.Instance.GetRechargeRebate()).ToString());
                needText = needText.Replace("%2", (vipLevel + 1).ToString());
                LblNextLevelNeed.text = needText;
            }
            else
            {
                // At the top level the row for the top level itself is used, so the bar compares
                // the total against the last threshold.
                vipCfg = CfgManager.GetConfigById<VipCfg>(GameConfig.MaxVipLevel+1);
                mNext.gameObject.SetActive(false);
                mfinal.gameObject.SetActive(true);
                LblNextLevelNeed.text = QLanguage.GetLangCustom("AlreadyTopLevel");
            }

            // The same sum feeds the label and the bar: 250 against 500 shows "250/500" and a bar
            // value of 0.5.
            mUIProgressBarValue.text = (QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate()).ToString() + "/" + vipCfg.NeedRmb;
            ExpProgrssBar.value = (float)(QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate()) / (float)vipCfg.NeedRmb;
        }

        //更新VIP信息
        private void UpdateVipInfo(int vipLevel)
        {
            // The parameter is used for the texts and icons, while the claim state lookup below
            // reads m_CurrentVipLevel; each caller passes that field, so both hold the same value.
            int i = vipLevel;

            string titleText = QLanguage.GetLangCustom("Vip_Title");
            titleText = titleText.Replace("%1", vipLevel.ToString());
            string noteText = QLanguage.GetLangCustom("Vip_Note");
            noteText = noteText.Replace("%1", i.ToString());

            // The note is hidden while the player is at the top VIP level, because there is no
            // further level to describe.
            mNoteLable.text = QLanguage.GetLang(LangConfig.VIP_DESCTITLE, i+1);
            LblTitle.text = titleText;
            mNoteLable.gameObject.SetActive(!(QYPlayerInfoData.Instance.VipLevel == GameConfig.MaxVipLevel));
            LblDetail.text = QLanguage.GetLang(LangConfig.VIP_DESC, vipLevel+1);
            // Levels above the player's can be previewed but not claimed: both buttons are
            // disabled and the labels reset to their default text.
            if (i > QYPlayerInfoData.Instance.VipLevel)           //禁止领取
            {
                QCommon.SetBtnEnabled(mBtnBuy, false);
                QCommon.SetBtnEnabled(mBtnClaim, false);

                mBtnClaimLable.text = QLanguage.GetLangCustom("Common_Claim");
                mBtnBuyLable.text = QLanguage.GetLangCustom("Common_Buy");

                //不可领取时按钮停止特效
                m_efxBtnClaim.Stop();
            }
            else
            {
                // Each flag locks its own button, so the free gift and the paid gift of one level
                // are tracked separately.
                VipDetailDto _dto = data.getVipDetailDtoByVIPLevel(m_CurrentVipLevel);
                if (_dto != null)
                {
                    if (_dto.free_item)              //免费领取                
                    {
                        mBtnClaimLable.text = QLanguage.GetLangCustom("Common_Claimed");
                        QCommon.SetBtnEnabled(mBtnClaim, false);
                        //领取后按钮停止特效
                        m_efxBtnClaim.Stop();
                    }
                    else
                    {
                        QCommon.SetBtnEnabled(mBtnClaim, true);
                        //当前VIP级别可领取  领取按钮播放特效
                        m_efxBtnClaim.Play();
                        mBtnClaimLable.text = QLanguage.GetLangCustom("Common_Claim");
                    }

                    if (_dto.buy_item)         //购买领取               
                    {
                        QCommon.SetBtnEnabled(mBtnBuy, false);
                        mBtnBuyLable.text = QLanguage.GetLangCustom("Shop_ItemBuyed");
                    }
                    else
                    {
                        QCommon.SetBtnEnabled(mBtnBuy, true);
                        mBtnBuyLable.text = QLanguage.GetLangCustom("Common_Buy");
                    }
                }
                else  //为空VIP  走下面
                {
                    QCommon.SetBtnEnabled(mBtnClaim, true);
                    //当前VIP级别可领取  领取按钮播放特效
                    m_efxBtnClaim.Play();

                    mBtnBuyLable.text= QLanguage.GetLangCustom("Common_Buy");
                    QCommon.SetBtnEnabled(mBtnBuy, true);
                    mBtnClaimLable.text = QLanguage.GetLangCustom("Common_Claim");
                }             
            }

            // The icons show the two gifts of the viewed level from its row (level + 1), and an
            // all-zero ItemInfo draws an empty icon.
            ItemInfo mItemInfo = getItemInfoByVipId(i + 1);
            QGoodsIconParamStruct icon1 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(mItemInfo.itemFreeCfgid);
            QCommon.SetCommonItemSprite(mIcon1, icon1, mItemInfo.itemFreeNum);

            QGoodsIconParamStruct icon = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(mItemInfo.itemBuyItemCfgid);
            QCommon.SetCommonItemSprite(mIcon2, icon, mItemInfo.itemBuyItemNum);
        }


        /// <summary>
        /// Unlike getItemInfoByVipId, a missing id returns null here, and the caller stops on it.
        /// </summary>
        private VipCfg getMaxLookLevelById(int id)
        {
            for (int i = 0; i < mlist.Count; i++)
            {
                VipCfg vipcfg = mlist[i] as VipCfg;
                if (vipcfg != null && vipcfg.Id == id)
                {
                    return vipcfg;
                }
            }
            return null;
        }

        //点击上一级
        private void OnClick_BtnPreLevel(GameObject obj)
        {
            // Paging back stops at level 1, and pressing again at level 1 only redraws.
            if (m_CurrentVipLevel >= 2)
            {
                m_CurrentVipLevel--;
            }
            else
            {
                m_CurrentVipLevel = 1;
            }
            UpdateVipInfo(m_CurrentVipLevel);
        }

        //点击下一级
        private void OnClick_BtnNextLevel(GameObject obj)
        {
            // How far ahead the player may preview comes from MaxCheckLv in the player's own level
            // row, so a missing row disables paging forward entirely.
            VipCfg vipCfg = getMaxLookLevelById(QYPlayerInfoData.Instance.VipLevel+1);
            
            if (vipCfg == null)
            {
                return;
            }
            // Below the last two levels each step is checked against MaxCheckLv; from MaxVipLevel
            // - 1 upward the view jumps straight to MaxVipLevel without that check, so with a
            // maximum of 15 the step from 14 to 15 is not limited.
            if (m_CurrentVipLevel < GameConfig.MaxVipLevel-1)
            {
                if (m_CurrentVipLevel < vipCfg.MaxCheckLv)
                {
                    m_CurrentVipLevel++;
                }
                else
                {
                    // At the preview limit the click returns without a redraw.
                    return;
                }
            }
            else
            {
                m_CurrentVipLevel = GameConfig.MaxVipLevel;
            }
            UpdateVipInfo(m_CurrentVipLevel);

           
        }


        //close ui
        private void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }

        private void CloseCurrentUi()
        {
            // The panel is removed by its registered name "UI_Vip", which must match the name it
            // was opened under.
            QUIManager.Instance.RemoveUIByName("UI_Vip");
        }
    }

}
