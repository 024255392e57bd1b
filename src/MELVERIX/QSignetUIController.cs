/*
 * Drives the signet screen. Tabs 0 to 2 each list the equipped and unequipped signets of one
 * element type, and tab 3 lets the player pick one unequipped signet to devour for mark
 * experience. PreInit finds the widgets by child name, RegisterEvent wires clicks and server
 * events, and PostInit loads the lists and opens tab 0. A click that changes server state locks
 * the UI and sends a request through QSignetData; the matching event handler updates the local
 * lists, rebuilds the rows, redraws the mark, description and effects, then unlocks. The selection
 * is held as a DTO plus its row Transform, and rows are rebuilt from the DTO lists, so the row has
 * to be found again after every rebuild.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using MELVERIX;


namespace MELVERIX
{
    public class QSignetUIController : QBaseController
    {
        private Transform _panel;              
        
        private Transform _fxPos;        //Fx特效标记位置
        private Transform _fxDevPos;     //吞噬使用的Fx
        private Transform _fxEquipPos;   //装备使用的Fx
        //当前选择的物品信息
        private Transform _descT;        
        private UILabel _descWeight;
        /// <summary>
        /// Three attribute lines for the selected signet, bound in PreInit to Label_Attribute_1 to
        /// Label_Attribute_3 and filled by QSignetLogic.ShowStoneAttributeDesc.
        /// </summary>
        private UILabel[] _descAttr = new UILabel[3];
        
        private UILabel _lbWeightLimit;  //负重上限        
        private UILabel _lbWeight;       //负重
        private UISlider _slExp;        //进度条
        private UILabel _lbExp;          //经验值

        private UILabel _descName;       
        private Transform _btnEquip;     //装备或卸下
        private UILabel _labelBtnEquip;
        private Transform _btnCollect;   //收藏图片按钮
        
        private Transform tplListItem;
        /// <summary>
        /// A single highlight frame that UpdateSelection moves under whichever row is selected; it
        /// is never cloned.
        /// </summary>
        private Transform _tItemHL;     //选中框
        private UISprite  _spriteItemHL;
        
        private Transform _AreaSelectTop;   //选择区域
        private UIScrollView _srcEquipped;
        private UIGrid _gridEquipped;
        private Transform _gridEquippedT;
        
        private Transform _AreaSelectBottom;
        private UIScrollView _srcUnEquipped;
        private UIGrid _gridUnEquipped;
        private Transform _gridUnEquippedT;

        private Transform _btnDevour;       //吞噬按钮

        private Transform _AreaUpgradeTop; //升级区域
        private UIScrollView _srcUpgrade;
        private UIGrid _gridUpgrade;
        private Transform _gridUpgradeT;
        private Transform _upgradeDescT;
        private Transform _AreaUpgradeBottom;
        private UILabel _lbUpgradeSelectedExp;
        private UILabel _lbUpgradeSelectedCost;
        private UILabel _lbUpgradeLimitHint;

        private Transform _filterPanel;     //筛选面板        
        /// <summary>
        /// Nine filter toggles. Index i matches filterOption.GetValue(i), the values array in
        /// SetFilterOption and the key order of strArray in InitLanguage.
        /// </summary>
        private UIToggle[] _filterToggles = new UIToggle[9];

        /// <summary>
        /// One mark per tab, indexed like _tabs and _fxCommonPos; ShowMark shows only the one at
        /// _curTab.
        /// </summary>
        private Transform[] _marks = new Transform[4];  // 印记
        private Transform[] _fxCommonPos = new Transform[4];    //印记升级Fx
        private Transform[] _tabs = new Transform[4];         // 标签页
        /// <summary>
        /// PreInit overwrites this from config. A mark level at or above it counts as maxed: the
        /// crown shows, the exp bar hides and devouring is refused.
        /// </summary>
        private int _maxLevel = 10;

        private Transform _proInfoPanel;        //等级属性说明面板
        private UILabel _lbPro1Value;       
        private UILabel _lbPro2Value;

        /// <summary>
        /// Set before each server request and cleared by the matching event handler, so clicks that
        /// check it are ignored while a response is pending.
        /// </summary>
        private bool _lockUI;       
        
        /// <summary>
        /// Set after an equip change or a level-up, so that OnClickCloseButton asks for combat
        /// properties once when the screen closes.
        /// </summary>
        private bool needUpdateInvenss;
        
        /// <summary>
        /// 0 to 2 are the element tabs and 3 is the devour tab; many methods branch on _curTab == 3
        /// or _curTab &lt; 3.
        /// </summary>
        private int _curTab;    //当前选择的标签页
        private SignetDto _selectedDto;        //当前选择的刻印
        /// <summary>
        /// The row shown for _selectedDto. ShowItemList clears it, and DisplaySignetList sets it
        /// again only if that DTO still gets a row.
        /// </summary>
        private Transform _selectedItem;        //当前选择的刻印元素
        /// <summary>
        /// At most one signet is the devour target at a time; AddDevourList toggles it and
        /// ComfirmDevour sends it.
        /// </summary>
        private SignetDto _devourDto;       //当前吞噬的
        /// <summary>
        /// Summed load of the equipped signets of the current tab's type, compared with
        /// _lvCfg.LoadMax before an equip.
        /// </summary>
        private int _totalEquippedWeight;       //重量
        /// <summary>
        /// Exp value from the devour target's config, or 0 when none is chosen; it is only
        /// displayed.
        /// </summary>
        private int _totalSelectedExp;          //吞噬经验
        /// <summary>
        /// Level-up config for the current mark level, loaded in GetDataUpdate.
        /// </summary>
        private SignetLevelUpCfg _lvCfg;        //印记当前等级
        private List<SignetDto> _equippedList;   //装备的列表
        private List<SignetDto> _unequippedList; //未装备的列表 
        private QSignetFilterOption filterOption = new QSignetFilterOption();

        /// <summary>
        /// Row objects built by DisplaySignetList, one list per ListType; every refresh destroys
        /// and rebuilds them.
        /// </summary>
        private List<GameObject> _eqListObjects = new List<GameObject>();
        private List<GameObject> _uneqListObjects = new List<GameObject>();

        private List<GameObject> _upgradeListObjects = new List<GameObject>();

        //界面文字控制
        private UILabel[] TogglesLab = new UILabel[9];
        private UILabel[] TabLab = new UILabel[4];

        /// <summary>
        /// GetDataUpdate copies the equipped and unequipped signet lists from these bag goods.
        /// </summary>
        private QBagGoods bagGoods
        {
            get { return QYBagData.Instance.BagGoods; }
        }


        private QSignetData _data
        {
            get { return QSignetData.instance; }
        }

        //List: Equip为已装备，Unequip为未装备
        private enum ListType
        {
            /// <summary>
            /// Equip and Unequip rows show only the current tab's element type. Upgrade rows come
            /// from the unequipped list across all types, still go through the filter and leave out
            /// saved signets.
            /// </summary>
            Equip = 0,
            Unequip,
            Upgrade,
        }

        /// <summary>
        /// Effects created by PlayCommonFx, kept so the next call can destroy them before making
        /// new ones.
        /// </summary>
        List<Transform> _fxCommon = new List<Transform>();

        /// <summary>
        /// Looks up every widget by a fixed child path under Root/Panel, so renaming a prefab child
        /// breaks the lookup. It also hides the row template, highlight, filter panel and property
        /// panel until they are needed, and finishes by setting the label texts.
        /// </summary>
        protected override void PreInit()
        {
            Transform trans = transform.Find("Root");
            _panel = trans.Find("Panel");

            UIEventListener.Get(_panel.Find("Button_Close").gameObject).onClick = OnClickCloseButton;
            // The level cap is the first parameter of a misc config entry, parsed as an integer.
            _maxLevel = int.Parse(CfgManager.GetConfigById<MiscCfg>(650001, false).Para1);

            //左上区域                        
            Transform thisT = _panel.Find("LeftTop");

            _lbWeightLimit = thisT.Find("Label_WeightLimit").GetComponent<UILabel>();
            _lbWeight = thisT.Find("Label_Weight").GetComponent<UILabel>();
            _slExp = thisT.Find("LevelExp").GetComponent<UISlider>();
            _lbExp = thisT.Find("LevelExp/Label").GetComponent<UILabel>();
            for (int i = 0; i < _marks.Length; ++i)
            {
                _marks[i] = thisT.Find("Mark_" + i);
            }
            
            //左下区域
            thisT = _panel.Find("LeftBottom");
            _descT = thisT.Find("BaseInfo");
            _upgradeDescT = thisT.Find("Upgrade");
            
            for (int i = 0; i < 3; ++i)
            {
                _descAttr[i] = _descT.Find("Label_Attribute_" + (i + 1)).GetComponent<UILabel>();
            }

            _descWeight = _descT.Find("Label_Weight").GetComponent<UILabel>();
            _descName = _descT.Find("Label_Name").GetComponent<UILabel>();
            _labelBtnEquip = _descT.Find("Button_Equip/Label").GetComponent<UILabel>();

            _btnEquip = _descT.Find("Button_Equip");            
            _btnCollect = _descT.Find("Button_Collect");

            //上/下区域【列表】
            tplListItem = _panel.Find("TemplateItem");
            // The template stays hidden; DisplaySignetList clones it and activates each clone.
            tplListItem.gameObject.SetActive(false);

            _tItemHL = _panel.Find("HighLight");
            _spriteItemHL = _tItemHL.GetComponent<UISprite>();
            _tItemHL.gameObject.SetActive(false);

            //右上、右下区域
            thisT = _panel.Find("RightTop");
            _AreaSelectTop = thisT;
            _srcEquipped = thisT.Find("List").GetComponent<UIScrollView>();
            _gridEquippedT = thisT.Find("List/Grid");
            _gridEquipped = _gridEquippedT.GetComponent<UIGrid>();

            thisT = _panel.Find("RightBottom");
            _AreaSelectBottom = thisT;
            _srcUnEquipped = thisT.Find("List").GetComponent<UIScrollView>();
            _gridUnEquippedT = thisT.Find("List/Grid");
            _gridUnEquipped = _gridUnEquippedT.GetComponent<UIGrid>();

            //标签页
            for (int i = 0; i < _tabs.Length; ++i )
            {
                // Tab_0 to Tab_3. OnClickTab reads the trailing digit of the name back as the tab
                // index.
                _tabs[i] = _panel.Find("Tab_" + i);
                UIEventListener.Get(_tabs[i].gameObject).onClick = OnClickTab;
                TabLab[i] = _tabs[i].Find("Label").GetComponent<UILabel>();

                // 有新的才显示"New"
                if (i != 0)
                { 
                    // PostInit opens tab 0 at once, so its New marker is left as the prefab has
                    // it. Tabs 1 to 3 show the marker when the data reports new items of the tab's
                    // stone type; tab 3 asks with type 4.
                    _tabs[i].Find("State").gameObject.SetActive(_data.IsItemTypeHasNew(GetStoneTypeFromTab(i)));
                }
            }

            // 筛选面板
            _filterPanel = _panel.Find("OptionPanel");           
            _filterPanel.gameObject.SetActive(false);
            for (int i = 0; i < _filterToggles.Length; ++i )
            {
                // Toggle_1 to Toggle_9 fill indexes 0 to 8. optionCanBeNone lets every toggle in a
                // group be off, which means that group sets no filter.
                _filterToggles[i] = _filterPanel.Find("Toggle_" + (i + 1)).GetComponent<UIToggle>();
                _filterToggles[i].optionCanBeNone = true;
                TogglesLab[i] = _filterToggles[i].transform.Find("Label").GetComponent<UILabel>();
            }

            _proInfoPanel = _panel.Find("ProInfoPanel");
            _proInfoPanel.gameObject.SetActive(false);
            _lbPro1Value = _proInfoPanel.Find("Label_Pro1Value").GetComponent<UILabel>();
            _lbPro2Value = _proInfoPanel.Find("Label_Pro2Value").GetComponent<UILabel>();

            // 升级
            thisT = _panel.Find("RightLevelTop");            
            _AreaUpgradeTop = thisT;
            _srcUpgrade = thisT.Find("List").GetComponent<UIScrollView>();
            _gridUpgradeT = thisT.Find("List/Grid");
            _gridUpgrade = _gridUpgradeT.GetComponent<UIGrid>();

            thisT = _panel.Find("RightLevelBottom");
            _AreaUpgradeBottom = thisT;
            _lbUpgradeSelectedExp = thisT.Find("Label_Exp").GetComponent<UILabel>();
            _lbUpgradeSelectedCost = thisT.Find("Label_Cost").GetComponent<UILabel>();
            _lbUpgradeLimitHint = thisT.Find("Label_Limit").GetComponent<UILabel>();
            _btnDevour = thisT.Find("Button_Devour");

            // Effect anchors: Dev for devouring, Equip for equipping, and Common_1 to Common_4 for
            // the mark effects, indexed by tab.
            _fxPos = trans.Find("Fx");
            _fxDevPos = _fxPos.Find("Dev");
            _fxEquipPos = _fxPos.Find("Equip");
            _fxCommonPos[0] = _fxPos.Find("Common_1");
            _fxCommonPos[1] = _fxPos.Find("Common_2");
            _fxCommonPos[2] = _fxPos.Find("Common_3");
            _fxCommonPos[3] = _fxPos.Find("Common_4");

            InitLanguage();
        }

        /// <summary>
        /// Sets the static texts from language keys.
        /// </summary>
        private void InitLanguage()
        {
            //优化
            UILabel btnPro = _panel.Find("Button_Pro/Label").GetComponent<UILabel>();
            btnPro.text = QLanguage.GetLangWithSpace("Equipment_Improve", 1);
            //过滤
            UILabel btnFilter = _panel.Find("Button_Filter/Label").GetComponent<UILabel>();
            btnFilter.text = QLanguage.GetLangCustom("Signet_Filter");
            //已收集
            UILabel btnCollect = _btnCollect.Find("Label").GetComponent<UILabel>();
            btnCollect.text = QLanguage.GetLangCustom("Common_Not_Collected");
            //装备
            UILabel btnEquip = _btnEquip.Find("Label").GetComponent<UILabel>();
            btnEquip.text = QLanguage.GetLangCustom("Common_Equip");
            //未装备
            UILabel lableTabUpgrade = _panel.Find("RightLevelTop/Tab/Label").GetComponent<UILabel>();
            lableTabUpgrade.text = QLanguage.GetLangCustom("Signet_NotEquip");
            //吞噬
            UILabel btnDevour = _panel.Find("RightLevelBottom/Button_Devour/Label").GetComponent<UILabel>();
            btnDevour.text = QLanguage.GetLangCustom("Btn_Eat");
            //等级上限
            UILabel lableLimit = _panel.Find("RightLevelBottom/Label_Limit").GetComponent<UILabel>();
            lableLimit.text = QLanguage.GetLangCustom("Signet_Devour_Level_Limit");
            lableTabUpgrade.text = QLanguage.GetLangCustom("Signet_NotEquip");
            //刻印标题
            UILabel lableTitle = _panel.Find("Label_Title/Label").GetComponent<UILabel>();
            lableTitle.text = QLanguage.GetLangCustom("Signet_Title");
            //已装备
            UILabel lableEquip = _panel.Find("RightTop/Tab/Label").GetComponent<UILabel>();
            lableEquip.text = QLanguage.GetLangCustom("Common_Equipped");
            //未装备
            UILabel lableNotEquip = _panel.Find("RightBottom/Tab/Label").GetComponent<UILabel>();
            lableNotEquip.text = QLanguage.GetLangCustom("Signet_NotEquip");
            // 过滤界面
            Transform filterPanel = _panel.Find("OptionPanel");
            // Order must match the filter toggles, because entry i becomes the label of
            // Toggle_(i+1); the array must be at least as long as TogglesLab.
            string[] strArray = {"Signet_Three","Signet_Two","Signet_One","Signet_Golden","Signet_Violet",
                                    "Signet_Blue","Common_Attack","Common_Defence","Common_Hp"};

            for (int i = 0; i < TogglesLab.Length; i++)
            { 
                TogglesLab[i].text = QLanguage.GetLangCustom(strArray[i]);
            }
            //过滤-属性
            UILabel lableProp = filterPanel.Find("Label_Prop").GetComponent<UILabel>();
            lableProp.text = QLanguage.GetLangCustom("Signet_Prop");
            //过滤-品质
            UILabel lableQuality = filterPanel.Find("Label_Quality").GetComponent<UILabel>();
            lableQuality.text = QLanguage.GetLangCustom("Signet_LowestQuality");
            //过滤-类型
            UILabel lableType = filterPanel.Find("Label_Type").GetComponent<UILabel>();
            lableType.text = QLanguage.GetLangCustom("Signet_Highest");
            //过滤-清空
            UILabel btnClear = filterPanel.Find("Button_Clear/Label").GetComponent<UILabel>();
            btnClear.text = QLanguage.GetLangCustom("Signet_Clear");
            //过滤-确认
            UILabel btnOk = filterPanel.Find("Button_OK/Label").GetComponent<UILabel>();
            btnOk.text = QLanguage.GetLangCustom("Common_OK");
            //刻印属性
            UILabel lablePro = _proInfoPanel.Find("LvPro").GetComponent<UILabel>();
            lablePro.text = QLanguage.GetLangCustom("Signet_LvPro");
            //下一等级刻印属性
            UILabel lableNextPro = _proInfoPanel.Find("NLvPro").GetComponent<UILabel>();
            lableNextPro.text = QLanguage.GetLangCustom("Signet_NLvPro");
            // 标签页字段
            string[] tabArray = {"Signet_FireArray", "Signet_SoilMatrix","Signet_WaterArray", "SKILLLEVELUP"};

            for (int i = 0; i < TabLab.Length; i++)
            {
                TabLab[i].text = QLanguage.GetLangCustom(tabArray[i]);
            }
            //相应提示
            UILabel lineEmpty = _upgradeDescT.Find("Label_Empty").GetComponent<UILabel>();
            lineEmpty.text = QLanguage.GetLangCustom("Signet_Upgrade_Empty");
        }
        
        /// <summary>
        /// Clears the reminders, copies the lists and opens tab 0 with the level info already held.
        /// It then locks the UI until Handler_GetSignetLV answers Request_GetSignetLV.
        /// </summary>
        protected override void PostInit()
        {
            _data.RemoveAllReminder();
            GetDataUpdate();
            SwitchTab(0);

            LockUI();

            _data.Request_GetSignetLV();
        }


        /// <summary>
        /// Every server event registered here has to be removed in UnregisterEvent with the same
        /// handler, so keep the two methods in step.
        /// </summary>
        protected override void RegisterEvent()
        {
            UIEventListener.Get(_btnEquip.gameObject).onClick = OnClickEquipButton;
            UIEventListener.Get(_btnCollect.gameObject).onClick = OnClickSaveButton;
            UIEventListener.Get(_panel.Find("Button_Filter").gameObject).onClick = OnClickFilterButton;
            UIEventListener.Get(_filterPanel.Find("Button_Close").gameObject).onClick = OnClickFilterClose;
            UIEventListener.Get(_filterPanel.Find("Button_OK").gameObject).onClick = OnClickFilterOK;
            UIEventListener.Get(_filterPanel.Find("Button_Clear").gameObject).onClick = OnClickFilterClear;
            UIEventListener.Get(_btnDevour.gameObject).onClick = OnClickDevourButton;
            UIEventListener.Get(_panel.Find("Button_Pro").gameObject).onClick = OnClickProInfoButton;


            UIEventListener.Get(_proInfoPanel.Find("MaskBg").gameObject).onClick = OnClickProInfoMask;
            UIEventListener.Get(_panel.Find("Button_Help").gameObject).onClick = OnClick_BtnEquipHelp;
            

            QEventCenter.Instance.RegisterEvent(QEventType.SIGNET_ON_EAT_RESP, Handler_EatSignet);
            QEventCenter.Instance.RegisterEvent(QEventType.SIGNET_EQUIP_UPDATED, Handler_EquipSignet);
            QEventCenter.Instance.RegisterEvent(QEventType.SIGNET_SAVE_UPDATED, Handler_SaveSignet);
            QEventCenter.Instance.RegisterEvent(QEventType.SIGNET_LEVELINFO_UPDATED, Handler_GetSignetLV);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.SIGNET_ON_EAT_RESP, Handler_EatSignet);
            QEventCenter.Instance.UnregisterEvent(QEventType.SIGNET_EQUIP_UPDATED, Handler_EquipSignet);
            QEventCenter.Instance.UnregisterEvent(QEventType.SIGNET_SAVE_UPDATED, Handler_SaveSignet);
            QEventCenter.Instance.UnregisterEvent(QEventType.SIGNET_LEVELINFO_UPDATED, Handler_GetSignetLV);
        }

        /// <summary>
        /// Answers Request_EquipSignet. It reads _selectedDto.equiped as the new state: true moves
        /// the DTO to the front of the equipped list, false moves it to the front of the unequipped
        /// list. Nothing happens on the devour tab or with no selection, and the lock is then not
        /// released here.
        /// </summary>
        private void Handler_EquipSignet(object p)
        {
            if (_selectedDto != null && _selectedItem != null && _curTab < 3)
            {
                if (_selectedDto.equiped)
                {
                    _equippedList.Insert(0, _selectedDto);
                    _unequippedList.Remove(_selectedDto);

                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Signet_Equip"), 3, 1);
                }
                else
                {
                    _unequippedList.Insert(0, _selectedDto);
                    _equippedList.Remove(_selectedDto);

                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Signet_UnEquip"), 3, 1);
                }
                // PlayEquipFx plays only when the signet was equipped, not when it was removed.
                PlayEquipFx(_selectedDto, _selectedItem);
              
                // The weight must be recomputed before ShowMark prints it.
                UpdateTotalWeight();
                if (_unequippedList != null)
                {
                    _unequippedList.Sort(QSignetLogic.SortFunc);
                }
                
                // Passing false keeps the scroll positions. The rebuild finds the row for
                // _selectedDto again, so the highlight follows the moved signet into its new list.
                ShowItemList(false);
                UpdateSelection();

                ShowMark();
                ShowItemDesc();

                UnLockUI();
                needUpdateInvenss = true;
            }
        }

        /// <summary>
        /// Answers Request_SaveSignet. It updates the collect button from the new save flag,
        /// resorts the bag's signet list and the local unequipped copy with QSignetLogic.SortFunc,
        /// then rebuilds with the scroll reset.
        /// </summary>
        private void Handler_SaveSignet(object p)
        {
            if (_selectedDto != null && _selectedItem != null)
            {                
                SetBtnCollect(_selectedDto.save);

                // 重新排序刻印列表
                if (_unequippedList != null)
                {
                    _unequippedList.Sort(QSignetLogic.SortFunc);
                }

                bagGoods.SignetList.Sort(QSignetLogic.SortFunc);

                if (_unequippedList != null)
                {
                    _unequippedList.Sort(QSignetLogic.SortFunc);
                }

                ShowItemList(true);
                QCommon.CreateAutoTips(_selectedDto.save ?
                    QLanguage.GetLangCustom("Signet_Add_To_Collection") :
                    QLanguage.GetLangCustom("Signet_Remove_From_Collection"),
                    3, 1);
                UnLockUI();
            }
        }

        /// <summary>
        /// Answers Request_GetSignetLV. It redraws the mark and description with the received level
        /// info and releases the lock taken in PostInit.
        /// </summary>
        private void Handler_GetSignetLV(object p)
        {
            ShowMark();
            ShowItemDesc();

            UnLockUI();
        }

        /// <summary>
        /// p is a bool; true plays the level-up effect and marks combat properties for refresh on
        /// close. The devour effect plays either way.
        /// </summary>
        private void Handler_EatSignet(object p)
        {
            if ((bool)p)
            {
                PlayLevelUpFx();
                needUpdateInvenss = true;
            }
            PlayDevourFx();
            // Position of the devoured row among the upgrade rows. It is found before
            // GetDataUpdate and the rebuild discard the old row objects, and stays -1 when there
            // was no devour target.
            int srcIndex = -1;
            if (_devourDto != null)
            {
                if (_selectedItem != null)
                {                
                    GameObject go = _selectedItem.gameObject;
                    for (int i = 0; i < _upgradeListObjects.Count; ++i)
                    {
                        if (go == _upgradeListObjects[i])
                        {
                            srcIndex = i;
                            break;
                        }
                    }
                }

                // Clears the selection and devour target and recopies the lists, so the eaten
                // signet drops out of the rebuild.
                GetDataUpdate();
            }

            ShowMark();
            ShowItemList(false);

            // The same position now holds the next signet. If the eaten one was last, Min picks
            // the row before it: with 5 rows and position 4, 4 rows remain and Min(4, 3) = 3. With
            // no rows left, Count - 1 is -1 and nothing is selected.
            srcIndex = Mathf.Min(srcIndex, _upgradeListObjects.Count - 1);
            if (srcIndex > -1 && srcIndex < _upgradeListObjects.Count)
            {
                _selectedItem = _upgradeListObjects[srcIndex].transform;                
                // Row names end with the index into _unequippedList, not the row position, because
                // filtered signets get no row; row 0 may be named Item_3.
                int indexId = QCommon.GetIntFromStringEnding(_selectedItem.name);
                _selectedDto = _unequippedList[indexId];
                // Makes the newly selected signet the next devour target at once, so devouring
                // again needs only the button.
                AddDevourList(null, _selectedItem, _selectedDto);
                UpdateSelection();
                ShowItemDesc();

            }
            UpdateDevourInfo();
            UnLockUI();
        }

        /// <summary>
        /// Any tab click hides that tab's New marker, even on the current tab; the tab is rebuilt
        /// only when it differs.
        /// </summary>
        private void OnClickTab(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }

            int tab = QCommon.GetIntFromStringEnding(g.name);
            // 标记为已读
            g.transform.Find("State").gameObject.SetActive(false);
            if (tab != _curTab)
            {
                SwitchTab(tab);
            }
        }

        /// <summary>
        /// The row name prefix tells which list to index. EItem_ means the equipped list, while
        /// UItem_ and Item_ (the upgrade rows) both index _unequippedList. UItem_7 selects
        /// _unequippedList[7].
        /// </summary>
        private void OnClickItem(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }
            Transform lastTransform = _selectedItem;

            _selectedItem = g.transform;
            int index = QCommon.GetIntFromStringEnding(_selectedItem.name);
            bool equipped = _selectedItem.name.StartsWith("E");
            _selectedDto = equipped ? _equippedList[index] : _unequippedList[index];

            UpdateSelection();
            ShowItemDesc();


            // 取消new
            GameObject newItemGO = _selectedItem.Find("State").gameObject;
            // Only the first click on a signet marked new clears its state in the bag data.
            if (newItemGO.activeSelf)
            {
                newItemGO.SetActive(false);
                QYBagData.Instance.UnsetGoodsState(_selectedDto.id, _selectedDto.cfgId);
            }

            // On the devour tab a click also moves the hook: the previous row's hook is hidden,
            // and AddDevourList toggles the target, so clicking the same row twice deselects it.
            if (_curTab == 3)
            {
                if (lastTransform != null && lastTransform != _selectedItem)
                {
                    lastTransform.Find("Hook").gameObject.SetActive(false);
                }
                AddDevourList(lastTransform, _selectedItem, _selectedDto);
            }
        }

        /// <summary>
        /// Closing drops any toggle edits, because ShowOptionPanel reloads the toggles from
        /// filterOption next time. It also clears the selection, but not the devour target. This
        /// button does not check the lock.
        /// </summary>
        private void OnClickFilterClose(GameObject g)
        {
            _filterPanel.gameObject.SetActive(false);
            _selectedItem = null;
            _selectedDto = null;
            UpdateSelection();
            ShowItemDesc();
        }

        /// <summary>
        /// Stores the toggle states and rebuilds with the scroll reset.
        /// </summary>
        private void OnClickFilterOK(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }

            SetFilterOption(_filterToggles);
            _filterPanel.gameObject.SetActive(false);
            ShowItemList(true);
        }

        /// <summary>
        /// Resets the stored options and reloads the toggles. The lists keep their old filter until
        /// OK is pressed.
        /// </summary>
        private void OnClickFilterClear(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }

            ClearFilterOption();
            ShowOptionPanel();
        }

        private void OnClickFilterButton(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }

            ShowOptionPanel();
        }

        /// <summary>
        /// Needs a selection, level info and a level config, and does nothing on the devour tab.
        /// Only equipping checks the load: with 18 equipped, a signet of load 5 and LoadMax 20, 23
        /// &gt; 20 shows a tip and no request is sent. Unequipping is never blocked here.
        /// </summary>
        private void OnClickEquipButton(GameObject g)
        {
            if (_lockUI)
            {
                return;
            }

            if (_selectedDto != null && _data.levelInfo != null && _lvCfg != null && _curTab != 3)
            {
                SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(_selectedDto.cfgId, false);
                if (!_selectedDto.equiped && _totalEquippedWeight + cfg.Load > _lvCfg.LoadMax)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Signet_Equip_OverLoad"), 3, 1);
                    return;
                }

                LockUI();
                _data.Request_EquipSignet(_selectedDto);
            }
        }

        /// <summary>
        /// Checks in order: the level cap, gold for _lvCfg.LevelupPrice, then the quality
        /// confirmation. Each failure shows a tip and sends nothing.
        /// </summary>
        private void OnClickDevourButton(GameObject g)
        {
            if (_lockUI)
            {
                return;
            }

            if (_data.levelInfo != null && _devourDto != null)
            {
                if (_data.levelInfo.lv >= _maxLevel)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Signet_Equip_MaxLevel"), 3, 1);
                    return;
                }

                if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, _lvCfg.LevelupPrice))
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Signet_Money_Not_Enough"), 3, 1);
                    return;
                }

                // Only the first property's signetQuality is tested. At 5 or more a popup opens,
                // and its Cancel and OK buttons map in order to CancelDevour and ComfirmDevour.
                if (_devourDto.signet_property.Count > 0 && _devourDto.signet_property[0].signetQuality >= 5)
                {
                    QCommonPopupUIController.Callback[] handler = new QCommonPopupUIController.Callback[]
                        {
                                new QCommonPopupUIController.Callback(CancelDevour),
                                new QCommonPopupUIController.Callback(ComfirmDevour),
                        };
                    QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Signet_HQ_Devour"),
                        new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") },
                        new List<QCommonPopupUIController.Callback>(handler), 0, null, null, false);
                    return;
                }
                ComfirmDevour();                
            }
        }

        /// <summary>
        /// The lock is held until Handler_EatSignet runs.
        /// </summary>
        private void ComfirmDevour()
        {
            LockUI();
            _data.Request_EatSignet(_devourDto);
        }

        /// <summary>
        /// Passing the selected row as both last and item keeps its hook from being hidden as a
        /// previous row. When the selected signet is the devour target, the toggle in AddDevourList
        /// clears it, hiding the hook and setting the cost and exp back to 0.
        /// </summary>
        private void CancelDevour()
        {
            AddDevourList(_selectedItem, _selectedItem, _selectedDto);
        }

        private void OnClickProInfoButton(GameObject g)
        {
            ShowLvPropPanel(true);
        }

        private void OnClickProInfoMask(GameObject g)
        {
            ShowLvPropPanel(false);
        }

        private void OnClick_BtnEquipHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(260101);
        }

        private void OnClickSaveButton(GameObject g)
        {
            if (IsUILocked)
            {
                return;
            }

            if (_selectedDto != null)
            {
                LockUI();            
                _data.Request_SaveSignet(_selectedDto);
            }
        }

        private void OnClickCloseButton(GameObject g)
        {
            // Asks for combat properties only if an equip change or level-up happened while the
            // screen was open.
            if (needUpdateInvenss)
            {
                QYPlayerInfoData.Instance.RequestGetCombatProperties();
            }

            QUIManager.Instance.RemoveUIByName("UI_Signet");
        }

        /// <summary>
        /// Shows only the current tab's mark and writes the level into the %1 slot of the level
        /// text. Element tabs show the equipped load against LoadMax. The devour tab shows the load
        /// limit and, below the cap, the exp bar. Without level info or config, all of this is
        /// blanked.
        /// </summary>
        private void ShowMark()
        {
            Transform markT = null;
            for (int i = 0; i < _marks.Length; ++i )
            {
                if (i == _curTab)
                {
                    _marks[i].gameObject.SetActive(true);
                    markT = _marks[i];
                }
                else
                {
                    _marks[i].gameObject.SetActive(false);
                }
            }

            if (_data.levelInfo != null && _lvCfg != null)
            {
                if (markT != null)
                {
                    markT.Find("Crown").gameObject.SetActive(_data.levelInfo.lv >= _maxLevel);
                    markT.Find("Label_Level").GetComponent<UILabel>().text = 
                        QLanguage.GetLangCustom("Signet_Mark_Level").Replace("%1",_data.levelInfo.lv.ToString());
                }

                if (_curTab == 3)
                {
                    _lbWeightLimit.text = QLanguage.GetLangCustom("Signet_Load_Limit_Title") + _lvCfg.LoadMax;
                    _lbWeight.text = string.Empty;
                    if (_data.levelInfo.lv >= _maxLevel)
                    {
                        _slExp.gameObject.SetActive(false);
                    }
                    else
                    {
                        _slExp.gameObject.SetActive(true);
                        // With exp 30 and LevelupExp 120 the bar reads 0.25 and the label
                        // "30/120". Max(..., 1) stops a zero requirement from dividing by zero,
                        // and the float cast avoids integer division.
                        _slExp.value = (float)_data.levelInfo.exp / Mathf.Max(_lvCfg.LevelupExp, 1);
                        _lbExp.text = _data.levelInfo.exp + "/" + _lvCfg.LevelupExp;
                    }
                }
                else
                {
                    _lbWeightLimit.text = string.Empty;
                    // With 18 equipped and LoadMax 20 this reads the load title followed by
                    // "18/20".
                    _lbWeight.text = QLanguage.GetLangCustom("Signet_Load_Title")+ _totalEquippedWeight + "/" + _lvCfg.LoadMax;
                    _slExp.gameObject.SetActive(false);
                }
            }
            else
            {
                if (markT != null)
                {
                    markT.Find("Crown").gameObject.SetActive(false);
                    markT.Find("Label_Level").GetComponent<UILabel>().text = string.Empty;
                }

                _lbWeightLimit.text = string.Empty;
                _lbWeight.text = string.Empty;
                _slExp.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Fills the info block only when both the DTO and its row exist. The equip and collect
        /// buttons are hidden on the devour tab, and the equip label flips between equip and
        /// unequip from the equiped flag.
        /// </summary>
        private void ShowItemDesc()
        {
            if (_selectedDto != null && _selectedItem != null)
            {
                SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(_selectedDto.cfgId, false);
                _descWeight.text = QLanguage.GetLangCustom("Signet_Weight_Title") + " " + cfg.Load.ToString();
                _descName.text = QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, _selectedDto.cfgId);

                QSignetLogic.ShowStoneAttributeDesc(_descAttr, _selectedDto);

                if (_curTab == 3)
                {
                    _btnCollect.gameObject.SetActive(false);
                    _btnEquip.gameObject.SetActive(false);
                }
                else
                {
                    _btnCollect.gameObject.SetActive(true);
                    _btnEquip.gameObject.SetActive(true);

                    _labelBtnEquip.text = _selectedDto.equiped ? QLanguage.GetLangCustom("Common_Unequip") : QLanguage.GetLangCustom("Common_Equip");
                    SetBtnCollect(_selectedDto.save);
                }

                _descT.gameObject.SetActive(true);
            }
            else
            {
                _descT.gameObject.SetActive(false);
            }
            if (_curTab == 3)
            {
                // The empty-list hint shows only on the devour tab when no row was built.
                _upgradeDescT.gameObject.SetActive(_upgradeListObjects.Count == 0);
            }
            else
            {
                _upgradeDescT.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Loads the toggles from the stored options each time the panel opens, so edits made
        /// before a Close are not kept.
        /// </summary>
        private void ShowOptionPanel()
        {
            for (int i = 0; i < _filterToggles.Length; ++i)
            {
                _filterToggles[i].value = filterOption.GetValue(i);
            }

            _filterPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the attribute number for the current level and, below the cap, for the next level.
        /// </summary>
        private void ShowLvPropPanel(bool open)
        {
            _proInfoPanel.gameObject.SetActive(open);

            if (open && _data.levelInfo != null && _lvCfg != null)
            {
                _lbPro1Value.text = _lvCfg.AttributeNum.ToString();
                _lbPro2Value.text = string.Empty;
                if (_data.levelInfo.lv < _maxLevel)
                {
                    // The next level's config is looked up by id lv + 1. The second value stays
                    // blank at the cap or when that config is missing.
                    SignetLevelUpCfg nextLvCfg = CfgManager.GetConfigById<SignetLevelUpCfg>(_data.levelInfo.lv + 1, false);
                    if (nextLvCfg != null)
                    {
                        _lbPro2Value.text = nextLvCfg.AttributeNum.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The row pointer is cleared first, so a stale row is not kept; DisplaySignetList restores
        /// it only if the selected DTO is still listed.
        /// </summary>
        private void ShowItemList(bool repositionList)
        {
            _selectedItem = null;
            if (_curTab < 3)
            {
                int elemType = GetStoneTypeFromTab(_curTab);
                DisplaySignetList(elemType, ListType.Equip, repositionList);
                DisplaySignetList(elemType, ListType.Unequip, repositionList);
            }
            else
            {
                DisplaySignetList(-1, ListType.Upgrade, repositionList);
            }

            UpdateSelection();
            ShowItemDesc();
        }

        //吞噬可吞噬物品列表
        private void AddDevourList(Transform last, Transform item, SignetDto dto)
        {
            if (last != null && last != item)
            {
                last.Find("Hook").gameObject.SetActive(false);
            }
            if (item != null && dto != null)
            {
                GameObject hook = item.Find("Hook").gameObject;
                SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(dto.cfgId, false);

                if (_devourDto == dto)
                {
                    _devourDto = null;
                    hook.SetActive(false);
                    _totalSelectedExp = 0;
                }
                else
                {
                    _devourDto = dto;
                    hook.SetActive(true);
                    // The pending exp is just this one signet's config Exp; picking a signet worth
                    // 40 shows 40, and picking it again shows 0.
                    _totalSelectedExp = cfg.Exp;
                }         
            }
            UpdateDevourInfo();
        }

        /// <summary>
        /// Runs only on the devour tab with level data.
        /// </summary>
        private void UpdateDevourInfo()
        {
            if (_curTab == 3 && _lvCfg != null && _data.levelInfo != null)
            {
                // The cost is one LevelupPrice when a target is chosen, else 0: with a price of
                // 500 it shows 500, or 0 with no target.
                _lbUpgradeSelectedCost.text = QLanguage.GetLangCustom("Signet_Upgrade_Selected_Cost") + (_devourDto != null ? 1 : 0) * _lvCfg.LevelupPrice;
                _lbUpgradeSelectedExp.text = QLanguage.GetLangCustom("Signet_Upgrade_Selected_Exp") + _totalSelectedExp;
                QCommon.SetBtnEnabled(_btnDevour, _devourDto != null);
                // The hint shows when exp already exceeds LevelupExp, the mark is below the cap,
                // and the config's LevelLimit is above the player's level.
                _lbUpgradeLimitHint.gameObject.SetActive(_lvCfg.LevelLimit > QYPlayerInfoData.Instance.Level &&
                    _data.levelInfo.exp > _lvCfg.LevelupExp && _data.levelInfo.lv < _maxLevel);
            }
        }

        /// <summary>
        /// 更新负重
        /// </summary>
        private void UpdateTotalWeight()
        {
            // On the devour tab this asks for type 4.
            int stoneType = GetStoneTypeFromTab(_curTab);
            _totalEquippedWeight = _data.GetWeightByType(stoneType);
        }

        private void UpdateSelection()
        {
            if (_tItemHL != null)
            {
                if (_selectedItem != null)
                {                    
                    // The highlight is moved under the selected row at local zero, so it follows
                    // the row when the grid repositions.
                    _tItemHL.parent = _selectedItem;
                    _tItemHL.localPosition = Vector3.zero;
                    _tItemHL.gameObject.SetActive(true);

                    if (_spriteItemHL != null)
                    {
                        // Tells the NGUI sprite that its parent has changed, so it is drawn under
                        // the new row.
                        _spriteItemHL.ParentHasChanged();
                    }
                }
                else
                {
                    _tItemHL.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Destroys this list's old rows, then builds one row per DTO that passes the type, filter
        /// and save checks, and ends with a grid reposition.
        /// </summary>
        private void DisplaySignetList(int elemType, ListType listType, bool repositionList)
        {
            List<SignetDto> srcList;
            List<GameObject> listObjs;
            string formatName;
            UIGrid uiGrid;

            Transform uiGridT;
            UIScrollView uiScroll;

            if (listType == ListType.Equip)
            {
                srcList = _equippedList;
                listObjs = _eqListObjects;
                formatName = "EItem_";
                uiGrid = _gridEquipped;
                uiGridT = _gridEquippedT;
                uiScroll = _srcEquipped;

            }
            else if (listType == ListType.Unequip)
            {
                srcList = _unequippedList;
                listObjs = _uneqListObjects;
                formatName = "UItem_";

                uiGrid = _gridUnEquipped;
                uiGridT = _gridUnEquippedT;
                uiScroll = _srcUnEquipped;

            }
            else
            {
                srcList = _unequippedList;
                listObjs = _upgradeListObjects;
                formatName = "Item_";
                uiGrid = _gridUpgrade;
                uiGridT = _gridUpgradeT;
                uiScroll = _srcUpgrade;
            }

            for (int i = 0; i < listObjs.Count; ++i)
            {
                if (listObjs[i] != null)
                {
                    // A highlight that sits under a row being destroyed would be destroyed with
                    // it, so it is first hidden and moved back under the grid.
                    if (_tItemHL != null && _tItemHL.parent.gameObject == listObjs[i])
                    {
                        _tItemHL.gameObject.SetActive(false);
                        _tItemHL.parent = uiGridT;
                    }
                    listObjs[i].gameObject.SetActive(false);
                    // Unity destroys the object later in the frame, so the row is hidden first so
                    // that it does not show until then.
                    UnityEngine.Object.Destroy(listObjs[i]);
                }
            }

            listObjs.Clear();

            for (int i = 0; i < srcList.Count; ++i)
            {
                SignetDto dto = srcList[i];

                SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(dto.cfgId, false);
                // Upgrade rows skip the type check, equipped rows skip the filter, and saved
                // signets never appear on the devour tab.
                if((listType == ListType.Upgrade || cfg.Type == elemType) && 
                    (listType == ListType.Equip || QSignetLogic.FilterElement(dto, filterOption)) &&
                    !(listType == ListType.Upgrade && dto.save))
                {
                    GameObject newItem = (GameObject)GameObject.Instantiate(tplListItem.gameObject);
                    // The suffix is the index in srcList; OnClickItem and Handler_EatSignet read
                    // it back to find the DTO.
                    newItem.name = formatName + i;
                    Transform tItem = newItem.transform;
                    tItem.parent = uiGridT;
                    tItem.LocalNormalize();                    

                    UIEventListener.Get(newItem).onClick = OnClickItem;
                    listObjs.Add(newItem);
                    DisplayItemIcon(tItem, dto);

                    newItem.SetActive(true);

                    // Finds the selected DTO's row again in the rebuilt list.
                    if (_selectedDto == dto)
                    {
                        _selectedItem = tItem;
                    }
                }
            }

            // The grid always re-lays out; the scroll view returns to its start only when the
            // caller asks.
            uiGrid.repositionNow = true;

            if (repositionList)
            {
                uiScroll.ResetPosition();
            }
        }

        /// <summary>
        /// Sets the icon and quality border from the DTO's cfgId, draws the attribute marks, and
        /// shows the State marker for signets that QSignetLogic reports as new.
        /// </summary>
        private void DisplayItemIcon(Transform item, SignetDto dto)
        {
            UISprite icon = item.GetComponent<UISprite>();
            UISprite border = item.Find("Border").GetComponent<UISprite>();

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dto.cfgId, dto);
            QCommon.SetIconSprite(icon, param.Icon, param.AtlasName);
            QCommon.SetBorderSprite(border, param.Quality, null);

            QCommon.ShowSignetAttribute(item, dto);

            item.Find("State").gameObject.SetActive(QSignetLogic.IsItemNew(dto.id));
        }

        private void SetFilterOption(UIToggle[] toggles)
        {
            // A fixed size of 9 matches _filterToggles.
            bool[] values = new bool[9];
            for (int i = 0; i < toggles.Length; ++i)
            {
                values[i] = toggles[i].value;
            }

            filterOption.SetValues(values);
        }

        private void ClearFilterOption()
        {
            filterOption.Clear();
        }



        /// <summary>
        /// Destroys the previous mark effects so that switching tabs does not stack them. It then
        /// plays the mark effect picked by stone type, with the default effect for any other type,
        /// including tab 3's type 4.
        /// </summary>
        private void PlayCommonFx()
        {
            for (int i = 0; i < _fxCommon.Count; i++)
            {
                if (_fxCommon[i] != null)
                {
                    GameObject.Destroy(_fxCommon[i].gameObject);
                }            
            }
            _fxCommon.Clear();
            //等级印记特效
            QFxManager.FxInfo info;
            int stoneType = GetStoneTypeFromTab(_curTab);
            string LvFxName;
            switch (stoneType)
            {
                case 1:
                    LvFxName = "8_FZ_dengji_01_hong_fx";
                    break;
                case 2:
                    LvFxName = "8_FZ_dengji_01_huang_fx";
                    break;
                case 3:
                    LvFxName = "8_FZ_dengji_01_lan_fx";
                    break;
                default:
                    LvFxName = "8_FZ_shengji_01_fx";
                    break;


            }

            info = QFxManager.Instance.CreateFx(LvFxName,
                QFxType.UI, _fxCommonPos[_curTab], Vector3.zero, Quaternion.identity, false);
            if (info != null && info.fxObject != null)
            {
                Transform fxT = info.fxObject.transform;
                fxT.localScale = Vector3.one;
                _fxCommon.Add(fxT);
            }
            //等级印记星光特效
            if (_curTab < 3)
            {
                string[] StarFxName = { "8_FZ_dengji_02_fx", "8_FZ_dengji_03_fx", "8_FZ_dengji_04_fx" };
                // On element tabs one star effect is added per full 10 levels, at most 3: level 25
                // gives 2 (the first two names), and level 40 gives 4, capped to 3.
                int count = _data.levelInfo.lv / 10;
                count = Mathf.Min(count, 3);
                for (int i = 0; i < count; i++)
                {
                    info = QFxManager.Instance.CreateFx(StarFxName[i],
                QFxType.UI, _fxCommonPos[_curTab], Vector3.zero, Quaternion.identity, false);
                    if (info != null && info.fxObject != null)
                    {
                        Transform fxT = info.fxObject.transform;                        
                        fxT.localScale = Vector3.one;                        
                        _fxCommon.Add(fxT);
                    }
                }
            }
        }
        /// <summary>
        /// Plays at the devour anchor on every devour response.
        /// </summary>
        private void PlayDevourFx()
        {
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_FZ_tunshi_01_fx",
                QFxType.UI, _fxDevPos, Vector3.zero, Quaternion.identity, true, 1);
            if (info != null && info.fxObject != null)
            {
                Transform fxT = info.fxObject.transform;
                fxT.localScale = Vector3.one;
            }
        }
        /// <summary>
        /// Plays at the current tab's mark anchor, which is Common_4 on the devour tab.
        /// </summary>
        private void PlayLevelUpFx()
        {
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_FZ_shengji_02_fx",
                QFxType.UI, _fxCommonPos[_curTab], Vector3.zero, Quaternion.identity, true, 3);
            if (info != null && info.fxObject != null)
            {
                Transform fxT = info.fxObject.transform;
                fxT.localScale = Vector3.one;
            }
        }
        /// <summary>
        /// Does nothing when the signet was unequipped.
        /// </summary>
        private void PlayEquipFx(SignetDto dto, Transform item)
        {    
            if (dto.equiped)
            {
                QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_FZ_anzhuang_01_fx",
                QFxType.UI, _fxEquipPos, Vector3.zero, Quaternion.identity, true, 2);
                if (info != null && info.fxObject != null)
                {
                    Transform fxT = info.fxObject.transform;
                    fxT.localScale = Vector3.one;
                }
            }
            
        }
        private void LockUI()
        {
            _lockUI = true;
        }

        private void UnLockUI()
        {
            _lockUI = false;
        }

        private bool IsUILocked
        {
            get { return _lockUI; }
        }

        /// <summary>
        /// Resets the selection, devour target and pending exp, then recopies both lists from the
        /// bag. It reads _data.levelInfo.lv, so the level info has to be set before any call.
        /// </summary>
        private void GetDataUpdate()
        {
            _selectedDto = null;
            _selectedItem = null;
            _devourDto = null;
            _totalSelectedExp = 0;
            _lvCfg = CfgManager.GetConfigById<SignetLevelUpCfg>(_data.levelInfo.lv, false);
            bagGoods.GetListCopySignet(ref _equippedList, QBagGoods.CopyListOption.Equiped);
            bagGoods.GetListCopySignet(ref _unequippedList, QBagGoods.CopyListOption.UnEquiped);
        }

        /// <summary>
        /// Tabs 0 to 2 map to the fire, wind and water types; tab 3 and any other value give 4.
        /// </summary>
        private int GetStoneTypeFromTab(int tab)
        {
            switch (tab)
            {
                case 0:
                    return (int)SignetType.SIGNET_TYPE_FIRE;
                case 1:
                    return (int)SignetType.SIGNET_TYPE_WIND;
                case 2:
                    return (int)SignetType.SIGNET_TYPE_WARTER;
                case 3:
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Shows the select areas for tabs 0 to 2 or the upgrade areas for tab 3, and highlights
        /// the chosen tab. It then clears the filter, selection and devour target and redraws
        /// everything for the new tab.
        /// </summary>
        private void SwitchTab(int id)
        {
            _curTab = id;
            switch (_curTab)
            {
                case 0:
                case 1:
                case 2:
                    _AreaSelectTop.gameObject.SetActive(true);
                    _AreaSelectBottom.gameObject.SetActive(true);
                    _AreaUpgradeTop.gameObject.SetActive(false);
                    _AreaUpgradeBottom.gameObject.SetActive(false);
                    break;
                case 3:
                    _AreaSelectTop.gameObject.SetActive(false);
                    _AreaSelectBottom.gameObject.SetActive(false);
                    _AreaUpgradeTop.gameObject.SetActive(true);
                    _AreaUpgradeBottom.gameObject.SetActive(true);
                    break;
            }

            for (int i = 0; i < _tabs.Length; ++i)
            {
                // The tween plays forward on the chosen tab and in reverse on the others.
                _tabs[i].GetComponent<UIPlayTween>().Play(i == _curTab);
                _tabs[i].Find("Highlight").gameObject.SetActive(i == _curTab);
            }

            filterOption.Clear();
            _selectedItem = null;
            _selectedDto = null;
            _devourDto = null;

            // The weight is updated before ShowMark prints it, and the list is rebuilt with the
            // scroll reset before the selection and description are redrawn.
            UpdateTotalWeight();
            ShowItemList(true);            

            UpdateSelection();
            ShowItemDesc();
            UpdateDevourInfo();
            ShowMark();

            PlayCommonFx();
        }

        private void SetBtnCollect(bool saved)
        {
            // The sprite suffix is 1 for a saved signet and 2 otherwise, and the label switches
            // between collected and not collected to match.
            _btnCollect.GetComponent<UISprite>().spriteName = "pet_sc_00" + (saved ? 1 : 2);
            _btnCollect.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom(saved ? "Common_Collected" : "Common_Not_Collected");
        }
    }
}
