/*
 * Shows the basic and senior world boss inspire offers and sends the purchase request. Prices,
 * descriptions and button states come from MiscCfg entries 340001, 340002 and 340003 and from the
 * inspire type in QWorldBossData's internal data. This class never creates that internal data, so
 * it must already exist. OnInspireUpdate_Hanlder computes these values on setup and again on every
 * inspire-update event. A click checks the blue diamond balance, then closes the panel, sends the
 * request and reports the spend to SDKManager.
 */
using UnityEngine;
using System;
using ProtoBuf;

namespace MELVERIX
{
	public class QWorldBossInspireUIController : QBaseController
	{
        private QWorldBossData worldBossData;

        private UILabel baseInspireCost;
        private UILabel baseInspiredesc;
        private UILabel inspireCost;
        private UILabel inspiredesc;
        private UILabel inspireBtnLabel;
        private UILabel baseInspireBtnLabel;
        private Transform btnBaseInspire;
        private Transform btnInspire;
        /// <summary>
        /// Senior price computed by OnInspireUpdate_Hanlder and reused by OnClick_BtnInspire. It is
        /// lowered once the basic inspire is owned.
        /// </summary>
        private int inspireCostDiamond;
        public QWorldBossInspireUIController()
		{
        }

		protected override void PreInit()
		{
            worldBossData = QWorldBossData.Instance;
            InitUI();
        }
        protected override void PostInit()
        {
        }

		protected override void DoDestroy()
		{
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_WORLDBOSS_Inspire_Update, OnInspireUpdate_Hanlder);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_WORLDBOSS_Inspire_Update, OnInspireUpdate_Hanlder);
        }

        private void InitUI()
        {
            Transform mainTrans = transform.Find("Root/Panel");
            Transform inspireTrans = mainTrans.Find("Inspire");
            Transform seniorTans = inspireTrans.Find("senior");
            inspireCost = seniorTans.Find("diamond/Label").GetComponent<UILabel>();
            inspiredesc = seniorTans.Find("note").GetComponent<UILabel>();
            btnInspire = seniorTans.Find("BtnActive");
            inspireBtnLabel = btnInspire.Find("Label").GetComponent<UILabel>();
            Transform basicTans = inspireTrans.Find("basic");
            baseInspireCost = basicTans.Find("diamond/Label").GetComponent<UILabel>();
            baseInspiredesc = basicTans.Find("note").GetComponent<UILabel>();
            btnBaseInspire = basicTans.Find("BtnActive");
            baseInspireBtnLabel = btnBaseInspire.Find("Label").GetComponent<UILabel>();
            Transform closeTrans = mainTrans.Find("BtnClose");
            UIEventListener.Get(closeTrans.gameObject).onClick = OnClick_BtnClose;
            UIEventListener.Get(btnBaseInspire.gameObject).onClick = OnClick_BtnBaseInspire;
            UIEventListener.Get(btnInspire.gameObject).onClick = OnClick_BtnInspire;
            // Fills prices and button states before the static titles; it needs the labels and
            // buttons found above.
            OnInspireUpdate_Hanlder(null);
            UILabel baseTitleLabel = basicTans.Find("title").GetComponent<UILabel>();
            baseTitleLabel.text = QLanguage.GetLangCustom("World_BasicInspire");
            UILabel titleLabel = seniorTans.Find("title").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangCustom("World_SeniorInspire");
            UILabel baseConsumeLabel = basicTans.Find("consume").GetComponent<UILabel>();
            baseConsumeLabel.text = QLanguage.GetLangCustom("Common_Cost");
            UILabel consumeLabel = seniorTans.Find("consume").GetComponent<UILabel>();
            consumeLabel.text = QLanguage.GetLangCustom("Common_Cost");
        }

        private void OnInspireUpdate_Hanlder(System.Object param)
        {
            // Para1 holds each tier's diamond price, Para2 and Para3 feed the description, and
            // Para1 of 340003 is the ratio.
            MiscCfg basicConfig = CfgManager.GetConfigById<MiscCfg>(340001);
            MiscCfg seniorConfig = CfgManager.GetConfigById<MiscCfg>(340002);
            MiscCfg ratioConfig = CfgManager.GetConfigById<MiscCfg>(340003);
            // With no inspire active, both buttons read "active" and the senior offer costs its
            // full Para1.
            if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_NONE)
            {
                //都没激活
                inspireCostDiamond = int.Parse(seniorConfig.Para1);
                inspireBtnLabel.text = QLanguage.GetLangCustom("active");
                baseInspireBtnLabel.text = QLanguage.GetLangCustom("active");
            }
            else if (worldBossData.internalData.inspireType == InspireBossType.INSPIRE_BOSS_PRIMARY)
            {
                //普通激活
                inspireCostDiamond = int.Parse(seniorConfig.Para1) - int.Parse(basicConfig.Para1);
                inspireBtnLabel.text = QLanguage.GetLangCustom("active");
                baseInspireBtnLabel.text = QLanguage.GetLangCustom("actived");
                QCommon.SetBtnEnabled(btnBaseInspire, false);
            }
            else
            {
                // Any other type is treated as senior owned: both buttons are disabled, and the
                // senior price reverts to its full value.
                inspireCostDiamond = int.Parse(seniorConfig.Para1);
                inspireBtnLabel.text = QLanguage.GetLangCustom("actived");
                baseInspireBtnLabel.text = QLanguage.GetLangCustom("active");
                QCommon.SetBtnEnabled(btnBaseInspire, false);
                QCommon.SetBtnEnabled(btnInspire, false);
            }
            inspireCost.text = inspireCostDiamond.ToString();
            baseInspireCost.text = basicConfig.Para1;
            string levelValue = QLanguage.GetLangCustom("inspireDesc");
            // %1 becomes ratio × 100 × Para3 plus "%", so a ratio of 0.05 with Para3 2 shows
            // "10%"; %2 becomes Para2 with "%".
            levelValue = levelValue.Replace("%1", (float.Parse(ratioConfig.Para1) * 100 * (int.Parse(seniorConfig.Para3)))+"%");
            inspiredesc.text = levelValue.Replace("%2", seniorConfig.Para2 + "%");
            string normalValue = QLanguage.GetLangCustom("inspireDesc");
            normalValue = normalValue.Replace("%1", (float.Parse(ratioConfig.Para1) * 100 * (int.Parse(basicConfig.Para3)))+"%");
            baseInspiredesc.text = normalValue.Replace("%2", basicConfig.Para2 + "%");
        }

        private bool CheckCanInspire(int costCount)
        {
            // Checks the blue diamond balance against the cost passed in.
            bool isMoneyEnough = QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, costCount);
            if (isMoneyEnough)
            {
                return true;
            }
            else
            {
                // When the balance is short, it opens the quick recharge panel and returns false,
                // so the caller sends no request.
                QCommon.CreateQuickRechargeUI(string.Empty);
                return false;
            }
        }

        private void OnClick_BtnClose(GameObject param)
        {
            QUIManager.Instance.RemoveUIByName("UI_WorldBossInspire");
        }

        private void OnClick_BtnBaseInspire(GameObject param)
        {
            MiscCfg basicConfig = CfgManager.GetConfigById<MiscCfg>(340001);
            // Rereads the basic price instead of using a cached value; the check and the reported
            // spend both use Para1 of 340001.
            if (CheckCanInspire(int.Parse(basicConfig.Para1)))
            {
                // The panel closes before the request is sent. The inspire-update event then
                // refreshes any panel that is open later.
                QUIManager.Instance.RemoveUIByName("UI_WorldBossInspire");
                worldBossData.internalData.RequestWorldBossInspire(InspireBossType.INSPIRE_BOSS_PRIMARY);
                SDKManager.Instance.SDKOnPurchase((int)CurrencyType.Item, Double.Parse(basicConfig.Para1), 1);
            }
        }

        private void OnClick_BtnInspire(GameObject param)
        {
            // Uses the cached price, so a player who already owns the basic inspire pays and
            // reports only the difference.
            if (CheckCanInspire(inspireCostDiamond))
            {
                QUIManager.Instance.RemoveUIByName("UI_WorldBossInspire");
                worldBossData.internalData.RequestWorldBossInspire(InspireBossType.INSPIRE_BOSS_SENIOR);
                SDKManager.Instance.SDKOnPurchase((int)CurrencyType.Item, inspireCostDiamond, 1);
            }
        }
    }
}
