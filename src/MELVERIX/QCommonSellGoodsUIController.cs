/*
 * Drives a dialog for choosing a count of one item, with a total price shown as unit price times
 * count. PreInit runs InitUI, which finds the widgets and wires the buttons and the input's change
 * handler. SetParam (C# callback) or SetParamLua (Lua callback and mode) then fills in the limits
 * and the icon. The left, right and max buttons and typed input all update sellCount, which is
 * kept between 0 and maxCount. In sell mode, the sell button opens a confirmation popup whose OK
 * button runs Sell. In donate mode it closes the dialog and calls the Lua function directly.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace MELVERIX
{
	[ExportToLua]
	public class QCommonSellGoodsUIController : QBaseController
	{
		public delegate void SellCallback(int count);

		/// <summary>
		/// Compared with uiType as ints. SellGoods is 0, and SetParam never sets uiType, so the C#
		/// path stays in sell mode.
		/// </summary>
		enum UI_Type
		{
			SellGoods,
			GuildDonate,
		}

		int uiType;

		/// <summary>
		/// Caps maxCount. For example, limit 5000 gives 2000, and limit 30 gives 30.
		/// </summary>
		int MAX_SELL_COUNT = 2000;

		Transform Icon;
		UILabel LimitCountLabel;

		UIInput CountInput;
		UILabel CountInputLabel;

		UISprite GetIcon;
		UILabel GetLabel;

		UILabel sellLab;
		UILabel sellNumLab;
		UILabel getLab;

		/// <summary>
		/// Sell tries DoSell first and uses callbackLua only when DoSell is null.
		/// </summary>
		SellCallback DoSell;

		LuaTable luaTable;
		object callbackLua;

		int sellType;
		int maxCount;
		int unitPrice;
		int sellCount;
		/// <summary>
		/// Supplies the icon sprite, plus the name and quality colour used in the confirmation
		/// text.
		/// </summary>
		QGoodsIconParamStruct iconParam;

		public QCommonSellGoodsUIController()
		{
		}

		protected override void PreInit()
		{
			InitUI();
		}

		void InitUI()
		{
			Transform root = transform.Find("Root/Panel");
			Transform btn_close_tsf = root.Find("BtnClose");

			UIEventListener listener = UIEventListener.Get(btn_close_tsf.gameObject);
			listener.onClick = OnClick_BtnClose;

			Icon = root.Find("Icon");
			LimitCountLabel = Icon.Find("LimitCount").GetComponent<UILabel>();

			Transform countTsf = root.Find("Count");
			CountInput = countTsf.Find("Input").GetComponent<UIInput>();
			CountInput.keyboardType = UIInput.KeyboardType.NumberPad;
			CountInputLabel = CountInput.transform.Find("Label").GetComponent<UILabel>();

			Transform leftTsf = countTsf.Find("BtnLeft");
			Transform rightTsf = countTsf.Find("BtnRight");
			Transform maxTsf = countTsf.Find("BtnMax");

			Transform sellTsf = root.Find("Get");
			GetIcon = sellTsf.Find("Icon").GetComponent<UISprite>();
			GetLabel = sellTsf.Find("Label").GetComponent<UILabel>();

			Transform btn_sell_tsf = root.Find("BtnSell");

			listener = UIEventListener.Get(leftTsf.gameObject);
			listener.onClick = OnClick_BtnLeft;

			listener = UIEventListener.Get(rightTsf.gameObject);
			listener.onClick = OnClick_BtnRight;

			listener = UIEventListener.Get(maxTsf.gameObject);
			listener.onClick = OnClick_BtnMax;

			listener = UIEventListener.Get(btn_sell_tsf.gameObject);
			listener.onClick = OnClick_BtnSell;

			// OnChange_Count runs on every edit of the input and re-clamps the typed count.
			EventDelegate.Add(CountInput.onChange, OnChange_Count);

			sellLab = btn_sell_tsf.Find("Label").GetComponent<UILabel>();
			// These are the sell-mode captions. SetParamLua replaces them when the type is
			// GuildDonate.
			sellLab.text = QLanguage.GetLangWithSpace("Common_Sale", 1);

			sellNumLab = countTsf.Find("Name").GetComponent<UILabel>();
			sellNumLab.text = QLanguage.GetLangCustom("Shop_SellNum");

			getLab = sellTsf.Find("Name").GetComponent<UILabel>();
			getLab.text = QLanguage.GetLangCustom("Common_SellGet");

			UILabel max = maxTsf.Find("Label").GetComponent<UILabel>();
			max.text = QLanguage.GetLangCustom("Common_Max_Backup");
		}

		/// <summary>
		/// sellCount starts at the capped maximum, and a negative limit gives 0. The stock label
		/// shows the uncapped limit_count, so limit 5000 reads 5000 while at most 2000 can be
		/// chosen.
		/// </summary>
		public void SetParam(int cfg_id, int sell_type, int limit_count, int unit_price, SellCallback callback)
		{
			sellType = sell_type;
			maxCount = Mathf.Min(limit_count, MAX_SELL_COUNT);
			sellCount = maxCount > 0 ? maxCount : 0;
			unitPrice = unit_price;
			DoSell = callback;
			iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg_id);

			QCommon.SetCommonItemSprite(Icon, iconParam, 1, false);
			LimitCountLabel.text = QLanguage.GetLangCustom("Common_Stock") + " " + 
				QCommon.GetColorString(limit_count.ToString(), Color.green);
			GetIcon.spriteName = QCommon.GetAttributeIcon(sellType);

			SetCountAndPrice();
		}

		[ExportToLua]
        public void SetParamLua(int cfg_id, int ui_type, int limit_count, int unit_price, object callback)
        {
			callbackLua = callback;
			uiType = ui_type;
			if (ui_type == (int)UI_Type.GuildDonate)
			{
				sellLab.text = QLanguage.GetLangWithSpace("Guild_Donation", 1);

				sellNumLab.text = QLanguage.GetLangCustom("Guild_DonationCount");

				getLab.text = QLanguage.GetLangCustom("Guild_DonateGet");
				GetIcon.transform.gameObject.SetActive(false);
			}
			maxCount = Mathf.Min(limit_count, MAX_SELL_COUNT);
			sellCount = maxCount > 0 ? maxCount : 0;
			unitPrice = unit_price;
			iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg_id);

			QCommon.SetCommonItemSprite(Icon, iconParam, 1, false);
			LimitCountLabel.text = QLanguage.GetLangCustom("Common_Stock") + " " +
				QCommon.GetColorString(limit_count.ToString(), Color.green);

			SetCountAndPrice();
		}

		void SetCountAndPrice()
		{
			// Keeps the label and the input value in agreement. For example, unitPrice 15 and
			// sellCount 4 show 60.
			CountInputLabel.text = CountInput.value = sellCount.ToString();
			GetLabel.text = (unitPrice * sellCount).ToString();
		}

		void OnClick_BtnClose(GameObject obj)
		{
			CloseUI();
		}

		void OnChange_Count()
		{
			// Text that fails to parse also ends as 0, because TryParse writes 0 on failure.
			sellCount = 0;
			if (!string.IsNullOrEmpty(CountInputLabel.text))
			{
				int.TryParse(CountInputLabel.text, out sellCount);
			}

			// Clamped only from above. For example, typing 2500 with maxCount 2000 becomes 2000.
			if (sellCount > maxCount)
			{
				sellCount = maxCount;
			}

			CountInputLabel.text = CountInput.value = sellCount.ToString();
			GetLabel.text = (unitPrice * sellCount).ToString();
		}

		void OnClick_BtnLeft(GameObject obj)
		{
			// The left button stops at 1 and never lowers the count to 0.
			if (sellCount > 1)
			{
				--sellCount;
				SetCountAndPrice();
			}
		}

		void OnClick_BtnRight(GameObject obj)
		{
			// The right button stops at maxCount, so it cannot exceed the cap.
			if (sellCount < maxCount)
			{
				++sellCount;
				SetCountAndPrice();
			}
		}

		void OnClick_BtnMax(GameObject obj)
		{
			sellCount = maxCount;
			SetCountAndPrice();
		}

		void OnClick_BtnSell(GameObject obj)
		{
			// The label text is parsed again here, and int.Parse throws FormatException if the
			// text is not a number.
			sellCount = int.Parse(CountInputLabel.text);
			if (uiType == (int)UI_Type.SellGoods)
			{
				if (sellCount <= 0 || sellCount > maxCount)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Count_Error"), 3, 1, 0.0f);
				}
				else
				{
					// %1 is the total price, %2 the coin type name, %3 the count and %4 the item
					// name in its quality colour.
					string content = QLanguage.GetLangCustom("Common_SellDesc");
					content = content.Replace("%1", (unitPrice * sellCount).ToString());
					content = content.Replace("%2", QLanguage.GetSellCoinType(sellType));
					content = content.Replace("%3", sellCount.ToString());

					Color color;
					if (iconParam.ConfigType == QConfigType.EQUIPMENT)
					{
						EquipmentCfg cfgEquip = CfgManager.GetConfigById<EquipmentCfg>(iconParam.ConfigId);
						// Only the last decimal digit is used. For example, QualityIcon 23 gives
						// quality 3.
						int quality = cfgEquip.QualityIcon % 10;
						color = QCommon.GetQualityColor(quality);
					}
					else
					{
						color = QCommon.GetQualityColor(iconParam.Quality);
					}

					content = content.Replace("%4", QCommon.GetColorString(iconParam.Name, color));

					List<string> btn_list = new List<string>()
					{
						QLanguage.GetLangCustom("Common_Cancel"),
						QLanguage.GetLangCustom("Common_OK"),
					};

					// Entries line up by index with btn_list: Cancel gets no callback, and OK runs
					// Sell.
					List<QCommonPopupUIController.Callback> btn_callbacks = new List<QCommonPopupUIController.Callback>()
					{
						null,
						Sell
					};
					QCommon.CreateCommonPopup(content, btn_list, btn_callbacks);
				}
			}
			else if (uiType == (int)UI_Type.GuildDonate)
			{
				// Donating skips the confirmation popup and closes the dialog before the Lua call.
				CloseUI();
				if (callbackLua != null)
				{
					// The count is boxed into the argument array handed to the Lua function.
					object[] param = { sellCount };
					((LuaFunction)callbackLua).Call(param);
				}
			}
		}

		void Sell()
		{
			if (DoSell != null)
			{
				DoSell(sellCount);
			}
			else if (callbackLua != null)
			{
				object[] param = { sellCount };
				((LuaFunction)callbackLua).Call(param);
			}
			// The dialog closes whether or not either callback was set.
			CloseUI();
		}

		void CloseUI()
		{
			QUIManager.Instance.RemoveUIByName("UI_CommonSellGoods");
		}
	}
}
