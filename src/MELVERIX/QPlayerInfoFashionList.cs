/*
 * Shows one category of fashion items in a scrolling list, either as owned bag items (equip,
 * unequip, sell) or as shop configs (buy, recharge), and sends previews and equip requests to the
 * owner through two callbacks. Init must run first: it looks up the child widgets, registers
 * OnItemChange with the QGridLoop and wires the two operation tabs. After that, ShowFashionList
 * chooses the category and tab, RefreshFashionList rebuilds _listItemData, and the grid loop calls
 * OnItemChange to bind each visible cell by index. Clicking a row stores a preview for that
 * category and merges it with the previews kept for the other categories; clicking a row's button
 * equips, sells, buys or opens recharge. Stored previews outlive refreshes and decide which owned
 * row is highlighted until ClearPerview resets them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// 玩家信息UI时装 在使用
	/// </summary>
	public class QPlayerInfoFashionList : MonoBehaviour
	{
		#region 消息传递

		/// <summary>
		/// Receives the owned item whose row button chose equip or unequip; DoEquipFashion calls
		/// it.
		/// </summary>
		public delegate void ButtonClickCallBack(QBagFashionItem fItem);
		/// <summary>
		/// Receives one config item ID per slot; a slot with no stored preview gets -1, and isMount
		/// is true only when a mount row was clicked.
		/// </summary>
		public delegate void PerviewCallBack(bool isMount, int clothesID, int weaponID, int petID, int wingID, int mountID);

		#endregion

		private const int CREATE_GRID_LOOP_COUNT = 4;//只实例化很少几个Icon GameObject 滚动才去克隆新的
		private Transform _cachedTrans = null;
		private UIScrollView _scList = null;
		private Transform _gridT = null;
		private UILabel _lbEmpty = null;
		private Transform _templatePfb = null;
		/// <summary>
		/// Index 0 is the owned tab and index 1 the shop tab, found as Tab_OP_0 and Tab_OP_1;
		/// OnClickOPTab reads the index back from the trailing digit of the name.
		/// </summary>
		private Transform[] _tabOpType = new Transform[2];
		private Transform _selectedLight = null;
		private QGridLoop _gloop = null;
		/// <summary>
		/// Holds QBagFashionItem entries while _opTabIndex is Equip and FashionCfg entries while it
		/// is Buy; OnItemChange and both click handlers cast by _opTabIndex, so the list and the
		/// tab must only change together through RefreshFashionList.
		/// </summary>
		private List<System.Object> _listItemData = new List<System.Object>();
		private int _opTabIndex = 0;
		/// <summary>
		/// ShowFashionList switches on the raw numbers 1 to 5, while the other methods compare this
		/// value with FashionItemType cast to int.
		/// </summary>
		private int _typeTabIndex = 2;//服饰类型
		/// <summary>
		/// Read by GetIcon; set from the preview or equipped row on refresh and from the row whose
		/// button was clicked.
		/// </summary>
		private int selectedIconIndex = -1;//当前己穿戴的时装在fashionList中的下标
		/// <summary>
		/// Drives which bound cell gets the shared highlight and where ShowFashionList scrolls; -1
		/// means no row.
		/// </summary>
		private int highLightedIndex = -1;//highlight状态的时装在fashionList中的下标
		private bool isOpen = false;
		/// <summary>
		/// The _previewX fields hold config item IDs sent to the preview callback; -1 means nothing
		/// stored for that slot.
		/// </summary>
		private int _previewClothes = -1;
		private int _previewWeapon = -1;
		private int _previewPet = -1;
		private int _previewWing = -1;
		private int _previewMount = -1;
		/// <summary>
		/// The _previewXID fields hold the owned bag item id of the preview, or -1 when it came
		/// from the shop tab; a positive value makes RefreshFashionList highlight that item instead
		/// of the equipped one.
		/// </summary>
		private int _previewClothesID = -1;
		private int _previewWeaponID = -1;
		private int _previewPetID = -1;
		private int _previewWingID = -1;
		private int _previewMountID = -1;
		/// <summary>
		/// Values match the indices of _tabOpType and the values of _opTabIndex.
		/// </summary>
		public enum OPType
		{
			Equip = 0,
			Buy = 1
		}
		private ButtonClickCallBack _equipCallback;
		private PerviewCallBack _perviewCallback;
		private UILabel fashionTypeNameLabel;
		/// <summary>
		/// Icon of the row whose button last led to equip; GetIcon returns it when the selected
		/// cell is not held by the grid.
		/// </summary>
		private Transform EquippedIcon;
		/// <summary>
		/// Keeps the item between the sell confirmation popup and its OK callback DoSell.
		/// </summary>
		private QBagFashionItem sellItem;

		#region UI 初始化

		/// <summary>
		/// Every later call relies on the transforms cached here, so this must run once before
		/// ShowFashionList or any tab click; the grid loop starts with the current data count,
		/// which is 0 on a new instance.
		/// </summary>
		public void Init()
		{
			_cachedTrans = base.transform;
			_scList = _cachedTrans.Find("List").GetComponent<UIScrollView>();
			_gridT = _cachedTrans.Find("List/Grid");
			_gloop = _gridT.GetComponent<QGridLoop>();
			_templatePfb = _cachedTrans.Find("List_Item");
			// The template is kept inactive; it is handed to the grid loop as the cell source.
			_templatePfb.gameObject.SetActive(false);
			// A single highlight object lives under the grid and SetSelectedItemLight reparents it
			// from cell to cell.
			_selectedLight = _gridT.Find("HL");
			_selectedLight.gameObject.SetActive(false);
			// The grid loop calls OnItemChange with a cell and its data index whenever a cell must
			// show a row.
			_gloop.SetDelegate(this.OnItemChange);
			_gloop.Init(_listItemData.Count, CREATE_GRID_LOOP_COUNT, _templatePfb);
			_lbEmpty = _cachedTrans.Find("Label_Empty").GetComponent<UILabel>();

			var tabs = _cachedTrans.Find("Tabs");
			for(int i=0; i<_tabOpType.Length; ++i)
			{
				_tabOpType[i] = tabs.Find("Tab_OP_" + i);
				UIEventListener.Get(_tabOpType[i].gameObject).onClick = this.OnClickOPTab;
			}

			// The panel starts hidden with isOpen still false, so the first ShowPanel activates
			// it.
			gameObject.SetActive(false);

			//刷新静态部分
			UILabel label = _templatePfb.Find("Time").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Common_LeftTime");
			_lbEmpty.text = QLanguage.GetLangCustom("Buy_Fashion_List_Empty");
			// Tab 0's label shows the category name and is filled in by ShowFashionList; tab 1
			// keeps the fixed shop text.
			fashionTypeNameLabel = _tabOpType[0].Find("Label").GetComponent<UILabel>();
			fashionTypeNameLabel.text = string.Empty;
			label = _tabOpType[1].Find("Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Common_Shop");
		}

		/// <summary>
		/// Both callbacks are null-checked at use, so without this call previews and equip clicks
		/// do nothing.
		/// </summary>
		public void SetDelegates(PerviewCallBack perview, ButtonClickCallBack equip)
		{
			_perviewCallback = perview;
			_equipCallback = equip;
		}

		#endregion

		#region APIs
		/// <summary>
		/// Counts the owned items of the category only to decide whether the requested tab can be
		/// shown. With none owned the shop tab is forced. Example: typeTab 3 with an empty WingList
		/// gives totalCount 0, so _opTabIndex becomes 1 whatever opTab was. For 1 and 2 only
		/// FashionList entries whose config FashionType equals the tab count. Any other typeTab
		/// leaves the count at 0 and the category label unchanged, which also forces the shop tab.
		/// </summary>
		public void ShowFashionList(int typeTab, int opTab)
		{
			_typeTabIndex = typeTab;

			int totalCount = 0;
			switch (_typeTabIndex)
			{
				case 1:
				case 2:
					List<QBagFashionItem> fashionItemList = QYBagData.Instance.BagGoods.FashionList;
					for (int i = 0; i < fashionItemList.Count; ++i)
					{
						FashionCfg cfg = fashionItemList[i].GetFashionCfg();
						if (cfg != null && _typeTabIndex == cfg.FashionType)
						{
							totalCount++;
						}
					}

					if (_typeTabIndex == (int)FashionItemType.Clothes)
					{
						fashionTypeNameLabel.text = QLanguage.GetLangCustom("Common_Clothes");
					}
					else if (_typeTabIndex == (int)FashionItemType.Weapon)
					{
						fashionTypeNameLabel.text = QLanguage.GetLangCustom("Common_Weapons");
					}
					break;
				case 4:
					List<QBagFashionItem> petList = QYBagData.Instance.BagGoods.AuxiliaryPetList;
					totalCount = petList.Count;
					fashionTypeNameLabel.text = QLanguage.GetLangCustom("Common_AuxPet");
					break;
				case 3:
					List<QBagFashionItem> wingList = QYBagData.Instance.BagGoods.WingList;
					totalCount = wingList.Count;
					fashionTypeNameLabel.text = QLanguage.GetLangCustom("Common_Wing");
					break;
				case 5:
					List<QBagFashionItem> mountList = QYBagData.Instance.BagGoods.MountList;
					totalCount = mountList.Count;
					fashionTypeNameLabel.text = QLanguage.GetLangCustom("Common_Mount");
					break;
			}
			_opTabIndex = totalCount > 0 ? opTab : (int)OPType.Buy;

			this.RefreshFashionList();
            this.UpdateOPTab();
            // Only the owned tab sets highLightedIndex during refresh, so the shop tab never
            // scrolls here.
            if (highLightedIndex > -1)
            {
                _gloop.SetScrollPosition(highLightedIndex);
            }
		}

		/// <summary>
		/// Rebuilds the row data and resets both indices to -1. On the owned tab the shared bag
		/// list is sorted in place with SortFunc, each item is appended, and the highlighted row is
		/// chosen per category: if the preview id is positive only a row with that id is marked,
		/// otherwise the equipped row is. Example: _previewWingID -1 and equip_wing_id 7 marks the
		/// wing with id 7; _previewWingID 9 with no item 9 in the bag marks nothing. If several
		/// rows match, the last one wins. The shop tab lists configs instead and marks no row.
		/// </summary>
		public void RefreshFashionList()
		{
			_listItemData.Clear();
			selectedIconIndex = -1;
            highLightedIndex = -1;

            if (_opTabIndex == 0)//拥有
            {
                // Read once before the loops; GetEquippedItemID returns -1 for a category it does
                // not handle.
                int equippedID = GetEquippedItemID(_typeTabIndex);
                if (_typeTabIndex == (int)FashionItemType.Clothes || _typeTabIndex == (int)FashionItemType.Weapon)
                {
                    List<QBagFashionItem> fashionItemList = QYBagData.Instance.BagGoods.FashionList;
                    fashionItemList.Sort(QBagFashionItem.SortFunc);
                    for (int i = 0; i < fashionItemList.Count; ++i)
                    {
                        QBagFashionItem fashionItem = fashionItemList[i];
                        FashionCfg cfg = fashionItem.GetFashionCfg();
                        // FashionList mixes clothes and weapons, so each item's config type
                        // decides whether it belongs to this tab; items without a config are left
                        // out.
                        if (cfg != null && cfg.FashionType == _typeTabIndex)
                        {
                            _listItemData.Add(fashionItem);
                            // The else branch handles weapons, since the outer test only lets
                            // clothes or weapons reach here.
                            if (cfg.FashionType == (int)FashionItemType.Clothes)
                            {
                                if (_previewClothesID > 0)
                                {
                                    if (_previewClothesID == fashionItem.id)
                                    {
                                        selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                                    }
                                }
                                else if (fashionItem.id == equippedID)
                                {
                                    selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                                }
                            }
                            else
                            {
                                if (_previewWeaponID > 0)
                                {
                                    if (_previewWeaponID == fashionItem.id)
                                    {
                                        selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                                    }
                                }
                                else if (fashionItem.id == equippedID)
                                {
                                    selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                                }
                            }
                        }
                    }
                }
                else if (_typeTabIndex == (int)FashionItemType.Pet)
                {
                    List<QBagFashionItem> petList = QYBagData.Instance.BagGoods.AuxiliaryPetList;
                    petList.Sort(QBagFashionItem.SortFunc);
                    for (int i = 0; i < petList.Count; ++i)
                    {
                        QBagFashionItem petItem = petList[i];
                        _listItemData.Add(petItem);
                        if (_previewPetID > 0)
                        {
                            if (_previewPetID == petItem.id)
                            {
                                selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                            }
                        }
                        else if (petItem.id == equippedID)
                        {
                            selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                        }
                    }
                }
                else if (_typeTabIndex == (int)FashionItemType.Wing)
                {
                    List<QBagFashionItem> wingList = QYBagData.Instance.BagGoods.WingList;
                    wingList.Sort(QBagFashionItem.SortFunc);
                    for (int i = 0; i < wingList.Count; ++i)
                    {
                        QBagFashionItem wingItem = wingList[i];
                        _listItemData.Add(wingItem);
                        if (_previewWingID > 0)
                        {
                            if (_previewWingID == wingItem.id)
                            {
                                selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                            }
                        }
                        else if (wingItem.id == equippedID)
                        {
                            selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                        }
                    }
                }
                else if (_typeTabIndex == (int)FashionItemType.Mount)
                {
                    List<QBagFashionItem> mountList = QYBagData.Instance.BagGoods.MountList;
                    mountList.Sort(QBagFashionItem.SortFunc);
                    for (int i = 0; i < mountList.Count; ++i)
                    {
                        QBagFashionItem mountItem = mountList[i];
                        _listItemData.Add(mountItem);
                        if (_previewMountID > 0)
                        {
                            if (_previewMountID == mountItem.id)
                            {
                                selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                            }
                        }
                        else if (mountItem.id == equippedID)
                        {
                            selectedIconIndex = highLightedIndex = _listItemData.Count - 1;
                        }
                    }
                }
            }
			else//未拥有
			{
				var cfgList = CfgManager.GetConfig<FashionCfg>();
				for(int i=0; i<cfgList.Count; ++i)
				{
					FashionCfg cfg = cfgList[i] as FashionCfg;
					// Shop rows are configs with ShowType 1 for this category whose Professional
					// is 0 or equals the player's profession.
					if(cfg.ShowType == 1 && cfg.FashionType == _typeTabIndex)
					{
						if (cfg.Professional == 0 || cfg.Professional == QYPlayerInfoData.Instance.PlayerInfo.public_info.profession)
						{
							_listItemData.Add(cfg);
						}
					}
				}
				//按套装同兑顺序显示
				_listItemData.Sort((commons1, commons2) =>
				{
					FashionCfg c1 = commons1 as FashionCfg;
					FashionCfg c2 = commons2 as FashionCfg;
					// Ascending by SortId; for example SortId 3 against 5 returns -2 and puts the
					// first one ahead.
					return c1.SortId - c2.SortId;
				});
			}
			// The grid is told the new count, and the scroll list and empty label swap visibility
			// when the list has no rows.
			_gloop.UpdateDataSource(_listItemData.Count);
			_scList.gameObject.SetActive(_listItemData.Count > 0);
			_lbEmpty.gameObject.SetActive(_listItemData.Count < 1);
		}

		/// <summary>
		/// Maps a category to the matching equipped id on the player info, or -1 for any other tab
		/// value.
		/// </summary>
		private int GetEquippedItemID(int tabIndex)
		{
			switch (tabIndex)
			{
				case (int)FashionItemType.Clothes: return QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id;
				case (int)FashionItemType.Weapon: return QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id;
				case (int)FashionItemType.Pet: return QYPlayerInfoData.Instance.PlayerInfo.auxiliary_pet_id;
				case (int)FashionItemType.Wing: return QYPlayerInfoData.Instance.PlayerInfo.equip_wing_id;
				case (int)FashionItemType.Mount: return QYPlayerInfoData.Instance.PlayerInfo.equip_mount_id;
			}
			return -1;
		}

		/// <summary>
		/// Infinite text when timeType is 0, otherwise whole days left, or whole hours when under a
		/// day, otherwise expired text. Example: 90000 seconds gives leftDays 1 and leftHour 25 -
		/// 24 = 1, shown as 1 day; 7200 gives 0 days and 2 hours; 1800 gives 0 hours; 0 or less
		/// gives the expired text.
		/// </summary>
		private string _GetTimeString(int timeType, int timeLeft)
		{
			string ret = string.Empty;
			if (timeType == 0)
			{
				ret = QLanguage.GetLangCustom("Buy_Fashion_Time_Infinite");
			}
			else if (timeLeft > 0)
			{
				int leftDays = timeLeft / 86400;
				int leftHour = (timeLeft / 3600) - leftDays * 24;
				if (leftDays > 0)
				{
					ret = leftDays + QLanguage.GetLangCustom("Common_Day");
				}
				else
				{
					ret = leftHour + QLanguage.GetLangCustom("Common_Hour");
				}
			}
			else
			{
				ret = QLanguage.GetLangCustom("Buy_Fashion_Time_Expired");
			}
			return ret;
		}

		/// <summary>
		/// Fills a row's BaseInfo from the icon data of cfg.ItemId, with the name colored by
		/// quality and the description looked up by cfg.Id. Label 1 to 4 shows exactly one of the
		/// hot, new, 50off or VIP badges, and any other value, such as the 0 passed for owned rows,
		/// shows none. The VIP text is filled even when that badge is hidden, and State_eq follows
		/// equipped.
		/// </summary>
		private void SetItemIcon(Transform basic, FashionCfg cfg, int Label, bool equipped)
		{
			Transform icon = basic.Find("Icon");
			UISprite iconSprite = icon.Find("Icon").GetComponent<UISprite>();
			UISprite borderSprite = icon.Find("Border").GetComponent<UISprite>();
			var iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg.ItemId);
			QCommon.SetIconSprite(iconSprite, iconParam.Icon, iconParam.AtlasName);
			QCommon.SetBorderSprite(borderSprite, iconParam.Quality);
			UILabel lb = basic.Find("Name").GetComponent<UILabel>();
			lb.text = QCommon.GetColorString(iconParam.Name, QCommon.GetQualityColor(iconParam.Quality));
			lb = basic.Find("Desc").GetComponent<UILabel>();
			lb.text = QLanguage.GetLang(LangConfig.FASHION_ABSTRACT, cfg.Id);
			icon.Find("State_hot").gameObject.SetActive(Label == 1);
			icon.Find("State_new").gameObject.SetActive(Label == 2);
			icon.Find("State_50off").gameObject.SetActive(Label == 3);
			Transform stateVip = icon.Find("State_Vip");
			stateVip.gameObject.SetActive(Label == 4);
			UILabel vipLabel = stateVip.Find("Label").GetComponent<UILabel>();
			vipLabel.spacingX = -2;
			vipLabel.text = QLanguage.GetLangCustom("Buy_Fashion_Vip_Limit").Replace("%1", cfg.RequireVipLv.ToString());
			icon.Find("State_eq").gameObject.SetActive(equipped);
		}
		#endregion

		#region UIHandle

		/// <summary>
		/// 响应 QGridLoop 滚动消息 将指定数据 绑定给 UI控件
		/// </summary>
		/// <param name="cellInfo">UI控件引用包</param>
		private void OnItemChange(QGridLoop.CellInfo cellInfo)
		{
            // The cell is renamed Item_ plus its index on each bind, because cells are reused and
            // both click handlers parse that trailing number back into a data index. An index past
            // the data returns early and leaves the cell as it was.
            int listIndex = cellInfo.index;
            if (_listItemData.Count <= listIndex)
            {
                return;
            }
            GameObject itemGo = cellInfo.transCell.gameObject;
            itemGo.name = "Item_" + cellInfo.index;
            Transform item = itemGo.transform;
            object itemData = _listItemData[cellInfo.index];
            if (itemData == null)
            {
                return;
            }
            Transform basic = item.Find("BaseInfo");
			UILabel leftTime = item.Find("Time/Label").GetComponent<UILabel>();
            Transform btn = item.Find("Button");
			UILabel txt = btn.Find("Label").GetComponent<UILabel>();
			// Handlers are assigned, not added, so rebinding a reused cell never stacks duplicate
			// handlers.
			UIEventListener.Get(btn.gameObject).onClick = OnItemButtonClicked;
			UIEventListener.Get(itemGo.gameObject).onClick = OnItemItemClicked;

			// The cast below is valid only because RefreshFashionList filled the list for the same
			// tab.
			if (_opTabIndex == (int)OPType.Equip)//拥有
			{
                QBagFashionItem fItem = (QBagFashionItem)itemData;
				FashionCfg cfg = null;
                cfg = fItem.GetFashionCfg();
				if (cfg != null)
				{
					bool bEquipped = fItem.id == GetEquippedItemID(_typeTabIndex);
					this.SetItemIcon(basic, cfg, 0, bEquipped);
					item.Find("Time").gameObject.SetActive(true);
					int timeLeft = 0;
					// The expired flag is stored on the item here and read later by
					// OnItemButtonClicked to choose between sell and equip.
					fItem.expired = fItem.GetTimeLeft(out timeLeft, bEquipped);
					leftTime.text = _GetTimeString(fItem.expirationType, timeLeft);
					// An equipped item always shows unequip; an unequipped item shows sell once
					// expired and equip before that.
					if (fItem.expired)
					{
						txt.text = bEquipped ? QLanguage.GetLangCustom("Common_Unequip") : QLanguage.GetLangCustom("Common_Sale");
					}
					else
					{
						txt.text = bEquipped ? QLanguage.GetLangCustom("Common_Unequip") : QLanguage.GetLangCustom("Common_Equip");
					}
					item.Find("VipNotReached").gameObject.SetActive(false);
				}
			}
			else//未拥有
            {
                FashionCfg cfg = (FashionCfg)itemData;
                this.SetItemIcon(basic, cfg, cfg.Title, false);
                item.Find("Time").gameObject.SetActive(false);
				leftTime.text = string.Empty;
				// The same VIP comparison decides the button text, the tip and, in
				// OnItemButtonClicked, whether recharge opens instead of the buy UI.
				if (QYPlayerInfoData.Instance.VipLevel < cfg.RequireVipLv)
				{
					txt.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Recharge");
				}
				else
				{
					txt.text = QLanguage.GetLangCustom("Common_Buy");
				}
				Transform vipTip = item.Find("VipNotReached");
				vipTip.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Buy_Fashion_Vip_Not_Reached");
				vipTip.gameObject.SetActive(QYPlayerInfoData.Instance.VipLevel < cfg.RequireVipLv);
			}
			// Attaches the shared highlight only to the cell bound to highLightedIndex; other
			// cells hide it only if it currently sits under them.
			SetSelectedItemLight(item, cellInfo.index == highLightedIndex);
		}

        /// <summary>
        /// 时装item被点击
        /// 预览
        /// </summary>
        /// <param name="g"></param>
        private void OnItemItemClicked(GameObject g)
        {
            // The row index comes from the cell name set in OnItemChange. The highlight moves to
            // the clicked row and highLightedIndex keeps it there when cells are rebound. The shop
            // branch stores the preview with id -1, so a later refresh falls back to highlighting
            // the equipped item; the owned branch stores the bag id, so the refresh highlights
            // this row. Only mount rows call PreviewFashion with isMount true.
            highLightedIndex = QCommon.GetIntFromStringEnding(g.name);
            object item = _listItemData[highLightedIndex];
            if(item == null)
            {
                return;
            }
            Transform basic = g.transform;
            SetSelectedItemLight(basic, true);
            if (_opTabIndex == (int)OPType.Buy)
            {
                FashionCfg cfg = (FashionCfg)item;
                SavePerview(cfg.FashionType, cfg.ItemId, -1);
                switch (cfg.FashionType)
                {
                    case (int)FashionItemType.Clothes:
                        PreviewFashion(false, cfg.ItemId, -1, -1, -1, -1);
                        break;
                    case (int)FashionItemType.Weapon:
                        PreviewFashion(false, -1, cfg.ItemId, -1, -1, -1);
                        break;
                    case (int)FashionItemType.Pet:
                        PreviewFashion(false, -1, -1, cfg.ItemId, -1, -1);
                        break;
                    case (int)FashionItemType.Wing:
                        PreviewFashion(false, -1, -1, -1, cfg.ItemId, -1);
                        break;
                    case (int)FashionItemType.Mount:
                        PreviewFashion(true, -1, -1, -1, -1, cfg.ItemId);
                        break;
                }
            }
            else//已拥有
            {
                QBagFashionItem fItem = (QBagFashionItem)item;
                FashionCfg cfg = fItem.GetFashionCfg();
                if (cfg != null)
                {
                    SavePerview(cfg.FashionType, cfg.ItemId, fItem.id);
                    switch (cfg.FashionType)
                    {
                        case (int)FashionItemType.Clothes:
                            PreviewFashion(false, cfg.ItemId, -1, -1, -1, -1);
                            break;
                        case (int)FashionItemType.Weapon:
                            PreviewFashion(false, -1, cfg.ItemId, -1, -1, -1);
                            break;
                        case (int)FashionItemType.Pet:
                            PreviewFashion(false, -1, -1, cfg.ItemId, -1, -1);
                            break;
                        case (int)FashionItemType.Wing:
                            PreviewFashion(false, -1, -1, -1, cfg.ItemId, -1);
                            break;
                        case (int)FashionItemType.Mount:
                            PreviewFashion(true, -1, -1, -1, -1, cfg.ItemId);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// For each slot a positive argument wins; otherwise the stored preview for that slot, or
        /// -1, is sent. Example: with clothes 300 stored, clicking wing 501 calls back with (false,
        /// 300, -1, -1, 501, -1) if no weapon, pet or mount is stored.
        /// </summary>
        public void PreviewFashion(bool isMount, int clothesID, int weaponID, int petID, int wingID, int mountId)
        {
            if (_perviewCallback != null)
            {
                _perviewCallback(isMount, clothesID > 0 ? clothesID : this._previewClothes, weaponID > 0 ? weaponID : this._previewWeapon, petID > 0 ? petID : this._previewPet, wingID > 0 ? wingID : this._previewWing, mountId > 0 ? mountId : this._previewMount);
            }            
        }

		/// <summary>
		/// Stores both the config item ID and the bag id for the category; an unknown type changes
		/// nothing.
		/// </summary>
		private void SavePerview(int cfgType, int cfgID, int id)
		{
			switch (cfgType)
			{
				case (int)FashionItemType.Clothes:
					this._previewClothes = cfgID;
					this._previewClothesID = id;
					break;
				case (int)FashionItemType.Weapon:
					_previewWeapon = cfgID;
					_previewWeaponID = id;
					break;
				case (int)FashionItemType.Pet:
					_previewPet = cfgID;
					_previewPetID = id;
					break;
				case (int)FashionItemType.Wing:
					_previewWing = cfgID;
					_previewWingID = id;
					break;
				case (int)FashionItemType.Mount:
					_previewMount = cfgID;
					_previewMountID = id;
					break;
			}
		}

		/// <summary>
		/// Resets every category when all is true, or only the current tab's category, so the next
		/// refresh highlights the equipped item again.
		/// </summary>
		public void ClearPerview(bool all)
		{
			if (all || _typeTabIndex == (int)FashionItemType.Clothes)
			{
				_previewClothesID = -1;
				_previewClothes = -1;
			}
			if (all || _typeTabIndex == (int)FashionItemType.Weapon)
			{
				_previewWeaponID = -1;
				_previewWeapon = -1;
			}
			if (all || _typeTabIndex == (int)FashionItemType.Pet)
			{
				_previewPetID = -1;
				_previewPet = -1;
			}
			if (all || _typeTabIndex == (int)FashionItemType.Wing)
			{
				_previewWingID = -1;
				_previewWing = -1;
			}
			if (all || _typeTabIndex == (int)FashionItemType.Mount)
			{
				_previewMount = -1;
				_previewMountID = -1;
			}
		}

        /// <summary>
        /// Uses the cell the grid currently holds for selectedIconIndex; when that row is not held,
        /// falls back to EquippedIcon, which stays null until an equip click has set it.
        /// </summary>
        public Transform GetIcon()
        {
            QGridLoop.CellInfo cell = _gloop.GetUsedCell(selectedIconIndex);
            if (cell != null && cell.transCell != null)
            {
                Transform icon = cell.transCell.Find("BaseInfo/Icon");
                return icon;
            }
            else
            {
                return EquippedIcon;
            }
        }

		/// <summary>
		/// 左侧时装看板， 点击后按钮文字
		/// 已拥有的： 卸下
		/// 正在推荐的： 购买
		/// 时装到期： 出售
		/// </summary>
		/// <param name="g"></param>
		private void OnItemButtonClicked(GameObject g)
		{
			// The button is a child of the cell, so the index comes from the parent's name; an
			// index past the data returns without changes.
			Transform parentTransform = g.transform.parent;
			if(null == parentTransform)
			{
				return;
			}
			int index = QCommon.GetIntFromStringEnding(parentTransform.name);
			if(index >= _listItemData.Count)
			{
				return;
			}
			selectedIconIndex = index;
            object itemData = _listItemData[index];
			if(null == itemData)
			{
				return;
			}

			if (_opTabIndex == (int)OPType.Equip)
			{
                QBagFashionItem fItem = (QBagFashionItem)itemData;
				bool isEquipped = fItem.id == GetEquippedItemID(_typeTabIndex);
				if (fItem.expired && !isEquipped)						//已过期且正在穿戴的情况下 不能进行出售
				{
					DoSellFashion(fItem);
				}
				else
				{
						// Every non-sell case goes to the equip callback, including equipped
						// items, which is the unequip path since their button reads unequip.
						EquippedIcon = parentTransform.Find("BaseInfo/Icon");//记录下当前点击的位置 用作时装穿上的飞icon逻辑
					DoEquipFashion(fItem);
				}
			}
			else
			{
				FashionCfg cfg = (FashionCfg)itemData;

				//如果玩家vip等级低 弹充值
				if (QYPlayerInfoData.Instance.VipLevel < cfg.RequireVipLv)
				{
					QCommon.OpenRechargeUi();
				}
				else
				{
					DoBuyFashion(cfg);
				}
			}
		}

		/// <summary>
		/// 己拥有固定时装信息
		/// </summary>
		/// <param name="fItem"></param>
		private void DoEquipFashion(QBagFashionItem fItem)
		{
			// Equip or unequip is left to the owner's callback; nothing happens here if no
			// callback was set.
			if(_equipCallback != null)
			{
				_equipCallback(fItem);
			}
		}
		/// <summary>
		/// 己拥有固定时装出售逻辑
		/// </summary>
		/// <param name="fItem"></param>
		private void DoSellFashion(QBagFashionItem fItem)
		{
            // Clothes and weapons look up FashionPriceCfg by cfgId and then the FashionCfg of its
            // GroupId to get the item used for the name; other categories use cfgId directly for
            // both name and price. A missing config gives 0. The text fills %1 with the name, %2
            // with the gold and %3 with the gold cost text, and the popup's labels and callbacks
            // are matched by position, so Cancel has no callback and OK runs DoSell.
            sellItem = fItem;
            int titleId = 0;
            int getGold = 0;
            switch (_typeTabIndex)
            {
                case (int)FashionItemType.Clothes:
                case (int)FashionItemType.Weapon:
                    var priceCfg = CfgManager.GetConfigById<FashionPriceCfg>(fItem.cfgId);
                    var fashionCfg = priceCfg == null ? null : CfgManager.GetConfigById<FashionCfg>((int)priceCfg.GroupId);
                    titleId = fashionCfg == null ? 0 : fashionCfg.ItemId;
                    getGold = priceCfg == null ? 0 : priceCfg.SoldGold;
                    break;
                case (int)FashionItemType.Pet:
                    titleId = fItem.cfgId;
                    var petCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(fItem.cfgId);
                    getGold = petCfg == null ? 0 : petCfg.SoldGold;
                    break;
                case (int)FashionItemType.Wing:
                    titleId = fItem.cfgId;
                    var wingCfg = CfgManager.GetConfigById<WingCfg>(fItem.cfgId);
                    getGold = wingCfg == null ? 0 : wingCfg.SoldGold;
                    break;
                case (int)FashionItemType.Mount:
                    titleId = fItem.cfgId;
                    var mountCfg = CfgManager.GetConfigById<MountCfg>(fItem.cfgId);
                    getGold = mountCfg == null ? 0 : mountCfg.SoldGold;
                    break;
            }
            var iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(titleId);
            string msg = QLanguage.GetLangCustom("Sell_Fashion_Confirm");
            msg = msg.Replace("%1", iconParam.Name);
            msg = msg.Replace("%2", getGold.ToString());
            msg = msg.Replace("%3", QCommon.GetCostTextByType((int)QAttributeType.CFG_ID_GOLD));
            List<string> labels;
            List<QCommonPopupUIController.Callback> callbacks;
            labels = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
            callbacks = new List<QCommonPopupUIController.Callback>() { null, DoSell };

            QCommon.CreateCommonPopup(msg, labels, callbacks);
		}   

        private void DoSell()
        {
            // Sells one unit of the item stored by DoSellFashion, then clears it so the popup's OK
            // cannot act on it again.
            QBagData.Instance.RequestSellItem(sellItem.id, sellItem.cfgId, 1);
            sellItem = null;
		}

		private void DoBuyFashion(FashionCfg cfg)
		{
			// Opens the buy window and hands it the config; if the UI or its root is not created,
			// nothing happens.
			var instance = QUIManager.Instance.CreateUI("UI_BuyFashion");
			if(null != instance && null != instance.objRoot)
			{
				QBuyFashionUIController _ctrl = instance.objRoot.GetComponent<QBuyFashionUIController>();
				_ctrl.SetItem(cfg);
			}
		}

		private void UpdateOPTab()
		{
			for(int i=0; i<_tabOpType.Length; ++i)
			{
				// Only the active tab shows its HL child.
				_tabOpType[i].Find("HL").gameObject.SetActive(i==_opTabIndex);
			}
		}

		private void OnClickOPTab(GameObject g)
		{
			// Refreshes only when the tab actually changes; unlike ShowFashionList it does not
			// check owned counts, so the owned tab can open empty and show the empty label.
			int idx = QCommon.GetIntFromStringEnding(g.name);
			if(idx != _opTabIndex)
			{
				_opTabIndex = idx;
				this.RefreshFashionList();
				this.UpdateOPTab();
			}
		}

		#endregion

		#region Panel DEF
		/// <summary>
		/// The isOpen guard avoids toggling the GameObject when it is already in the wanted state.
		/// </summary>
		public void ShowPanel()
		{
			if(!isOpen)
			{
				isOpen = true;
				gameObject.SetActive(true);
			}
		}
		/// <summary>
		/// Mirrors ShowPanel; preview state and list data are kept while hidden.
		/// </summary>
		public void HidePanel()
		{
			if(isOpen)
			{
				isOpen = false;
				gameObject.SetActive(false);
			}
		}
		#endregion

		#region UTIL DEF
		/// <summary>
		/// 当前选中item
		/// </summary>
		private void SetSelectedItemLight(Transform parent, bool selected)
		{
			// Selecting reparents the one shared highlight to the cell, resets its local transform
			// and position, and tells the NGUI sprite its parent changed so it refreshes under the
			// new panel. Deselecting hides it only if it is still under that cell, so rebinding
			// another cell cannot hide a highlight shown elsewhere. A null parent always hides it.
			if(null != _selectedLight)
			{
				if(null != parent)
				{
					if(selected)
					{
						_selectedLight.parent = parent;
						_selectedLight.LocalNormalize();
						_selectedLight.localPosition = Vector3.zero;
						_selectedLight.gameObject.SetActive(true);
						_selectedLight.GetComponent<UISprite>().ParentHasChanged();
					}
					else
					{
						if(_selectedLight.parent == parent)
						{
							_selectedLight.gameObject.SetActive(false);
						}
					}
				}
				else
				{
					_selectedLight.gameObject.SetActive(false);
				}
			}
		}
		#endregion
	}
}
