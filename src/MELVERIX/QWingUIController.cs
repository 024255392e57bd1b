/*
 * Drives a wing bonus window tied to one VIP level read from config: it shows VIP progress,
 * previews the player's hero wearing a fixed wing, and offers a single button. PreInit wires the
 * labels, the button effect and the click handler. PostInit reads the threshold level, builds the
 * hero model and attaches the wing. The button leads to buying that level's item, to the VIP
 * window or to recharging, depending on the player's VIP level and whether the item is already
 * bought. Recharge and VIP purchase events update the progress, the tips and the button effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
namespace MELVERIX
{
    public class QWingUIController : QBaseController
    {
        /// <summary>
        /// Scale passed to ScaleActorWithFx for the preview hero.
        /// </summary>
        private const float BASE_SCALE = 160.0f;
        UILabel currentlab;
        UILabel nextlab;
        UILabel nextlevelneedlab;
        UILabel tiplab;
        UIProgressBar expprogress;
        GameObject final;
        Transform Playerpos;
        /// <summary>
        /// Despite its name, this holds the VIP level read from config in PostInit, not the
        /// player's level. Its purchase state and price decide what the button does.
        /// </summary>
        int currentviplevel;
        private Transform btnGet;
		private QVipData data;
        private ActorBase _actorBase;
        private QParticleMoveQuardEffect m_efxBtnClaim;
        private ActorBase _wingBase;        //只给主角安装翅膀
        
        public QWingUIController()
        {
        }
 
        protected override void PreInit()
        {
            InitUI();

            data = QVipData.Instance;
        }

        private void InitUI()
        {
            Transform VIPT = transform.Find("Botton/VIP");
            nextlevelneedlab = VIPT.Find("NextLevelNeed").GetComponent<UILabel>();
            expprogress = VIPT.Find("ExpProgress").GetComponent<UIProgressBar>();
            currentlab = VIPT.Find("Current/Level").GetComponent<UILabel>();
            nextlab = VIPT.Find("Next/Level").GetComponent<UILabel>();
            btnGet = transform.Find("Botton/BtnGet");
            final = VIPT.Find("final").gameObject;
            Playerpos = transform.Find("Top/pos");
            tiplab = VIPT.Find("note1").GetComponent<UILabel>();

            Transform fxTrans = btnGet.Find("FX");
            // Adds the looping particle effect to the button's FX child, sized to that child's
            // widget, and draws it at render queue 3100.
            m_efxBtnClaim = fxTrans.gameObject.AddComponent<QParticleMoveQuardEffect>();
            UIWidget uiWidget = fxTrans.gameObject.GetComponent<UIWidget>();
            m_efxBtnClaim.InitParticle("8_Common_Rotation", uiWidget.width, uiWidget.height, 100, 2);
            m_efxBtnClaim.SetRenderQueue(3100);
            
            UIEventListener.Get(btnGet.gameObject).onClick = OnClick_Open;
            tiplab.text = QLanguage.GetLangCustom("RechargeWing_Tip1"); //领取翅膀加成属性

            UILabel lab1 = VIPT.Find("note2").GetComponent<UILabel>();
            lab1.text = QLanguage.GetLangCustom("RechargeWing_note2"); //移动人族翅膀，少年翅膀，妖精翅膀都会获得相应
            UILabel lab2 = btnGet.Find("Label").GetComponent<UILabel>();
            lab2.text = QLanguage.GetLangCustom("RechargeWing_AtOnce");  //领取加成
            UILabel lab3 = VIPT.Find("Current/Label").GetComponent<UILabel>();
            lab3.text = QLanguage.GetLangCustom("The_Current"); //当前
            UILabel lab4 = VIPT.Find("Next/Label").GetComponent<UILabel>();
            lab4.text = QLanguage.GetLangCustom("Vip_NextLevel");  //下一级
        }

        protected override void PostInit()
        {
            MiscCfg config = CfgManager.GetConfigById<MiscCfg>((int)Misc.EM_TOP_UP_SECURE_GOLD);
            currentviplevel = int.Parse(config.Para1);
            // The effect and the free-claim tip appear only when the item for the threshold level
            // is not yet bought and the player has reached that level.
            if (!QVipData.Instance.VipLevelItemIsBuy(currentviplevel) && QYPlayerInfoData.Instance.VipLevel >=currentviplevel)
            {
                m_efxBtnClaim.Play();
                tiplab.text = QLanguage.GetLangCustom("RechargeWing_Tip2");  //完成任务 免费领取永久翅膀
            }
            UpdateVipInfo();

            CreatePlayer();
            // Attaches the wing right after the hero is created, since CreateWing returns early
            // while there is no actor.
            PlayerChangeWing_Handler(null);
        }
        /// <summary>
        /// Unity calls this on every enable, including the first one before PostInit has made the
        /// hero. The null check skips that case, and later enables reattach the wing and restart
        /// the idle animation.
        /// </summary>
        private void OnEnable()
        {
            if (_actorBase!=null)
            {
                DoAwakeUI();
            }
        }
        /// <summary>
        /// Rotate adds to the current orientation of the model anchor, so the turn stacks with each
        /// call. Professions not listed keep their orientation.
        /// </summary>
        void ControlRoleRotation(int profession)
        {
            if (profession == 11 || profession == 14 || profession == 1 || profession == 4)  //旋转
            {
                Playerpos.Rotate(0, 320, 0);
            }
            else if (profession == 2 || profession == 12)
            {
                Playerpos.Rotate(0, 25, 0);
            }
        }
        void UpdateVipInfo()   //更新VIP信息
        {
            int viplevel = QYPlayerInfoData.Instance.VipLevel;
            currentlab.text = viplevel.ToString();

            VipCfg vipconfig;
            if (viplevel < GameConfig.MaxVipLevel )
            {
                // Uses the config at id viplevel + 2, one step past the level + 1 id used for a
                // level elsewhere in this file. This gives the requirement of the next level.
                vipconfig = CfgManager.GetConfigById<VipCfg>(viplevel + 2);
                string str = QLanguage.GetLangCustom("Require_Rmb_To_NextLevel");
                if (viplevel < 2)
                {
                    // Below level 2 the target is raised to level 2. For example, viplevel 0 loops
                    // twice, ends at config id 4 and shows "3" as the next level.
                    for (int i = viplevel; i < 2; i++)
                    {
                        viplevel++;
                        vipconfig = CfgManager.GetConfigById<VipCfg>(viplevel + 2);
                    }
                    // The amount still needed is the next requirement minus recharged money minus
                    // rebate; it can go negative if the total already passes it.
                    str = str.Replace("%1", (vipconfig.NeedRmb - QYPlayerInfoData.Instance.chongzhirmb - QVipData.Instance.GetRechargeRebate()).ToString());
                }
                else
                {
                    str = str.Replace("%1", (vipconfig.NeedRmb - QYPlayerInfoData.Instance.chongzhirmb - QVipData.Instance.GetRechargeRebate()).ToString());
                }
                nextlevelneedlab.text = str;
                nextlab.text = (viplevel + 1).ToString();
            }
            else
            {
                // At the maximum level the "next" group is hidden and the final marker is shown.
                // The bar measures against the max level's own requirement.
                nextlab.transform.parent.gameObject.SetActive(false);
                final.SetActive(true);
                vipconfig = CfgManager.GetConfigById<VipCfg>(GameConfig.MaxVipLevel + 1);
            }
            UILabel label = expprogress.transform.Find("Label").GetComponent<UILabel>();
            label.text = (QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate()).ToString() + "/" + vipconfig.NeedRmb;
            // The fill equals recharged money plus rebate divided by the requirement; for example,
            // 300 of 600 gives 0.5.
            expprogress.value = ((float)(QYPlayerInfoData.Instance.chongzhirmb + QVipData.Instance.GetRechargeRebate())) / ((float)(vipconfig.NeedRmb));
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_RECHARGE_SUCCEEDED, UpdateVipInfo_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EGE_BUY_VIP_SUCCESS, UpdateVip_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_RECHARGE_SUCCEEDED, UpdateVipInfo_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EGE_BUY_VIP_SUCCESS, UpdateVip_Handler);
        }


        void UpdateVipInfo_Handler(object param)
        {
            UpdateVipInfo();
            // Reads the threshold again from config instead of using currentviplevel. The claim
            // prompt appears only if VIP details exist for that level.
            int viplevel = int.Parse(CfgManager.GetConfigById<MiscCfg>((int)Misc.EM_TOP_UP_SECURE_GOLD).Para1);
            if (QYPlayerInfoData.Instance.VipLevel >= viplevel)
            {
                VipDetailDto dto = data.getVipDetailDtoByVIPLevel(viplevel);
                if (dto != null  && dto.vip_level>=viplevel)
                {
                    tiplab.text = QLanguage.GetLangCustom("RechargeWing_Tip2");    //完成任务 免费领取永久翅膀
                    m_efxBtnClaim.Play();
                }
            }
        }

        /// <summary>
        /// Runs after a VIP purchase. Once the threshold item counts as bought, the tip and button
        /// text switch and the effect stops.
        /// </summary>
        void UpdateVip_Handler(object param)
        {
            if (QVipData.Instance.VipLevelItemIsBuy(currentviplevel))
            {
                tiplab.text = QLanguage.GetLangCustom("RechargeWing_Tip3");  //您已永久拥有翅膀揭示效果
                btnGet.transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Vip_Backup");
                m_efxBtnClaim.Stop();
            }
        }

        /// <summary>
        /// Three outcomes: eligible and not bought opens the purchase popup; eligible and bought
        /// opens the VIP window; anything below the threshold level goes to recharge.
        /// </summary>
        void OnClick_Open(GameObject obj)
        {
            if (!QVipData.Instance.VipLevelItemIsBuy(currentviplevel) && QYPlayerInfoData.Instance.VipLevel >= currentviplevel)
            {
                    SetVipOnClick();
            }
            else if (QVipData.Instance.VipLevelItemIsBuy(currentviplevel) && QYPlayerInfoData.Instance.VipLevel >= currentviplevel) 
            {
                    QUIManager.Instance.CreateUI("UI_Vip");     // 打开VIP界面
            }
            else
            {
                QCommon.OpenRechargeUi();    //快捷充值
            }
        }

        void SetVipOnClick()
        {
            // The price comes from the config at id currentviplevel + 1, the same id
            // OnClickConfirmBuy uses.
            VipCfg config = CfgManager.GetConfigById<VipCfg>((currentviplevel + 1));
            string str = QLanguage.GetLangCustom("Take_Brick_for_Items");
            str = str.Replace("%1", config.PriceNum.ToString());
            List<string> btnStr = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_Buy") };
            // Callbacks match the buttons by position: Cancel has none, Buy calls
            // OnClickConfirmBuy.
            List<QCommonPopupUIController.Callback> btnCallbacks = new List<QCommonPopupUIController.Callback>() { null, OnClickConfirmBuy };
            QCommon.CreateCommonPopup(str, btnStr, btnCallbacks);
        }

        void OnClickConfirmBuy()
        {
            // Checked before the price, so a full bag stops the claim even when the player can
            // pay.
            if (QYBagData.Instance.IsAnyBagFull())                          //判断背包是否已满
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }
            VipCfg config = CfgManager.GetConfigById<VipCfg>((currentviplevel + 1));
            int moneyType = config.PriceType;
            switch (moneyType)        //领取 按钱不同而不同  4：绑定钻石(白金)   5：钻石（黑金）  3：金币
            {
                // All three listed price types work the same way: check the balance, then send the
                // claim with that currency, level and price. Any other price type does nothing.
                case (int)QAttributeType.CFG_ID_BLUE_DIAMOND:
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, config.PriceNum))
                    {
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_BLUE_DIAMOND, currentviplevel, config.PriceNum);
                    }
                    else
                    {
                        QCommon.CreateQuickRechargeUI();
                    }
                    break;
                case (int)QAttributeType.CFG_ID_RED_DIAMOND:
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_RED_DIAMOND, config.PriceNum))
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_RED_DIAMOND, currentviplevel, config.PriceNum);
                    else
                    {
                        QCommon.CreateQuickRechargeUI();
                    }
                    break;
                case (int)QAttributeType.CFG_ID_GOLD:
                    if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, config.PriceNum))
                        QVipData.Instance.RequestClaimVipReward((int)QAttributeType.CFG_ID_GOLD, currentviplevel, config.PriceNum);
                    else
                    {
                        // Gold has its own top-up window, while both diamond types open quick
                        // recharge.
                        QCommon.CreateBuyGold();
                    }
                    break;
            }

        }

        /// <summary>
        /// Replaces any existing preview hero with a fresh one placed under the anchor, turned to
        /// face the camera with a 180 degree Y rotation, scaled and set to idle.
        /// </summary>
        void CreatePlayer()                                 //创建玩家
        {
            if (_actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(_actorBase, false);
                _actorBase = null;
            }
            // The wing is not made here; callers attach it afterwards through
            // PlayerChangeWing_Handler.
            _actorBase = QActorManager.Instance.CreateOwnHero(1, true, false);  //创建玩家模型
            Transform trans = _actorBase.Instance.transform;
            trans.name = "playerObject";
            trans.parent = Playerpos;
            trans.localPosition = Vector3.zero;
            trans.rotation = Quaternion.Euler(new Vector3(0, 180f, 0));
            QActorManager.Instance.ScaleActorWithFx(_actorBase, BASE_SCALE);

            PlayIdleAct();

            int profession = QYPlayerInfoData.Instance.ConfigId;                            //按职业调整模型朝向
            // The anchor is rotated after the hero is parented to it, so the profession turn
            // applies to the hero as well.
            ControlRoleRotation(profession);
        }

        protected override void DoAwakeUI()
        {
            PlayerChangeWing_Handler(null);
            PlayIdleAct();
        }

        protected override void DoDestroy()
        {
            // The wing is released before the hero it is attached to.
            ReleaseWing();
            if(_actorBase!=null)
            {
                QActorManager.Instance.ReleaseActor(_actorBase, false);
                _actorBase = null;
            }
        }

        private void PlayIdleAct()
        {
            if(_actorBase!=null)
            {
                QCommon.PlayAnimation(_actorBase, "idle");
            }
        }
        private void PlayerChangeWing_Handler(object param)
        {
            // Always uses the fixed wing config 800001, whatever wing the player owns.
            CreateWing(800001, _actorBase);
        }

        private void CreateWing(int cfgID, ActorBase actor)
        {
            // Releasing first keeps at most one wing alive, even when no actor is available to
            // attach a new one.
            ReleaseWing();
            if (actor == null || actor.Instance == null)
            {
                return;
            }
            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, actor.Config as ProfessionCfg);
        }

        private void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }
        }
    }
}
