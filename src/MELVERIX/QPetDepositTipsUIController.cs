/*
 * Shows a localized confirmation popup with a gold cost and two buttons. PreInit runs InitUI to
 * find the widgets, wire the buttons and set the static texts. PostInit runs UpdateUI, which reads
 * the cost from a config row picked by the current deposit count. InitUI must run first because
 * UpdateUI writes to the cost label it stores. Either button closes the popup, but OK first checks
 * the gold balance.
 */
using System;
using UnityEngine;
namespace MELVERIX
{
    // <summary>
    // 宠物寄存, gas提示
    // </summary>
    class QPetDepositTipsUIController : QBaseController
    {
        GameObject btnOK;
        GameObject btnNotOK;

        UILabel lblCostNum;
        /// <summary>
        /// Stays 0 if UpdateUI finds no config row, so OK then checks against a cost of 0.
        /// </summary>
        int CostNum;
        public QPetDepositTipsUIController() { }
        // <summary>
        // 加载完成前准备阶段执行，UIForm.cs -> DopreInit()
        // </summary>
        protected override void PreInit()
        {
            InitUI();
        }

        // <summary>
        // 加载完成时调用的方法， UIForm.cs -> UImanager.Instance.OpenUI()
        // </summary>
        protected override void PostInit()
        {
            UpdateUI();
        }

        private void InitUI()
        {
            Transform panel = this.transform.Find("Root/Panel");

            btnOK = panel.Find("Btns/Btn1").gameObject;
            UIEventListener.Get(btnOK).onClick = OnClick_BtnOK;
            btnNotOK = panel.Find("Btns/Btn2").gameObject;
            UIEventListener.Get(btnNotOK).onClick = OnClick_BtnNotOK;
            
            lblCostNum = panel.Find("Cost/Num").GetComponent<UILabel>();

            UILabel title = panel.Find("Title").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("PetDeposit_OpenRegister");
            UILabel costNumTip = panel.Find("Cost/Label").GetComponent<UILabel>();
            // Keeps only the text before the first '%'. If the string has no '%', the whole string
            // is kept.
            costNumTip.text = QLanguage.GetLangCustom("Guild_Science_Cost").Split('%')[0];

            UILabel btnOKtip = btnOK.transform.Find("Label").GetComponent<UILabel>();
            btnOKtip.text = QLanguage.GetLangCustom("Common_Open");
            UILabel btnNotOKtip = btnNotOK.transform.Find("Label").GetComponent<UILabel>();
            btnNotOKtip.text = QLanguage.GetLangCustom("Common_Cancel");
            UILabel contentTip = panel.Find("Content").GetComponent<UILabel>();
            contentTip.text = QLanguage.GetLangCustom("PetDeposit_Tips");
        }
        
        // 更新UI
        private void UpdateUI()
        {
            // Free deposits are skipped in the lookup. For example, with DepositPetCount 5 and a
            // free number of 3, cfgId is 5 + 1 - 3 = 3.
            int cfgId = QYPetData.Instance.DepositPetCount + 1 - QPetData.PET_DEPOSIT_FREE_NUM;
            var data = CfgManager.GetConfigById<PetDepositCfg>(cfgId, false);
            // When no row matches, both CostNum and the label keep their previous values.
            if (data != null)
            {
                this.CostNum = data.CostNum;
                this.lblCostNum.text = this.CostNum.ToString();
            }
        }

        private void OnClick_BtnOK(GameObject go)
        {
            // The popup closes after the check whatever its outcome. CheckIsEnough does not change
            // the referenced field.
            CheckIsEnough(ref CostNum);
            CloseUi();
        }
        private void OnClick_BtnNotOK(GameObject go)
        {
            CloseUi();
        }
        
        // 检查货币是否足够
        private void CheckIsEnough(ref int costNum)
        {
            // Too little gold opens the buy-gold prompt. Otherwise the quick-buy request is sent.
            if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, costNum))
            {
                QCommon.CreateBuyGold();
            }
            else
            {
                QYPetData.Instance.RequestQuicklyBuy();
            }
        }

        private void CloseUi()
        {
            // The name must match the name this UI was registered under.
            QUIManager.Instance.RemoveUIByName("UI_PetDepositTips");
        }
    }
}
