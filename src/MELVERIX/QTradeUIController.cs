/*
 * Runs the trade window frame: the close button, the help button, the diamond counters and the
 * Buy, Sale and Market tabs. PreInit wires up the widgets. PostInit fills the diamond counts and
 * selects the Buy tab, unless EVENT_MARKET_UPDATE_TAB has already asked for the Market tab.
 * Player-info and diamond-refresh events keep the counters current. DoAwakeUI asks QTradeData for
 * trade info once whenever its NeedRequestTradeInfo flag is set.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QTradeUIController : QBaseController
	{
		private Transform BtnClose;

        private Transform Diamond;   // 钻石框
        private UILabel DiamondCount;

        private Transform BindingDiamond;   // 绑钻框
        private UILabel BindingDiamondCount;

        private UIToggle mMarketToggle;
        private UIToggle mBuyToggle;

        /// <summary>
        /// Set by UpdateMarketTab_Handler; it stops PostInit from switching to Buy over a Market
        /// tab that was asked for.
        /// </summary>
        private bool IsQuickJump = false;



        //规则帮助
        private Transform mBtnHelp_1;
  
        private Transform mTipsPoint;
        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            // Fills the counters once at startup, before any player-info event arrives.
            UpdatePlayerInfoData_Handler(null);

            // Buy is the default tab only when no jump to Market has been requested.
            if (IsQuickJump == false)
            {
                mBuyToggle.value = true;
            }
        }
        protected override void DoDestroy()
        {
        }

        void Onclick_mBtnHelp_1(GameObject obj)
        {


            // Picks the help entry by the active tab: Buy first, then Market, and otherwise the
            // Sale tab, which has no stored toggle.
            if (mBuyToggle.value)
            {
                QUIManager.Instance.CreateHelpUi(50101);
            }
            else if (mMarketToggle.value)
            {
                QUIManager.Instance.CreateHelpUi(50301);
            }
            else
            {
                QUIManager.Instance.CreateHelpUi(50201);
            }
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, this.UpdatePlayerInfoData_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MARKET_UPDATE_TAB, this.UpdateMarketTab_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, this.RefreshDiamondShow_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, this.UpdatePlayerInfoData_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MARKET_UPDATE_TAB, this.UpdateMarketTab_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_REFRESH_DIAMOND_SHOW, this.RefreshDiamondShow_Handler);
        }

        private void InitUI()
        {
            Transform transBG = this.transform.Find("Root/Panel");

            this.BtnClose = transBG.Find("BtnClose");
            UIEventListener.Get(this.BtnClose.gameObject).onClick = OnClick_BtnClose;

            mBtnHelp_1 = transBG.Find("BtnHelp_1");
            UIEventListener.Get(mBtnHelp_1.gameObject).onClick = Onclick_mBtnHelp_1;

            this.Diamond = transBG.Find("Diamond");
            // Clicking the diamond box opens the diamond tips at TipsPoint.
            UIEventListener.Get(Diamond.gameObject).onClick = OnClick_Diamond;
            this.DiamondCount = this.Diamond.Find("Count").GetComponent<UILabel>();
            mTipsPoint = Diamond.Find("TipsPoint");

            this.BindingDiamond = transBG.Find("BindingDiamond");
            this.BindingDiamondCount = this.BindingDiamond.Find("Count").GetComponent<UILabel>();



            // 3 种状态的toggle
            this.mMarketToggle = transBG.Find("MainTab2").GetComponent<UIToggle>();
            // Only the Market and Buy toggles are stored; the Sale tab (MainTab1) only has its
            // label set.
            this.mBuyToggle = transBG.Find("MainTab0").GetComponent<UIToggle>();

            UILabel labelTitle = transBG.Find("LabelTitle").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangCustom("CHATSHAREWINDOW_TAB_4");

            UILabel Common_Buy = transBG.Find("MainTab0/Label").GetComponent<UILabel>();
            Common_Buy.text = QLanguage.GetLangCustom("Common_Buy");

            UILabel Common_Sale = transBG.Find("MainTab1/Label").GetComponent<UILabel>();
            Common_Sale.text = QLanguage.GetLangCustom("Common_Sale");
            

            UILabel Trade_Market = transBG.Find("MainTab2/Label").GetComponent<UILabel>();
            Trade_Market.text = QLanguage.GetLangCustom("Trade_Market");
        }

        void OnClick_Diamond(GameObject obj)
        {
            QCommon.CreateDiamondTips(mTipsPoint);
        }

        void RefreshDiamondShow_Handler(object param)
        {
            // Lets QCommon adjust the diamond box and its count label for limited-time diamonds.
            QCommon.SetLimitTimeDiamond(Diamond, DiamondCount.transform);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_Trade");
        }

        private void UpdatePlayerInfoData_Handler(object param)
        {
            // BlueDiamond fills the Diamond box and RedDiamond fills the binding-diamond box.
            this.DiamondCount.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
            this.BindingDiamondCount.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
            
        }

        void UpdateMarketTab_Handler(object param)
        {
            IsQuickJump = true;
            // Guards against the event arriving before InitUI has stored the toggle; IsQuickJump
            // is still set, so PostInit will not switch back to Buy.
            if (null != mMarketToggle)
            {
                mMarketToggle.value = true;
            }
        }

        protected override void DoAwakeUI()
        {
            // The flag is cleared before the request, so the info is fetched once until something
            // sets the flag again.
            if(QTradeData.Instance.NeedRequestTradeInfo)
            {
                QTradeData.Instance.NeedRequestTradeInfo = false;
                QTradeData.Instance.RequestGetMyTradeInfo();  
            }
        }
    }
}
