/*
 * Lists the player's tradable goods in one tab per enabled trade category (pets, pet spirits,
 * beast souls, signets) and turns the chosen item into a SellTradeItemRequest, either as a
 * fixed-price consignment or as a timed auction. PreInit builds the tab labels, the filtered and
 * sorted goods lists, the static widgets and the tab clones, in that order; PostInit then fills
 * the rows. Clicking a rare item shows a panel that offers consign or auction, while a common item
 * goes straight to the count-and-price form. Confirming in a popup runs DoSellItem, which sends
 * the request stored in sellTradeItem. A salable-list update event rebuilds the lists and rows and
 * selects the first item of the current tab.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QTradeSelectSellGoodsUIController : QBaseController
	{
		#region member fields

		/// <summary>
		/// Values for ItemOptType: clickBook means an item was just selected, writeBook means the
		/// consign form was opened from the rare panel, and tradeBook means the auction form was.
		/// OnClick_BtnClose treats anything other than clickBook as a form to back out of, not as a
		/// request to close the window.
		/// </summary>
		private const int clickBook = 0;
		private const int writeBook = 1;
		private const int tradeBook = 2;

		/// <summary>
		/// Values for TradeType, set by DisplayGoodsInfo. OnClick_BtnSell uses them to pick the
		/// popup text and to decide whether an auction time goes into the request. At its initial
		/// -1, neither branch there builds a request.
		/// </summary>
		private const int CounterItemType = 1;
		private const int OrderItemType = 2;

		private QTradeData data;

		/// <summary>
		/// TAB_NAME holds one label per enabled tab. PROP_NAME holds four column lists indexed
		/// [column][tab], so PROP_NAME[j][i] is the header of column j on tab i.
		/// </summary>
		private List<string> TAB_NAME;
		private List<List<string>> PROP_NAME;

		private Transform BtnClose;

		private Transform SellIcon;
		private Transform SellIconSig;
		private UILabel SellIconName;

		private Transform Icon;
		private Transform IconSig;

		private UILabel IconName;

		private Transform transCount;
		private UIInput CountInput;
		private UILabel Count;
		private UILabel CountName;

		private Transform transUnitPrice;
		private UILabel UnitPrice;
		private UILabel UnitPriceName;

		private Transform LeftGoodsSellInfo;
		private Transform LeftGoodsInfo;
		private Transform LeftNoGoods;

		private Transform Right;
		private Transform TemplateItemPrefab;
		private Transform RightHighlight;
		private UIGrid RightTabGrid;
		private Transform RightTemplateTabPrefab;
		private Transform RightTemplateContentPrefab;

		private UILabel CountTime;
		private UILabel CountNameTime;

		private Transform selectTime;

		private UILabel lblBtnSell;

		/// <summary>
		/// Index of the active tab, parsed from the trailing digits of the toggle name
		/// ("RightTab_i"). It selects the inner list in both salableList and itemTransList.
		/// </summary>
		private int TabIndex;
		private List<Transform> tabTransList = new List<Transform>();
		private List<Transform> contentTransList = new List<Transform>();

		private SellTradeItemRequest sellTradeItem;

		int TradeType = -1;
		private Transform BtnLeft;
		private Transform BtnRight;

		/// <summary>
		/// Row transforms per tab, rebuilt by DisplaySellList. Row j of tab i shows
		/// salableList[i][j].
		/// </summary>
		private readonly List<List<Transform>> itemTransList = new List<List<Transform>>();
		/// <summary>
		/// Index of the selected row within the current tab, parsed from the trailing digits of the
		/// clicked row's name.
		/// </summary>
		int ItemIndex;
		int ItemOptType;

		private List<PetDto> salablePetList = new List<PetDto>();
		private List<PetSpiritDto> salablePetSpiritList = new List<PetSpiritDto>();
		private List<MaterialDto> salableBeastSoulList = new List<MaterialDto>();
		private List<SignetDto> salableSignetList = new List<SignetDto>();
		/// <summary>
		/// Per-tab goods parameters built by InitSalableList. Tab i takes its category from
		/// GameConfig.TradeCommonList[i].
		/// </summary>
		private List<List<QTradeItemParam>> salableList = new List<List<QTradeItemParam>>();

		/// <summary>
		/// Set only by DisplayGoodsSellInfo, so the consign and auction buttons act on the rare
		/// item that panel is showing.
		/// </summary>
		QTradeItemParam currentTradeItemParam;
		/// <summary>
		/// maxCount is the upper bound for the count fields, and limitPrice is the minimum accepted
		/// unit price. DisplayGoodsInfo sets both, and OnClick_BtnSell validates against them.
		/// </summary>
		int maxCount;
		int limitPrice;

		#endregion

		#region build-in event methods

		/// <summary>
		/// Order matters here. The tab names must exist before InitSalableList and InitContentUI
		/// loop over TAB_NAME.Count, and InitUI must find the template prefabs before InitContentUI
		/// clones them.
		/// </summary>
		protected override void PreInit()
		{
			data = QTradeData.Instance;
			data.CreateInternalData();
			InitTabName();
			InitSalableList();
			InitUI();
			InitContentUI();
		}

		protected override void PostInit()
		{
			// Rows are filled only after PreInit has created the content panels they are parented
			// into.
			DisplaySellList();
		}

		protected override void DoDestroy()
		{
			// Pairs with the CreateInternalData call in PreInit.
			data.DestroyInternalData();
		}

		protected override void RegisterEvent()
		{
			// The handler rebuilds the whole list, so any change to the salable goods elsewhere is
			// reflected while the window is open.
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SALABLE_LIST, UpdateTradeSalableList_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SALABLE_LIST, UpdateTradeSalableList_Handler);
		}

		#endregion

		#region init methods

		/// <summary>
		/// Each enabled category appends one tab label and exactly one header to each of the four
		/// PROP_NAME columns, so every column list stays the same length as TAB_NAME. Beast souls
		/// and signets get empty headers for columns 2 and 3, matching the empty values
		/// DisplaySellList writes into those cells.
		/// </summary>
		private void InitTabName()
		{
			TAB_NAME = new List<string>();
			PROP_NAME = new List<List<string>> {
				new List<string>(),
				new List<string>(),
				new List<string>(),
				new List<string>()
			};
			//GameConfig.TradeCommonList再redpoint的时候会变化，不要保存成static
			if (GameConfig.TradeCommonList.Contains(QTradeCommonType.PET))
			{
				TAB_NAME.Add(QLanguage.GetLangCustom("Common_Pet"));
				PROP_NAME[0].Add(QLanguage.GetLangCustom("Common_Goods_Name"));
				PROP_NAME[1].Add(QLanguage.GetLangCustom("Common_BasicQualification"));
				PROP_NAME[2].Add(QLanguage.GetLangCustom("Pet_Feature"));
				PROP_NAME[3].Add(QLanguage.GetLangCustom("Pet_Total_Qualification"));
			}
			if (GameConfig.TradeCommonList.Contains(QTradeCommonType.SPIRIT))
			{
				TAB_NAME.Add(QLanguage.GetLangCustom("Common_Pet_Spirit"));
				PROP_NAME[0].Add(QLanguage.GetLangCustom("Common_Goods_Name"));
				PROP_NAME[1].Add(QLanguage.GetLangCustom("Common_Num"));
				PROP_NAME[2].Add(QLanguage.GetLangCustom("Common_Pet_Spirit_Skill"));
				PROP_NAME[3].Add(QLanguage.GetLangCustom("Common_Potencial"));
			}
			if (GameConfig.TradeCommonList.Contains(QTradeCommonType.BEAST_SOUL))
			{
				TAB_NAME.Add(QLanguage.GetLangCustom("Common_BeastSoul"));
				PROP_NAME[0].Add(QLanguage.GetLangCustom("Common_Goods_Name"));
				PROP_NAME[1].Add(QLanguage.GetLangCustom("Common_Num"));
				PROP_NAME[2].Add(string.Empty);
				PROP_NAME[3].Add(string.Empty);
			}
			if (GameConfig.TradeCommonList.Contains(QTradeCommonType.SIGNET))
			{
				TAB_NAME.Add(QLanguage.GetLangCustom("Common_Signet"));
				PROP_NAME[0].Add(QLanguage.GetLangCustom("Common_Goods_Name"));
				PROP_NAME[1].Add(QLanguage.GetLangCustom("Common_Attribute"));
				PROP_NAME[2].Add(string.Empty);
				PROP_NAME[3].Add(string.Empty);
			}
		}

		/// <summary>
		/// Looks up widgets by fixed child paths under Root/Panel, fills the static localized
		/// labels and wires the click handlers. All three left panels start hidden until a tab or
		/// item is displayed.
		/// </summary>
		private void InitUI()
		{
			var trans_panel = transform.Find("Root/Panel");
			BtnClose = trans_panel.Find("BtnClose");
			UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

			var trans_title = trans_panel.Find("LabelTitle");
			var lb_title = trans_title.GetComponent<UILabel>();
			lb_title.text = QLanguage.GetLangCustom("CHATSHAREWINDOW_TAB_4");

			var trans_left = trans_panel.Find("Left");
			LeftGoodsSellInfo = trans_left.Find("GoodsTradeInfo");
			LeftGoodsInfo = trans_left.Find("GoodsInfo");
			LeftNoGoods = trans_left.Find("NoGoods");

			SellIcon = LeftGoodsSellInfo.Find("Icon");
			SellIconName = SellIcon.Find("Name").GetComponent<UILabel>();
			SellIconSig = SellIcon.Find("Signet");
			Icon = LeftGoodsInfo.Find("Icon");
			IconName = Icon.Find("Name").GetComponent<UILabel>();
			IconSig = Icon.Find("Signet");

			var transConsignDes = LeftGoodsSellInfo.Find("ConsignDes");
			var lbConsignDes = transConsignDes.GetComponent<UILabel>();
			lbConsignDes.text = QLanguage.GetLangCustom("ConsignDes");
			var transTradeDes = LeftGoodsSellInfo.Find("TradeDes");
			var lbTradeDes = transTradeDes.GetComponent<UILabel>();
			lbTradeDes.text = QLanguage.GetLangCustom("TradeDes");

			var trans_btn_Consign = LeftGoodsSellInfo.Find("BtnConsign");
			var lb_btn_Consign = trans_btn_Consign.Find("Label").GetComponent<UILabel>();
			lb_btn_Consign.text = QLanguage.GetLangCustom("Common_Consign_Btn");//委托出售
			var trans_btn_Trade = LeftGoodsSellInfo.Find("BtnTrade");
			var lb_btn_Trade = trans_btn_Trade.Find("Label").GetComponent<UILabel>();
			lb_btn_Trade.text = QLanguage.GetLangCustom("Common_Auction_Btn");//拍卖

			var trans_count = LeftGoodsInfo.Find("Count");
			transCount = trans_count;
			CountInput = trans_count.Find("Input").GetComponent<UIInput>();
			CountInput.keyboardType = UIInput.KeyboardType.NumberPad;
			Count = trans_count.Find("Input/Label").GetComponent<UILabel>();
			CountName = trans_count.Find("Name").GetComponent<UILabel>();
			BtnLeft = trans_count.Find("BtnLeft");
			BtnRight = trans_count.Find("BtnRight");
			//单价
			var trans_unitPrice = LeftGoodsInfo.Find("UnitPrice");
			transUnitPrice = trans_unitPrice;
			// Only the label under this input is kept, and OnClick_BtnSell reads the typed price
			// from that label.
			var unitPriceInput = trans_unitPrice.Find("Input").GetComponent<UIInput>();
			unitPriceInput.keyboardType = UIInput.KeyboardType.NumberPad;
			UnitPrice = trans_unitPrice.Find("Input/Label").GetComponent<UILabel>();
			UnitPriceName = trans_unitPrice.Find("Name").GetComponent<UILabel>();

			selectTime = LeftGoodsInfo.Find("SelectTime");
			//拍卖时间
			CountTime = selectTime.Find("Input/Label").GetComponent<UILabel>();
			CountNameTime = selectTime.Find("Name").GetComponent<UILabel>();
			var trans_leftTime = selectTime.Find("BtnLeft");
			var trans_rightTime = selectTime.Find("BtnRight");

			var trans_btnSell = LeftGoodsInfo.Find("BtnSell");
			lblBtnSell = trans_btnSell.Find("Label").GetComponent<UILabel>();

			Right = trans_panel.Find("Right");
			TemplateItemPrefab = Right.Find("Template_Item");
			// The templates are hidden so that only their clones ever show.
			TemplateItemPrefab.gameObject.SetActive(false);
			RightHighlight = Right.Find("Highlight");
			RightTabGrid = Right.Find("TabGrid").GetComponent<UIGrid>();
			RightTemplateContentPrefab = Right.Find("Template_Content");
			RightTemplateContentPrefab.gameObject.SetActive(false);
			RightTemplateTabPrefab = RightTabGrid.transform.Find("Template_Tab");
			RightTemplateTabPrefab.gameObject.SetActive(false);

			LeftGoodsInfo.gameObject.SetActive(false);
			LeftGoodsSellInfo.gameObject.SetActive(false);
			LeftNoGoods.gameObject.SetActive(false);
			UIEventListener.Get(SellIcon.gameObject).onClick = OnClick_BtnIconTips;
			UIEventListener.Get(Icon.gameObject).onClick = OnClick_BtnIconTips;
			UIEventListener.Get(BtnLeft.gameObject).onClick = OnClick_BtnLeft;
			UIEventListener.Get(BtnRight.gameObject).onClick = OnClick_BtnRight;
			UIEventListener.Get(trans_btn_Consign.gameObject).onClick = OnClick_BtnConsign;
			UIEventListener.Get(trans_btn_Trade.gameObject).onClick = OnClick_BtnTrade;
			UIEventListener.Get(trans_btnSell.gameObject).onClick = OnClick_BtnSell;
			// Typing in the count field goes through UpdateCount, which clamps the value to
			// maxCount.
			EventDelegate.Add(CountInput.onChange, OnInput_UpdateCountInput);

			UIEventListener.Get(trans_leftTime.gameObject).onClick = OnClick_BtnLeftTime;
			UIEventListener.Get(trans_rightTime.gameObject).onClick = OnClick_BtnRightTime;

			var tran_rareSell = trans_btnSell.Find("Label");
			var lb_rareSell = tran_rareSell.GetComponent<UILabel>();
			// This sets the same sell-button label as lblBtnSell. DisplayGoodsInfo rewrites it for
			// each mode.
			lb_rareSell.text = QLanguage.GetLangCustom("Trade_TakeUp");

			var trans_desc = Right.Find("Desc");
			var lb_desc = trans_desc.GetComponent<UILabel>();
			lb_desc.text = QLanguage.GetLangCustom("Trade_TakeTips");

		}

		/// <summary>
		/// Destroys any earlier clones, then creates one content panel and one tab per TAB_NAME
		/// entry. The panels are created first because each tab's UIToggledObjects is pointed at
		/// contentTransList[i]. The "_i" name suffixes are what OnChange_Tab and DisplaySellList
		/// rely on.
		/// </summary>
		private void InitContentUI()
		{
			for (int i = 0; i < tabTransList.Count; i++)
			{
				Destroy(tabTransList[i].gameObject);
				Destroy(contentTransList[i].gameObject);
			}
			tabTransList.Clear();
			contentTransList.Clear();
			var type_count = TAB_NAME.Count;
			for (int i = 0; i < type_count; i++)
			{
				var trans = ((GameObject)Instantiate(RightTemplateContentPrefab.gameObject)).transform;
				trans.gameObject.SetActive(true);
				trans.name = "RightContent_" + i;
				trans.parent = Right;
				trans.LocalNormalize();
				contentTransList.Add(trans);
			}
			for (int i = 0; i < type_count; i++)
			{
				var trans = ((GameObject)Instantiate(RightTemplateTabPrefab.gameObject)).transform;
				trans.gameObject.SetActive(true);
				trans.name = "RightTab_" + i;
				trans.parent = RightTabGrid.transform;
				trans.LocalNormalize();

				UIToggle tog_tab_right = trans.GetComponent<UIToggle>();
				// Only the first tab starts active, so the first content panel is the one shown
				// initially.
				tog_tab_right.startsActive = i == 0;
				UIToggledObjects tog_tab_project = trans.GetComponent<UIToggledObjects>();
				tog_tab_project.activate[0] = contentTransList[i].gameObject;

				UILabel lb_label = trans.Find("Label").GetComponent<UILabel>();
				lb_label.text = TAB_NAME[i];

				tabTransList.Add(trans);
				EventDelegate.Add(tog_tab_right.onChange, OnChange_Tab);
			}
			// Asks the grid to lay out the new tab clones.
			RightTabGrid.repositionNow = true;
		}


		#endregion

		#region event handlers

		/// <summary>
		/// Runs on every tab toggle change. It acts only when the sell-goods group has a toggle
		/// that is currently on, then resets the selection to that tab's first item.
		/// </summary>
		private void OnChange_Tab()
		{
			var act_togg = UIToggle.GetActiveToggle(QTradeData.TAB_GROUP_SELL_GOODS);
			if (act_togg != null && act_togg.value)
			{
				TabIndex = QCommon.GetIntFromStringEnding(act_togg.name);
				DisplayDefaultItemInfo();
			}
		}

		private void DisplayDefaultItemInfo()
		{
			ItemIndex = 0;
			DisplayItemInfo();
		}

		private void DisplaySelectedItemInfo()
		{
			DisplayItemInfo();
		}

		/// <summary>
		/// Shows the no-goods panel for an empty tab. Otherwise it replays a click on the row at
		/// ItemIndex, and OnClick_Item then hides whichever of the two left panels does not apply.
		/// ItemIndex has to be a valid row of the current tab here.
		/// </summary>
		private void DisplayItemInfo()
		{
			bool bHasGoods = salableList[TabIndex].Count > 0;
			LeftGoodsInfo.gameObject.SetActive(bHasGoods);
			LeftGoodsSellInfo.gameObject.SetActive(bHasGoods);
			LeftNoGoods.gameObject.SetActive(!bHasGoods);
			if (bHasGoods)
			{
				OnClick_Item(itemTransList[TabIndex][ItemIndex].gameObject);
			}
		}

		/// <summary>
		/// 委托出售
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnConsign(GameObject obj)
		{
			// Switches the rare item shown in the panel over to the fixed-price form. Because
			// ItemOptType is no longer clickBook, Close returns to the item view instead of
			// closing the window.
			ItemOptType = writeBook;

			DisplayGoodsInfo(currentTradeItemParam, false);
		}

		/// <summary>
		/// 拍卖
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnTrade(GameObject obj)
		{
			// Opens the auction form for the rare item shown in the panel.
			ItemOptType = tradeBook;

			DisplayGoodsInfo(currentTradeItemParam, true);
		}

		/// <summary>
		/// 罕见物品出售（拍卖出售）
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnSell(GameObject obj)
		{
			// Checks run in order: the cap on items already on sale, then the price, then the
			// count. A field that fails TryParse reads as 0, which fails the price or count check.
			// For example, with limitPrice 100 and a typed price of 80, a tip is shown and the
			// price is reset to 100.
			if (data.CountInSale >= QTradeData.MAX_SELL_NUM)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Max"), 3, 1, 0);
				return;
			}
			var param = salableList[TabIndex][ItemIndex];
			int UnitPriceNum;
			int.TryParse(UnitPrice.text, out UnitPriceNum);
			int CountNum;
			int.TryParse(Count.text, out CountNum);
			if (UnitPriceNum < limitPrice || UnitPriceNum <= 0)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Price_Error"), 3, 1, 0);
				UnitPrice.text = limitPrice.ToString();
				return;
			}
			else if (CountNum <= 0 || CountNum > maxCount)
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Sell_Count_Error"), 3, 1, 0);
				return;
			}

			// The popup is shown before sellTradeItem is assigned. That is enough, because
			// DoSellItem runs only after the player later presses OK, by which time the request is
			// set.
			if (TradeType == CounterItemType)
			{
				var content = QLanguage.GetLangCustom("Trade_SellDesc");
				// %1 is the total value, for example a unit price of 50 times a count of 3 gives
				// 150.
				content = content.Replace("%1", (UnitPriceNum * CountNum).ToString());
				content = content.Replace("%2", CountNum.ToString());
				content = content.Replace("%3", param.Name);

				var optStrList = new List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
				var callbackList = new List<QCommonPopupUIController.Callback> { null, DoSellItem };
				QCommon.CreateCommonPopup(content, optStrList, callbackList, 0, null, null, false);

				sellTradeItem = new SellTradeItemRequest
				{
					item_id = param.Id,
					cfg_id = param.CfgId,
					unit_price = UnitPriceNum,
					count = CountNum
				};
			}
			else if (TradeType == OrderItemType)
			{
				var content = QLanguage.GetLangCustom("Trade_AuctionDesc");
				content = content.Replace("%1", (UnitPriceNum * CountNum).ToString());
				content = content.Replace("%2", CountNum.ToString());
				content = content.Replace("%3", param.Name);
				// Auctions also show the chosen duration, and the same text goes into the request
				// as time.
				content = content.Replace("%4", CountTime.text);

				var optStrList = new List<string> { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
				var callbackList = new List<QCommonPopupUIController.Callback> { null, DoSellItem };
				QCommon.CreateCommonPopup(content, optStrList, callbackList, 0, null, null, false);

				sellTradeItem = new SellTradeItemRequest
				{
					item_id = param.Id,
					cfg_id = param.CfgId,
					unit_price = UnitPriceNum,
					count = CountNum,
					time = int.Parse(CountTime.text)
				};
			}
		}

		/// <summary>
		/// Sends whichever request OnClick_BtnSell stored last.
		/// </summary>
		private void DoSellItem()
		{
			data.mInternalData.RequestSellTrade(sellTradeItem);
		}

		/// <summary>
		/// 点击数量减一按钮
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnLeft(GameObject obj)
		{
			// Decrements the count but never below 1, and keeps the input value and the label in
			// step.
			var count = 0;
			int.TryParse(Count.text, out count);
			if (count > 1)
			{
				CountInput.value = Count.text = (--count).ToString();
			}
		}

		/// <summary>
		/// 点击数量加一按钮
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnRight(GameObject obj)
		{
			// Increments the count but never above maxCount.
			var count = 0;
			int.TryParse(Count.text, out count);
			if (count < maxCount)
			{
				CountInput.value = Count.text = (++count).ToString();
			}
		}
		//时间设置减少
		private void OnClick_BtnLeftTime(GameObject obj)
		{
			// The misc config entry 830003 holds a comma-separated list of durations in Para1.
			// This steps to the previous entry, so for a list a,b,c the value b becomes a. At the
			// first entry, or with a value not in the list, it stays unchanged.
			var sellTimeSelect = CfgManager.GetConfigById<MiscCfg>(830003).Para1;
			var sellTimeSelectList = sellTimeSelect.Split(',');
			var currentSelected = int.Parse(CountTime.text);
			for (int i = 0; i < sellTimeSelectList.Length; i++)
			{
				if (currentSelected == int.Parse(sellTimeSelectList[i]) && i > 0)
				{
					currentSelected = int.Parse(sellTimeSelectList[i - 1]);
					break;
				}
			}
			CountTime.text = currentSelected.ToString();
		}

		/// <summary>
		/// Steps to the next entry in the same list. At the last entry the value stays unchanged.
		/// </summary>
		private void OnClick_BtnRightTime(GameObject obj)
		{
			var sellTimeSelect = CfgManager.GetConfigById<MiscCfg>(830003).Para1;
			var sellTimeSelectList = sellTimeSelect.Split(',');
			var currentSelected = int.Parse(CountTime.text);
			for (int i = 0; i < sellTimeSelectList.Length; i++)
			{
				if (currentSelected == int.Parse(sellTimeSelectList[i]) && i < sellTimeSelectList.Length - 1)
				{
					currentSelected = int.Parse(sellTimeSelectList[i + 1]);
					break;
				}
			}
			CountTime.text = currentSelected.ToString();
		}

		private void OnInput_UpdateCountInput()
		{
			UpdateCount();
		}

		/// <summary>
		/// Only the upper bound is enforced while typing. Zero or negative counts are rejected
		/// later by OnClick_BtnSell.
		/// </summary>
		private void UpdateCount()
		{
			var num = 0;
			int.TryParse(CountInput.value, out num);
			if (num > maxCount)
			{
				CountInput.value = Count.text = maxCount.ToString();
			}
		}

		/// <summary>
		/// 点击物品
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_Item(GameObject obj)
		{
			// Moves the highlight to the clicked row and records its index. It resets ItemOptType
			// to clickBook, so Close will now close the window. Rare items go to the
			// consign-or-auction choice panel, and other items go straight to the consign form.
			data.mInternalData.SetHighlight(RightHighlight, obj.transform, true);
			ItemIndex = QCommon.GetIntFromStringEnding(obj.name);
			ItemOptType = clickBook;
			var param = salableList[TabIndex][ItemIndex];
			if (param.isRare)
			{
				//拍卖
				DisplayGoodsSellInfo(param);
			}
			else
			{
				//委托
				DisplayGoodsInfo(param, false);
			}
		}
		/// <summary>
		/// 显示罕见物品出售信息
		/// </summary>
		/// <param name="param"></param>
		private void DisplayGoodsSellInfo(QTradeItemParam param)
		{
			// Shows the rare-item choice panel and remembers the item for the consign and auction
			// buttons. Signet attributes are shown only for signets. The name colour for equipment
			// comes from QualityIcon % 10, so 23 gives quality colour 3. Other goods use their
			// Quality directly.
			LeftGoodsInfo.gameObject.SetActive(false);
			LeftGoodsSellInfo.gameObject.SetActive(true);
			currentTradeItemParam = param;

			var param_goods = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.CfgId);
			QCommon.SetCommonItemSprite(SellIcon, param_goods);
			QCommon.ShowSignetAttribute(SellIconSig, param_goods.ConfigType == QConfigType.SIGNET ? param.signetDto : null);
			SellIconName.text = param_goods.Name;

			Color qualityColor;
			if (param_goods.ConfigType == QConfigType.EQUIPMENT)
			{
				var cfg = CfgManager.GetConfigById<EquipmentCfg>(param_goods.ConfigId);
				var iqualitycolor = cfg.QualityIcon % 10;
				qualityColor = QCommon.GetQualityColor(iqualitycolor);
			}
			else
			{
				qualityColor = QCommon.GetQualityColor(param_goods.Quality);
			}
			SellIconName.color = qualityColor;
		}

		/// <summary>
		/// 显示物品信息
		/// </summary>
		/// <param name="param"></param>
		/// <param name="isRare">true为拍卖 false 为委托出售</param>
		private void DisplayGoodsInfo(QTradeItemParam param, bool isRare)
		{
			// Fills the count, price and sell form. It does not change currentTradeItemParam.
			LeftGoodsSellInfo.gameObject.SetActive(false);
			LeftGoodsInfo.gameObject.SetActive(true);

			var param_goods = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.CfgId);
			QCommon.SetCommonItemSprite(Icon, param_goods);
			QCommon.ShowSignetAttribute(IconSig, param_goods.ConfigType == QConfigType.SIGNET ? param.signetDto : null);
			IconName.text = param_goods.Name;

			Color qualityColor;
			if (param_goods.ConfigType == QConfigType.EQUIPMENT)
			{
				var cfg = CfgManager.GetConfigById<EquipmentCfg>(param_goods.ConfigId);
				var iqualitycolor = cfg.QualityIcon % 10;
				qualityColor = QCommon.GetQualityColor(iqualitycolor);
			}
			else
			{
				qualityColor = QCommon.GetQualityColor(param_goods.Quality);
			}
			IconName.color = qualityColor;


			if (!isRare)
			{
				BtnLeft.gameObject.SetActive(true);
				BtnRight.gameObject.SetActive(true);//显示左右键
				// Consignment defaults the count to the whole stack, and the floor price comes
				// from the goods' LimitPrice.
				maxCount = param.Count;
				CountInput.value = Count.text = maxCount.ToString();
				CountName.text = QLanguage.GetParenthesisLang(QLanguage.GetLangCustom("Common_Num"), QLanguage.GetLangCustom("Common_Max") + QLanguage.GetLangCustom("Common_Symbol") + maxCount);
				transCount.gameObject.SetActive(true);
				limitPrice = param_goods.LimitPrice;
				UnitPrice.text = limitPrice.ToString();
				UnitPriceName.text = QLanguage.GetParenthesisLang(QLanguage.GetLangCustom("Common_UnitPrice"),
					QLanguage.GetLangCustom("Common_Min") + limitPrice);
				transUnitPrice.localPosition = new Vector3(0, -55, 0);
				selectTime.gameObject.SetActive(false);
				lblBtnSell.text = QLanguage.GetLangCustom("Trade_TakeUp");
				TradeType = CounterItemType;
			}
			else
			{
				// For auctions the count row is hidden and the count is fixed at 1. maxCount still
				// holds the stack size, so the sell check accepts the 1.
				transCount.gameObject.SetActive(false);//隐藏数量IF
				maxCount = param.Count;
				CountInput.value = Count.text = "1";
				CountName.text = QLanguage.GetParenthesisLang(QLanguage.GetLangCustom("Common_Num"), QLanguage.GetLangCustom("Common_Max") + QLanguage.GetLangCustom("Common_Symbol") + maxCount);
				var Misc = CfgManager.GetConfigById<MiscCfg>(830001);

				// Pet floor price comes from the misc config entry 830001: Para1 when the base
				// qualification is exactly 70, Para2 when it is 80 or more.
				if (param.petDto != null)
				{
					var petCfg = CfgManager.GetConfigById<PetCfg>(param.petDto.cfg_id);
					if (petCfg.BasicQualification == 70)
					{
						limitPrice = (int.Parse(Misc.Para1));
					}
					else if (petCfg.BasicQualification >= 80)
					{
						limitPrice = (int.Parse(Misc.Para2));
					}
				}
				else if (param.signetDto != null)
				{
					var signetMisc = CfgManager.GetConfigById<MiscCfg>(830002);
					var signetCfg = CfgManager.GetConfigById<SignetMainCfg>(param.CfgId);
					// Signet floor price comes from the misc config entry 830002, chosen by the
					// signet's Num: 1 uses Para3, 2 uses Para2, 3 uses Para1, and any other value
					// gives 0.
					limitPrice = 0;
					if (signetCfg.Num == 1)
					{
						limitPrice = int.Parse(signetMisc.Para3);
					}
					else if (signetCfg.Num == 2)
					{
						limitPrice = int.Parse(signetMisc.Para2);
					}
					else if (signetCfg.Num == 3)
					{
						limitPrice = int.Parse(signetMisc.Para1);
					}
				}
				else if (param.petSpiritDto != null)//pet spirit have auctionLimit
				{
					var spiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(param.petSpiritDto.cfg_id);
					limitPrice = spiritCfg.AuctionLimit;
				}
				else//other goods
				{
					limitPrice = param_goods.LimitPrice;
				}

				UnitPrice.text = limitPrice.ToString();
				UnitPriceName.text = QLanguage.GetParenthesisLang(QLanguage.GetLangCustom("Common_StartPrice"), QLanguage.GetLangCustom("Common_Min") + limitPrice);
				transUnitPrice.localPosition = new Vector3(0, 10, 0);

				CountNameTime.text = QLanguage.GetParenthesisLang(QLanguage.GetLangCustom("Common_Time"), QLanguage.GetLangCustom("Common_Auction_Time_Max"));
				var sellTimeSelect = CfgManager.GetConfigById<MiscCfg>(830003).Para1;
				var sellTimeSelectList = sellTimeSelect.Split(',');
				// The auction duration starts at the first entry of the configured list, which the
				// time buttons then step through.
				CountTime.text = sellTimeSelectList[0];
				selectTime.gameObject.SetActive(true);
				selectTime.localPosition = new Vector3(0, -80, 0);
				lblBtnSell.text = QLanguage.GetLangCustom("Common_Auction_Btn");
				TradeType = OrderItemType;
			}
		}

		/// <summary>
		/// 显示可寄售物品列表
		/// </summary>
		private void DisplaySellList()
		{
			// Clears the highlight and the old rows. For each tab it writes the column headers,
			// creates one row per salable item and fills the four columns. Column 0 is the
			// coloured name. Columns 1 to 3 depend on the tab's category in
			// GameConfig.TradeCommonList.
			data.mInternalData.SetHighlight(RightHighlight, Right, false);

			QCommon.ClearTransList(itemTransList);
			for (int i = 0; i < contentTransList.Count; i++)
			{
				var content_trans = contentTransList[i];
				for (int j = 0; j < PROP_NAME.Count; j++)
				{
					var lb_prop_name = content_trans.Find("Title/PropName" + j).GetComponent<UILabel>();
					// Column j of tab i takes the header appended for that tab in InitTabName.
					lb_prop_name.text = PROP_NAME[j][i];
				}

				var grid = content_trans.Find("List/Grid").GetComponent<UIGrid>();
				List<Transform> item_trans_list;
				QCommon.CreateListChildren(grid, TemplateItemPrefab, salableList[i].Count, OnClick_Item, out item_trans_list);
				itemTransList.Add(item_trans_list);

				for (int j = 0; j < item_trans_list.Count; j++)
				{
					var param = salableList[i][j];
					var param_goods = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.CfgId);
					var item_trans = item_trans_list[j];
					var icon_trans = item_trans.Find("Icon");
					QCommon.SetCommonItemSprite(icon_trans, param_goods);
					var Rare_trans = item_trans.Find("Rare");
					// The Rare marker mirrors isRare, as computed in InitSalableList.
					Rare_trans.gameObject.SetActive(param.isRare);
					for (int k = 0; k < PROP_NAME.Count; k++)
					{
						var lb_prop_value = item_trans.Find("PropValue" + k).GetComponent<UILabel>();

						switch (k)
						{
							case 0:
								lb_prop_value.text = param.Name;

								Color qualityColor;
								if (param_goods.ConfigType == QConfigType.EQUIPMENT)
								{
									var cfg = CfgManager.GetConfigById<EquipmentCfg>(param_goods.ConfigId);
									var iqualitycolor = cfg.QualityIcon % 10;
									qualityColor = QCommon.GetQualityColor(iqualitycolor);
								}
								else
								{
									qualityColor = QCommon.GetQualityColor(param_goods.Quality);
								}
								lb_prop_value.color = qualityColor;
								break;
							case 1:
								var signetTrans = item_trans.Find("Signet");
								var lb_prop_value_nostring = item_trans.Find("PropValue_Signet").GetComponent<UILabel>();
								switch ((int)GameConfig.TradeCommonList[i])
								{
									case (int)QTradeCommonType.PET:
										var petCfg = CfgManager.GetConfigById<PetCfg>(param.petDto.cfg_id);
										lb_prop_value.text = petCfg.BasicQualification.ToString();
										lb_prop_value.gameObject.SetActive(true);
										signetTrans.gameObject.SetActive(false);
										lb_prop_value_nostring.text = string.Empty;
										break;
									// Signets hide the numeric label and the Signet node. Instead
									// they write up to three property descriptions into
									// PropValue_Signet, each coloured by its signetQuality.
									case (int)QTradeCommonType.SIGNET:
										QCommon.ShowSignetAttribute(signetTrans, param.signetDto);
										lb_prop_value.gameObject.SetActive(false);
										signetTrans.gameObject.SetActive(false);
										var mstring = string.Empty;
										var count = param.signetDto.signet_property.Count;
										for (int i1 = 0; i1 < 3; i1++)
										{
											if (i1 < count)
											{
												var signetprop = param.signetDto.signet_property[i1];
												var colorS = QCommon.GetQualityColor(signetprop.signetQuality);
												mstring += QCommon.GetColorString(QLanguage.GetLang(LangConfig.SIGNETDESC_TITLE, signetprop.signetAttribute), colorS);
											}
										}
										lb_prop_value_nostring.text = mstring;
										break;
									// Spirits and beast souls show the item count in column 1.
									default:
										lb_prop_value.text = param.Count.ToString();
										lb_prop_value.gameObject.SetActive(true);
										signetTrans.gameObject.SetActive(false);
										lb_prop_value_nostring.text = string.Empty;
										break;
								}
								break;
							case 2:
								switch ((int)GameConfig.TradeCommonList[i])
								{
									case (int)QTradeCommonType.PET:
										lb_prop_value.text = param.petDto.features.Count.ToString();
										break;
									default:
										// For spirits DescStr reads activated index + 1 over the
										// number of activatable skills, for example 2/4. For beast
										// souls and signets it is empty.
										lb_prop_value.text = param.DescStr;
										break;
								}
								break;
							case 3:
								switch ((int)GameConfig.TradeCommonList[i])
								{
									case (int)QTradeCommonType.PET:
										lb_prop_value.text = QPetData.Instance.GetTotalQualification(param.petDto).ToString();
										break;
									case (int)QTradeCommonType.SPIRIT:
										var cfg = CfgManager.GetConfigById<PetSpiritCfg>(param.petSpiritDto.cfg_id);
										// Shows current potential over the config maximum, for
										// example 3/5.
										lb_prop_value.text = param.petSpiritDto.potential + "/" + cfg.MaxPotential;
										break;
									default:
										lb_prop_value.text = string.Empty;//这两列为空
										break;
								}
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 点击物品Icon 弹出物品Tips
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnIconTips(GameObject obj)
		{
			// Uses the current tab and ItemIndex rather than the clicked icon. It picks the tip
			// window by the config type of the item's CfgId, passing the pet, spirit or signet
			// data when the item has it.
			var param = salableList[TabIndex][ItemIndex];
			var petGoodsType = QCommon.GetConfigTypeByCfgId(param.CfgId);

			switch (petGoodsType)
			{
				case QConfigType.PET:
					QPetInfoTipsUIController.CreatePetTipsUi(param.petDto, OwnerType.Else, false);
					break;
				case QConfigType.PET_SPIRIT:
					var spiritInfo = param.petSpiritDto;
					QUIManager.Instance.CreateCommonGoodsTips(spiritInfo.cfg_id, false, spiritInfo);
					break;
				case QConfigType.SIGNET:
					var signetDto = param.signetDto;
					QUIManager.Instance.CreateCommonGoodsTips(signetDto.cfgId, false, signetDto);
					break;
				default:
					QUIManager.Instance.CreateCommonGoodsTips(param.CfgId, false);
					break;
			}
		}

		/// <summary>
		/// 点击叉号按钮
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_BtnClose(GameObject obj)
		{
			// Two-stage close. While a consign or auction form is open, Close returns to the
			// selected item's default view. Only from the plain item view does it remove the
			// window.
			if (ItemOptType != clickBook)
			{
				//关闭出售界面
				DisplaySelectedItemInfo();
				return;
			}
			QUIManager.Instance.RemoveUIByName("UI_TradeSelectSellGoods");
		}

		/// <summary>
		/// 物品可出售列表更新
		/// </summary>
		/// <param name="param"></param>
		private void UpdateTradeSalableList_Handler(object param)
		{
			//更新出售物品列表
			InitSalableList();
			// The rows must be rebuilt before DisplayDefaultItemInfo, because that replays a click
			// on row 0 of the current tab.
			DisplaySellList();
			DisplayDefaultItemInfo();
		}

		#endregion

		/// <summary>
		/// Keeps pets that QPetData.CanPetConsume accepts and that are not bound. It sorts them by
		/// config Quality descending, then extra_qualification descending, then config Id
		/// descending.
		/// </summary>
		void FilterSalablePet()
		{
			salablePetList.Clear();
			for (int i = 0; i < QYPetData.Instance.PetList.Count; i++)
			{
				var pet = QYPetData.Instance.PetList[i];
				if (QPetData.Instance.CanPetConsume(pet) && pet.bound == false)
				{
					salablePetList.Add(pet);
				}
			}
			salablePetList.Sort(delegate (PetDto pet1, PetDto pet2)
			{
				var cfg1 = CfgManager.GetConfigById<PetCfg>(pet1.cfg_id);
				// Reuses cfg1 when both pets share a config id, which saves a second lookup.
				var cfg2 = pet2.cfg_id == pet1.cfg_id ? cfg1 : CfgManager.GetConfigById<PetCfg>(pet2.cfg_id);
				if (cfg1.Quality == cfg2.Quality)
				{
					if (pet1.extra_qualification == pet2.extra_qualification)
					{
						return cfg2.Id - cfg1.Id;
					}
					return pet2.extra_qualification - pet1.extra_qualification;
				}
				return cfg2.Quality - cfg1.Quality;
			});
		}

		/// <summary>
		/// Keeps unbound pet spirits, sorted by potential descending and then cfg_id descending.
		/// </summary>
		void FilterSalableSpirit()
		{
			salablePetSpiritList.Clear();
			for (int i = 0; i < QYBagData.Instance.BagGoods.PetSpiritList.Count; i++)
			{
				var spiritInfo = QYBagData.Instance.BagGoods.PetSpiritList[i];
				if (spiritInfo.bound == false)
				{
					salablePetSpiritList.Add(spiritInfo);
				}
			}
			salablePetSpiritList.Sort(delegate (PetSpiritDto spirit1, PetSpiritDto spirit2)
			{
				if (spirit1.potential == spirit2.potential)
				{
					return spirit2.cfg_id - spirit1.cfg_id;
				}
				return spirit2.potential - spirit1.potential;
			});
		}


		void FilterSalableBeastSoul()
		{
			salableBeastSoulList.Clear();
			// Every beast soul that the bag query returns is offered, with no further filter.
			salableBeastSoulList.AddRange(QYBagData.Instance.GetBeastSoulInBag());
		}


		void FilterSalableSignet()
		{
			// The bag copies its signets into salableSignetList through the ref parameter, using
			// the UnEquipedNotSave option.
			QYBagData.Instance.BagGoods.GetListCopySignet(ref salableSignetList, QBagGoods.CopyListOption.UnEquipedNotSave);
		}

		/// <summary>
		/// Rebuilds every filtered source list, then makes one parameter list per tab according to
		/// GameConfig.TradeCommonList[i]. Inside the cases, the local named data hides the data
		/// field. Rarity rules: a pet is rare when its base qualification is at least 70 and it has
		/// at least 6 features, every spirit is rare, and a signet is rare when any property has
		/// quality 5 or more. Signets whose config Binding is 1 are left out.
		/// </summary>
		private void InitSalableList()
		{
			FilterSalablePet();
			FilterSalableSpirit();
			FilterSalableBeastSoul();
			FilterSalableSignet();//get all salable list

			salableList.Clear();
			for (int i = 0; i < TAB_NAME.Count; i++)
			{
				var isRare = false;
				salableList.Add(new List<QTradeItemParam>());
				switch ((int)GameConfig.TradeCommonList[i])
				{
					case (int)QTradeCommonType.PET:
						for (int count = 0; count < salablePetList.Count; count++)
						{
							var data = salablePetList[count];
							var Cfg = CfgManager.GetConfigById<PetCfg>(data.cfg_id);
							if (Cfg.BasicQualification >= 70 && data.features.Count >= 6)
							{
								isRare = true;
							}
							else
							{
								isRare = false;
							}
							var param = new QTradeItemParam
							{
								Id = data.pet_id,
								CfgId = data.cfg_id,
								Name = QCommon.GetPetName(data),
								Count = 1,
								DescValue = data.extra_qualification,
								DescStr = data.extra_qualification.ToString(),
								petDto = data,
								isRare = isRare
							};
							salableList[i].Add(param);
						}
						break;
					case (int)QTradeCommonType.SPIRIT:
						for (int count = 0; count < salablePetSpiritList.Count; count++)
						{
							var data = salablePetSpiritList[count];
							var Cfg = CfgManager.GetConfigById<PetSpiritCfg>(data.cfg_id);
							isRare = true;
							var param = new QTradeItemParam
							{
								Id = data.id,
								CfgId = data.cfg_id,
								Name = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, Cfg.PetSpiritDesc),
								Count = 1,
								DescValue = data.activate_index,
								DescStr = (data.activate_index + 1) + "/" + data.can_activate_skill_id.Count,
								petSpiritDto = data,
								isRare = isRare
							};
							salableList[i].Add(param);
						}
						break;
					case (int)QTradeCommonType.BEAST_SOUL:
						for (int count = 0; count < salableBeastSoulList.Count; count++)
						{
							var data = salableBeastSoulList[count];
							var Cfg = CfgManager.GetConfigById<MaterialCfg>(data.config_id);
							var param = new QTradeItemParam
							{
								Id = data.id,
								CfgId = data.config_id,
								Name = QLanguage.GetLang(LangConfig.MATERIAL_NAME, data.config_id),
								Count = data.count,
								DescValue = Cfg.RequiredPlayerLevel,
								DescStr = string.Empty,
							};
							salableList[i].Add(param);
						}
						break;
					case (int)QTradeCommonType.SIGNET:
						for (int count = 0; count < salableSignetList.Count; count++)
						{
							var data = salableSignetList[count];
							var Cfg = CfgManager.GetConfigById<SignetMainCfg>(data.cfgId);
							if (data.signet_property != null && data.signet_property.Count > 0)
							{
								// The loop stops at the first property of quality 5 or more.
								// Otherwise the last property checked leaves isRare false.
								foreach (var signetprop in data.signet_property)
								{
									if (signetprop.signetQuality >= 5)
									{
										isRare = true;
										break;
									}
									else
									{
										isRare = false;
									}
								}
							}
							else
							{
								isRare = false;
							}

							if (Cfg.Binding != 1)
							{
								var param = new QTradeItemParam
								{
									Id = data.id,
									CfgId = data.cfgId,
									Name = QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, data.cfgId),
									Count = 1,
									DescStr = string.Empty,
									signetDto = data,
									isRare = isRare
								};
								salableList[i].Add(param);
							}
						}
						break;
				}
			}
			SortSaleList();
		}

		/// <summary>
		/// Moves rare items toward the front of the pet, spirit and signet tabs. Beast souls keep
		/// the order the bag returned. For pets, each slot j swaps with any later rare item while
		/// slot j holds a non-rare one, so [N1,R1,N2,R2] becomes [R1,R2,N2,N1]. The relative order
		/// of non-rare pets can change.
		/// </summary>
		private void SortSaleList()
		{
			for (int i = 0; i < TAB_NAME.Count; i++)
			{
				switch ((int)GameConfig.TradeCommonList[i])
				{
					case (int)QTradeCommonType.PET:
						for (int j = 0; j < salableList[i].Count; j++)
						{
							for (int k = 1 + j; k < salableList[i].Count; k++)
							{
								if (salableList[i][k].isRare == true && salableList[i][j].isRare == false)
								{
									var paramj = salableList[i][j];
									salableList[i][j] = salableList[i][k];
									salableList[i][k] = paramj;
								}
							}
						}
						break;
					case (int)QTradeCommonType.SPIRIT:
						// The comparer ranks a non-rare item before a rare one, and the Reverse
						// then turns the sorted list back-to-front.
						salableList[i].Sort(delegate (QTradeItemParam x, QTradeItemParam y)
						{
							if ((y.isRare == true && x.isRare == false))
							{
								return -1;
							}
							return 0;
						});
						salableList[i].Reverse();
						break;
					case (int)QTradeCommonType.BEAST_SOUL:
						break;
					case (int)QTradeCommonType.SIGNET:
						salableList[i].Sort(delegate (QTradeItemParam x, QTradeItemParam y)
						{
							if ((y.isRare == true && x.isRare == false))
							{
								return -1;
							}
							return 0;
						});
						salableList[i].Reverse();
						break;
				}
			}
		}
	}
}
