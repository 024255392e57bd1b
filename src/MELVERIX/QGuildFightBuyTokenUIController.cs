/*
 * Drives the guild-fight token purchase panel. PreInit finds the buttons and labels under
 * Root/Panel, fills the token count and cost once from the guild-fight data, and sets the
 * localized texts. The caller passes the purchase limit and a buy callback through SetParam. Later
 * limit changes arrive through the event center and rewrite the limit label. The buy button only
 * forwards to that callback, close removes the panel by its UI name, and recharge opens the
 * recharge UI.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
	internal class QGuildFightBuyTokenUIController : QBaseController
	{
		public delegate void BuyCallback();

		private Transform BtnRecharge;

		private Transform BtnBuy;

		private UILabel lbl_limitCount;

		private UILabel lbl_Count;

		private UILabel lbl_Cost;

		private UILabel lbl_Tip1;

		private UILabel lbl_Tip2;

		private BuyCallback DoBuy;

		protected override void PreInit()
		{
			InitUI();
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.Custom_Guild_Task_Limit_Count_Change, refreshLimitCount);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.Custom_Guild_Task_Limit_Count_Change, refreshLimitCount);
		}

		private void InitUI()
		{
			Transform panelTrans = base.transform.Find("Root/Panel");
			Transform btnCloseTrans = panelTrans.Find("BtnClose");
			UIEventListener.Get(btnCloseTrans.gameObject).onClick = OnClick_BtnExit;
			BtnBuy = panelTrans.Find("BtnBuy");
			UIEventListener.Get(BtnBuy.gameObject).onClick = OnClick_BtnBuy;
			BtnRecharge = panelTrans.Find("BtnRecharge");
			UIEventListener.Get(BtnRecharge.gameObject).onClick = OnClick_BtnRecharge;
			lbl_Count = panelTrans.Find("Count").GetComponent<UILabel>();
			// Count and cost are written only here, so this class does not refresh them after a
			// purchase.
			int tokenCount = QGuildFightData.Instance.TokenCount;
			lbl_Count.text = tokenCount.ToString();
			lbl_Cost = panelTrans.Find("Cost/Label").GetComponent<UILabel>();
			int tokenCost = QGuildFightData.Instance.TokenCost;
			lbl_Cost.text = tokenCost.ToString();
			lbl_limitCount = panelTrans.Find("LimitCount").GetComponent<UILabel>();
			lbl_Tip1 = panelTrans.Find("Tip1").GetComponent<UILabel>();
			lbl_Tip1.text = QLanguage.GetLangCustom("Diamond_Token");
			lbl_Tip2 = panelTrans.Find("Tip2").GetComponent<UILabel>();
			lbl_Tip2.text = QLanguage.GetLangCustom("Diamond_Token_Des");
			UILabel btnLabel = BtnBuy.Find("Label").GetComponent<UILabel>();
			btnLabel.text = QLanguage.GetLangCustom("Common_Buy");
			btnLabel = BtnRecharge.Find("Label").GetComponent<UILabel>();
			btnLabel.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
		}

		public void SetParam(int limitCount, BuyCallback callBack)
		{
			refreshLimitCount(limitCount);
			DoBuy = callBack;
		}

		/// <summary>
		/// SetParam and the limit-change event both use this method, so the event payload must be a
		/// boxed int or the cast throws. The localized text has %1 replaced; for example, limit 3
		/// puts "3" in place of %1.
		/// </summary>
		private void refreshLimitCount(object param)
		{
			int num = (int)param;
			lbl_limitCount.text = QLanguage.GetLangCustom("LimitCount").Replace("%1", num.ToString());
		}

		private void OnClick_BtnExit(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_GuildFightBuyToken");
		}

		private void OnClick_BtnRecharge(GameObject obj)
		{
			QCommon.OpenRechargeUi();
		}

		private void OnClick_BtnBuy(GameObject obj)
		{
			// DoBuy is null until SetParam runs, so the button does nothing before that call.
			if (DoBuy != null)
			{
				DoBuy();
			}
		}
	}
}
