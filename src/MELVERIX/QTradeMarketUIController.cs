/*
 * Shows the trade market screen: a left menu with two levels picks a market group and type, the
 * right side shows tabs and a table of goods, and each row can be bought within a daily limit.
 * PreInit builds the lookups and UI, PostInit asks for market data, and the update event fills
 * marketItemDtoDic, which every later click reads by the current level1/level2/level3 indices. A
 * buy click stores the row index, opens the shared buy dialog, and sends the request from its
 * callback; the next update then redraws the list.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	public class QTradeMarketUIController : QBaseController
	{
		/// <summary>
		/// Number of columns in each table: both the title labels PropName0..3 and the row labels
		/// PropValue0..3 are filled by looping up to this.
		/// </summary>
		private const int TITLE_NUM = 4;
		private List<string> PROP_NAME;
		private List<List<int>> Level2FilterList;
		public QTradeData data;

		private bool start = true;

		private QTradeMenuUIController tradeMenu;
		/// <summary>
		/// Level3TabList and Level3ContentList are parallel by index: tab i toggles content panel
		/// i, so both are always rebuilt together.
		/// </summary>
		private List<Transform> Level3TabList = new List<Transform> ();
		private List<Transform> Level3ContentList = new List<Transform> ();
		private List<UIGrid> Level3ContentGridList = new List<UIGrid> ();
		private List<Transform> itemTransList = new List<Transform> ();

		private Transform RightContent;
		private UIGrid RightTabGrid;
		private Transform RightTemplateTabPrefab;
		private Transform RightTemplateContentPrefab;
		private Transform RightTemplateItemPrefab;

		/// <summary>
		/// Current selection; the three indices address marketItemDtoDic and are shared by the
		/// display, buy and tips handlers.
		/// </summary>
		private int level1MenuIndex = 0;
		private int level2MenuIndex = 0;
		private int level3MenuIndex = 0;
		private int buyItemIndex = 0;
		/// <summary>
		/// Set just before a purchase request so the next market update redraws the item list.
		/// </summary>
		private bool isBuyFromMarket;

		// [市场组][市场类型][市场标签][市场物品信息]
		private Dictionary<int, Dictionary<int, List<List<MarketItemDto>>>> marketItemDtoDic;

		/// <summary>
		/// Order matters: PROP_NAME must exist before CreateLevel3Menu writes column titles, and
		/// tradeMenu is created in InitUI before any menu callback or market update can arrive.
		/// </summary>
		protected override void PreInit ()
		{
			data = QTradeData.Instance;
			data.CreateInternalData ();

			InitLang ();
			InitFilter ();
			InitUI ();
		}

		protected override void PostInit ()
		{
			// Asks for the market list once the UI is built; the answer comes back through
			// EVENT_UI_TRADE_UPDATE_MARKET_LIST, which QTradeData sends when the market info arrives.
			data.RequestGetMarketInfo ();
		}

		/// <summary>
		/// Pairs with CreateInternalData in PreInit.
		/// </summary>
		protected override void DoDestroy ()
		{
			data.DestroyInternalData ();
		}

		/// <summary>
		/// The same handler delegate is passed to the unregister call, so the two must stay in
		/// step.
		/// </summary>
		protected override void RegisterEvent ()
		{
			QEventCenter.Instance.RegisterEvent (QEventType.EVENT_UI_TRADE_UPDATE_MARKET_LIST, UpdateTradeMarketList_Handler);
		}

		protected override void UnregisterEvent ()
		{
			QEventCenter.Instance.UnregisterEvent (QEventType.EVENT_UI_TRADE_UPDATE_MARKET_LIST, UpdateTradeMarketList_Handler);
		}

		private void InitLang ()
		{
			PROP_NAME = new List<string> ();
			PROP_NAME.Add (QLanguage.GetLangCustom ("Common_Goods_Name"));
			PROP_NAME.Add (QLanguage.GetLangCustom ("Common_DailyLimitCount"));
			PROP_NAME.Add (QLanguage.GetLangCustom ("Common_UnitPrice"));
			PROP_NAME.Add (QLanguage.GetLangCustom ("Common_PriceChangeRatio"));
		}

		/// <summary>
		/// Builds five id lists: slot 0 gets equipment config ids, slot 4 every other material
		/// type, gems and beast souls go nowhere, and slots 1 to 3 hold fixed values.
		/// </summary>
		private void InitFilter ()
		{
			Level2FilterList = new List<List<int>> ();
			Level2FilterList.Add (new List<int> ());
			Level2FilterList.Add (new List<int> { 4, 3, 2, 1 });
			Level2FilterList.Add (new List<int> { 0 });
			Level2FilterList.Add (new List<int> { 4, 3, 2, 1 });
			Level2FilterList.Add (new List<int> ());

			var marketItemDict = CfgManager.GetConfig<MarketItemCfg> ();
			for (int i = 0; i < marketItemDict.Count; ++i) {
				var cfg = (MarketItemCfg)marketItemDict [i];
				QMaterialType materialType = QCommon.GetMaterialTypeByCfgId (cfg.Id);

				switch (materialType) {
				case QMaterialType.EQUIPMENT:
					Level2FilterList [0].Add (cfg.Id);
					break;
				case QMaterialType.GEM:
				case QMaterialType.BEAST_SOUL:
					break;
				default:
					Level2FilterList [4].Add (cfg.Id);
					break;
				}
			}
		}

		private void InitUI ()
		{
			var lt = transform.Find ("Left");
			tradeMenu = lt.gameObject.AddComponent<QTradeMenuUIController> ();
			// Hands the menu both click callbacks, so menu selection flows back into this
			// controller.
			tradeMenu.SetParam (TradeType.Market, OnClick_Level1MenuItem, OnClick_Level2MenuItem);

			var rt = transform.Find ("Right");
			RightContent = rt.Find ("Content");
			RightTabGrid = RightContent.Find ("TabGrid").GetComponent<UIGrid> ();
			RightTemplateContentPrefab = RightContent.Find ("Template_Content");
			// Templates are hidden so only their active clones show; each clone is switched on
			// after Instantiate.
			RightTemplateContentPrefab.gameObject.SetActive (false);
			RightTemplateTabPrefab = RightTabGrid.transform.Find ("Template_Tab");
			RightTemplateTabPrefab.gameObject.SetActive (false);
			RightTemplateItemPrefab = RightContent.Find ("Template_Item");
			RightTemplateItemPrefab.gameObject.SetActive (false);

			var labelBuy = RightTemplateItemPrefab.Find ("Btns/BtnBuy/Label").GetComponent<UILabel> ();
			labelBuy.text = QLanguage.GetLangCustom ("Common_Buy");
			var labelDesc = rt.Find ("Desc").GetComponent<UILabel> ();
			labelDesc.text = QLanguage.GetLangCustom ("Trade_MarketTips");
		}

		private void OnClick_Level1MenuItem (GameObject obj)
		{
		}

		private void OnClick_Level2MenuItem (GameObject obj)
		{
			// The clicked object's name ends with a packed index, e.g. 203 gives level 1 index 2
			// and level 2 index 3; the tab always resets to the first one.
			int menuIndex = QCommon.GetIntFromStringEnding (obj.name);
			level1MenuIndex = menuIndex / 100;
			level2MenuIndex = menuIndex % 100;
			level3MenuIndex = 0;

			CreateLevel3Menu ();
			DisplayItemList ();
		}

		/// <summary>
		/// Destroys the previous tabs and panels, then makes one content panel and one tab per
		/// level 3 label of the current level 1 menu.
		/// </summary>
		private void CreateLevel3Menu ()
		{
			for (int i = 0; i < Level3TabList.Count; ++i) {
				Object.Destroy (Level3TabList [i].gameObject);
				Object.Destroy (Level3ContentList [i].gameObject);
			}
			Level3TabList.Clear ();
			Level3ContentList.Clear ();
			Level3ContentGridList.Clear ();

			int itemNum = tradeMenu.LEVEL_3_MENU [level1MenuIndex].Count;
			for (int i = 0; i < itemNum; i++) {
				Transform trans = ((GameObject)Instantiate (RightTemplateContentPrefab.gameObject)).transform;
				trans.gameObject.SetActive (true);
				trans.name = "RightContent_" + i;
				// Setting parent before LocalNormalize lets the clone's local transform be reset
				// under its new parent.
				trans.parent = RightContent;
				trans.LocalNormalize ();

				UIGrid grid = trans.Find ("List/Grid").GetComponent<UIGrid> ();

				Level3ContentList.Add (trans);
				Level3ContentGridList.Add (grid);

				for (int j = 0; j < TITLE_NUM; ++j) {
					var proName = trans.Find ("Title/PropName" + j).GetComponent<UILabel> ();
					proName.text = PROP_NAME [j];
				}
			}

			for (int i = 0; i < itemNum; ++i) {
				Transform tab = ((GameObject)Instantiate (RightTemplateTabPrefab.gameObject)).transform;
				tab.gameObject.SetActive (true);
				// OnClick_Tab reads the trailing i back from this name to set level3MenuIndex.
				tab.name = "RightTab_" + i;
				tab.parent = RightTabGrid.transform;
				tab.LocalNormalize ();

				var toggle = tab.GetComponent<UIToggle> ();
				// Only the first tab starts on, matching level3MenuIndex being reset to 0.
				toggle.startsActive = (i == 0);

				var ao = tab.GetComponent<UIToggledObjects> ();
				// Links tab i to panel i so turning the toggle on shows that panel.
				ao.activate [0] = Level3ContentList [i].gameObject;

				var name = tab.Find ("Label").GetComponent<UILabel> ();
				name.text = tradeMenu.LEVEL_3_MENU [level1MenuIndex] [i];

				Level3TabList.Add (tab);

				UIEventListener.Get (tab.gameObject).onClick = OnClick_Tab;
			}

			// Asks the grid to lay out the new tabs on its next update.
			RightTabGrid.repositionNow = true;
		}

		private void OnClick_Tab (GameObject obj)
		{
			level3MenuIndex = QCommon.GetIntFromStringEnding (obj.name);
		}

		/// <summary>
		/// Reads the goods for the current three indices; an empty or null list returns before the
		/// old rows are touched.
		/// </summary>
		private void DisplayItemList ()
		{
			var itemList = marketItemDtoDic [level1MenuIndex] [level2MenuIndex] [level3MenuIndex];
			if ((null == itemList) || (itemList.Count <= 0)) {
				return;
			}

			for (int i = 0; i < itemTransList.Count; ++i) {
				if (null != itemTransList [i]) {
					Object.Destroy (itemTransList [i].gameObject);
				}
			}
			itemTransList.Clear ();

			// Creates one row per item under the current tab's grid and returns the rows in
			// itemTransList in the same order as itemList, so row i matches item i.
			QCommon.CreateListChildren (Level3ContentGridList [level3MenuIndex], RightTemplateItemPrefab, itemList.Count, OnClick_Item, out itemTransList);

			for (int i = 0; i < itemTransList.Count; ++i) {
				var trans = itemTransList [i];
				var marketItemDto = itemList [i];
				var marketItemCfg = CfgManager.GetConfigById<MarketItemCfg> (marketItemDto.cfg_id);
				var mailItemParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId (marketItemDto.cfg_id);

				Transform iconNode = trans.Find ("Icon");
				QCommon.SetCommonItemSprite (iconNode, mailItemParam, 1);

				for (int j = 0; j < TITLE_NUM; ++j) {
					UILabel prop = trans.Find ("PropValue" + j).GetComponent<UILabel> ();
					switch (j) {
					case 0:
						prop.text = mailItemParam.Name;
						if (mailItemParam.ConfigType == QConfigType.EQUIPMENT) {
							var equipCfg = CfgManager.GetConfigById<EquipmentCfg> (mailItemParam.ConfigId);
							// Only the last digit of QualityIcon is used as quality, e.g. 23 gives
							// 3.
							var quality = equipCfg.QualityIcon % 10;
							prop.color = QCommon.GetQualityColor (quality);
						} else {
							prop.color = QCommon.GetQualityColor (mailItemParam.Quality);
						}
						break;
					case 1:
						// Shows remaining over daily limit, e.g. limit 5 with 2 bought today gives
						// "3/5".
						prop.text = string.Empty + (marketItemCfg.DailyLimit - marketItemDto.has_buy_count_today) + "/" + marketItemCfg.DailyLimit;
						break;
					case 2:
						prop.text = marketItemDto.price.ToString ();
						break;
					case 3:
						// Change since the old price, e.g. price 110 and old 100 give 0.1, shown
						// with a plus sign in red; 90 gives -0.1 in green; anything within 0.001
						// of zero is grey.
						float propFloat = (marketItemDto.price - marketItemDto.old_price) * 1.0f / marketItemDto.old_price;
						prop.text = (propFloat > 0 ? "+" : string.Empty) + QCommon.ConvertToPercent (propFloat, false);
						prop.color = propFloat > 0 ? Color.red : Mathf.Abs (propFloat) < 0.001f ? Color.grey : Color.green;
						break;
					}
				}

				Transform btnBuy = trans.Find ("Btns");
				btnBuy.gameObject.SetActive (true);
				// Hooks the BtnBuy child to OnClick_BtnBuy with index i, which OnClick_BtnBuy
				// reads back from the clicked object's name.
				data.mInternalData.GetItemBtn (btnBuy, i, "BtnBuy", OnClick_BtnBuy);
			}

		}

		private void OnClick_BtnBuy (GameObject obj)
		{
			// Kept in a field because DoBuyItem runs later from the buy dialog and only receives
			// the count.
			buyItemIndex = QCommon.GetIntFromStringEnding (obj.name);
			var marketItemDto = marketItemDtoDic [level1MenuIndex] [level2MenuIndex] [level3MenuIndex] [buyItemIndex];
			var marketItemCfg = CfgManager.GetConfigById<MarketItemCfg> (marketItemDto.cfg_id);

			if (marketItemDto.has_buy_count_today >= marketItemCfg.DailyLimit) {
				QCommon.CreateAutoTips (QLanguage.GetLangCustom ("TradeMarket_BuyCountNotEnough"), (int)QCommon.TipsType.RED, TipsIconType.WARNING);
				return;
			}
			// The dialog's maximum is what is left of the daily limit, e.g. limit 5 with 2 bought
			// allows up to 3.
			QUIManager.Instance.CreateCommonBuyGoodsUI (marketItemDto.cfg_id, CostType.Cost_RedDiamond, (marketItemCfg.DailyLimit - marketItemDto.has_buy_count_today), marketItemDto.price, DoBuyItem);
		}

		private void DoBuyItem (int count)
		{
			// Reads the item again from the stored indices, so it uses whatever the current
			// selection is when the dialog calls back.
			var marketItemDto = marketItemDtoDic [level1MenuIndex] [level2MenuIndex] [level3MenuIndex] [buyItemIndex];
			isBuyFromMarket = true;
			data.mInternalData.RequestBuyFromMarket (marketItemDto.cfg_id, marketItemDto.price, count);
		}

		private void OnClick_Item (GameObject obj)
		{
			int index = QCommon.GetIntFromStringEnding (obj.name);
			int id = marketItemDtoDic [level1MenuIndex] [level2MenuIndex] [level3MenuIndex] [index].cfg_id;
			QUIManager.Instance.CreateCommonGoodsTips (id);
		}

		/// <summary>
		/// Shapes the table as group by type by tag, sized from tradeMenu's lists; each group gets
		/// as many tag lists per type as its tag list has entries.
		/// </summary>
		private void InitMarketItemDtoDic ()
		{
			if (null == marketItemDtoDic) {
				marketItemDtoDic = new Dictionary<int, Dictionary<int, List<List<MarketItemDto>>>> ();
				for (int i = 0; i < tradeMenu.MarketGroupList.Count; ++i) {
					var MarketGroup = tradeMenu.MarketGroupList [i];
					marketItemDtoDic.Add (i, new Dictionary<int, List<List<MarketItemDto>>> ());
					for (int j = 0; j < tradeMenu.MarketTypeDic [MarketGroup].Count; ++j) {
						marketItemDtoDic [i].Add (j, new List<List<MarketItemDto>> ());
						for (int k = 0; k < tradeMenu.MarketTagDic [MarketGroup].Count; ++k) {
							marketItemDtoDic [i] [j].Add (new List<MarketItemDto> ());
						}
					}
				}
			} else {
				// On later updates every nested list and dictionary is cleared, the table dropped,
				// and the method calls itself once to rebuild an empty table of the same shape.
				for (int i = 0; i < tradeMenu.MarketGroupList.Count; ++i) {
					var MarketGroup = tradeMenu.MarketGroupList [i];
					for (int j = 0; j < tradeMenu.MarketTypeDic [MarketGroup].Count; ++j) {
						for (int k = 0; k < tradeMenu.MarketTagDic [MarketGroup].Count; ++k) {
							marketItemDtoDic [i] [j] [k].Clear ();
						}
						marketItemDtoDic [i] [j].Clear ();
					}
					marketItemDtoDic [i].Clear ();
				}
				marketItemDtoDic = null;
				InitMarketItemDtoDic ();
			}
		}

		private void UpdateTradeMarketList_Handler (object param)
		{
			// Starts from empty lists so an update replaces the old goods rather than adding to
			// them.
			InitMarketItemDtoDic ();

			MarketInfoDto marketInfoDto = (MarketInfoDto)param;
			var itemList = marketInfoDto.item;
			for (int i = 0; i < itemList.Count; ++i) {
				var itemDto = itemList [i];
				var marketItemCfg = CfgManager.GetConfigById<MarketItemCfg> (itemDto.cfg_id);
				// Group and Type in the config count from 1, e.g. Group 1 and Type 2 go to [0][1].
				int level1Index = marketItemCfg.Group - 1;
				int level2Index = marketItemCfg.Type - 1;
				// 未分配三级菜单需求
				int level3Index = 0;
				marketItemDtoDic [level1Index] [level2Index] [level3Index].Add (itemDto);
			}

			if (isBuyFromMarket) {
				isBuyFromMarket = false;
				// Only a purchase triggers a redraw here, using the current selection.
				DisplayItemList ();
			}

			// On the first update only, the menu is told to show its initial state once the goods
			// are loaded.
			if (start) {
				tradeMenu.ShowInitMenu ();
				start = false;
			}
		}
	}
}
