/*
 * Drives a quick-buy dialog. PreInit runs InitUI, which finds the labels under "Root/Panel", wires
 * the close and action buttons, and hides both the plain content label and the tips group.
 * SetParam needs those fields, so it must come after InitUI. It stores the buy type, picks the
 * action button's localized caption, and shows either the plain content or the tips group. The
 * stored type is read again when the action button is clicked, where GOTO_SHOP opens "UI_Shop".
 * Both buttons end by removing "UI_CommonQuickBuy" through the UI manager.
 */
using UnityEngine;

namespace MELVERIX
{
	public class QCommonQuickBuyUIController : QBaseController
	{
		UILabel Btn_Label;
		UILabel Content;
		Transform Tips;
		UILabel TipsContent;
		UILabel TipsLabel;

		/// <summary>
		/// Written by SetParam and read back in OnClick_Btn, so the click acts on the type of the
		/// last SetParam call.
		/// </summary>
		QQuickBuyType buyType;

		public QCommonQuickBuyUIController()
		{
		}

		protected override void PreInit()
		{
			InitUI();
		}

		public void SetParam(QQuickBuyParam param)
		{
			buyType = param.BuyType;

		    // A type that matches no case leaves the button caption as it was.
		    switch (buyType)
            {
				case QQuickBuyType.GOTO_SHOP:
					Btn_Label.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Goto");
					break;
				case QQuickBuyType.BUY_PHYSICAL_POWER:
					Btn_Label.text = QLanguage.GetLangCustom("Common_Buy");
					break;
				case QQuickBuyType.BUY_STAMINA:
					Btn_Label.text = QLanguage.GetLangCustom("Common_Buy");
					break;
				case QQuickBuyType.BUY_COUNT_NOT_ENOUGH:
					Btn_Label.text = QLanguage.GetLangCustom("Common_OK");
					break;
				case QQuickBuyType.RECHARGE:
					Btn_Label.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
					break;
			}

		    // A non-null Tips selects the tips layout, which shows both Content and Tips. A null
		    // Tips shows only the plain Content label.
		    bool flag = param.Tips != null;

		    Content.gameObject.SetActive(flag == false);
		    Tips.gameObject.SetActive(flag);
            if (flag)
            {
                TipsContent.text = param.Content;
                TipsLabel.text = param.Tips;
            }
            else
            {
                Content.text = param.Content;
            }
        }

		void InitUI()
		{
		    // Transform.Find returns null when a path is absent, so a missing child makes the
		    // following lookups throw.
		    Transform panelTsf = transform.Find("Root/Panel");
		    Transform btn_close_tsf = panelTsf.Find("BtnClose");
		    Transform btn_tsf = panelTsf.Find("Btn");

            UIEventListener listener = UIEventListener.Get(btn_close_tsf.gameObject);
            listener.onClick = OnClick_BtnClose;
            listener = UIEventListener.Get(btn_tsf.gameObject);
            listener.onClick = OnClick_Btn;

		    Btn_Label = btn_tsf.transform.Find("Label").GetComponent<UILabel>();
			Content = panelTsf.Find("Content").GetComponent<UILabel>();
            Tips = panelTsf.Find("Tips");
            TipsContent = Tips.Find("Content").GetComponent<UILabel>();
            TipsLabel = Tips.Find("Label").GetComponent<UILabel>();

            // Both layouts start hidden, and SetParam turns on exactly one of them.
            Content.gameObject.SetActive(false);
            Tips.gameObject.SetActive(false);
		}

		void OnClick_BtnClose(GameObject obj)
		{
			CloseUI();
		}

		void OnClick_Btn(GameObject obj)
		{
			switch(buyType)
			{
			case QQuickBuyType.GOTO_SHOP:
				QUIManager.Instance.CreateUI("UI_Shop");
				break;
			case QQuickBuyType.BUY_PHYSICAL_POWER:
				break;
			case QQuickBuyType.BUY_STAMINA:
				break;
			case QQuickBuyType.BUY_COUNT_NOT_ENOUGH:
				break;
			case QQuickBuyType.RECHARGE:
				break;
			}

			CloseUI();
		}

		void CloseUI()
		{
            QUIManager.Instance.RemoveUIByName("UI_CommonQuickBuy");
		}
	}
}
