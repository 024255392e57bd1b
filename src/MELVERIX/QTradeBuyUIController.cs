/*
 * Runs the buy side of a trading screen. The left menu picks an item category and a group, the
 * right-hand tabs pick a subtype, and each choice becomes a paged, sorted search request to
 * QTradeData's internal data. Results come back through the event center and are drawn as rows in
 * the current tab's grid. Browsing state lives in lists indexed by level-1, level-2 and level-3
 * menu position, including the current and previous page numbers, and each tab's sort-button
 * states become a sort direction and property sent with every request. A level-2 group id of 100
 * switches the view into auction mode, which changes column titles, layout, row values and what
 * the buy button opens. PreInit must build the filter and page tables before the UI, and
 * CreateLevel3Menu must run before sorting or drawing, because both index the lists it fills.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Fills the QBaseController hooks (PreInit, PostInit, event registration, DoEnable,
    /// DoDestroy). Every search goes through DoSearchTrade, and every redraw of results goes
    /// through UpdateItemList_Handler.
    /// </summary>
    public class QTradeBuyUIController : QBaseController
    {
        /// <summary>
        /// Shared trade singleton. Its mInternalData sends search requests and wires row buttons,
        /// and it is created in PreInit by CreateInternalData and released in DoDestroy.
        /// </summary>
        private QTradeData data;

        /// <summary>
        /// Five matches the number of title columns and value labels that the loops build per
        /// content page and per row.
        /// </summary>
        private const int TITLE_NUM = 5;
        /// <summary>
        /// Six matches the row count that UpdateItemList_Handler compares against to enable the
        /// next-page button.
        /// </summary>
        private const int ITEM_PAGE_NUM = 6;

        /// <summary>
        /// Five column titles indexed by title column k. Entries 1 to 3 stay empty because
        /// CreateLevel3Menu takes those titles from GetProp2Name to GetProp4Name, and entry 4 is
        /// read only outside auction mode.
        /// </summary>
        private List<string> PROP_NAME;

        /// <summary>
        /// Search item type per level-1 menu index: pet, pet spirit, material, signet.
        /// DoSearchTrade picks the entry at level1MenuIndex.
        /// </summary>
        private List<TradeItemType> Level1FilterList;

        /// <summary>
        /// Group id per level-1 and level-2 menu index, sent as the search group. A value of 100 is
        /// what IsAuctionPage tests, so the position of 100 in a row decides which level-2 entry
        /// opens in auction mode.
        /// </summary>
        private List<List<int>> Level2FilterList;

        /// <summary>
        /// Subtype id per level-1 and level-3 index. DoSearchTrade sends it only while no select
        /// filter is set.
        /// </summary>
        private List<List<int>> Level3FilterList;

        /// <summary>
        /// Sort state of each sort button, one list per level-3 tab. CreateLevel3Menu rebuilds it
        /// from the defaults, and OnClick_BtnSort toggles it.
        /// </summary>
        private List<List<ItemSortType>> Level4FilterList = new List<List<ItemSortType>>();

        /// <summary>
        /// Sort-button transforms kept parallel to Level4FilterList, so index i in both lists
        /// refers to the same button.
        /// </summary>
        private List<List<Transform>> Level4FilterTransList = new List<List<Transform>>();

        /// <summary>
        /// Starting sort states. Row level1MenuIndex * 2 is used on auction pages and row
        /// level1MenuIndex * 2 + 1 on normal pages. Each row holds one entry per sortable column,
        /// for title columns 1 to 3.
        /// </summary>
        private List<List<ItemSortType>> DefaultLevel4FilterList;

        /// <summary>
        /// Sort property sent to the server, with rows and positions laid out like
        /// DefaultLevel4FilterList. The position of the active sort button therefore picks the
        /// property.
        /// </summary>
        private List<List<TradeItemSortPropertyType>> DefaultLevel5FilterList;

        /// <summary>
        /// Type id chosen in the select dialog. Zero means no select filter; any other value is
        /// sent in place of the level-3 subtype, which is then sent as 0.
        /// </summary>
        private int SelectTypeId;

        /// <summary>
        /// Left menu component added in InitUI. Its LEVEL_2_MENU and LEVEL_3_MENU name tables
        /// decide how many right-hand tabs exist and what they are called.
        /// </summary>
        private QTradeMenuUIController tradeMenu;

        /// <summary>
        /// Right panel root that receives one cloned content page per level-3 tab.
        /// </summary>
        private Transform RightContent;

        private UIGrid RightTabGrid;

        /// <summary>
        /// Hidden templates for tabs, content pages and item rows. Each clone is activated on its
        /// own, and the templates stay inactive.
        /// </summary>
        private Transform RightTemplateTabPrefab;

        private Transform RightTemplateContentPrefab;

        private Transform RightTemplateItemPrefab;

        /// <summary>
        /// Pager bar holding BtnPre, BtnNext and the page-number label. It is hidden until a result
        /// arrives.
        /// </summary>
        private Transform Bottom;

        private Transform BtnPre;

        private Transform BtnNext;

        private UILabel LabelPage;

        /// <summary>
        /// Current menu position. Together the three indices address Level2FilterList,
        /// Level3FilterList, pageId, oldPageId and Level4FilterList.
        /// </summary>
        private int level1MenuIndex;

        private int level2MenuIndex;

        private int level3MenuIndex;

        /// <summary>
        /// Auction flag of the last request. It is kept because results arrive later through an
        /// event, and UpdateItemList_Handler must draw them in the same mode they were requested
        /// in.
        /// </summary>
        private bool isRareTemp;

        /// <summary>
        /// Current page indexed [level1][level2][level3]. Pages start at 1, and every level-3 tab
        /// keeps its own counter.
        /// </summary>
        private List<List<List<int>>> pageId;

        /// <summary>
        /// Page that was in effect before the last pager click, with the same shape as pageId. When
        /// a page comes back empty, the two are compared to tell a backward step from a forward
        /// one.
        /// </summary>
        private List<List<List<int>>> oldPageId;

        /// <summary>
        /// Row index of the last buy click, read from the trailing number in the button's name.
        /// </summary>
        private int buyItemIndex;

        /// <summary>
        /// Toggle of the first level-3 tab. It is stored when tabs are rebuilt and switched on
        /// again when a filtered result arrives.
        /// </summary>
        private UIToggle CurrentToggle;

        /// <summary>
        /// Selected panel under the first content page's select button. It shows the chosen type
        /// name and holds the reselect and cancel buttons.
        /// </summary>
        private Transform ClickedSelectedTrans;

        /// <summary>
        /// Set by UpdateItemList_Handler just before it calls OnClick_Tab. While set, tab and
        /// list-update handling only reshow the Selected panel, skip a fresh search, and clear the
        /// flag.
        /// </summary>
        private bool IsSelected;

        /// <summary>
        /// Parallel lists built by CreateLevel3Menu, all indexed by level-3 tab: tab transforms,
        /// their content pages, and each page's grid.
        /// </summary>
        private List<Transform> Level3TabList = new List<Transform>();

        private List<Transform> Level3ContentList = new List<Transform>();

        private List<UIGrid> Level3ContentGridList = new List<UIGrid>();

        /// <summary>
        /// Sort direction and property for the next search. These defaults, descending by publish
        /// time, also apply whenever no sort button is active.
        /// </summary>
        private TradeItemSortType sortType = TradeItemSortType.TRADE_ITEM_DESC;

        private TradeItemSortPropertyType sortPropertyType = TradeItemSortPropertyType.TRADE_ITEM_PUBLISH_TIME;

        /// <summary>
        /// Rows currently drawn, their button groups, icon parameters and source records, all
        /// indexed by row. OnClick_Item and OnClick_BtnBuy look rows up by the number in the
        /// clicked object's name.
        /// </summary>
        private List<Transform> itemTransList = new List<Transform>();

        private List<Transform> btnsTransList = new List<Transform>();

        private List<QGoodsIconParamStruct> goodsIconParamList = new List<QGoodsIconParamStruct>();

        private List<TradeItemDto> tradeItemDtoList = new List<TradeItemDto>();

        public QTradeBuyUIController()
        {
        }

        /// <summary>
        /// Order matters here. CreateInternalData must exist before any request, PROP_NAME and the
        /// filter tables before any menu is built, and pageId and oldPageId before InitUI, whose
        /// ResetPageId walks them.
        /// </summary>
        protected override void PreInit()
        {
            this.data = QTradeData.Instance;
            this.data.CreateInternalData();
            this.InitLang();
            this.InitFilter();
            this.InitPageIndex();
            this.InitUI();
        }

        protected override void PostInit()
        {
            // Runs after PreInit, so the click callbacks handed to the menu in InitUI are already
            // in place when it first shows.
            this.tradeMenu.ShowInitMenu();
        }

        protected override void DoDestroy()
        {
            // Releases the internal data created in PreInit, pairing the two calls across the
            // controller's lifetime.
            this.data.DestroyInternalData();
        }

        /// <summary>
        /// Four events feed this screen: search results, buy responses, select-dialog results and a
        /// list refresh. Each handler ends in either a new search or a redraw.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SEARCH_LIST, new QEventCenter.Event_Handler(this.UpdateItemList_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_BUY_RESPONSE, new QEventCenter.Event_Handler(this.TradeResponseBuy_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_SELECTED_RESULT, new QEventCenter.Event_Handler(this.TradeSelectedResult_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_LIST, new QEventCenter.Event_Handler(this.UpdateTradeList_Handler));
        }

        protected override void UnregisterEvent()
        {
            // Builds new delegates for the same methods and instance that RegisterEvent used; .NET
            // delegates built that way compare equal.
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_SEARCH_LIST, new QEventCenter.Event_Handler(this.UpdateItemList_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_BUY_RESPONSE, new QEventCenter.Event_Handler(this.TradeResponseBuy_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_SELECTED_RESULT, new QEventCenter.Event_Handler(this.TradeSelectedResult_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TRADE_UPDATE_LIST, new QEventCenter.Event_Handler(this.UpdateTradeList_Handler));
        }

        /// <summary>
        /// Repeats the search for the stored menu position and page each time the screen is
        /// enabled. On the first enable all indices are 0, and Level2FilterList[0][0] is 100, so
        /// that first search runs in auction mode.
        /// </summary>
        protected override void DoEnable()
        {
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        private void InitLang()
        {
            List<string> propNames = new List<string>();
            propNames.Add(QLanguage.GetLangCustom("Common_Goods_Name"));
            // Empty placeholders keep index 4 lined up with title column 4 in CreateLevel3Menu.
            // Columns 1 to 3 take their text elsewhere.
            propNames.Add(string.Empty);
            propNames.Add(string.Empty);
            propNames.Add(string.Empty);
            propNames.Add(QLanguage.GetLangCustom("Common_TotalPrice"));
            this.PROP_NAME = propNames;
        }

        /// <summary>
        /// Builds the static lookup tables. Their list positions must stay in step with the left
        /// menu's level-1 and level-2 order and with the page-table shapes in InitPageIndex.
        /// </summary>
        private void InitFilter()
        {
            List<TradeItemType> itemTypes = new List<TradeItemType>();
            itemTypes.Add(TradeItemType.TRADE_ITEM_PET);
            itemTypes.Add(TradeItemType.TRADE_ITEM_PET_SPIRIT);
            itemTypes.Add(TradeItemType.TRADE_ITEM_MATERIAL);
            itemTypes.Add(TradeItemType.TRADE_ITEM_SIGNET);
            this.Level1FilterList = itemTypes;
            List<List<int>> groupIds = new List<List<int>>();
            // Pet groups. The leading 100 makes level-2 index 0 an auction page, and the other
            // five are plain group ids.
            groupIds.Add(new List<int>
			{
				100,
				5,
				4,
				3,
				2,
				1
			});
            groupIds.Add(new List<int>
			{
				100,
				1,
				2,
				3
			});
            // Material starts empty. The loop at the end of this method fills it with eight ids,
            // and none of them is 100, so material never opens in auction mode.
            groupIds.Add(new List<int>());
            groupIds.Add(new List<int>
			{
				100,
				1,
				2,
				3
			});
            this.Level2FilterList = groupIds;
            // One subtype per level-3 tab. Only level-1 index 0 has four subtypes, 0 to 3; the
            // other categories send 0.
            List<List<int>> subTypeIds = new List<List<int>>();
            subTypeIds.Add(new List<int>
			{
				0,
				1,
				2,
				3
			});
            subTypeIds.Add(new List<int>
			{
				0
			});
            subTypeIds.Add(new List<int>
			{
				0
			});
            subTypeIds.Add(new List<int>
			{
				0
			});
            this.Level3FilterList = subTypeIds;
            // Eight rows, two per level-1 index: even rows for auction pages, odd rows for normal
            // pages. Each row covers title columns 1 to 3, and NotActive hides that column's sort
            // button.
            List<List<ItemSortType>> defaultSorts = new List<List<ItemSortType>>();
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActive,
				ItemSortType.NotActiveAsc
			});
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActive,
				ItemSortType.NotActive
			});
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActiveAsc
			});
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActiveAsc,
				ItemSortType.NotActive
			});
            // Row 4 is material in auction mode. The material group list holds no 100, so this row
            // is not reached.
            defaultSorts.Add(null);
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActiveAsc,
				ItemSortType.NotActive
			});
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActiveAsc,
				ItemSortType.NotActive
			});
            defaultSorts.Add(new List<ItemSortType>
			{
				ItemSortType.NotActiveDasc,
				ItemSortType.NotActive,
				ItemSortType.NotActiveAsc
			});
            this.DefaultLevel4FilterList = defaultSorts;
            // Same layout as the default sort states. Positions whose state is NotActive hold
            // TRADE_ITEM_NONE, because a hidden button cannot become active.
            List<List<TradeItemSortPropertyType>> defaultSortProperties = new List<List<TradeItemSortPropertyType>>();
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_NONE,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE
			});
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_NONE,
				TradeItemSortPropertyType.TRADE_ITEM_NONE
			});
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY2,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE
			});
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE,
				TradeItemSortPropertyType.TRADE_ITEM_NONE
			});
            defaultSortProperties.Add(null);
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE,
				TradeItemSortPropertyType.TRADE_ITEM_NONE
			});
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE,
				TradeItemSortPropertyType.TRADE_ITEM_NONE
			});
            defaultSortProperties.Add(new List<TradeItemSortPropertyType>
			{
				TradeItemSortPropertyType.TRADE_ITEM_PROPERTY1,
				TradeItemSortPropertyType.TRADE_ITEM_NONE,
				TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE
			});
            this.DefaultLevel5FilterList = defaultSortProperties;
            // Appends eight consecutive ids to the material group list, which was empty, so
            // level-2 index i maps to 204001 + i; for example, index 3 maps to 204004.
            for (int i = 0; i < 8; i++)
            {
                this.Level2FilterList[2].Add(204001 + i);
            }
        }

        /// <summary>
        /// One page counter per level-1, level-2, level-3 triple, all starting at 1. The shapes are
        /// 6 by 4 for index 0, 4 by 1 for index 1, 8 by 1 for index 2 and 4 by 1 for index 3,
        /// matching the sizes of Level2FilterList and Level3FilterList.
        /// </summary>
        private void InitPageIndex()
        {
            this.pageId = new List<List<List<int>>>
			{
				new List<List<int>>
				{
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				}
			};
            // Same shape as pageId. ResetPageId writes both tables in one loop over pageId's
            // sizes, so the shapes must stay identical.
            this.oldPageId = new List<List<List<int>>>
			{
				new List<List<int>>
				{
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					},
					new List<int>
					{
						1,
						1,
						1,
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				},
				new List<List<int>>
				{
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					},
					new List<int>
					{
						1
					}
				}
			};
        }

        /// <summary>
        /// Finds children by fixed path names, so a renamed node in the prefab makes the lookup
        /// fail here. It also adds the left menu and gives it the level-1 and level-2 click
        /// callbacks.
        /// </summary>
        private void InitUI()
        {
            Transform leftTrans = base.transform.Find("Left");
            this.tradeMenu = leftTrans.gameObject.AddComponent<QTradeMenuUIController>();
            this.tradeMenu.SetParam(0, new UIEventListener.VoidDelegate(this.OnClick_Level1MenuItem), new UIEventListener.VoidDelegate(this.OnClick_Level2MenuItem));
            Transform rightTrans = base.transform.Find("Right");
            this.RightContent = rightTrans.Find("Content");
            this.RightTabGrid = this.RightContent.Find("TabGrid").GetComponent<UIGrid>();
            this.RightTemplateContentPrefab = this.RightContent.Find("Template_Content");
            // Templates are hidden so that only clones show; each clone calls SetActive(true)
            // itself.
            this.RightTemplateContentPrefab.gameObject.SetActive(false);
            this.RightTemplateTabPrefab = this.RightTabGrid.transform.Find("Template_Tab");
            this.RightTemplateTabPrefab.gameObject.SetActive(false);
            this.RightTemplateItemPrefab = this.RightContent.Find("Template_Item");
            this.RightTemplateItemPrefab.gameObject.SetActive(false);
            this.Bottom = this.RightContent.Find("Bottom");
            // The pager stays hidden until UpdateItemList_Handler shows it.
            this.Bottom.gameObject.SetActive(false);
            this.BtnPre = this.Bottom.Find("BtnPre");
            this.BtnNext = this.Bottom.Find("BtnNext");
            this.LabelPage = this.Bottom.Find("Page/Label").GetComponent<UILabel>();
            UIEventListener.Get(this.BtnPre.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnPre);
            UIEventListener.Get(this.BtnNext.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnNext);
            // Needs the tables from InitPageIndex and sets every counter to page 1.
            this.ResetPageId();
            // The text is set on the item template, so every row cloned from it already carries
            // the buy label.
            UILabel buyLabel = this.RightTemplateItemPrefab.Find("Btns/BtnBuy/Label").GetComponent<UILabel>();
            buyLabel.text = QLanguage.GetLangCustom("Common_Buy");
            UILabel descLabel = this.RightContent.Find("Desc").GetComponent<UILabel>();
            descLabel.text = QLanguage.GetLangCustom("Trade_BuyTips");
            UILabel preLabel = this.BtnPre.FindChild("Label").GetComponent<UILabel>();
            preLabel.text = QLanguage.GetLangCustom("Trade_PreviousPage");
            UILabel nextLabel = this.BtnNext.FindChild("Label").GetComponent<UILabel>();
            nextLabel.text = QLanguage.GetLangCustom("Trade_NextPage");
        }

        /// <summary>
        /// Level-1 clicks start nothing here. Searching begins with a level-2 click.
        /// </summary>
        private void OnClick_Level1MenuItem(GameObject obj)
        {
        }

        /// <summary>
        /// True when the group id at this level-1 and level-2 position is 100. For example, (0,0),
        /// (1,0) and (3,0) are auction pages, while no material position is.
        /// </summary>
        public bool IsAuctionPage(int index1, int index2)
        {
            return this.Level2FilterList[index1][index2] == 100;
        }

        /// <summary>
        /// Level-2 buttons carry a combined number at the end of their name: the hundreds give the
        /// level-1 index and the remainder gives the level-2 index. A name ending in 203 selects
        /// level-1 2 and level-2 3, so level-2 indices must stay below 100.
        /// </summary>
        private void OnClick_Level2MenuItem(GameObject obj)
        {
            int menuId = QCommon.GetIntFromStringEnding(obj.name);
            this.level1MenuIndex = menuId / 100;
            this.level2MenuIndex = menuId % 100;
            // Switching group returns to the first tab and drops any select filter. Page counters
            // are not reset here.
            this.level3MenuIndex = 0;
            this.SelectTypeId = 0;
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.CreateLevel3Menu(true);
                // Must follow CreateLevel3Menu, which rebuilds the Level4FilterList that
                // refreshTradeItemSort reads. Fresh defaults hold no active state, so the sort
                // falls back to descending by publish time.
                this.refreshTradeItemSort();
                this.DoSearchTrade(true);
            }
            else
            {
                this.CreateLevel3Menu(false);
                this.refreshTradeItemSort();
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Tears down and rebuilds the right panel for the current level-1 and level-2 choice. It
        /// creates one content page and one tab per level-3 name in the menu, five title columns
        /// per page, and sort buttons seeded from the default rows. It also shifts title positions
        /// for auction mode and for level-1 index 3.
        /// </summary>
        private void CreateLevel3Menu(bool isRare = false)
        {
            // Tabs and content pages were created in pairs, so one index clears both.
            for (int i = 0; i < this.Level3TabList.Count; i++)
            {
                UnityEngine.Object.Destroy(this.Level3TabList[i].gameObject);
                UnityEngine.Object.Destroy(this.Level3ContentList[i].gameObject);
            }
            this.Level3TabList.Clear();
            this.Level3ContentList.Clear();
            this.Level3ContentGridList.Clear();
            // Fresh lists replace the old ones, and one entry per content page is added below,
            // keeping them indexed by level-3 tab.
            this.Level4FilterList = new List<List<ItemSortType>>();
            this.Level4FilterTransList = new List<List<Transform>>();
            int count = this.tradeMenu.LEVEL_3_MENU[this.level1MenuIndex].Count;
            for (int j = 0; j < count; j++)
            {
                Transform contentTrans = UnityEngine.Object.Instantiate<GameObject>(this.RightTemplateContentPrefab.gameObject).transform;
                contentTrans.gameObject.SetActive(true);
                contentTrans.name = "RightContent_" + j;
                contentTrans.parent = this.RightContent;
                UnityExtension.LocalNormalize(contentTrans);
                UIGrid grid = contentTrans.Find("Grid").GetComponent<UIGrid>();
                this.Level3ContentList.Add(contentTrans);
                this.Level3ContentGridList.Add(grid);
                List<ItemSortType> sortTypes = new List<ItemSortType>();
                this.Level4FilterList.Add(sortTypes);
                List<Transform> sortTransList = new List<Transform>();
                this.Level4FilterTransList.Add(sortTransList);
                // Five title columns per page, k from 0 to 4. Only columns that have a BtnSort
                // child get a sort entry, so entry positions follow the order of those columns.
                for (int k = 0; k < 5; k++)
                {
                    UILabel propLabel = contentTrans.Find("Title/PropName" + k).GetComponent<UILabel>();
                    Transform btnSort = propLabel.transform.Find("BtnSort");
                    Transform btnSelect = propLabel.transform.Find("BtnSelect");
                    if (btnSort != null)
                    {
                        Transform sortSprite = btnSort.Find("Sprite");
                        sortSprite.gameObject.SetActive(false);
                        // Renamed so OnClick_BtnSort can read the column number k back from the
                        // end of the name.
                        btnSort.name = "BtnSort_" + k;
                        UIEventListener.Get(btnSort.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSort);
                        sortTransList.Add(btnSort);
                        ItemSortType itemSortType;
                        if (isRare)
                        {
                            // Defaults are stored for columns 1 to 3 only, so column k reads entry
                            // k - 1. For example, pet in auction mode uses row 0, and column 3
                            // gets NotActiveAsc.
                            itemSortType = this.DefaultLevel4FilterList[this.level1MenuIndex * 2][k - 1];
                        }
                        else
                        {
                            itemSortType = this.DefaultLevel4FilterList[this.level1MenuIndex * 2 + 1][k - 1];
                        }
                        sortTypes.Add(itemSortType);
                        // NotActive hides the button. The two not-yet-applied directions show it,
                        // with the arrow turned to its starting direction.
                        if (itemSortType != ItemSortType.NotActive)
                        {
                            btnSort.gameObject.SetActive(true);
                            if (itemSortType == ItemSortType.NotActiveDasc)
                            {
                                btnSort.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                            }
                            else if (itemSortType == ItemSortType.NotActiveAsc)
                            {
                                // Rotating 180 degrees on both y and z turns the arrow upside
                                // down, pointing it the other way.
                                btnSort.localRotation = Quaternion.Euler(new Vector3(0f, -180f, -180f));
                            }
                        }
                        else
                        {
                            btnSort.gameObject.SetActive(false);
                        }
                    }
                    if (btnSelect != null)
                    {
                        Transform selectedTrans = btnSelect.Find("Selected");
                        selectedTrans.gameObject.SetActive(false);
                        // Only a Selected panel from the first content page is kept, so the chosen
                        // type always shows on tab 0's page.
                        if (j == 0)
                        {
                            this.ClickedSelectedTrans = selectedTrans;
                        }
                        Transform btnReSelect = selectedTrans.Find("BtnReSelect");
                        Transform btnCancel = selectedTrans.Find("BtnCancel");
                        UIEventListener.Get(btnReSelect.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSelect);
                        UIEventListener.Get(btnCancel.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnCancelSelect);
                        // The select button appears only on the name column, and only for level-1
                        // indices 0, 1 and 3.
                        if (k == 0 && (this.level1MenuIndex == 0 || this.level1MenuIndex == 1 || this.level1MenuIndex == 3))
                        {
                            btnSelect.gameObject.SetActive(true);
                        }
                        else
                        {
                            btnSelect.gameObject.SetActive(false);
                        }
                        UIEventListener.Get(btnSelect.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSelect);
                    }
                    // Column titles: 0 is the name, 1 to 3 depend on category and mode, and 4 is
                    // total price, or remaining time in auction mode. Column 4 is blank for
                    // level-1 index 3.
                    if (k == 0)
                    {
                        propLabel.text = this.PROP_NAME[k];
                    }
                    else if (k == 1)
                    {
                        propLabel.text = this.GetProp2Name(isRare);
                    }
                    else if (k == 2)
                    {
                        propLabel.text = this.GetProp3Name(isRare);
                    }
                    else if (k == 3)
                    {
                        propLabel.text = this.GetProp4Name(isRare);
                    }
                    else if (this.level1MenuIndex != 3)
                    {
                        if (!isRare)
                        {
                            propLabel.text = this.PROP_NAME[k];
                        }
                        else
                        {
                            propLabel.text = QLanguage.GetLangCustom("Common_LeftTime");
                        }
                    }
                    else
                    {
                        propLabel.text = string.Empty;
                    }
                    // Shifts title columns to sit over the value columns that
                    // UpdateItemList_Handler places. The normal layout for the first three
                    // categories keeps the template positions.
                    Transform propTrans = contentTrans.Find("Title/PropName" + k);
                    if (isRare)
                    {
                        if (this.level1MenuIndex != 3)
                        {
                            switch (k)
                            {
                            case 1:
                                propTrans.localPosition = new Vector3(-75f, -2f, 0f);
                                break;
                            case 2:
                                propTrans.localPosition = new Vector3(20f, -2f, 0f);
                                break;
                            case 3:
                                propTrans.localPosition = new Vector3(100f, 0f, 0f);
                                break;
                            case 4:
                                propTrans.localPosition = new Vector3(215f, -2f, 0f);
                                break;
                            }
                        }
                        else
                        {
                            switch (k)
                            {
                            case 1:
                                propTrans.localPosition = new Vector3(-60f, -2f, 0f);
                                break;
                            case 2:
                                propTrans.localPosition = new Vector3(85f, -2f, 0f);
                                break;
                            case 3:
                                propTrans.localPosition = new Vector3(180f, 0f, 0f);
                                break;
                            }
                        }
                    }
                    else if (this.level1MenuIndex == 3)
                    {
                        switch (k)
                        {
                        case 1:
                            propTrans.localPosition = new Vector3(-60f, -2f, 0f);
                            break;
                        case 2:
                            propTrans.localPosition = new Vector3(60f, -2f, 0f);
                            break;
                        case 3:
                            propTrans.localPosition = new Vector3(120f, 0f, 0f);
                            break;
                        }
                    }
                }
            }
            // Tabs are built after all pages, so each tab's UIToggledObjects can point at the page
            // with the same index.
            for (int l = 0; l < count; l++)
            {
                Transform tabTrans = UnityEngine.Object.Instantiate<GameObject>(this.RightTemplateTabPrefab.gameObject).transform;
                tabTrans.gameObject.SetActive(true);
                tabTrans.name = "RightTab_" + l;
                tabTrans.parent = this.RightTabGrid.transform;
                UnityExtension.LocalNormalize(tabTrans);
                UIToggle toggle = tabTrans.GetComponent<UIToggle>();
                // Only the first tab starts on, matching the level3MenuIndex of 0 that
                // OnClick_Level2MenuItem sets before calling this.
                toggle.startsActive = (l == 0);
                if (l == 0)
                {
                    this.CurrentToggle = toggle;
                }
                UIToggledObjects toggledObjects = tabTrans.GetComponent<UIToggledObjects>();
                toggledObjects.activate[0] = this.Level3ContentList[l].gameObject;
                UILabel tabLabel = tabTrans.Find("Label").GetComponent<UILabel>();
                // A non-zero TradeCommonList entry labels every tab with the level-2 name; zero
                // uses each tab's own level-3 name.
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                if (commonType != 0)
                {
                    tabLabel.text = this.tradeMenu.LEVEL_2_MENU[this.level1MenuIndex][this.level2MenuIndex];
                }
                else
                {
                    tabLabel.text = this.tradeMenu.LEVEL_3_MENU[this.level1MenuIndex][l];
                }
                this.Level3TabList.Add(tabTrans);
                UIEventListener.Get(tabTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Tab);
            }
            // Asks the grid to lay out the new tabs.
            this.RightTabGrid.repositionNow = true;
        }

        /// <summary>
        /// Tab names end in their index, which becomes level3MenuIndex. A user click hides the
        /// Selected panel, drops the select filter, resets pages and searches. A call from
        /// UpdateItemList_Handler with IsSelected set only reshows the panel and clears the flag.
        /// </summary>
        private void OnClick_Tab(GameObject obj)
        {
            if (null != this.ClickedSelectedTrans)
            {
                this.ClickedSelectedTrans.gameObject.SetActive(false);
            }
            this.level3MenuIndex = QCommon.GetIntFromStringEnding(obj.name);
            // Sort state is kept per tab, so direction and property are recomputed from the new
            // tab's buttons before any search.
            this.refreshTradeItemSort();
            if (!this.IsSelected)
            {
                this.SelectTypeId = 0;
                this.ResetPageId();
                if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
                {
                    this.DoSearchTrade(true);
                }
                else
                {
                    this.DoSearchTrade(false);
                }
            }
            else
            {
                this.IsSelected = false;
                this.ClickedSelectedTrans.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same flow as a tab click without changing the tab. A pending selection is honoured once;
        /// otherwise filters and pages reset and the search repeats.
        /// </summary>
        private void UpdateTradeList_Handler(object param)
        {
            if (!this.IsSelected)
            {
                this.SelectTypeId = 0;
                this.ResetPageId();
                if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
                {
                    this.DoSearchTrade(true);
                }
                else
                {
                    this.DoSearchTrade(false);
                }
            }
            else
            {
                this.IsSelected = false;
                this.ClickedSelectedTrans.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Builds the request from the current indices: type from Level1FilterList, group from
        /// Level2FilterList (100 on auction pages), and subtype from Level3FilterList unless a
        /// select filter is set, plus the current sort and page. Results arrive later through
        /// EVENT_UI_TRADE_UPDATE_SEARCH_LIST.
        /// </summary>
        private void DoSearchTrade(bool isRare = false)
        {
            // Stored before the request so the result handler draws in the same mode.
            this.isRareTemp = isRare;
            if (this.data != null)
            {
                TradeItemType type = this.Level1FilterList[this.level1MenuIndex];
                int subTypeId = 0;
                int groupId = this.Level2FilterList[this.level1MenuIndex][this.level2MenuIndex];
                // A select filter takes priority: the subtype stays 0 and SelectTypeId carries the
                // filter instead.
                if (this.SelectTypeId == 0)
                {
                    subTypeId = this.Level3FilterList[this.level1MenuIndex][this.level3MenuIndex];
                }
                this.data.mInternalData.RequestSearchTrade(type, groupId, subTypeId, this.sortType, this.sortPropertyType, this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex], this.SelectTypeId);
            }
        }

        /// <summary>
        /// Sets every current and previous page to 1 across all menus, not only the current one.
        /// </summary>
        private void ResetPageId()
        {
            for (int i = 0; i < this.pageId.Count; i++)
            {
                for (int j = 0; j < this.pageId[i].Count; j++)
                {
                    for (int k = 0; k < this.pageId[i][j].Count; k++)
                    {
                        this.pageId[i][j][k] = 1;
                        this.oldPageId[i][j][k] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the page before stepping back, so an empty reply can be recognised as a backward
        /// move. UpdateItemList_Handler enables this button only above page 1.
        /// </summary>
        private void OnClick_BtnPre(GameObject obj)
        {
            this.oldPageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] = this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex];
            this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex]--;
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Saves the page before stepping forward. If page 3 comes back empty, the handler sees 3
        /// above the old 2 and puts the counter back to 2.
        /// </summary>
        private void OnClick_BtnNext(GameObject obj)
        {
            this.oldPageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] = this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex];
            this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex]++;
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Draws one page of search results into the current tab's grid. The parameter is a
        /// dictionary holding the item type under "type" and the records under "item". An empty
        /// page is handled according to the page position; otherwise the old rows are replaced,
        /// each of the five value columns is filled per item type and mode, and the pager is
        /// updated last.
        /// </summary>
        private void UpdateItemList_Handler(object param)
        {
            // Mode comes from the stored request rather than the current menu, so a reply is drawn
            // as it was requested.
            bool isRare = this.isRareTemp;
            // A select filter was in force, so IsSelected is set and the first tab is fired.
            // OnClick_Tab then switches to tab 0 and shows the Selected panel without starting a
            // second search.
            if (this.SelectTypeId > 0)
            {
                this.IsSelected = true;
                this.CurrentToggle.value = true;
                this.OnClick_Tab(this.CurrentToggle.gameObject);
            }
            Dictionary<string, object> result = (Dictionary<string, object>)param;
            TradeItemType itemType = (TradeItemType)((int)result["type"]);
            List<TradeItemDto> items = (List<TradeItemDto>)result["item"];
            // Empty page: on page 1 the list is cleared; after a backward step everything resets
            // to page 1 and searches again; after a forward step the counter returns to the old
            // page and a tip appears. If the pages are equal and not 1, the old rows stay.
            if (items.Count == 0)
            {
                if (this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] == 1)
                {
                    QCommon.ClearTransList(this.itemTransList);
                    this.btnsTransList.Clear();
                    this.goodsIconParamList.Clear();
                    this.Bottom.gameObject.SetActive(false);
                }
                else if (this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] < this.oldPageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex])
                {
                    this.SelectTypeId = 0;
                    this.ResetPageId();
                    if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
                    {
                        this.DoSearchTrade(true);
                    }
                    else
                    {
                        this.DoSearchTrade(false);
                    }
                }
                else if (this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] > this.oldPageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex])
                {
                    // Restores the page that last had rows, so the label and previous button keep
                    // showing that page.
                    this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] = this.oldPageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex];
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Trade_Search_Next_Page_Nothing"), 3, 1, 0f);
                }
            }
            else
            {
                // Keeps the records so clicks can find them by row index. Old row transforms are
                // cleared and one row per record is cloned into the current tab's grid.
                this.tradeItemDtoList = items;
                QCommon.ClearTransList(this.itemTransList);
                this.btnsTransList.Clear();
                this.goodsIconParamList.Clear();
                QCommon.CreateListChildren(this.Level3ContentGridList[this.level3MenuIndex], this.RightTemplateItemPrefab, this.tradeItemDtoList.Count, new UIEventListener.VoidDelegate(this.OnClick_Item), out this.itemTransList);
                for (int i = 0; i < this.itemTransList.Count; i++)
                {
                    Transform itemTrans = this.itemTransList[i];
                    TradeItemDto dto = this.tradeItemDtoList[i];
                    // Icon data per record provides name, quality and config type, and is later
                    // reused by OnClick_BtnBuy and OnClick_Item.
                    QGoodsIconParamStruct iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dto.cfg_id, null);
                    this.goodsIconParamList.Add(iconParam);
                    Transform iconTrans = itemTrans.Find("Icon");
                    QCommon.SetCommonItemSprite(iconTrans, iconParam, 1, false);
                    for (int j = 0; j < 5; j++)
                    {
                        UILabel valueLabel = itemTrans.Find("PropValue" + j).GetComponent<UILabel>();
                        // Normal-mode columns: name, a category value, a second value, amount or
                        // unit price, and total. Each case also sets the label position and shows
                        // the price sprite only on price cells.
                        if (!isRare)
                        {
                            switch (j)
                            {
                            case 0:
                                // Names are coloured by quality except for signets, which keep the
                                // template colour.
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                case TradeItemType.TRADE_ITEM_MATERIAL:
                                    valueLabel.color = QCommon.GetQualityColor(iconParam.Quality);
                                    valueLabel.text = iconParam.Name;
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    valueLabel.text = iconParam.Name;
                                    break;
                                }
                                break;
                            // Column 1 also owns the signet area. It is hidden for every type
                            // except signets, which show up to three property titles in
                            // PropValue_Signet, each coloured by its quality.
                            case 1:
                            {
                                Transform signetTrans = itemTrans.Find("Signet");
                                UILabel signetLabel = itemTrans.Find("PropValue_Signet").GetComponent<UILabel>();
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Pets show their qualification text built by QPetData from
                                    // the pet record.
                                    valueLabel.text = QPetData.Instance.GetStandardQualificationString(dto.pet);
                                    valueLabel.transform.localPosition = new Vector3(-80f, 0f, 0f);
                                    signetTrans.gameObject.SetActive(false);
                                    signetLabel.gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                {
                                    PetSpiritCfg spiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id, false);
                                    // Pet spirits show current potential over the configured
                                    // maximum, for example 40/100.
                                    valueLabel.text = dto.pet_spirit.potential + "/" + spiritCfg.MaxPotential;
                                    valueLabel.transform.localPosition = new Vector3(-80f, 0f, 0f);
                                    signetTrans.gameObject.SetActive(false);
                                    signetLabel.gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_MATERIAL:
                                {
                                    MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(dto.cfg_id, false);
                                    // Materials show the required player level from their config.
                                    valueLabel.text = materialCfg.RequiredPlayerLevel.ToString();
                                    valueLabel.transform.localPosition = new Vector3(-80f, 0f, 0f);
                                    signetTrans.gameObject.SetActive(false);
                                    signetLabel.gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                {
                                    valueLabel.text = string.Empty;
                                    valueLabel.transform.localPosition = new Vector3(-80f, 0f, 0f);
                                    string signetText = string.Empty;
                                    int propCount = dto.signet.signet_property.Count;
                                    // At most three properties are listed. A signet with two
                                    // properties gives two coloured titles, and the third slot
                                    // adds nothing.
                                    for (int k = 0; k < 3; k++)
                                    {
                                        if (k < propCount)
                                        {
                                            SignetPropertyDto property = dto.signet.signet_property[k];
                                            Color qualityColor = QCommon.GetQualityColor(property.signetQuality);
                                            signetText += QCommon.GetColorString(QLanguage.GetLang(LangConfig.SIGNETDESC_TITLE, property.signetAttribute), qualityColor);
                                        }
                                    }
                                    signetLabel.text = signetText;
                                    signetLabel.gameObject.SetActive(true);
                                    signetLabel.transform.localPosition = new Vector3(-65f, 0f, 0f);
                                    signetTrans.gameObject.SetActive(false);
                                    break;
                                }
                                }
                                break;
                            }
                            case 2:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                {
                                    // Looked up by the pet record's own cfg_id rather than the
                                    // listing's cfg_id.
                                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.pet.cfg_id, false);
                                    valueLabel.text = petCfg.BasicQualification.ToString();
                                    valueLabel.transform.localPosition = new Vector3(20f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.text = dto.unit_price.ToString();
                                    valueLabel.transform.localPosition = new Vector3(20f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_MATERIAL:
                                    valueLabel.text = dto.unit_price.ToString();
                                    valueLabel.transform.localPosition = new Vector3(20f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    // For signets the columns shift one step: amount sits in
                                    // column 2 and unit price in column 3.
                                    valueLabel.text = dto.amount.ToString();
                                    valueLabel.transform.localPosition = new Vector3(40f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                break;
                            case 3:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Pets show how many features the pet record has.
                                    valueLabel.text = dto.pet.features.Count.ToString();
                                    valueLabel.transform.localPosition = new Vector3(115f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.text = dto.amount.ToString();
                                    valueLabel.transform.localPosition = new Vector3(115f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_MATERIAL:
                                    valueLabel.text = dto.amount.ToString();
                                    valueLabel.transform.localPosition = new Vector3(115f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    valueLabel.text = dto.unit_price.ToString();
                                    valueLabel.transform.localPosition = new Vector3(125f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                }
                                break;
                            case 4:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Total is unit price times amount; for example, 25 each for 4
                                    // items gives 100.
                                    valueLabel.text = (dto.unit_price * dto.amount).ToString();
                                    valueLabel.transform.localPosition = new Vector3(185f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.text = (dto.unit_price * dto.amount).ToString();
                                    valueLabel.transform.localPosition = new Vector3(185f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_MATERIAL:
                                    valueLabel.text = (dto.unit_price * dto.amount).ToString();
                                    valueLabel.transform.localPosition = new Vector3(185f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    // Signets leave the total blank, because column 3 already
                                    // shows their unit price.
                                    valueLabel.text = string.Empty;
                                    valueLabel.transform.localPosition = new Vector3(185f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                break;
                            }
                        }
                        else
                        {
                            // Auction-mode columns: name, a main attribute, a second value,
                            // maxPrice, and remaining time. Signets shift one column left, so
                            // their time lands in column 3 and column 4 is blank. Material has no
                            // cases here because it has no auction page.
                            switch (j)
                            {
                            case 0:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.color = QCommon.GetQualityColor(iconParam.Quality);
                                    valueLabel.text = iconParam.Name;
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    valueLabel.text = iconParam.Name;
                                    break;
                                }
                                break;
                            case 1:
                            {
                                Transform signetTrans = itemTrans.Find("Signet");
                                UILabel signetLabel = itemTrans.Find("PropValue_Signet").GetComponent<UILabel>();
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                {
                                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.pet.cfg_id, false);
                                    valueLabel.text = petCfg.BasicQualification.ToString();
                                    valueLabel.transform.localPosition = new Vector3(-95f, 0f, 0f);
                                    signetLabel.gameObject.SetActive(false);
                                    signetTrans.gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                {
                                    PetSpiritCfg spiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id, false);
                                    // Same potential over maximum text as in normal mode, placed
                                    // further left for the auction layout.
                                    valueLabel.text = dto.pet_spirit.potential + "/" + spiritCfg.MaxPotential;
                                    valueLabel.transform.localPosition = new Vector3(-95f, 0f, 0f);
                                    signetLabel.gameObject.SetActive(false);
                                    signetTrans.gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                {
                                    valueLabel.text = string.Empty;
                                    valueLabel.transform.localPosition = new Vector3(-60f, 0f, 0f);
                                    string signetText = string.Empty;
                                    int propCount = dto.signet.signet_property.Count;
                                    for (int l = 0; l < 3; l++)
                                    {
                                        if (l < propCount)
                                        {
                                            SignetPropertyDto property = dto.signet.signet_property[l];
                                            Color qualityColor = QCommon.GetQualityColor(property.signetQuality);
                                            signetText += QCommon.GetColorString(QLanguage.GetLang(LangConfig.SIGNETDESC_TITLE, property.signetAttribute), qualityColor);
                                        }
                                    }
                                    signetLabel.text = signetText;
                                    signetLabel.gameObject.SetActive(true);
                                    signetLabel.transform.localPosition = new Vector3(-65f, 0f, 0f);
                                    signetTrans.gameObject.SetActive(false);
                                    break;
                                }
                                }
                                break;
                            }
                            case 2:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Pets show their feature count in column 2 in auction mode.
                                    valueLabel.text = dto.pet.features.Count.ToString();
                                    valueLabel.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                {
                                    PetSpiritCfg spiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(dto.cfg_id, false);
                                    valueLabel.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    // Quality text comes from a language key built by appending
                                    // the config's quality number; for example, quality 2 reads
                                    // Petspirit_Quality2.
                                    valueLabel.text = QLanguage.GetLangCustom("Petspirit_Quality" + spiritCfg.Quality);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    // Signets show maxPrice here, with the price sprite.
                                    valueLabel.text = dto.maxPrice.ToString();
                                    valueLabel.transform.localPosition = new Vector3(50f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                }
                                break;
                            case 3:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Pets and pet spirits show maxPrice in column 3 with the
                                    // price sprite.
                                    valueLabel.text = dto.maxPrice.ToString();
                                    valueLabel.transform.localPosition = new Vector3(115f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.text = dto.maxPrice.ToString();
                                    valueLabel.transform.localPosition = new Vector3(115f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(true);
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    valueLabel.text = this.FindRemainingTime(dto);
                                    valueLabel.transform.localPosition = new Vector3(175f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                break;
                            case 4:
                                switch (itemType)
                                {
                                case TradeItemType.TRADE_ITEM_PET:
                                    // Remaining time for pets and pet spirits comes from
                                    // FindRemainingTime using the record's end_time.
                                    valueLabel.text = this.FindRemainingTime(dto);
                                    valueLabel.transform.localPosition = new Vector3(175f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_PET_SPIRIT:
                                    valueLabel.text = this.FindRemainingTime(dto);
                                    valueLabel.transform.localPosition = new Vector3(175f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                case TradeItemType.TRADE_ITEM_SIGNET:
                                    valueLabel.text = string.Empty;
                                    valueLabel.transform.localPosition = new Vector3(175f, 0f, 0f);
                                    valueLabel.transform.Find("Sprite").gameObject.SetActive(false);
                                    break;
                                }
                                break;
                            }
                        }
                    }
                    // The button group is shown for every row. In auction mode its content depends
                    // on whether a bid has been paid and who holds the top bid.
                    Transform btnsTrans = itemTrans.Find("Btns");
                    btnsTrans.gameObject.SetActive(true);
                    UILabel btnLabel = btnsTrans.Find("BtnBuy/Label").GetComponent<UILabel>();
                    if (!isRare)
                    {
                        btnLabel.text = QLanguage.GetLangCustom("Common_Buy");
                    }
                    else
                    {
                        Transform label1Trans = itemTrans.Find("Label1");
                        Transform label2Trans = itemTrans.Find("Label2");
                        Transform btnBuyTrans = btnsTrans.Find("BtnBuy");
                        // When has_pay is set and the player holds maxPlayerId, the buy button is
                        // hidden and Label1 is shown. When another player holds the top bid, the
                        // button stays and Label2 is shown. With no payment, both labels are
                        // hidden.
                        if (dto.has_pay)
                        {
                            if (dto.maxPlayerId == QYPlayerInfoData.Instance.PlayerId)
                            {
                                btnBuyTrans.gameObject.SetActive(false);
                                UILabel label1 = label1Trans.GetComponent<UILabel>();
                                label1.text = QLanguage.GetLangCustom("Common_Auction_Btn3");
                                label2Trans.gameObject.SetActive(false);
                                label1Trans.gameObject.SetActive(true);
                            }
                            else
                            {
                                btnLabel.text = QLanguage.GetLangCustom("Common_Auction_Btn1");
                                label2Trans.gameObject.SetActive(true);
                                label1Trans.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            label2Trans.gameObject.SetActive(false);
                            label1Trans.gameObject.SetActive(false);
                            btnLabel.text = QLanguage.GetLangCustom("Common_Auction_Btn1");
                        }
                    }
                    this.btnsTransList.Add(btnsTrans);
                    // Wires the BtnBuy child with row index i, which OnClick_BtnBuy later reads
                    // back to find the record.
                    this.data.mInternalData.GetItemBtn(btnsTrans, i, "BtnBuy", new UIEventListener.VoidDelegate(this.OnClick_BtnBuy));
                }
            }
            this.Bottom.gameObject.SetActive(true);
            // Previous is enabled above page 1. Next is enabled only when the page came back full
            // with six rows, so a full last page lets the user step forward once, and the empty
            // reply then puts the counter back.
            QCommon.SetBtnEnabled(this.BtnPre, (this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex] > 1) ? true : false);
            QCommon.SetBtnEnabled(this.BtnNext, (items.Count == 6) ? true : false);
            this.LabelPage.text = this.pageId[this.level1MenuIndex][this.level2MenuIndex][this.level3MenuIndex].ToString();
        }

        /// <summary>
        /// Returns whole hours when at least one hour is left, otherwise whole minutes, with the
        /// number replacing %1 in the language text. For example, 7,500 seconds gives 2 hours,
        /// 1,830 gives 30 minutes and 45 gives 1 minute.
        /// </summary>
        private string FindRemainingTime(TradeItemDto dto)
        {
            string result = string.Empty;
            DateTime currDateTime = QYGlobalData.Instance.GetCurrDateTime();
            int currTime = QYGlobalData.Instance.GetCurrTime();
            int leftSeconds = dto.end_time - currTime;
            int hours = leftSeconds / 3600;
            int minutes = leftSeconds % 3600 / 60;
            // A zero minute count becomes 1, so a few seconds left never reads as 0 minutes. With
            // an exact multiple of an hour, the hours branch is taken instead.
            if (minutes == 0)
            {
                minutes = 1;
            }
            if (hours > 0)
            {
                result = QLanguage.GetLangCustom("Common_Auction_Hours").Replace("%1", hours.ToString());
            }
            else
            {
                result = QLanguage.GetLangCustom("Common_Auction_Minutes").Replace("%1", minutes.ToString());
            }
            return result;
        }

        /// <summary>
        /// After a buy response, every page counter goes back to 1 and the current listing is
        /// fetched again. Any select filter stays in place.
        /// </summary>
        private void TradeResponseBuy_Handler(object param)
        {
            this.ResetPageId();
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Opens the auction tip on auction pages and the buy tip otherwise, passing the clicked
        /// row's record and icon data.
        /// </summary>
        private void OnClick_BtnBuy(GameObject obj)
        {
            this.buyItemIndex = QCommon.GetIntFromStringEnding(obj.name);
            TradeItemDto item = this.tradeItemDtoList[this.buyItemIndex];
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.data.CreateAuctionTradeItemTip(item, this.goodsIconParamList[this.buyItemIndex], false);
            }
            else
            {
                this.data.CreateBuyTradeItemTip(item, this.goodsIconParamList[this.buyItemIndex], false);
            }
        }

        /// <summary>
        /// Opens a detail tip chosen by config type. Pets use the pet record, pet spirits and
        /// signets pass their own record and cfg id, and any other type passes only the listing's
        /// cfg_id.
        /// </summary>
        private void OnClick_Item(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            TradeItemDto dto = this.tradeItemDtoList[index];
            QGoodsIconParamStruct iconParam = this.goodsIconParamList[index];
            QConfigType configType = iconParam.ConfigType;
            switch (configType)
            {
            case QConfigType.PET:
                QPetInfoTipsUIController.CreatePetTipsUi(dto.pet, OwnerType.Else, false);
                break;
            default:
                if (configType != QConfigType.SIGNET)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(dto.cfg_id, false, null, 0);
                }
                else
                {
                    SignetDto signetDto = dto.signet;
                    QUIManager.Instance.CreateCommonGoodsTips(signetDto.cfgId, false, signetDto, 0);
                }
                break;
            case QConfigType.PET_SPIRIT:
            {
                PetSpiritDto petSpiritDto = dto.pet_spirit;
                QUIManager.Instance.CreateCommonGoodsTips(petSpiritDto.cfg_id, false, petSpiritDto, 0);
                break;
            }
            }
        }

        /// <summary>
        /// Resets every sort entry to its default from TempLevel4FilterList except the clicked
        /// column, which turns. A not-yet-applied direction becomes applied in the same direction,
        /// and an applied one flips. For example, defaults [NotActiveDasc, NotActive, NotActiveAsc]
        /// with column 3 clicked give [NotActiveDasc, NotActive, ActiveAsc]; a second click gives
        /// ActiveDasc. NotActive stays unchanged.
        /// </summary>
        private void refreshItemSort(List<ItemSortType> Level4FilterList, List<ItemSortType> TempLevel4FilterList, int index)
        {
            for (int i = 0; i < TempLevel4FilterList.Count; i++)
            {
                if (index - 1 == i)
                {
                    ItemSortType itemSortType = Level4FilterList[index - 1];
                    if (itemSortType == ItemSortType.NotActiveDasc)
                    {
                        itemSortType = ItemSortType.ActiveDasc;
                    }
                    else if (itemSortType == ItemSortType.NotActiveAsc)
                    {
                        itemSortType = ItemSortType.ActiveAsc;
                    }
                    else if (itemSortType == ItemSortType.ActiveDasc)
                    {
                        itemSortType = ItemSortType.ActiveAsc;
                    }
                    else if (itemSortType == ItemSortType.ActiveAsc)
                    {
                        itemSortType = ItemSortType.ActiveDasc;
                    }
                    Level4FilterList[index - 1] = itemSortType;
                }
                else
                {
                    Level4FilterList[i] = TempLevel4FilterList[i];
                }
            }
        }

        /// <summary>
        /// Turns the current tab's button states into the request sort. The first applied entry
        /// sets the direction, and its position picks the property from the matching
        /// DefaultLevel5FilterList row. For example, pet on an auction page with entry 2 set to
        /// ActiveAsc gives ascending by TRADE_ITEM_UNIT_PRICE.
        /// </summary>
        private void refreshTradeItemSort()
        {
            int activeIndex = -1;
            for (int i = 0; i < this.Level4FilterList[this.level3MenuIndex].Count; i++)
            {
                if (this.Level4FilterList[this.level3MenuIndex][i] != ItemSortType.NotActive && this.Level4FilterList[this.level3MenuIndex][i] != ItemSortType.NotActiveDasc && this.Level4FilterList[this.level3MenuIndex][i] != ItemSortType.NotActiveAsc)
                {
                    activeIndex = i;
                    break;
                }
            }
            if (activeIndex == -1)
            {
                // With no applied entry, the search returns to the default of descending by
                // publish time.
                this.sortType = TradeItemSortType.TRADE_ITEM_DESC;
            }
            else if (this.Level4FilterList[this.level3MenuIndex][activeIndex] == ItemSortType.ActiveDasc)
            {
                this.sortType = TradeItemSortType.TRADE_ITEM_DESC;
            }
            else if (this.Level4FilterList[this.level3MenuIndex][activeIndex] == ItemSortType.ActiveAsc)
            {
                this.sortType = TradeItemSortType.TRADE_ITEM_ASC;
            }
            if (activeIndex == -1)
            {
                this.sortPropertyType = TradeItemSortPropertyType.TRADE_ITEM_PUBLISH_TIME;
            }
            else if (this.Level2FilterList[this.level1MenuIndex][this.level2MenuIndex] == 100)
            {
                this.sortPropertyType = this.DefaultLevel5FilterList[this.level1MenuIndex * 2][activeIndex];
            }
            else
            {
                this.sortPropertyType = this.DefaultLevel5FilterList[this.level1MenuIndex * 2 + 1][activeIndex];
            }
        }

        /// <summary>
        /// Works out the clicked column, updates the states, re-aims every arrow and lights only
        /// the clicked button's sprite. It searches again from page 1 only when direction or
        /// property changed.
        /// </summary>
        private void OnClick_BtnSort(GameObject obj)
        {
            // tradeItemDtoList is replaced only by non-empty replies, so this check passes once
            // any page has shown rows.
            if (this.tradeItemDtoList.Count > 0)
            {
                List<ItemSortType> tempLevel4FilterList;
                if (this.Level2FilterList[this.level1MenuIndex][this.level2MenuIndex] == 100)
                {
                    // Uses the same row choice as CreateLevel3Menu, so the reset states match what
                    // the buttons started with.
                    tempLevel4FilterList = this.DefaultLevel4FilterList[this.level1MenuIndex * 2];
                }
                else
                {
                    tempLevel4FilterList = this.DefaultLevel4FilterList[this.level1MenuIndex * 2 + 1];
                }
                // Button names end in their title column k, which refreshItemSort turns into entry
                // k - 1.
                int sortIndex = QCommon.GetIntFromStringEnding(obj.name);
                this.refreshItemSort(this.Level4FilterList[this.level3MenuIndex], tempLevel4FilterList, sortIndex);
                for (int i = 0; i < this.Level4FilterList[this.level3MenuIndex].Count; i++)
                {
                    Transform btnSort = this.Level4FilterTransList[this.level3MenuIndex][i];
                    Transform sprite = btnSort.Find("Sprite");
                    // Sprites are cleared on all buttons so that only the clicked one is
                    // highlighted below.
                    sprite.gameObject.SetActive(false);
                    ItemSortType itemSortType = this.Level4FilterList[this.level3MenuIndex][i];
                    if (itemSortType == ItemSortType.NotActiveDasc || itemSortType == ItemSortType.ActiveDasc)
                    {
                        btnSort.transform.localRotation = Quaternion.Euler(new Vector3(0f, -0f, -0f));
                    }
                    else if (itemSortType == ItemSortType.NotActiveAsc || itemSortType == ItemSortType.ActiveAsc)
                    {
                        btnSort.transform.localRotation = Quaternion.Euler(new Vector3(0f, -180f, -180f));
                    }
                }
                Transform clickedSprite = obj.transform.Find("Sprite");
                clickedSprite.gameObject.SetActive(true);
                TradeItemSortType oldSortType = this.sortType;
                TradeItemSortPropertyType oldSortPropertyType = this.sortPropertyType;
                this.refreshTradeItemSort();
                // Comparing against the old values avoids a second request when the recomputed
                // sort is unchanged.
                if (oldSortType != this.sortType || oldSortPropertyType != this.sortPropertyType)
                {
                    this.ResetPageId();
                    if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
                    {
                        this.DoSearchTrade(true);
                    }
                    else
                    {
                        this.DoSearchTrade(false);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the Selected panel that owns the cancel button, drops the filter and searches
        /// again from page 1.
        /// </summary>
        private void OnClick_BtnCancelSelect(GameObject obj)
        {
            obj.transform.parent.gameObject.SetActive(false);
            this.SelectTypeId = 0;
            this.ResetPageId();
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Asks the internal data for the select group of this menu position, opens the select
        /// dialog and sends it that group. The chosen id returns through
        /// EVENT_UI_TRADE_SELECTED_RESULT.
        /// </summary>
        private void OnClick_BtnSelect(GameObject obj)
        {
            int selectBuyGroup = this.data.mInternalData.GetSelectBuyGroup(this.level1MenuIndex, this.level2MenuIndex);
            QUIManager.Instance.CreateUI("UI_TradeSelect");
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TRADE_SELECT_BUY, selectBuyGroup);
        }

        private void TradeSelectedResult_Handler(object param)
        {
            // The result arrives boxed as a double and is unboxed as double before being truncated
            // to int, so 12.0 gives 12. A boxed int would fail this cast.
            double value = (double)param;
            int typeId = (int)value;
            // Shows the chosen type's name on the Selected panel, then searches from page 1 with
            // the filter in place of the subtype.
            this.ClickedSelectedTrans.gameObject.SetActive(true);
            UILabel nameLabel = this.ClickedSelectedTrans.Find("Name").GetComponent<UILabel>();
            nameLabel.text = QLanguage.GetLang(LangConfig.TRADESELECT_NAME, typeId);
            this.SelectTypeId = typeId;
            this.ResetPageId();
            if (this.IsAuctionPage(this.level1MenuIndex, this.level2MenuIndex))
            {
                this.DoSearchTrade(true);
            }
            else
            {
                this.DoSearchTrade(false);
            }
        }

        /// <summary>
        /// Title for column 1, chosen by the category's TradeCommonList value and by mode. In
        /// auction mode, value 2 gives an empty string, as does any value outside 0 to 3.
        /// </summary>
        private string GetProp2Name(bool isRare = false)
        {
            string result = string.Empty;
            if (!isRare)
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                    result = QLanguage.GetLangCustom("Pet_Qualification");
                    break;
                case 1:
                    result = QLanguage.GetLangCustom("Common_Potencial");
                    break;
                case 2:
                    result = QLanguage.GetLangCustom("Common_Level");
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_Attribute");
                    break;
                }
            }
            else
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                    result = QLanguage.GetLangCustom("Common_BasicQualification");
                    break;
                case 1:
                    result = QLanguage.GetLangCustom("Common_Potencial");
                    break;
                case 2:
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_Attribute");
                    break;
                default:
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Title for column 2, chosen the same way. In normal mode, values 1 and 2 share the
        /// unit-price title; in auction mode, value 2 gives an empty string.
        /// </summary>
        private string GetProp3Name(bool isRare = false)
        {
            string result = string.Empty;
            if (!isRare)
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                    result = QLanguage.GetLangCustom("Common_BasicQualification");
                    break;
                case 1:
                case 2:
                    result = QLanguage.GetLangCustom("Common_UnitPrice");
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_Num");
                    break;
                }
            }
            else
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                    result = QLanguage.GetLangCustom("Pet_Feature");
                    break;
                case 1:
                    result = QLanguage.GetLangCustom("Pet_Quality");
                    break;
                case 2:
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_Auction_CurPrice1");
                    break;
                default:
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Title for column 3, chosen the same way. In auction mode, values 0 and 1 share the
        /// current-price title, and value 2 gives an empty string.
        /// </summary>
        private string GetProp4Name(bool isRare = false)
        {
            string result = string.Empty;
            if (!isRare)
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                    result = QLanguage.GetLangCustom("Pet_Feature");
                    break;
                case 1:
                case 2:
                    result = QLanguage.GetLangCustom("Common_Num");
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_UnitPrice");
                    break;
                }
            }
            else
            {
                int commonType = (int)GameConfig.TradeCommonList[this.level1MenuIndex];
                switch (commonType)
                {
                case 0:
                case 1:
                    result = QLanguage.GetLangCustom("Common_Auction_CurPrice1");
                    break;
                case 2:
                    break;
                case 3:
                    result = QLanguage.GetLangCustom("Common_LeftTime");
                    break;
                default:
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sort-button states. NotActive hides the button; NotActiveDasc and NotActiveAsc show a
        /// direction without applying it; ActiveDasc and ActiveAsc are applied to the search.
        /// </summary>
        private enum ItemSortType
        {
            NotActive,
            NotActiveDasc,
            ActiveDasc,
            NotActiveAsc,
            ActiveAsc
        }
    }
}
