/*
 * Drives the gold-buying panel. It shows how many daily purchases are left, the blue-diamond price
 * and the gold yield of the next purchase, and a list of up to five players' critical-hit results
 * that scrolls. PostInit requests the crit list and starts the EVENT_GOLDEN_TOUCH_TIME timer. Each
 * tick renders the first five entries of goldenMsgQueue, then either asks the server for newer
 * entries or drops the head. Clicking the button checks the VIP limit and funds, shows a cost
 * confirmation, disables the button and sends MSG_GOLDEN_TOUCH. The response bumps the local daily
 * count, queues a self entry on a crit, refreshes the labels and shows the reward tip and effect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QGoldenTouchUIController : QBaseController
    {
        /// <summary>
        /// Number of list rows. It is also the queue size at or below which a tick asks the server
        /// for more entries instead of scrolling.
        /// </summary>
        const int MAX_SHOW_COUNT = 5;

        /// <summary>
        /// Queue entry pairing a server crit record with the title chosen for it. A titleIndex of
        /// -1 means no title has been drawn yet; TickCountDown_Handler draws one the first time the
        /// entry is shown and then keeps it, so the row's text stays the same across ticks.
        /// </summary>
        class OtherGoldenTouchCritiInfo
        {
            public int titleIndex;
            public OtherGoldenTouchCriticalInfoDto dto;
        }

        /// <summary>
        /// The five list rows. Each tick fills row i from goldenMsgQueue[i].
        /// </summary>
        UILabel[] labelArray;

        Transform btnGold;

        UILabel countLabel;
        UILabel blueDiamondLabel;
        UILabel goldLabel;

        Transform fxPos;
        Transform fxResultPos;
        Transform fxResult10Pos;

        /// <summary>
        /// Crit entries in display order; the first MAX_SHOW_COUNT are on screen. Server responses
        /// and own crits add entries. Entries are removed only from the head, and only while more
        /// than MAX_SHOW_COUNT are held, so once the queue is non-empty it never empties again.
        /// </summary>
        List<OtherGoldenTouchCritiInfo> goldenMsgQueue = new List<OtherGoldenTouchCritiInfo>();
        /// <summary>
        /// Set by InitUI and cleared by OnGoldMsgGet_Handler. The list is therefore drawn once as
        /// soon as data is available, rather than waiting for the first timer tick.
        /// </summary>
        bool initFlag = false;

        Transform critTrans;
        Transform Discount;	

        /// <summary>
        /// Crit multiplier from the last purchase response, read by OnBuyGoldSuccess; any value
        /// above 1 is treated as a crit.
        /// </summary>
        int critical_times = 0;
        /// <summary>
        /// Price saved at click time. DoBuyAfterRemind runs later from the confirmation callback
        /// and takes no arguments, so it reads this value to report the purchase.
        /// </summary>
        int cachedNeedMoney = 0;


        void RequestGoldenTouchMsg()
        {
            // With five or fewer entries queued, asks the server for more, and the reply arrives
            // in OnGoldenMsgGet_Handler. With more than five, there are already rows to scroll, so
            // it only triggers the pending first render.
            if (goldenMsgQueue.Count <= MAX_SHOW_COUNT)
            {
                GetOtherGoldenTouchCriticalInfoRequest cr = new GetOtherGoldenTouchCriticalInfoRequest();
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO, cr);
            }
            else
            {
                OnGoldMsgGet_Handler(null);
            }            
        }

        void OnGoldenMsgGet_Handler(QProtoMessage msg)
        {
            GetOtherGoldenTouchCriticalInfoResponse resp = (GetOtherGoldenTouchCriticalInfoResponse)msg.Msg;
     
            // Last positive server id already queued; incoming records at or below it are treated
            // as already seen.
            int maxId = GetMaxId();
            

            // An empty queue takes the whole response unfiltered. Otherwise only records with an
            // id above maxId and a name other than the local player's are appended, which drops
            // repeats and the player's own crits (those are queued locally on purchase). Example:
            // maxId 15, response ids 14, 16, 17 → 16 and 17 are appended if their names differ.
            if (goldenMsgQueue.Count <= 0)
            {
                for (int i = 0; i < resp.other_critical_info.Count; i++)
                {
                    OtherGoldenTouchCritiInfo info = new OtherGoldenTouchCritiInfo
                    {
                        titleIndex = -1,
                        dto = resp.other_critical_info[i],
                    };
                    goldenMsgQueue.Add(info);
                } 
            }
            else
            {
                for (int i = 0; i < resp.other_critical_info.Count;  i++)
                {
                    OtherGoldenTouchCriticalInfoDto dto = resp.other_critical_info[i];
                    if (dto.id > maxId &&  dto.player_name != QYPlayerInfoData.Instance.PlayerInfo.public_info.name)
                    {
                        OtherGoldenTouchCritiInfo info = new OtherGoldenTouchCritiInfo
                        {
                            titleIndex = -1,
                            dto = resp.other_critical_info[i],
                        };

                        goldenMsgQueue.Add(info);
                    }
                }
            } 

            // Draws the list at once if this is the first data since InitUI; after that the call
            // does nothing and the timer handles display.
            OnGoldMsgGet_Handler(null);
        }
        

        void RequestGoldenTouch()
        {
            GoldenTouchRequest resq = new GoldenTouchRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GOLDEN_TOUCH, resq);
        }

        void OnMySelf_GoldenMsgGet_Handler(QProtoMessage msg)
        {
            // The count is incremented locally instead of being refetched, so InitUIValue and
            // OnBuyGoldSuccess below both see the post-purchase count.
            QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count++;
            GoldenTouchResponse resp = (GoldenTouchResponse)msg.Msg;
            critical_times = resp.critical_times;
            if (resp.critical_times > 1)
            {
                OtherGoldenTouchCriticalInfoDto dto = new OtherGoldenTouchCriticalInfoDto();
                // Id -1 keeps this local entry out of GetMaxId, which ignores ids that are not
                // positive, so it never hides the last server id.
                dto.id = -1;
                dto.player_name = QYPlayerInfoData.Instance.PlayerInfo.public_info.name;
                dto.critical_times = resp.critical_times;

                OtherGoldenTouchCritiInfo info = new OtherGoldenTouchCritiInfo
                {
                    titleIndex = -1,
                    dto = dto,
                };

                // With more than MAX_SHOW_COUNT queued, the entry goes to index 5, the first
                // hidden slot, so it scrolls into view on the next tick instead of waiting behind
                // the backlog. Example: 8 queued → inserted at 5, ahead of the three older hidden
                // entries.
                if (goldenMsgQueue.Count <= MAX_SHOW_COUNT)
                {
                    goldenMsgQueue.Add(info);
                }
                else
                {
                    goldenMsgQueue.Insert(MAX_SHOW_COUNT, info);
                }

            }
     
            OnBuyGoldSuccess();
        }

        // 获取最大id
        int GetMaxId()
        {
            // Scans from the end because entries are appended in arrival order, so the last
            // positive id is the most recently received server id. Example: ids 12, 15, -1 → 15.
            // An empty queue, or one holding only self entries, gives 0.
            if (goldenMsgQueue.Count > 0)
            {
                for (int i = goldenMsgQueue.Count - 1; i >= 0; i -- )
                {
                    OtherGoldenTouchCriticalInfoDto dto = goldenMsgQueue[i].dto;
                    if (dto.id > 0)
                    {
                        return dto.id;
                    }
                }
            }
            return 0;
        }




        protected override void PreInit()
        {
            InitUI();
        }

        void InitUI()
        {
            Transform trans = transform.Find("Root/Panel");

            Transform closeTrans = trans.Find("BtnClose");
            UIEventListener.Get(closeTrans.gameObject).onClick = OnClick_BtnClose;

            Transform rightTrans = trans.Find("Right");

            Transform info = rightTrans.Find("Info");

            UILabel label1 = info.Find("Label1").GetComponent<UILabel>();
            UILabel label2 = info.Find("Label2").GetComponent<UILabel>();
            UILabel label3 = info.Find("Label3").GetComponent<UILabel>();
            UILabel label4 = info.Find("Label4").GetComponent<UILabel>();
            UILabel label5 = info.Find("Label5").GetComponent<UILabel>();

            // Rows are stored in on-screen order, which is what lets queue index i map directly to
            // Label(i+1).
            labelArray = new UILabel[MAX_SHOW_COUNT];
            labelArray[0] = label1;
            labelArray[1] = label2;
            labelArray[2] = label3;
            labelArray[3] = label4;
            labelArray[4] = label5;

            btnGold = rightTrans.Find("BtnGoldFinger");
            Transform Consume = rightTrans.Find("Consume");

            countLabel = rightTrans.Find("count/num").GetComponent<UILabel>();
            blueDiamondLabel = Consume.Find("BlueDiamond/Label").GetComponent<UILabel>();
			goldLabel = Consume.Find("Gold/Label").GetComponent<UILabel>();

            fxPos = transform.Find("Root/fxPos");
            fxResultPos = transform.Find("Root/fxResultPos");
            fxResult10Pos = transform.Find("Root/fxResult10Pos");

            critTrans = trans.Find("Crit");
            critTrans.gameObject.SetActive(false);

            // Marks the first render as pending; see OnGoldMsgGet_Handler.
            initFlag = true;

            QFxManager.FxInfo fx = QFxManager.Instance.CreateFx("8_UI_GOLD", 3, fxPos, Vector3.zero, Quaternion.identity, false, 0f);
            if(fx != null && fx.fxObject != null)
            {
                Transform fxTrans = fx.fxObject.transform;
                fxTrans.localScale = Vector3.one;
            }
			
            UILabel TitleLabel = trans.Find("Title").GetComponent<UILabel>();
            TitleLabel.text = QLanguage.GetLangWithSpace("Alchemy_Title",2);

            UILabel LabelCount = rightTrans.Find("count/Label").GetComponent<UILabel>();
            LabelCount.text = QLanguage.GetLangCustom("Alchemy_SurplusTips");

            UILabel goldConsume = Consume.Find("consume").GetComponent<UILabel>();
            goldConsume.text = QLanguage.GetLangCustom("Alchemy_Consume");

            UILabel getConsume = Consume.Find("get").GetComponent<UILabel>();
            getConsume.text = QLanguage.GetLangCustom("Alchemy_Get");

            UILabel LabelTitle = btnGold.Find("Label").GetComponent<UILabel>();
            LabelTitle.text = QLanguage.GetLangWithSpace("Alchemy_Buttom",1);

            UILabel LevelUp = rightTrans.Find("VIPTips").GetComponent<UILabel>();
            LevelUp.text = QLanguage.GetLangCustom("Alchemy_UpgradeVIPTips");

            UILabel critiLabel = critTrans.GetComponent<UILabel>();
            critiLabel.text = QLanguage.GetLangCustom("Common_BJ") + "x10";

			// Row 0 starts with the no-user text and is the only row TickCountDown_Handler shows
			// while the queue is empty.
			labelArray[0].text = QLanguage.GetLangCustom("Golden_Touch_No_User");

            Discount = trans.Find("Discount");
            
            UIEventListener.Get(btnGold.gameObject).onClick = OnClick_BtnGetGold;            
        }	 

        protected override void PostInit()
        {
			RequestGoldenTouchMsg();
            InitUIValue();
            // This timer fires TickCountDown_Handler through the registration in RegisterEvent,
            // and DoDestroy removes it.
            QEventCenter.Instance.SendTimerEvent(QEventType.EVENT_GOLDEN_TOUCH_TIME, null, 10f, false, -1);
            int index = QRechargeBonusData.Instance.IsOpenActivity(GMActivityType.GOLD_TOUCH_DOUBLE);
            // The discount badge is shown only while the double-gold activity is open; an index of
            // -1 is treated as closed.
            Discount.gameObject.SetActive(!(index == -1));
        }
        
        
        protected override void DoAwakeUI()
        {
            InitUIValue();
        }

        // 由UIManager调用
        protected override void DoDestroy()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_GOLDEN_TOUCH_TIME);
        }


        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GOLDEN_TOUCH_TIME, TickCountDown_Handler);
            // A VIP level change only triggers the first render if that render is still pending;
            // it does not refresh the price or count labels.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_VIP_LEVEL_CHANG, OnGoldMsgGet_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GOLDEN_TOUCH, OnMySelf_GoldenMsgGet_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO, OnGoldenMsgGet_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GOLDEN_TOUCH_TIME, TickCountDown_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_VIP_LEVEL_CHANG, OnGoldMsgGet_Handler);

            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GOLDEN_TOUCH, OnMySelf_GoldenMsgGet_Handler, null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_OTHER_GOLDEN_TOUCH_CRITICAL_INFO, OnGoldenMsgGet_Handler, null);
        }




        void InitUIValue()
        {
            int vipLevel = (int)QYPlayerInfoData.Instance.VipLevel;
            // Config ids are one above the value they describe. VIP level 0 reads VipCfg row 1,
            // and with 3 purchases made today, the price of the 4th comes from BuyGoldCfg row 4.
            VipCfg cfg = CfgManager.GetConfigById<VipCfg>(vipLevel + 1);

            int count = QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count;
            BuyGoldCfg goldCfg = CfgManager.GetConfigById<BuyGoldCfg>(count + 1);

            // If either row is missing, for example past the last price tier, the labels keep
            // their previous text.
            if (cfg == null || goldCfg == null)
                return;

            // Remaining over limit, e.g. limit 10 and count 3 give "7/10".
            countLabel.text = (cfg.GoldBuyLimit - count) + "/" + cfg.GoldBuyLimit;
            blueDiamondLabel.text = goldCfg.NeedMoney.ToString();
            // 判断是否有双倍的活动
            int index = QRechargeBonusData.Instance.IsOpenActivity(GMActivityType.GOLD_TOUCH_DOUBLE);
            // With the double activity open, Para1 of the MiscCfg row at the activity index is
            // parsed as a multiplier: Gold 1000 with Para1 "2" shows 2000. If that row is missing,
            // goldLabel is left unchanged.
            if(index != -1)
            {
				MiscCfg doubleCfg = CfgManager.GetConfigById<MiscCfg>((int)index);
                if (doubleCfg != null)
                {
                    goldLabel.text = (goldCfg.Gold * float.Parse(doubleCfg.Para1)).ToString();
                }
            }
            else
            {
                goldLabel.text = goldCfg.Gold.ToString();
            }
        }

        


        void TickCountDown_Handler(object param)
        {
            int count = goldenMsgQueue.Count;
            // With nothing queued, only row 0 stays visible, keeping whatever text it already
            // holds.
            if (count <= 0)
            {
                labelArray[0].gameObject.SetActive(true);
                labelArray[1].gameObject.SetActive(false);
                labelArray[2].gameObject.SetActive(false);
                labelArray[3].gameObject.SetActive(false);
                labelArray[4].gameObject.SetActive(false);
                return;
            }

            // Rows beyond the queue length are hidden, so a queue of 3 shows rows 0–2 only.
            for (int i = 0; i < MAX_SHOW_COUNT; i ++)
            {
                if (i < count)
                {
                    labelArray[i].gameObject.SetActive(true);

                    OtherGoldenTouchCritiInfo info = goldenMsgQueue[i];
                    OtherGoldenTouchCriticalInfoDto dto = info.dto;

                    string str = QLanguage.GetLangCustom("Golden_Touch_Other_Desc").Replace("%1", dto.player_name);
                    str = str.Replace("%2", dto.critical_times.ToString());

                    // 随机配置
                    if (info.titleIndex < 0)
                    {
                        // Next(0, 7) gives 0..6, so the title keys used below run from 350001 to
                        // 350007.
                        System.Random ran = new System.Random();
                        int index = ran.Next(0, 7);
                        info.titleIndex = index;
                    }
                    str = str.Replace("%3", QLanguage.GetLang(LangConfig.MISC_DESC1, (350001 + goldenMsgQueue[i].titleIndex)));

                    labelArray[i].text = str;

                }
                else
                {
                    labelArray[i].gameObject.SetActive(false);
                }
            }

            // Refill or scroll: with five or fewer entries, a new request is sent. With more, the
            // head is dropped so the next tick shows the following five. Example: 7 entries → this
            // tick shows 0–4, the next shows 1–5, the third shows 2–6; 5 then remain and requests
            // resume.
            if (count <= MAX_SHOW_COUNT)
            {
                RequestGoldenTouchMsg();
            }
            else
            {
                goldenMsgQueue.RemoveAt(0);
            }
        }
        

        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_GOLD");
        }

        bool CheckCanClick(ref int NeedCostMoney)
        {
            // Returns true only when purchases remain under the VIP limit and the player has
            // enough blue diamonds. NeedCostMoney is written as soon as a price tier is read, even
            // when funds then fall short.
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);

            if (vipCfg.GoldBuyLimit > QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count)
            {
                BuyGoldCfg cfg = CfgManager.GetConfigById<BuyGoldCfg>(QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count + 1);

                NeedCostMoney = cfg.NeedMoney;

                if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, cfg.NeedMoney))
                {
                    return true;
                }
                else
                {
                    QCommon.CreateQuickRechargeUI();
                    return false;
                }
            }
            else
            {            
                System.Collections.Generic.IList<CfgBase> vipCfgs = CfgManager.GetConfig<VipCfg>();
                // The last VipCfg row is taken as the highest VIP level. Below it, the player gets
                // a popup offering the VIP screen; at the top level, only a tip is shown.
                int maxLvl = ((VipCfg)vipCfgs[vipCfgs.Count - 1]).VipLvl;

                if (QYPlayerInfoData.Instance.VipLevel < maxLvl)
                {

                    List<string> buttDescList = new List<string>
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK"),
                    };

                    // Callbacks pair with button labels by index: Cancel has none, and OK opens
                    // the VIP screen.
                    List<QCommonPopupUIController.Callback> buttCallDlgtList = new List<QCommonPopupUIController.Callback>
                    {
                        null, 
                        new QCommonPopupUIController.Callback(OnClick_GoVip)
                    };

                    string content = QLanguage.GetLangCustom("VipLevelMin");
                    QCommon.CreateCommonPopup(content, buttDescList, buttCallDlgtList, 0);
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Golden_Touch_Vip_Max"), 3, 1, 0f);
                }

                return false;
            }
        }

        static void OnClick_GoVip()
        {
            QUIManager.Instance.CreateUI("UI_Vip");
        }

        void OnClick_BtnGetGold(GameObject obj)
        {
            int NeedCostMoney = 0;
            if (CheckCanClick(ref NeedCostMoney))
            {
                cachedNeedMoney = NeedCostMoney;
                // DoBuyAfterRemind runs only if the player confirms the cost reminder.
                QCommon.ShowCostRemind(NeedCostMoney, this.DoBuyAfterRemind, (int)QAttributeType.CFG_ID_BLUE_DIAMOND);

            }
        }

        void DoBuyAfterRemind()
        {
            // The button stays disabled until the response reaches OnBuyGoldSuccess, which
            // re-enables it, so repeat clicks cannot send a second request while one is pending.
            QCommon.SetBtnEnabled(btnGold, false);
            RequestGoldenTouch();

			SDKManager.Instance.SDKOnPurchase((int)BILLING_TYPE.BT_GOLD, cachedNeedMoney, 1);
			
        }

        void OnBuyGoldSuccess()
        {
            // daily_buy_gold_count was already incremented, so this shows the next tier's price
            // and the reduced remaining count.
            InitUIValue();

            QCommon.SetBtnEnabled(btnGold, true);
            int doubleIndex = QRechargeBonusData.Instance.IsOpenActivity(GMActivityType.GOLD_TOUCH_DOUBLE);
            if (critical_times > 1)
            {
                // The incremented count used directly as the id is the tier just bought. Example:
                // count 2 before the purchase → tier 3 bought → count now 3 → row 3.
                BuyGoldCfg buyGoldCfg = CfgManager.GetConfigById<BuyGoldCfg>(QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count);
                if(doubleIndex != -1)
                {
					MiscCfg doubleCfg = CfgManager.GetConfigById<MiscCfg>((int)doubleIndex);
                    if (doubleCfg != null)
                    {
                        // Example: Gold 1000, critical_times 3, Para1 "2" → "+6000".
                        QCommon.CreateBuyGoldTipsUI("+" + (buyGoldCfg.Gold * critical_times * float.Parse(doubleCfg.Para1)), "icon3", 3, 0f);
                    }
                }
                else
                {
                    QCommon.CreateBuyGoldTipsUI("+" + (buyGoldCfg.Gold * critical_times), "icon3", 3, 0f);
                }
          

                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_JinbiX10", 3, false, 0f);
                QSoundManager.Instance.PlaySfx( 12205, 1f, false, true);

                GameObject fxResult = fxInfo.fxObject;
                // The crit effect is halved in scale and placed under fxResult10Pos; the
                // normal-purchase effect below uses fxResultPos at full scale.
                QFxManager.ScaleParticle(fxResult.transform, 0.5f);
                fxResult.transform.parent = fxResult10Pos;
                fxResult.transform.LocalNormalize();

                // Hands the effect object to DestroyGameObject on a 5f timer, so it is removed
                // after playing.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DestroyGameObject, fxResult, 5f, 1);
                   
            }
            else
            {
                QSoundManager.Instance.PlaySfx( 12204, 1f, false, true);

                BuyGoldCfg buyGoldCfg = CfgManager.GetConfigById<BuyGoldCfg>(QYPlayerInfoData.Instance.PlayerInfo.daily_buy_gold_count);

                if(doubleIndex != -1)
                {
					MiscCfg doubleCfg = CfgManager.GetConfigById<MiscCfg>((int)doubleIndex);
                    if (doubleCfg != null)
                    {
                        QCommon.CreateBuyGoldTipsUI("+" + (buyGoldCfg.Gold * float.Parse(doubleCfg.Para1)), "icon3", 3, 0f);
                    }
                }
                else
                {
                    QCommon.CreateBuyGoldTipsUI("+" + (buyGoldCfg.Gold), "icon3", 3, 0f);
                }

                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_jinbiui_fx", 3, false, 0f);

                GameObject fxResult = fxInfo.fxObject;
                fxResult.transform.parent = fxResultPos;
                fxResult.transform.LocalNormalize();
  
                // Same timed removal as the crit branch.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, DestroyGameObject, fxResult, 5f, 1);

            }

        }

        void OnGoldMsgGet_Handler(object obj)
        {
            // One-shot: draws the list once while initFlag is set, then clears it. Later calls,
            // including those from VIP level changes, do nothing.
            if (initFlag)
            {
                TickCountDown_Handler(null);
                initFlag = false;
            }
            
        }
    }
}
