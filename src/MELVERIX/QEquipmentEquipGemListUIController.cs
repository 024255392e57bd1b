/*
 * Shows a popup of the gems that can be set into the currently selected equipped item, sorted into
 * four tabbed grids. PreInit has the shared QEquipmentData build EquipableGemList for the
 * equipment's gem level, and InitUI then binds the controls, clones one grid per tab and fills
 * them. PostInit switches on a starting tab, whose toggle change runs GoToPage and then
 * OnClick_Item to select that tab's first gem. The selection is kept in SelectedTabId and
 * SelectedItemId, which the equip, compose, decompose, carve and quick-compose handlers use to
 * index EquipableGemList. A gem-data update event rebuilds every grid and re-runs GoToPage for the
 * active tab.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QEquipmentEquipGemListUIController : QBaseController
    {
        #region 常量定义
        /// <summary>
        /// Sizes every per-tab array. Tab index i matches gem main property i + 1: GoToPage
        /// compares MainProperty - 1 with the tab index, and PostInit checks type i + 1.
        /// </summary>
        private const int TAB_NUM = 4;
        #endregion


        #region 控件声明
        //页签Toggle Number
        private UIToggle[] Tabs = new UIToggle[TAB_NUM];

        /// <summary>
        /// The mask background behind the panel, so a click outside the panel closes the popup.
        /// </summary>
        private Transform BtnClose;

        private Transform BtnEquip;

        private Transform BtnCompose;

        private Transform BtnDecompose;

        private Transform BtnCarve;

        private UILabel[] TabNames = new UILabel[TAB_NUM];

        private Transform[] TabStates = new Transform[TAB_NUM];

        /// <summary>
        /// Grids[0] comes from the authored Content0 node. The other grids are clones that InitUI
        /// makes from it.
        /// </summary>
        private UIGrid[] Grids = new UIGrid[TAB_NUM];

        /// <summary>
        /// Shown in place of BtnEquip when the equipment already holds a gem of the open tab's
        /// type. UpdateBtns gives it the same position as BtnEquip.
        /// </summary>
        private UILabel Desc;
        #endregion


        #region 成员变量定义

        //选中的页签
        private int SelectedTabId = 0;

        //选中的物品
        private int SelectedItemId = 0;

        /// <summary>
        /// Shared data object. The selected equipment index, SlotId and EquipableGemList, indexed
        /// as [tab][item], are all read from it.
        /// </summary>
        private QEquipmentData data;

        //列表物品原型
        private Transform prefabEquipGemListItem;

        //ItemObjects[TabId][ItemId]
        private List<List<GameObject>> ItemObjects;
        #endregion


        /// <summary>
        /// Builds EquipableGemList before InitUI, because InitUI fills the grids from that list.
        /// </summary>
        protected override void PreInit()
        {
            data = QEquipmentData.Instance;
            // SelectedEquipmentIndex must be a valid index into EquippedEquipments, or this throws
            // before any UI exists.
            EquipmentDto equipDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            EquipmentCfg equipCfg = CfgManager.GetConfigById<EquipmentCfg>(equipDto.config_id);
            data.GetEquipableGemList(equipCfg.GemLvl);

            InitUI();
        }

        /// <summary>
        /// Chooses which tab opens first. It runs after InitUI has set every toggle to false.
        /// </summary>
        protected override void PostInit()
        {
            EquipmentDto equipDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            List<List<GemDto>> equipablegemlist = data.EquipableGemList;
            QYEquipmentData qyEquipData = QYEquipmentData.Instance;
            if (equipablegemlist != null)
            {
                // Scans from the last tab down and stops at the first tab that has gems and whose
                // type the equipment does not already hold. Example: counts [2,0,3,1] with a
                // type-4 gem already set skips tab 3 and stops at tab 2. If no tab qualifies, the
                // loop ends at -1 and the code falls back to tab 0.
                int fInitialTabIndex = equipablegemlist.Count - 1;
                //以开启页签的第一个为默认（没有宝石的分页）
                for (; fInitialTabIndex > -1; fInitialTabIndex--)
                {
                    if (equipablegemlist[fInitialTabIndex].Count > 0)
                    {
                        if (!qyEquipData.HasEquipThisTypeGem(equipDto, fInitialTabIndex + 1))
                        {
                            break;
                        }
                    }
                }
                if (fInitialTabIndex < 0)
                {
                    fInitialTabIndex = 0;
                }

                for (int i = 0; i < TAB_NUM; i++)
                {
                    // Turning the chosen toggle on raises OnChange_Tab, which runs GoToPage for
                    // that tab.
                    Tabs[i].value = (fInitialTabIndex == i);
                }
            }
        }

        protected override void DoDestroy()
        {

        }

        #region Register Event
        protected override void RegisterEvent()
        {
            // Added in RegisterEvent and removed in UnregisterEvent with the same handler, so the
            // handler is only invoked between the two calls.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_GEM_DATA, UpdateBagData_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_GEM_DATA, UpdateBagData_Handler);
        }
        #endregion

        #region Init UI methods
        private void InitUI()
        {
            Transform BG = transform.Find("Root/Panel");

            BtnClose = transform.Find("Root/MaskBg");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            //按钮
            prefabEquipGemListItem = BG.Find("TemplateItem");
            // The template stays hidden, so only the clones made in AddItemToList appear.
            prefabEquipGemListItem.gameObject.SetActive(false);

            BtnEquip = BG.Find("BtnEquip");
            BtnEquip.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("UI_EquipmentGemList_Btn_Select");
            

            UIEventListener.Get(BtnEquip.gameObject).onClick = OnClick_BtnEquip;

            BtnCompose = BG.Find("BtnCompose");
            BtnDecompose = BG.Find("BtnDecompose");

            UIEventListener.Get(BtnCompose.gameObject).onClick = OnClick_BtnCompose;
            UIEventListener.Get(BtnDecompose.gameObject).onClick = OnClick_BtnDecompose;

            BtnCarve = BG.Find("BtnCarve");

            UIEventListener.Get(BtnCarve.gameObject).onClick = OnClick_BtnCarve;

            Desc = BG.Find("Desc").GetComponent<UILabel>();
            Desc.text = QLanguage.GetLangCustom("UI_EquipmentGemList_Lb_Desc");

            for (int i = 0; i < Tabs.Length; i++)
            {
                Transform trans_tab = BG.Find("Tab" + i);
                // Renames each tab to its index. OnChange_Tab, OnClick_Item and the other handlers
                // recover the tab id with int.Parse on this name.
                trans_tab.name = i.ToString();

                Tabs[i] = trans_tab.GetComponent<UIToggle>();
                // onChange fires when a toggle turns on and when it turns off. OnChange_Tab acts
                // only on the one that turned on.
                EventDelegate.Add(Tabs[i].onChange, OnChange_Tab);
                Tabs[i].value = false;

                TabNames[i] = trans_tab.Find("Label").GetComponent<UILabel>();

                TabStates[i] = trans_tab.Find("State");
                TabStates[i].gameObject.SetActive(false);
            }

            // Only Content0 exists in the prefab. Tabs 1 to 3 get clones stacked at the same
            // position. Each tab's UIToggledObjects shows only its own grid.
            GameObject ItemZero = BG.Find("Content0").gameObject;
            for (int i = 0; i < Grids.Length; i++)
            {
                if (i != 0)
                {
                    GameObject newGrid = (GameObject)GameObject.Instantiate(ItemZero);
                    newGrid.name = "Content" + i;
                    newGrid.transform.parent = BG;
                    newGrid.transform.localPosition = ItemZero.transform.localPosition;
                    newGrid.transform.localScale = Vector3.one;
                }

                // Finds the clone by the name it was just given, once it is parented under BG.
                Transform trans_grid = BG.Find("Content" + i);
                Grids[i] = trans_grid.Find("List/Grid").GetComponent<UIGrid>();

                Tabs[i].GetComponent<UIToggledObjects>().activate[0] = trans_grid.gameObject;
            }


            // Stays hidden until GoToPage decides whether the open tab's type is already equipped.
            Desc.gameObject.SetActive(false);
            UpdateGemList();

            // This label order fixes the mapping: tab 0 is attack, 1 defence, 2 HP, 3 speed.
            TabNames[0].text = QLanguage.GetLangCustom("Common_Attack");
            TabNames[1].text = QLanguage.GetLangCustom("Common_Defence");
            TabNames[2].text = QLanguage.GetLangCustom("Common_Hp");
            TabNames[3].text = QLanguage.GetLangCustom("Common_Speed");

            UILabel LblCompose = BtnCompose.Find("Label").GetComponent<UILabel>();
            LblCompose.text = QLanguage.GetLangWithSpace("Common_Compose");
            UILabel LblDecompose = BtnDecompose.Find("Label").GetComponent<UILabel>();
            LblDecompose.text = QLanguage.GetLangWithSpace("Common_Decompose");
            UILabel LblSelect = BtnEquip.Find("Label").GetComponent<UILabel>();
            LblSelect.text = QLanguage.GetLangWithSpace("UI_EquipmentGemList_Btn_Select");
            UILabel LblCarve = BtnCarve.Find("Label").GetComponent<UILabel>();
            LblCarve.text = QLanguage.GetLangCustom("Common_Carve");
        }
        #endregion Init UI methods


        #region Data related methods
        /// <summary>
        /// Fetches the gem list again and rebuilds every grid. Then it re-applies the active tab,
        /// because rebuilding destroys the old items along with their highlight and the selection
        /// state.
        /// </summary>
        private void UpdateBagData_Handler(System.Object obj)
        {
            EquipmentDto equipDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            EquipmentCfg equipCfg = CfgManager.GetConfigById<EquipmentCfg>(equipDto.config_id);
            data.GetEquipableGemList(equipCfg.GemLvl);

            UpdateGemList();

            UIToggle activeTab = UIToggle.GetActiveToggle(1);
            if (activeTab != null)
            {
                // Tab 0's name is "0", so the parse gives the tab index that GoToPage expects.
                GoToPage(int.Parse(activeTab.gameObject.name));
            }
        }

        /// <summary>
        /// Creates the per-tab object lists on the first call only. Later calls refill the existing
        /// lists.
        /// </summary>
        private void UpdateGemList()
        {
            if (ItemObjects == null)
            {
                ItemObjects = new List<List<GameObject>>();
                for (int i = 0; i < TAB_NUM; i++)
                {
                    ItemObjects.Add(new List<GameObject>());
                }
            }

            List<EquipmentDto> equippedEquipments = data.EquippedEquipments;
            if (equippedEquipments != null && equippedEquipments.Count > 0)
            {
                EquipmentDto equipDto = equippedEquipments[data.SelectedEquipmentIndex];
                EquipmentCfg equipCfg = CfgManager.GetConfigById<EquipmentCfg>(equipDto.config_id);
                // If the equipment's GemLvl is negative, the grids are left as they are.
                if (equipCfg.GemLvl >= 0)
                {
                    List<List<GemDto>> equipablegemlist = data.EquipableGemList;
                    // EquipableGemList must have no more than TAB_NUM entries, since i also
                    // indexes ItemObjects and Grids.
                    for (int i = 0; i < equipablegemlist.Count; i++)
                    {
                        AddItemToList(i, equipablegemlist[i].Count);
                    }
                }
            }
        }

        /// <summary>
        /// Destroys the tab's previous items, then adds one item per gem. When quick compose is
        /// open, it adds one more entry for it. Example: num = 3 with quick compose open gives
        /// items "0", "1" and "2" for gems and "3" for quick compose.
        /// </summary>
        private void AddItemToList(int index, int num)
        {
            for (int i = 0; i < ItemObjects[index].Count;i++ )
            {
                GameObject.Destroy(ItemObjects[index][i]);
            }
            // Unity's Destroy takes effect at the end of the frame. Clearing the list removes the
            // references at once, so later loops never see the old items.
            ItemObjects[index].Clear();

            int tmp_num =0;
            if (!QYGemData.Instance.CheckQuickComposeGemIsOpen())
            {
                tmp_num = num;
            }
            else
            {
                tmp_num = num + 1;
            } 
            for (int i = 0; i < tmp_num; i++)
            {
                GameObject item = (GameObject)GameObject.Instantiate(prefabEquipGemListItem.gameObject);
                item.SetActive(true);
                // The item's name is its index in the tab's gem list. OnClick_Item parses it into
                // SelectedItemId.
                item.name = i.ToString();
                item.transform.parent = Grids[index].transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;

                // Gem entries come before the quick entry. So when the tab has gems, GoToPage's
                // first non-null item is always a gem.
                if (i<num)
                {
                    SetItemState(item.transform, index, i);
                    ItemObjects[index].Add(item);
                    UIEventListener.Get(item).onClick = OnClick_Item;
                }
                else
                {
                    SetQuickItemState(item.transform, index, i);
                    // The quick entry is also stored in ItemObjects, so OnClick_Item clears its
                    // highlight along with the rest.
                    ItemObjects[index].Add(item);
                    UIEventListener.Get(item).onClick = OnClick_QuickItem;
                }
                
            }
            // Asks the UIGrid to lay out its children again on its next update.
            Grids[index].repositionNow = true;
        }

        /// <summary>
        /// Fills one gem entry from EquipableGemList[tab_id][item_id] and that gem's config.
        /// </summary>
        private void SetItemState(Transform item, int tab_id, int item_id)
        {
            UISprite Icon = item.Find("Icon").GetComponent<UISprite>();
            UISprite Border = Icon.transform.Find("Border").GetComponent<UISprite>();
            UILabel Name = item.Find("Name").GetComponent<UILabel>();
            UILabel Count = Icon.transform.Find("Count").GetComponent<UILabel>();
            UISprite HighLight = item.Find("HighLight").GetComponent<UISprite>();
            UILabel prop1 = item.Find("Prop1").GetComponent<UILabel>();
            UILabel prop2 = item.Find("Prop2").GetComponent<UILabel>();


            List<List<GemDto>> equipablegemlist = data.EquipableGemList;
            GemDto gemDto = equipablegemlist[tab_id][item_id];
            GemCfg cfg = CfgManager.GetConfigById<GemCfg>(gemDto.config_id);
            
            QCommon.SetIconSprite(Icon, (int)cfg.Icon, "atlas_gem_icon");
            QCommon.SetBorderSprite(Border, cfg.Quality);
            QCommon.SetGoodsName(Name, QLanguage.GetLang(LangConfig.GEM_NAME, cfg.Id), cfg.Quality);

            // The stack-size label appears only when the stack holds more than one gem. A single
            // gem shows no count.
            Count.gameObject.SetActive(gemDto.count > 1);
            Count.text = gemDto.count.ToString();
            prop1.text = QLanguage.GetPropertyType((int)cfg.MainProperty)
                       + " +" + QCommon.GetColorString(cfg.MainPropertyValue.ToString(), Color.green);

            // Only carve gems show a second line. It is labelled with the fixed property id 63 and
            // the config's Penetration value.
            if (QYGemData.Instance.CheckIsCarveGem(cfg))
            {
                prop2.gameObject.SetActive(true);
                prop2.text = QLanguage.GetPropertyType(63)
                       + " +" + QCommon.GetColorString(cfg.Penetration.ToString(), Color.green);
            }
            else
            {
                prop2.gameObject.SetActive(false);
            }

            HighLight.gameObject.SetActive(false);
        }

        /// <summary>
        /// The quick-compose entry uses fixed icon and text rather than data from any gem.
        /// </summary>
        private void SetQuickItemState(Transform item, int tab_id, int item_id)
        {
            UISprite Icon = item.Find("Icon").GetComponent<UISprite>();
            UISprite Border = Icon.transform.Find("Border").GetComponent<UISprite>();
            UISprite HighLight = item.Find("HighLight").GetComponent<UISprite>();
            UILabel Name = item.Find("Name").GetComponent<UILabel>();
            UILabel Count = Icon.transform.Find("Count").GetComponent<UILabel>();

 			UILabel prop1 = item.Find("Prop1").GetComponent<UILabel>();
            UILabel prop2 = item.Find("Prop2").GetComponent<UILabel>();


            QCommon.SetIconSprite(Icon, "icon1000", "atlas_gem_icon");
            QCommon.SetBorderSprite(Border, 0);
            
            Name.text = QLanguage.GetLangCustom("QuickCompose");

            Count.text = string.Empty;

            prop1.text = QLanguage.GetLangCustom("QuickComposeDesc");
            prop2.text = string.Empty;

            HighLight.gameObject.SetActive(false);
        }
        #endregion


        #region Button Event methods
        private void OnChange_Tab()
        {
            // UIToggle.current is the toggle that raised this onChange.
            bool isTab = UIToggle.current.value;
            if (isTab)
            {
                int id = int.Parse(UIToggle.current.gameObject.name);
                GoToPage(id);
            }
        }

        /// <summary>
        /// Sets the action buttons for a tab and selects its first gem. The four action buttons
        /// appear only when the tab has gems.
        /// </summary>
        private void GoToPage(int index)
        {
            bool flag = (data.EquipableGemList[index].Count > 0);

            BtnEquip.gameObject.SetActive(flag);
            BtnDecompose.gameObject.SetActive(flag);
            BtnCompose.gameObject.SetActive(flag);
            BtnCarve.gameObject.SetActive(flag);

            Desc.gameObject.SetActive(false);

            EquipmentDto equipmentDto = data.EquippedEquipments[data.SelectedEquipmentIndex];

            // equipped_gem holds gem config ids, with 0 for an empty slot. A gem whose
            // MainProperty - 1 equals this tab already fills this type: for example, MainProperty
            // 2 blocks tab 1. In that case BtnEquip is hidden and Desc is shown.
            for (int i = 0; i < equipmentDto.equipped_gem.Count; ++i)
            {
                int gemid = equipmentDto.equipped_gem[i];
                if (gemid != 0)
                {
                    GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemid);
                    if (gemCfg.MainProperty - 1 == index)
                    {
                        BtnEquip.gameObject.SetActive(false);
                        Desc.gameObject.SetActive(true);
                        break;
                    }
                }
            }

            bool hasItem = false;
            if (data.EquipableGemList[index].Count > 0)
            {
                for (int i = 0; i < ItemObjects[index].Count; i++)
                {
                    if (null != ItemObjects[index][i])
                    {
                        hasItem = true;
                        // Selecting the first gem also runs UpdateBtns, which lays out the buttons
                        // and can show or hide BtnCarve again.
                        OnClick_Item(ItemObjects[index][i]);
                        break;
                    }
                }
            }

            // On a tab with no gems, BtnEquip is disabled as well as hidden.
            QCommon.SetBtnEnabled(BtnEquip, hasItem);
        }

        private void OnClick_BtnEquip(GameObject obj)
        {
            EquipGem();
        }

        /// <summary>
        /// Sets the selected gem into the selected equipment's slot, which is data.SlotId.
        /// </summary>
        private void EquipGem()
        {
            EquipmentDto equipDto = data.EquippedEquipments[data.SelectedEquipmentIndex];
            int itemId = equipDto.id;
            GemDto gemDto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            int configId = gemDto.config_id;

            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
            EquipmentCfg equipCfg = CfgManager.GetConfigById<EquipmentCfg>(equipDto.config_id);
            // A gem above the equipment's gem level is refused with a tip. For example, GemLv 5 on
            // an item with GemLvl 4 shows the tip, and the popup stays open with no request sent.
            if (gemCfg.GemLv > equipCfg.GemLvl)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_EquipGem_Not_Enough_Lv"), 3, 1, 0f);
                return;
            }
            QUIManager.Instance.RemoveUIByName("UI_EquipmentEquipGemList");

            // Records the equipment and gem on the shared data before sending the request.
            data.m_OperateEquipmentDto = equipDto;
            data.m_OperateGemDto = gemDto;

            data.RequestEquipGem(itemId, configId, data.SlotId);
        }

        private void OnClick_BtnCompose(GameObject obj)
        {
            GemDto gemdto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            // Passes the gem's config id in both id arguments, along with its full stack count.
            QBagData.Instance.GemComposeOperation(gemdto.config_id, gemdto.config_id, gemdto.count);
        }

        private void OnClick_BtnDecompose(GameObject obj)
        {
            GemDto gemdto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            QBagData.Instance.GemDecomposeOperation(gemdto.config_id, gemdto.config_id, gemdto.count);
        }

        private void OnClick_BtnCarve(GameObject obj)
        {
            GemDto gemdto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            int configId = gemdto.config_id;

            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
            // Gems that fail the carve check only show a tip. The carve UI does not open.
            if (!QYGemData.Instance.CheckIsCanCarveGem(gemCfg))
            {
                string _tips = QLanguage.GetLangCustom("CarveGemError");

                QCommon.CreateAutoTips(_tips, 3, 1, 0f);

                return;
            }

            // The carve type and the gem config are set on QYGemData before UI_GemCarve is
            // created.
            QYGemData.Instance.carve_gem_type = 2;
            QYGemData.Instance.carved_gem_cfg = gemCfg;
            QUIManager.Instance.CreateUI("UI_GemCarve");
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_EquipmentEquipGemList");
        }

        /// <summary>
        /// Also called directly by GoToPage. It clears the highlight on every entry in every tab,
        /// including quick entries, before highlighting the new one.
        /// </summary>
        private void OnClick_Item(GameObject obj)
        {
            //remove other selections
            for (int i = 0; i < ItemObjects.Count; i++)
            {
                for (int j = 0; j < ItemObjects[i].Count; j++)
                {
                    ItemObjects[i][j].transform.Find("HighLight").gameObject.SetActive(false);
                }
            }

            //highlight select obj
            obj.transform.Find("HighLight").gameObject.SetActive(true);

            // The tab comes from the active toggle in group 1, and the item comes from the
            // object's index name.
            SelectedTabId = int.Parse(UIToggle.GetActiveToggle(1).gameObject.name);
            SelectedItemId = int.Parse(obj.name);

            UpdateBtns();
        }

        /// <summary>
        /// Lays the buttons out in a row at y = -180. BtnEquip and Desc always share the last slot.
        /// </summary>
        public void UpdateBtns()

        {

            GemDto gemdto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            int configId = gemdto.config_id;

            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
            Transform[] button_array = new[] { BtnCompose, BtnDecompose, BtnCarve, BtnEquip, Desc.transform };

            float x_off = 120;
            float x_off_dis;
            // With carving open and a gem that is not already carved, four slots are used with a
            // 25 gap. They sit at -217.5, -72.5, 72.5 and 217.5, from ±(180 + 37.5) and ±(60 +
            // 12.5).
            if (QYGemData.Instance.CheckCarveGemIsOpen() && !QYGemData.Instance.CheckIsCarveGem(gemCfg))
            {
                x_off_dis = (25);
                button_array[0].localPosition = new Vector3(-x_off * 3 / 2 - x_off_dis * 3 / 2, -180, 0);
                button_array[1].localPosition = new Vector3(-x_off / 2 - x_off_dis / 2, -180, 0);

                button_array[2].gameObject.SetActive(true);
                button_array[2].localPosition = new Vector3(x_off / 2 + x_off_dis / 2, -180, 0);
                Vector3 endpos = new Vector3(x_off * 3 / 2 + x_off_dis * 3 / 2, -180, 0);
                button_array[3].localPosition = endpos;
                button_array[4].transform.localPosition = endpos;
            }
            else
            {
                // Otherwise BtnCarve is hidden, and the three remaining slots sit at -180, 0 and
                // 180, from ±(120 + 60).
                x_off_dis = (60);
                button_array[0].localPosition = new Vector3(-x_off - x_off_dis, -180, 0);
                button_array[1].localPosition = new Vector3(0, -180, 0);

                button_array[2].gameObject.SetActive(false);
                Vector3 endpos = new Vector3(x_off + x_off_dis, -180, 0);
                button_array[3].localPosition = endpos;
                button_array[4].localPosition = endpos;
            }

        }
        /// <summary>
        /// Opens quick compose for the open tab. If the tab has gems, it uses the gem at the last
        /// selected item index.
        /// </summary>
        private void OnClick_QuickItem(GameObject obj)
        {
            SelectedTabId = int.Parse(UIToggle.GetActiveToggle(1).gameObject.name);

            GemDto gemdto = null;
            if (data.EquipableGemList[SelectedTabId] != null && data.EquipableGemList[SelectedTabId].Count > 0)
            {
                gemdto = data.EquipableGemList[SelectedTabId][SelectedItemId];
            }
           

            if (gemdto != null)
            {
                int configId = gemdto.config_id;

                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
                QYGemData.Instance.compose_gem_type = 2;
                QYGemData.Instance.composed_gem_cfg = gemCfg;
            }
            else
            {
                // Para1 is a ';'-separated list of gem config ids with one field per tab. For
                // example, tab 2 takes the third field. This is used when the tab has no gems.
                string[] gemIds = CfgManager.GetConfigById<MiscCfg>(930102).Para1.Split(';');
                int configId = int.Parse(gemIds[SelectedTabId]);

                GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
                QYGemData.Instance.compose_gem_type = 2;
                QYGemData.Instance.composed_gem_cfg = gemCfg;
            }

            // compose_gem_type and composed_gem_cfg are always set on QYGemData before
            // UI_GemQuickCompose is created.
            QUIManager.Instance.CreateUI("UI_GemQuickCompose");
        }
        #endregion

    }
}
