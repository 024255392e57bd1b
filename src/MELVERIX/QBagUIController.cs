/*
 * Drives a five-tab bag window that lists the player's items in rows of four, shows the details of
 * the selected item and offers actions on it. PreInit caches the data source and looks up every UI
 * node, and PostInit fills the window through the same bag-update handler that later events use.
 * That handler copies the unequipped signets, rebuilds one CommonBagItem list per tab in
 * commonBagItemDic, sizes the recycled row grid, refreshes the tab badges and restores the
 * selection. Clicking a cell or a tab ends in DisplayItem, which records the item in
 * selectedBagItem. DisplayItem then passes it to one Display*Info method by config type, which
 * shows one detail panel and binds the buttons. The button handlers read selectedBagItem,
 * including the price and sell type that DisplaySellPrice stored there, so an item must be
 * displayed before any button acts on it.
 */
#pragma warning disable 108

namespace MELVERIX
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 提供通用的背包物品显示及操作。显示规则：1、不能同类物品不能混叠；2、同类物品也有不同的显示形式；3、品质表现形式；
    /// </summary>
    public class QBagUIController : QBaseController
    {
        /// <summary>
        /// Tab count. It sizes the four tab arrays, and tab indexes 0 to 4 are the keys that
        /// GetItemCountByBagType, InitBagItem and UpdateTabState switch on.
        /// </summary>
        private const int TAB_NUM = 5;
        /// <summary>
        /// Size of the refine property label array. InitUI and DisplayEquimpmentInfo fill and show
        /// these labels with literal loops of four that match this value.
        /// </summary>
        private const int XL_NUM = 4;
        /// <summary>
        /// Size of the Buttons array. SetBtnPos lays out, resizes and hides exactly four buttons,
        /// so it must stay in step with this value.
        /// </summary>
        private const int BUTTON_NUM = 4;

        private GameObject BtnClose;
        private UIGrid Grids;
        private UIScrollView ScrollViews;
        private Transform NoItem;
        private Transform TotalCount;
        private UILabel TotalCountLabel;
        private UILabel TotalCountFullDesc;
        private Transform EquipmentInfo;
        private Transform RedPacketInfo;
        private Transform RedPacketInfoIcon;
        private UILabel RedPacketDesc1;
        private UILabel RedPacketDesc2;
        private UILabel RedPacketDesc3;
        private UILabel RedPacketDesc;
        private UILabel RedPacketName;
        private UISprite EquipmentInfo_Icon;
        private UILabel EquipmentInfo_Name;
        private UILabel EquipmentInfo_Type;
        private UILabel EquipmentInfo_Level;
        private UILabel EquipmentInfo_Desc;
        private UILabel EquipmentInfo_StrengthName;
        private UILabel EquipmentInfo_StrengthValue;
        private UILabel EquipmentInfo_Prop1Name;
        private UILabel EquipmentInfo_Prop1Value;
        private UILabel EquipmentInfo_Prop2Name;
        private UILabel EquipmentInfo_Prop2Value;
        private Transform EquipmentInfo_XiLian;
        private UILabel EquipmentInfo_XiLian_XLName;
        private Transform EquipmentInfo_Gem;
        private Transform SpecialEquipmentInfo;
        private Transform GiftInfo;
        private UISprite GiftInfo_Icon;
        private UILabel GiftInfo_Name;
        private UILabel GiftInfo_Type;
        private UILabel GiftInfo_Level;
        private UILabel GiftInfo_Desc;
        private GameObject GiftInfo_Gift_Icon_Prefab;
        private Transform CommonInfo;
        private Transform CommonInfoIcon;
        private UILabel CommonInfo_Name;
        private UILabel CommonInfo_Type;
        private UILabel CommonInfo_Level;
        private UILabel CommonInfo_Desc;
        private UILabel CommonInfo_NeedCount;
        private Transform CommonInfo_GainWay;
        private Transform PetSpiritInfo;
        private UILabel PetSpiritInfo_Name;
        private UISprite PetSpiritInfo_Icon;
        private UISprite PetSpiritInfo_Border;
        private Transform PetSpiritInfo_Bind;
        private UILabel PetSpiritInfo_Desc;
        private UILabel PetSpiritInfo_RequiredQLevel;
        private UILabel PetSpiritInfo_Prop_Potential;
        private Transform SignetInfo;
        private UILabel SignetInfo_Name;
        private UISprite SignetInfo_Icon;
        private UISprite SignetInfo_Border;
        private UILabel SignetInfo_Weight;
        private UILabel SignetInfo_Desc;
        /// <summary>
        /// Index of the current tab, 0 to 4. It is the key into commonBagItemDic and into the bag
        /// limit and full-state arrays. It starts at 0 and is changed only by OnClick_Tab.
        /// </summary>
        private int ActiveTabId;
        /// <summary>
        /// Bag data singleton cached in PreInit. The gift, fragment, gem and sell handlers send
        /// their requests through it.
        /// </summary>
        private QBagData data;
        /// <summary>
        /// Row template. InitUI gives its Grid four cell clones, and the grid loop clones whole
        /// rows from it, so one row always carries four item slots.
        /// </summary>
        private Transform prefabBagItemList;
        private Transform prefabBagItem;
        private Transform prefabSubItem_SI;
        private Transform prefabSubItem_SB;
        private Transform prefabSubItem_GM;
        private Transform prefabSubItem_PF;
        private Transform prefabSubItem_SBS;
        /// <summary>
        /// Item now shown in the detail panel, shared by every button handler. Its index is the
        /// position in the current tab's list. It is created on the first display, reused and
        /// cleared on later ones, and set to null when the window closes.
        /// </summary>
        private QSelectedBagItemParam selectedBagItem;
        /// <summary>
        /// Guards the one-time binding of gridLoop. Later calls only update the row count instead
        /// of initialising again.
        /// </summary>
        private bool hasInitGridLoop;
        private QGridLoop gridLoop;
        /// <summary>
        /// Last pet spirit shown. The level-up event redraws from it, and the upgrade and decompose
        /// buttons hand it to the pet data.
        /// </summary>
        private PetSpiritDto selectPetSpiritDto;
        /// <summary>
        /// Set by a tab click so that the next OnEndScroll shows the first item of the new tab
        /// once, then cleared.
        /// </summary>
        private bool isClickTab;
        /// <summary>
        /// Compose threshold written by DisplayMaterialInfo for the material on display.
        /// OnClick_BtnFragmentCompose reads it to decide whether a pet fragment stack is large
        /// enough for the quantity dialog.
        /// </summary>
        private int RequiredCountForCompose;
        /// <summary>
        /// Single highlight object that is moved under whichever cell is selected, so only one cell
        /// can look selected at a time.
        /// </summary>
        private Transform highLightTemplate;
        /// <summary>
        /// Local position of the refine block, recorded in InitUI. The gem block is moved here when
        /// an equipment has no refine section, which closes the gap.
        /// </summary>
        private Vector3 EquipmentXLPos;
        /// <summary>
        /// Original local position of the gem block, used when both refine and gem sections are
        /// shown.
        /// </summary>
        private Vector3 EquipmentGemPos;
        /// <summary>
        /// Price label last written by DisplaySellPrice, kept so that UpdateSellPrice_Handler can
        /// change the shown price without redrawing the panel.
        /// </summary>
        private UILabel btnPriceLabel;
        /// <summary>
        /// Gift stacks with fewer items than this are opened directly, one at a time. With the
        /// value 2, a stack of 1 opens at once and a stack of 2 or more opens the quantity dialog.
        /// </summary>
        private int mAllowOpenBatchBagNum = 2;
        private UIToggle[] Tabs = new UIToggle[TAB_NUM];
        private UILabel[] TabNames = new UILabel[TAB_NUM];
        private Transform[] TabNewStateArray = new Transform[TAB_NUM];
        private Transform[] TabFullStateArray = new Transform[TAB_NUM];
        private readonly UILabel[] EquipmentInfo_XiLian_PropNames = new UILabel[XL_NUM];
        private readonly UISprite[] EquipmentInfo_Gem_Icons = new UISprite[3];
        private readonly UISprite[] EquipmentInfo_Gem_Icon_Qualitys = new UISprite[3];
        private List<GameObject> GiftInfoIconList = new List<GameObject>();
        private Transform[] PetSpiritInfo_PropTrans = new Transform[3];
        private UISprite[] PetSpiritInfo_SkillIcon = new UISprite[3];
        private UILabel[] PetSpiritInfo_SkillDesc = new UILabel[3];
        private UILabel[] SignetInfo_Attr = new UILabel[3];
        private readonly GameObject[] Buttons = new GameObject[BUTTON_NUM];
        /// <summary>
        /// Unequipped signets copied from the bag on every bag update. Tab 3 lists and counts them,
        /// so the copy must be refreshed before InitBagItem runs.
        /// </summary>
        private List<SignetDto> _trimedSignetList = new List<SignetDto>();
        /// <summary>
        /// Display list per tab, keyed 0 to 4 and rebuilt on each bag update. A position in a list
        /// is the item index used everywhere else: row = index / 4, column = index % 4, and the
        /// cell name is "Item_" + index.
        /// </summary>
        private Dictionary<int, List<CommonBagItem>> commonBagItemDic = new Dictionary<int, List<CommonBagItem>>();

        /// <summary>
        /// Refreshes the bag full-state flags before anything reads them, caches the data source
        /// and resolves all UI references. Filling the lists waits for PostInit.
        /// </summary>
        protected override void PreInit()
        {
            QYBagData.Instance.UpdateBagFullState();
            this.data = QBagData.Instance;
            this.InitUI();
        }

        /// <summary>
        /// The first fill goes through the same handler as later bag and gem update events, so the
        /// first build and every refresh follow one path. The handler ignores its parameter, which
        /// is why null is passed.
        /// </summary>
        protected override void PostInit()
        {
            this.UpdateBagData_Handler(null);
        }

        /// <summary>
        /// Drops the signet copy. The other per-tab lists are rebuilt on each update and are not
        /// cleared here.
        /// </summary>
        protected override void DoDestroy()
        {
            this._trimedSignetList.Clear();
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(190101);
        }

        /// <summary>
        /// Bag and gem updates both trigger a full rebuild. The sell-price, full-state and
        /// pet-spirit level-up events only refresh one part of the window each.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_GEM_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_BAG_UPDATE_SELL_PRICE, new QEventCenter.Event_Handler(this.UpdateSellPrice_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_BAG_UPDATE_FULL_STATE, new QEventCenter.Event_Handler(this.UpdateBagFullState_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_LEVELUP_SPIRIT, new QEventCenter.Event_Handler(this.LevelUpPetSpirit_Handler));
        }

        /// <summary>
        /// Mirrors RegisterEvent one for one. When an event is added or removed, keep both lists in
        /// step.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_GEM_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_BAG_UPDATE_SELL_PRICE, new QEventCenter.Event_Handler(this.UpdateSellPrice_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_BAG_UPDATE_FULL_STATE, new QEventCenter.Event_Handler(this.UpdateBagFullState_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_LEVELUP_SPIRIT, new QEventCenter.Event_Handler(this.LevelUpPetSpirit_Handler));
        }

        /// <summary>
        /// Resolves every node by a fixed path under Root/Panel and binds the fixed click handlers.
        /// If a node is renamed or missing in the prefab, the lookup fails here with a null
        /// reference before any data is shown.
        /// </summary>
        private void InitUI()
        {
            Transform parent = base.transform.FindChild("Root/Panel");
            this.BtnClose = parent.FindChild("BtnClose").gameObject;
            UIEventListener.Get(this.BtnClose).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnClose);
            // The single-cell template stays hidden. InitUI clones it four times into the row
            // template below.
            this.prefabBagItem = parent.FindChild("TemplateItem");
            this.prefabBagItem.gameObject.SetActive(false);
            this.prefabBagItemList = parent.FindChild("TemplateItemList");
            this.prefabBagItemList.gameObject.SetActive(false);
            // Mark templates for cells. GetSubItem clones them into a cell the first time a mark
            // is needed, so they stay hidden here.
            Transform subItemTemplateTrans = parent.FindChild("TemplateSubItem");
            this.prefabSubItem_SI = subItemTemplateTrans.FindChild("Signet");
            this.prefabSubItem_SB = subItemTemplateTrans.FindChild("PlayerSkillBook");
            this.prefabSubItem_SBS = subItemTemplateTrans.FindChild("SkillBookSymbol");
            this.prefabSubItem_GM = subItemTemplateTrans.FindChild("GemMark");
            this.prefabSubItem_PF = subItemTemplateTrans.FindChild("PetFragement");
            this.prefabSubItem_SI.gameObject.SetActive(false);
            this.prefabSubItem_SB.gameObject.SetActive(false);
            this.prefabSubItem_GM.gameObject.SetActive(false);
            this.prefabSubItem_PF.gameObject.SetActive(false);
            this.prefabSubItem_SBS.gameObject.SetActive(false);
            // The highlight is reparented under the selected cell by SetItemHighLight and is not
            // cloned.
            this.highLightTemplate = parent.FindChild("TemplateHighLight");
            Transform btnHelpTrans = parent.FindChild("BtnHelp_1");
            UIEventListener.Get(btnHelpTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnHelp);
            UILabel component = parent.FindChild("LabelTitle").GetComponent<UILabel>();
            for (int j = 0; j < this.Tabs.Length; j++)
            {
                // Tabs are renamed "Tab_0" to "Tab_4" so that OnClick_Tab can read the tab index
                // back from the trailing number of the clicked object's name.
                Transform tabTrans = parent.FindChild("Tab" + j);
                tabTrans.name = "Tab_" + j;
                this.Tabs[j] = tabTrans.GetComponent<UIToggle>();
                UIEventListener.Get(this.Tabs[j].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Tab);
                this.TabNames[j] = tabTrans.FindChild("Label").GetComponent<UILabel>();
                this.TabNewStateArray[j] = tabTrans.FindChild("State");
                this.TabNewStateArray[j].gameObject.SetActive(false);
                this.TabFullStateArray[j] = tabTrans.FindChild("Full");
                this.TabFullStateArray[j].gameObject.SetActive(false);
            }
            // Builds one row: four cells named "0" to "3" under the row template's Grid.
            // OnItemChange maps child i of row r to item r * 4 + i, so this count of four must
            // match the /4 and %4 arithmetic used elsewhere.
            UIGrid rowTemplateGrid = this.prefabBagItemList.FindChild("Grid").GetComponent<UIGrid>();
            for (int k = 0; k < 4; k++)
            {
                Transform cellTrans = UnityEngine.Object.Instantiate<GameObject>(this.prefabBagItem.gameObject).transform;
                cellTrans.name = k.ToString();
                cellTrans.parent = rowTemplateGrid.transform;
                cellTrans.LocalNormalize();
                cellTrans.gameObject.SetActive(true);
            }
            // Asks the grid to lay out the four new cells. The row template is then hidden again,
            // because it only serves as the source for rows.
            rowTemplateGrid.repositionNow = true;
            this.prefabBagItemList.gameObject.SetActive(false);
            Transform contentTrans = parent.FindChild("Content");
            this.TotalCount = contentTrans.FindChild("TotalCount");
            this.TotalCountLabel = this.TotalCount.FindChild("Label").GetComponent<UILabel>();
            // Starts the counter empty. UpdateTotalCount writes "count/limit" on the first data
            // fill.
            this.TotalCountLabel.text = string.Empty;
            this.TotalCountFullDesc = this.TotalCount.FindChild("Desc").GetComponent<UILabel>();
            // The "bag full" text stays hidden until UpdateTotalCount finds the active tab full.
            this.TotalCountFullDesc.gameObject.SetActive(false);
            this.Grids = contentTrans.FindChild("List/Grid").GetComponent<UIGrid>();
            this.ScrollViews = contentTrans.FindChild("List").GetComponent<UIScrollView>();
            this.NoItem = parent.FindChild("NoItem");
            this.EquipmentInfo = parent.FindChild("EquipmentInfo");
            this.RedPacketInfo = parent.FindChild("RedPacketInfo");
            Transform redPacketBaseTrans = this.RedPacketInfo.FindChild("BaseInfo");
            this.RedPacketInfoIcon = redPacketBaseTrans.FindChild("Icon");
            this.RedPacketName = redPacketBaseTrans.FindChild("Name").GetComponent<UILabel>();
            this.RedPacketDesc1 = redPacketBaseTrans.FindChild("PropertyDesc1").GetComponent<UILabel>();
            this.RedPacketDesc2 = redPacketBaseTrans.FindChild("PropertyDesc2").GetComponent<UILabel>();
            this.RedPacketDesc = redPacketBaseTrans.FindChild("Desc").GetComponent<UILabel>();
            this.RedPacketDesc3 = redPacketBaseTrans.FindChild("PropertyDesc3").GetComponent<UILabel>();
            Transform baseInfoTrans = this.EquipmentInfo.FindChild("BaseInfo");
            this.EquipmentInfo_Icon = baseInfoTrans.FindChild("Icon").GetComponent<UISprite>();
            this.EquipmentInfo_Name = baseInfoTrans.FindChild("Name").GetComponent<UILabel>();
            this.EquipmentInfo_Type = baseInfoTrans.FindChild("Type").GetComponent<UILabel>();
            this.EquipmentInfo_Level = baseInfoTrans.FindChild("Level").GetComponent<UILabel>();
            this.EquipmentInfo_Desc = baseInfoTrans.FindChild("Desc").GetComponent<UILabel>();
            this.EquipmentInfo_StrengthName = baseInfoTrans.FindChild("StrengthName").GetComponent<UILabel>();
            this.EquipmentInfo_StrengthValue = baseInfoTrans.FindChild("StrengthValue").GetComponent<UILabel>();
            this.EquipmentInfo_Prop1Name = baseInfoTrans.FindChild("Prop1Name").GetComponent<UILabel>();
            this.EquipmentInfo_Prop1Value = baseInfoTrans.FindChild("Prop1Value").GetComponent<UILabel>();
            this.EquipmentInfo_Prop2Name = baseInfoTrans.FindChild("Prop2Name").GetComponent<UILabel>();
            this.EquipmentInfo_Prop2Value = baseInfoTrans.FindChild("Prop2Value").GetComponent<UILabel>();
            this.EquipmentInfo_XiLian = this.EquipmentInfo.FindChild("XiLian");
            this.EquipmentInfo_XiLian_XLName = this.EquipmentInfo_XiLian.FindChild("XLName").GetComponent<UILabel>();
            this.EquipmentInfo_XiLian.FindChild("XLValue").GetComponent<UILabel>();
            // Caches the four refine property labels and hides them. DisplayEquimpmentInfo shows
            // one per saved refined property.
            for (int xlPropIndex = 0; xlPropIndex < 4; xlPropIndex++)
            {
                this.EquipmentInfo_XiLian_PropNames[xlPropIndex] = this.EquipmentInfo_XiLian.FindChild("Prop" + (xlPropIndex + 1) + "Name").GetComponent<UILabel>();
                this.EquipmentInfo_XiLian_PropNames[xlPropIndex].gameObject.SetActive(false);
            }
            // Keeps only x and y of the refine block's position, with z set to 0, so that the gem
            // block can be moved into this spot.
            this.EquipmentXLPos = new Vector3(this.EquipmentInfo_XiLian.localPosition.x, this.EquipmentInfo_XiLian.localPosition.y, 0f);
            this.EquipmentInfo_Gem = this.EquipmentInfo.FindChild("Gem");
            UILabel gemTitleLabel = this.EquipmentInfo_Gem.FindChild("Title").GetComponent<UILabel>();
            gemTitleLabel.text = QLanguage.GetLangCustom("Common_Gem");
            this.EquipmentInfo_Gem.FindChild("Desc").GetComponent<UILabel>();
            // Three gem slot icons, each with a Border child for quality. DisplayEquimpmentInfo
            // renames each icon "Gem_<configId>", which is how OnClick_EquipmentGem learns which
            // gem was tapped.
            for (int gemIndex = 0; gemIndex < this.EquipmentInfo_Gem_Icons.Length; gemIndex++)
            {
                this.EquipmentInfo_Gem_Icons[gemIndex] = this.EquipmentInfo_Gem.FindChild("Icon" + gemIndex).GetComponent<UISprite>();
                this.EquipmentInfo_Gem_Icon_Qualitys[gemIndex] = this.EquipmentInfo_Gem_Icons[gemIndex].transform.FindChild("Border").GetComponent<UISprite>();
                UIEventListener.Get(this.EquipmentInfo_Gem_Icons[gemIndex].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_EquipmentGem);
            }
            // Recorded with z set to 0, like the refine position above.
            this.EquipmentGemPos = new Vector3(this.EquipmentInfo_Gem.localPosition.x, this.EquipmentInfo_Gem.localPosition.y, 0f);
            this.SpecialEquipmentInfo = parent.FindChild("SpecialEquipmentInfo");
            this.GiftInfo = parent.FindChild("GiftInfo");
            this.GiftInfo.gameObject.SetActive(false);
            baseInfoTrans = this.GiftInfo.FindChild("BaseInfo");
            this.GiftInfo_Icon = baseInfoTrans.FindChild("Icon").GetComponent<UISprite>();
            this.GiftInfo_Name = baseInfoTrans.FindChild("Name").GetComponent<UILabel>();
            this.GiftInfo_Type = baseInfoTrans.FindChild("Type").GetComponent<UILabel>();
            this.GiftInfo_Level = baseInfoTrans.FindChild("Level").GetComponent<UILabel>();
            this.GiftInfo_Desc = baseInfoTrans.FindChild("Desc").GetComponent<UILabel>();
            Transform giftTrans = this.GiftInfo.FindChild("Gift");
            giftTrans.FindChild("Desc").GetComponent<UILabel>();
            // Source object for reward icons. DisplayGiftInfo clones it once per reward entry and
            // destroys the clones on the next gift display.
            this.GiftInfo_Gift_Icon_Prefab = giftTrans.FindChild("Icon").gameObject;
            this.GiftInfo.FindChild("GainWay").GetComponent<UILabel>();
            this.CommonInfo = parent.FindChild("CommonInfo");
            this.CommonInfo.gameObject.SetActive(false);
            baseInfoTrans = this.CommonInfo.FindChild("BaseInfo");
            this.CommonInfoIcon = baseInfoTrans.FindChild("Icon");
            this.CommonInfo_Name = baseInfoTrans.FindChild("Name").GetComponent<UILabel>();
            this.CommonInfo_Type = baseInfoTrans.FindChild("Type").GetComponent<UILabel>();
            this.CommonInfo_Level = baseInfoTrans.FindChild("Level").GetComponent<UILabel>();
            this.CommonInfo_Desc = baseInfoTrans.FindChild("Desc").GetComponent<UILabel>();
            this.CommonInfo_NeedCount = baseInfoTrans.FindChild("NeedCount").GetComponent<UILabel>();
            this.CommonInfo_GainWay = this.CommonInfo.FindChild("GainWay");
            this.PetSpiritInfo = parent.FindChild("PetSpiritInfo");
            this.PetSpiritInfo.gameObject.SetActive(false);
            baseInfoTrans = this.PetSpiritInfo.FindChild("BaseInfo");
            this.PetSpiritInfo_Name = baseInfoTrans.FindChild("Name").GetComponent<UILabel>();
            this.PetSpiritInfo_Icon = baseInfoTrans.FindChild("Icon").GetComponent<UISprite>();
            this.PetSpiritInfo_Border = this.PetSpiritInfo_Icon.transform.FindChild("Border").GetComponent<UISprite>();
            this.PetSpiritInfo_Bind = this.PetSpiritInfo_Icon.transform.FindChild("Bind");
            this.PetSpiritInfo_Desc = baseInfoTrans.FindChild("Desc").GetComponent<UILabel>();
            this.PetSpiritInfo_RequiredQLevel = baseInfoTrans.FindChild("RequiedQualificationLevel").GetComponent<UILabel>();
            // The count child under the quality-level label is hidden for good; only the label
            // text is used.
            this.PetSpiritInfo_RequiredQLevel.transform.FindChild("Count").gameObject.SetActive(false);
            Transform propertiesTrans = this.PetSpiritInfo.FindChild("Properties");
            this.PetSpiritInfo_Prop_Potential = propertiesTrans.FindChild("Potential/Value").GetComponent<UILabel>();
            // Three property rows, Prop0 to Prop2. DisplayPetSpiritInfo hides them all and then
            // shows one per property returned for the spirit.
            for (int propIndex = 0; propIndex < this.PetSpiritInfo_PropTrans.Length; propIndex++)
            {
                this.PetSpiritInfo_PropTrans[propIndex] = propertiesTrans.FindChild("Prop" + propIndex);
            }
            Transform skillTrans = this.PetSpiritInfo.FindChild("Skill");
            // Three skill slots. Each gets a Desc label and a click handler that opens skill tips.
            for (int skillIndex = 0; skillIndex < this.PetSpiritInfo_SkillIcon.Length; skillIndex++)
            {
                this.PetSpiritInfo_SkillIcon[skillIndex] = skillTrans.FindChild("Skill_" + skillIndex).GetComponent<UISprite>();
                this.PetSpiritInfo_SkillDesc[skillIndex] = this.PetSpiritInfo_SkillIcon[skillIndex].transform.FindChild("Desc").GetComponent<UILabel>();
                // Every slot starts named "Icon_0". OnClickTips_BtnSkillTips ignores id 0, so a
                // tap on an empty slot does nothing until a skill id is written into the name.
                this.PetSpiritInfo_SkillIcon[skillIndex].transform.name = "Icon_" + 0;
                UIEventListener.Get(this.PetSpiritInfo_SkillIcon[skillIndex].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTips_BtnSkillTips);
            }
            this.SignetInfo = parent.FindChild("SignetInfo");
            baseInfoTrans = this.SignetInfo.FindChild("BaseInfo");
            this.SignetInfo_Name = baseInfoTrans.FindChild("Name").GetComponent<UILabel>();
            this.SignetInfo_Icon = baseInfoTrans.FindChild("Icon").GetComponent<UISprite>();
            this.SignetInfo_Border = baseInfoTrans.FindChild("Icon/Border").GetComponent<UISprite>();
            this.SignetInfo_Weight = baseInfoTrans.FindChild("Weight").GetComponent<UILabel>();
            this.SignetInfo_Desc = baseInfoTrans.FindChild("Desc").GetComponent<UILabel>();
            // Attribute labels Attr_1 to Attr_3, filled by QSignetLogic.ShowStoneAttributeDesc for
            // the shown signet.
            for (int attrIndex = 0; attrIndex < 3; attrIndex++)
            {
                this.SignetInfo_Attr[attrIndex] = baseInfoTrans.FindChild("Attr_" + (attrIndex + 1)).GetComponent<UILabel>();
            }
            Transform btnsTrans = parent.FindChild("Btns");
            // Caches Btn1 to Btn4 and hides them. These buttons have no fixed role: each
            // Display*Info method renames them, relabels them and rebinds their click handler for
            // the item on display.
            for (int btnIndex = 0; btnIndex < this.Buttons.Length; btnIndex++)
            {
                this.Buttons[btnIndex] = btnsTrans.FindChild("Btn" + (btnIndex + 1)).gameObject;
                this.Buttons[btnIndex].SetActive(false);
            }
            // Every detail panel starts hidden. The first DisplayItem or the empty-tab path
            // decides what becomes visible.
            this.NoItem.gameObject.SetActive(false);
            this.GiftInfo_Gift_Icon_Prefab.SetActive(false);
            this.EquipmentInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(false);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);
            this.RedPacketInfo.gameObject.SetActive(false);
            // Language keys for the tab labels, in tab order. Entry i labels tab i, so the five
            // entries must match TAB_NUM and the tab contents used in InitBagItem.
            string[] strArray = new string[] { "Bag_Common", "Common_Equip", "Bag_Material", "Bag_CrystalNucleus", "Common_Gem" };
            UILabel titleLabel = parent.FindChild("LabelTitle").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangWithSpace("PetDeposit_BAG", 2);
            for (int tabIndex = 0; tabIndex < this.TabNames.Length; tabIndex++)
            {
                this.TabNames[tabIndex].text = QLanguage.GetLangCustom(strArray[tabIndex]);
            }
            UILabel noItemLabel = this.NoItem.FindChild("Label").GetComponent<UILabel>();
            noItemLabel.text = QLanguage.GetLangCustom("Bag_ItemTips");
            UILabel potentialLabel = propertiesTrans.FindChild("Potential").GetComponent<UILabel>();
            potentialLabel.text = QLanguage.GetLangCustom("Common_Potencial");
            this.TotalCountFullDesc.text = QLanguage.GetLangCustom("Bag_FullDesc");
            UILabel giftDescLabel = this.GiftInfo.FindChild("Gift/Desc").GetComponent<UILabel>();
            giftDescLabel.text = QLanguage.GetLangCustom("Bag_OpenGiftDesc");
        }

        /// <summary>
        /// Counts a tab's items from the live bag and gem data, not from commonBagItemDic. Tab 3
        /// adds the signet copy, so that copy must be current. With isGroup set it returns the
        /// number of rows of four, rounding up.
        /// </summary>
        private int GetItemCountByBagType(int index, bool isGroup = false)
        {
            int count = 0;
            QBagGoods bagGoods = QYBagData.Instance.BagGoods;
            switch (index)
            {
                case 0:
                    count = bagGoods.CommonList.Count + bagGoods.CombatItemList.Count;
                    break;

                case 1:
                    count = bagGoods.EquipmentList.Count;
                    break;

                case 2:
                    count = bagGoods.MaterialList.Count;
                    break;

                case 3:
                    count = (bagGoods.SkillBookList.Count + bagGoods.ExpBookList.Count) + bagGoods.PetSpiritList.Count + _trimedSignetList.Count;
                    break;

                case 4:
                    count = QYGemData.Instance.GemList.Count;
                    break;
            }
            if (isGroup)
            {
                // Ceiling division by 4. For example, 9 items give 9 / 4 = 2 plus 1 for the
                // remainder, so 3 rows; 8 items give exactly 2 rows; 0 items give 0 rows.
                count = (count / 4) + ((count % 4) == 0 ? 0 : 1);
            }
            return count;
        }

        /// <summary>
        /// Sizes the recycled grid for the given tab's list, using the same ceiling division as
        /// GetItemCountByBagType. The first call binds the row and end-of-scroll callbacks and
        /// initialises with the given container and template. Later calls ignore trans and template
        /// and only pass the new row count. It ends by refreshing the count label.
        /// </summary>
        private void InitGridLoop(int index, Transform trans, Transform template)
        {
            int num = commonBagItemDic[index].Count;
            // For example, a list of 13 items gives 13 / 4 = 3 plus 1, so 4 rows.
            num = (num / 4) + ((num % 4) == 0 ? 0 : 1);
            if (!this.hasInitGridLoop)
            {
                this.hasInitGridLoop = true;
                this.gridLoop = trans.GetComponent<QGridLoop>();
                this.gridLoop.SetDelegate(new QGridLoop.OnItemChange(this.OnItemChange), new QGridLoop.OnEndScroll(this.OnEndScroll));
                this.gridLoop.Init(num, 6, template);
            }
            else
            {
                this.gridLoop.UpdateDataSource(num);
            }
            this.UpdateTotalCount();
        }

        /// <summary>
        /// Shows "count/limit" for the active tab, using the size of the display list. For example,
        /// 37 items with a limit of 100 show "37/100". A limit of 99999 or more hides the counter
        /// block altogether, and the full text follows IsBagFull for the tab.
        /// </summary>
        private void UpdateTotalCount()
        {
            if (QYBagData.Instance.BagGoodsCountLimitArray[ActiveTabId] >= 99999)
            {
                TotalCount.gameObject.SetActive(false);
            }
            else
            {
                TotalCount.gameObject.SetActive(true);
                TotalCountFullDesc.gameObject.SetActive(QYBagData.Instance.IsBagFull(ActiveTabId));
                TotalCountLabel.text = string.Empty + commonBagItemDic[ActiveTabId].Count + "/" + QYBagData.Instance.BagGoodsCountLimitArray[ActiveTabId];
            }
        }

        /// <summary>
        /// Grid loop callback for one row cell. cellInfo.index is the row number. Rows at or beyond
        /// the tab's row count are hidden. Otherwise child i shows item index * 4 + i; for example,
        /// row 2, child 3 shows item 11. Children past the end of the list are hidden. The click
        /// handler is bound again each time, because the cells are recycled between rows.
        /// </summary>
        private void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform item = cellInfo.transCell.transform;
            int index = cellInfo.index;
            if (index >= GetItemCountByBagType(ActiveTabId, true))
            {
                item.gameObject.SetActive(false);
            }
            else
            {
                List<CommonBagItem> list = commonBagItemDic[ActiveTabId];
                UIGrid comp = item.FindChild("Grid").GetComponent<UIGrid>();
                for (int i = 0; i < comp.transform.childCount; i++)
                {
                    Transform child = comp.transform.GetChild(i);
                    int itemIndex = (index * 4) + i;
                    if (itemIndex < list.Count)
                    {
                        child.gameObject.SetActive(true);
                        child.name = "Item_" + itemIndex;
                        this.SetItem(child, itemIndex);
                        UIEventListener.Get(child.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Item);
                        if (this.selectedBagItem != null)
                        {
                            // The highlight is shared by all cells. When the selected item's row
                            // is on screen, only the matching child receives the highlight. When
                            // that row has been recycled, the highlight is hidden instead, so that
                            // it does not stay on a cell that now shows another item.
                            if (gridLoop.GetUsedCellList().ContainsKey(this.selectedBagItem.index / 4))
                            {
                                if (this.selectedBagItem.index == itemIndex)
                                {
                                    this.SetItemHighLight(child);
                                }
                            }
                            else
                            {
                                this.SetItemHighLight(null);
                            }

                        }

                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
                // Children were switched on or off above, so the row grid is asked to lay them out
                // again.
                comp.repositionNow = true;
            }
        }

        /// <summary>
        /// After a tab switch, ResetToBegin scrolls the list back to the top. When that scroll
        /// ends, the first item of the tab is shown again once, with the row cells in place.
        /// Clearing the flag keeps ordinary user scrolls from resetting the selection.
        /// </summary>
        private void OnEndScroll()
        {
            if (this.isClickTab)
            {
                this.DisplayDefaultItem(this.ActiveTabId);
                this.isClickTab = false;
            }
        }

        /// <summary>
        /// Order matters: the signet copy feeds InitBagItem, the rebuilt lists feed the grid row
        /// count and the counter, and only then can the previous selection be found again. The
        /// parameter is not read, which lets PostInit call this with null.
        /// </summary>
        private void UpdateBagData_Handler(object param)
        {
            QBagGoods bagGoods = QYBagData.Instance.BagGoods;
            bagGoods.GetListCopySignet(ref _trimedSignetList, QBagGoods.CopyListOption.UnEquiped);
            this.InitBagItem();
            this.InitGridLoop(ActiveTabId, Grids.transform, this.prefabBagItemList);
            UpdateTabState();
            this.DisplayOriItemInfo();
        }

        /// <summary>
        /// A full-state change only touches the tab badges and the counter. The lists and the
        /// selection stay as they are.
        /// </summary>
        private void UpdateBagFullState_Handler(object param)
        {
            this.UpdateTabState();
            this.UpdateTotalCount();
        }

        /// <summary>
        /// Shows the tab's first item, or the empty state when the live count is zero. If row 0 is
        /// not held by the grid loop at that moment, GetItemByIndex returns null and DisplayItem
        /// does nothing; OnEndScroll retries after a tab click.
        /// </summary>
        private void DisplayDefaultItem(int tabId)
        {
            if (GetItemCountByBagType(tabId, false) > 0)
            {
                NoItem.gameObject.SetActive(false);
                this.DisplayItem(this.GetItemByIndex(0));
            }
            else
            {
                EquipmentInfo.gameObject.SetActive(false);
                GiftInfo.gameObject.SetActive(false);
                CommonInfo.gameObject.SetActive(false);
                PetSpiritInfo.gameObject.SetActive(false);
                SpecialEquipmentInfo.gameObject.SetActive(false);
                SignetInfo.gameObject.SetActive(false);
                RedPacketInfo.gameObject.SetActive(false);
                this.HideAllBtn();
                NoItem.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// DisplayItem must run first, because it fills selectedBagItem, whose id and cfg_id are
        /// then used to clear the item's new state. The cell's new marker is hidden at once, and
        /// the tab badges are refreshed so that a tab's marker can go away.
        /// </summary>
        private void OnClick_Item(GameObject obj)
        {
            this.DisplayItem(obj.transform);
            this.DisplayItemNewState(obj.transform, false);
            QYBagData.Instance.UnsetGoodsState(selectedBagItem.id, selectedBagItem.cfg_id);
            UpdateTabState();
        }

        /// <summary>
        /// Accepts null from GetItemByIndex and then does nothing. The index is read from the cell
        /// name "Item_&lt;index&gt;" that OnItemChange set, so cell names and list positions must
        /// stay in step.
        /// </summary>
        private void DisplayItem(Transform item)
        {
            if (item != null)
            {
                int index = QCommon.GetIntFromStringEnding(item.name);
                this.DisplayItem(index);
                this.SetItemHighLight(item);
            }
        }

        /// <summary>
        /// Shows the item at this position of the active tab's list; an index past the end is
        /// ignored. The selection object is created once and then cleared and reused. It must be
        /// ready before the switch, because the Display call stores price and sell type in it
        /// through DisplaySellPrice. Each case shows a panel and reads id, config id, count and
        /// config. Any other type leaves them at zero and null.
        /// </summary>
        private void DisplayItem(int index)
        {

            if (index >= commonBagItemDic[ActiveTabId].Count)
            {
                return;
            }
            if (this.selectedBagItem == null)
            {
                this.selectedBagItem = new QSelectedBagItemParam();
            }
            else
            {
                this.selectedBagItem.Clear();
            }
            int id = 0;
            int cfgId = 0;
            int count = 0;
            object itemCfg = null;
            CommonBagItem item = commonBagItemDic[ActiveTabId][index];
            switch (item.configType)
            {
                case 2:
                    MaterialDto materialDto = item.materialDto;
                    // Material subtypes choose the panel: 7 and 8 use the gift panel, 22 uses the
                    // red packet panel, and every other subtype uses the common panel.
                    switch (item.materialType)
                    {
                        case 7:
                        case 8:
                            this.DisplayGiftInfo(materialDto);
                            break;
                        case 22:
                            this.DisplayRedPacketInfo(materialDto);
                            break;
                        default:
                            this.DisplayMaterialInfo(materialDto);
                            break;
                    }
                    // Looked up after the panel is drawn and kept as the selection's config.
                    // Material handlers later cast it to MaterialCfg.
                    MaterialCfg configById = CfgManager.GetConfigById<MaterialCfg>(materialDto.config_id);
                    id = materialDto.id;
                    cfgId = materialDto.config_id;
                    count = materialDto.count;
                    itemCfg = configById;
                    break;

                case 1:
                    EquipmentDto equipmentDto = item.equipmentDto;
                    this.DisplayEquimpmentInfo(equipmentDto);
                    EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentDto.config_id);
                    id = equipmentDto.id;
                    cfgId = equipmentDto.config_id;
                    count = 1;
                    itemCfg = cfg;
                    break;
                case 4:
                    SkillBookDto skillBookDto = item.skillBookDto;
                    this.DisplaySkillBookInfo(skillBookDto);
                    SkillBookCfg skillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(skillBookDto.config_id);
                    id = skillBookDto.id;
                    cfgId = skillBookDto.config_id;
                    count = 1;
                    itemCfg = skillBookCfg;
                    break;
                case 7:
                    {
                        PetSpiritDto minimalPetSpiritDto = item.petSpiritDto;
                        this.DisplayPetSpiritInfo(minimalPetSpiritDto);
                        PetSpiritCfg petSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(minimalPetSpiritDto.cfg_id);
                        id = minimalPetSpiritDto.id;
                        cfgId = minimalPetSpiritDto.cfg_id;
                        count = 1;
                        itemCfg = petSpiritCfg;
                        break;
                    }
                case 11:
                    {
                        SignetDto minimalSignetDto = item.signetDto;
                        this.DisplaySignetInfo(minimalSignetDto);
                        SignetMainCfg signetMainCfg = CfgManager.GetConfigById<SignetMainCfg>(minimalSignetDto.cfgId);
                        id = minimalSignetDto.id;
                        cfgId = minimalSignetDto.cfgId;
                        count = 1;
                        itemCfg = signetMainCfg;
                        break;
                    }
                case 3:
                    {
                        GemDto gemDto = item.gemDto;
                        this.DisplayGemInfo(gemDto);
                        GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemDto.config_id);
                        // Gems store their config id as id, matching SetItem and the gem list.
                        // DisplayOriItemInfo therefore finds a gem again by its config id.
                        id = gemDto.config_id;
                        cfgId = gemDto.config_id;
                        count = gemDto.count;
                        itemCfg = gemCfg;
                        break;
                    }
                case 12:
                    {
                        CombatItemDto combatItemDto = item.combatItemDto;
                        this.DisplayCombatItemInfo(combatItemDto);
                        CombatItemCfg combatItemCfg = CfgManager.GetConfigById<CombatItemCfg>(combatItemDto.config_id);
                        id = combatItemDto.id;
                        cfgId = combatItemDto.config_id;
                        count = combatItemDto.count;
                        itemCfg = combatItemCfg;
                        break;
                    }
                default:
                    break;
            }
            // Written after the panel is drawn. The index lets OnItemChange put the highlight back
            // and DisplayOriItemInfo restore the selection after a rebuild.
            this.selectedBagItem.index = index;
            this.selectedBagItem.id = id;
            this.selectedBagItem.cfg_id = cfgId;
            this.selectedBagItem.count = count;
            this.selectedBagItem.cfg = itemCfg;
        }



        /// <summary>
        /// Shows the red packet panel for a material. Name, icon and quality colour come from the
        /// material config. The packet figures come from RedPacketCfg at the material's Para1. If
        /// that config is missing, the method returns early, leaving the description labels, gain
        /// ways and buttons as the previous item left them.
        /// </summary>
        private void DisplayRedPacketInfo(MaterialDto material)
        {
            EquipmentInfo.gameObject.SetActive(false);
            GiftInfo.gameObject.SetActive(false);
            CommonInfo.gameObject.SetActive(false);
            PetSpiritInfo.gameObject.SetActive(false);
            SpecialEquipmentInfo.gameObject.SetActive(false);
            SignetInfo.gameObject.SetActive(false);
            RedPacketInfo.gameObject.SetActive(true);

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(material.config_id, null);
            QCommon.SetCommonItemSprite(RedPacketInfoIcon, param, 1);
            MaterialCfg itemconfig = (MaterialCfg)param.Config;
            QMaterialIconParamStruct mtrialInfo = QMaterialIconParamStruct.GetMaterialIconParamByCfg(material.config_id, itemconfig);

            RedPacketName.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, itemconfig.Id);
            RedPacketName.color = QCommon.GetQualityColor(itemconfig.Quality);

            RedPacketCfg redcfg = CfgManager.GetConfigById<RedPacketCfg>(itemconfig.Para1);
            if (redcfg == null)
            {
                return;
            }

            RedPacketDesc.text = mtrialInfo.Desc;
            RedPacketDesc1.text = QLanguage.GetLangCustom("EveryTimeGet").Replace("%1", redcfg.MinUnit + "~" + redcfg.MaxUnit);
            RedPacketDesc2.text = QLanguage.GetLangCustom("RedbagMeili").Replace("%1", redcfg.InitGlamour.ToString());
            // Para3 must be an integer string, or int.Parse throws. It is divided by 60 with
            // integer division; for example, "150" shows 2.
            RedPacketDesc3.text = QLanguage.GetLangCustom("RedbagTime").Replace("%1", (int.Parse(itemconfig.Para3) / 60).ToString());

            Transform gainWayItem = this.RedPacketInfo.FindChild("GainWay");
            DisplayGainWay(gainWayItem, material.config_id);


            // A single "Use" button goes through OnClick_Use, which UseGoods handles as the
            // RED_PACKET case.
            DisplayAllBtns();
            int pos = 0;

            this.Buttons[pos].name = "Use";
            this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Used_Font");
            UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_Use);
            pos++;

            SetBtnPos(pos);
        }

        /// <summary>
        /// Maps a list index to its cell: row index / 4 and child index % 4. For example, index 6
        /// is child 2 of row 1. Returns null when the grid loop is not holding that row, for
        /// example after the list has scrolled away from it.
        /// </summary>
        private Transform GetItemByIndex(int index)
        {
            Transform item = null;
            QGridLoop.CellInfo cell = gridLoop.GetUsedCell(index / 4);
            if (cell != null)
            {
                Transform group = cell.transCell.transform;
                item = group.FindChild("Grid").GetChild(index % 4);
            }
            return item;
        }

        /// <summary>
        /// Restores the selection after a rebuild. It first looks for the same id, in case the item
        /// moved. If the id is gone it keeps the same index, or failing that the index before it.
        /// For example, a selected index of 5 in a list that shrank to 5 items falls back to index
        /// 4. If neither fits, or nothing was selected, it shows the first item or the empty state.
        /// </summary>
        private void DisplayOriItemInfo()
        {
            int oriIndex = -1;
            if (this.selectedBagItem != null)
            {
                int itemCount = commonBagItemDic[ActiveTabId].Count;
                for (int i = 0; i < itemCount; i++)
                {
                    if (selectedBagItem.id == commonBagItemDic[ActiveTabId][i].id)
                    {
                        // Updates the stored index as well, so that highlight checks in
                        // OnItemChange use the item's new position.
                        oriIndex = selectedBagItem.index = i;
                        break;
                    }
                }
                if (oriIndex == -1)
                {
                    if (selectedBagItem.index < itemCount)
                    {
                        oriIndex = selectedBagItem.index;
                    }
                    else if (selectedBagItem.index - 1 < itemCount)
                    {
                        oriIndex = selectedBagItem.index - 1;
                    }
                }
                if (oriIndex != -1)
                {
                    this.NoItem.gameObject.SetActive(false);
                    this.DisplayItem(this.GetItemByIndex(oriIndex));
                }
            }
            if (oriIndex == -1)
            {
                if (GetItemCountByBagType(ActiveTabId, false) > 0)
                {
                    this.NoItem.gameObject.SetActive(false);
                    this.DisplayItem(this.GetItemByIndex(0));
                }
                else
                {
                    this.EquipmentInfo.gameObject.SetActive(false);
                    this.GiftInfo.gameObject.SetActive(false);
                    this.CommonInfo.gameObject.SetActive(false);
                    this.PetSpiritInfo.gameObject.SetActive(false);
                    this.SpecialEquipmentInfo.gameObject.SetActive(false);
                    this.SignetInfo.gameObject.SetActive(false);
                    this.RedPacketInfo.gameObject.SetActive(false);
                    this.HideAllBtn();
                    this.NoItem.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Reads the tab index from the "Tab_&lt;n&gt;" name set in InitUI, resizes the grid for
        /// that tab's list and scrolls back to the start. The first item is shown at once, and
        /// again through OnEndScroll once scrolling has settled, because isClickTab is set.
        /// </summary>
        private void OnClick_Tab(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            this.ActiveTabId = index;
            this.InitGridLoop(this.ActiveTabId, this.Grids.transform, this.prefabBagItemList);
            this.gridLoop.ResetToBegin(false);
            // Stops dragging when the rows fit in the view, so short lists do not scroll.
            this.ScrollViews.disableDragIfFits = true;
            this.DisplayDefaultItem(this.ActiveTabId);
            this.isClickTab = true;
        }

        /// <summary>
        /// Drops the selection before the window is removed by name.
        /// </summary>
        private void OnClick_BtnClose(GameObject obj)
        {
            this.selectedBagItem = null;
            this.CloseUI();
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_Bag");
        }


        /// <summary>
        /// Bound only for equipment that is already worn, so the selection's config is an
        /// EquipmentCfg here. The equipment UI opens on this equipment type's slot.
        /// </summary>
        private void OnClick_BtnEquipmentStrength(GameObject obj)
        {
            EquipmentCfg cfg = (EquipmentCfg)selectedBagItem.cfg;
            QEquipmentData.Instance.SetDefaultEquipmentIndex(cfg.EquipType);
            QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.STRENGTH);
        }

        /// <summary>
        /// Checks the player's level against the equipment's required level before asking to wear
        /// it. Otherwise a tip shows the required level in place of %1.
        /// </summary>
        private void OnClick_BtnEquipmentEquip(GameObject obj)
        {
            EquipmentCfg cfg = (EquipmentCfg)selectedBagItem.cfg;
            if (QYPlayerInfoData.Instance.Level >= cfg.RequiredLevel)
            {
                QYEquipmentData.Instance.RequestEquipEquipment(selectedBagItem.id);
            }
            else
            {
                string tips = QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", "" + cfg.RequiredLevel);
                QCommon.CreateAutoTips(tips, 3, 1, 0);
            }
        }

        /// <summary>
        /// Bound only on the gift panel, so the config is a MaterialCfg. The checks run in order,
        /// and only the first failing one shows a tip: player level, then the pet count for pet
        /// eggs, then full bags for other gifts. The bag-full check is not reached for pet eggs. A
        /// passing stack below mAllowOpenBatchBagNum opens one at once; a larger stack opens the
        /// quantity dialog, which calls OpenCallBack.
        /// </summary>
        private void OnClick_BtnOpenGift(GameObject obj)
        {

            MaterialCfg cfg = (MaterialCfg)selectedBagItem.cfg;
            QMaterialType type = QCommon.GetMaterialTypeByCfgId(cfg.Id);
            bool canOpen = true;
            if (QYPlayerInfoData.Instance.Level < cfg.RequiredPlayerLevel)
            {
                canOpen = false;
                string tips = QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", cfg.RequiredPlayerLevel.ToString());
                QCommon.CreateAutoTips(tips, 1, 1, 0);
            }
            else if (type == QMaterialType.PET_EGG)
            {
                if (QPetData.Instance.IsPetCountMax())
                {
                    canOpen = false;
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_NumMax"), 1, 1, 0);
                }
            }
            else if (QYBagData.Instance.IsAnyBagFull())
            {
                canOpen = false;
                QCommon.CreateBagFullTipsUI();
            }
            if (canOpen)
            {
                int count = selectedBagItem.count;
                int _index = selectedBagItem.id;
                int _cfgID = selectedBagItem.cfg_id;
                if (count < mAllowOpenBatchBagNum)
                {
                    data.RequestUseMaterial(_index, _cfgID);
                }
                else
                {
                    QUIManager.UI_Instance uI_Instance = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
                    QOpenBagSelectNumController component = uI_Instance.objRoot.GetComponent<QOpenBagSelectNumController>();
                    component.setInfo(type, _index, count, cfg, _cfgID, new QOpenBagSelectNumController.OpenCallBack(OpenCallBack));
                }
            }
        }

        /// <summary>
        /// Quantity dialog callback: uses Num items of the chosen stack. The type is not read.
        /// </summary>
        private void OpenCallBack(int Num, int id, int cfgID, QMaterialType type)
        {
            data.RequestUseMaterial(id, cfgID, Num);
        }

        /// <summary>
        /// Quantity dialog callback for flowers: composes by config id and amount. The stack id is
        /// not sent.
        /// </summary>
        private void FlowerCompoundCallBack(int Num, int id, int cfgID, QMaterialType type)
        {
            data.RequestFlowerCompound(cfgID, Num);
        }
        /// <summary>
        /// Selling is blocked during a battle. Otherwise the shared sell dialog opens with the
        /// price and sell type that DisplaySellPrice stored on the selection, and DoSell runs with
        /// the chosen count.
        /// </summary>
        private void OnClick_BtnSale(GameObject obj)
        {
            if (QYGlobalData.Instance.encounteredBattle)
            {
                QGameModeManager.Instance.ShowForbidInCombatTips();
            }
            else
            {
                QUIManager.Instance.CreateCommonSellGoodsUI(selectedBagItem.cfg_id, selectedBagItem.sell_type,
                    selectedBagItem.count, selectedBagItem.price, DoSell);
            }
        }

        /// <summary>
        /// Opens a function window by a fixed id, with no item data passed along.
        /// </summary>
        private void OnClick_OpenEgg(GameObject obj)
        {
            QCommon.OpenFunctionUi(210027);
        }
        /// <summary>
        /// Applies a usable material through its type's own flow. The config must be a MaterialCfg,
        /// since only material panels bind Use. A level check runs first for every type. Each case
        /// then either sends a use request, opens another window, or shows a tip explaining why
        /// not. Types with no case do nothing.
        /// </summary>
        private void UseGoods(bool isBatch)
        {
            MaterialCfg cfg = (MaterialCfg)selectedBagItem.cfg;
            if (!QYPlayerInfoData.Instance.IsLevelEnough(cfg.RequiredPlayerLevel))
            {
                string tips = QLanguage.GetLangCustom("Bag_Item_Require_Level").Replace("%1", cfg.RequiredPlayerLevel.ToString());
                QCommon.CreateAutoTips(tips, 3, 1, 0);
                return;
            }
            switch (cfg.ItemType)
            {
                case (int)QMaterialType.STAMINA:
                    // Stamina items are refused once current stamina reaches the limit read from
                    // the ladder arena data.
                    if (QYPlayerInfoData.Instance.Stamina >= QPVPLadderArenaData.Instance.staminaLimit)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Tips_Stamina_Max"), 3, 1, 0);
                    }
                    else
                    {
                        QBagData.Instance.RequestUseMaterial(selectedBagItem.id, selectedBagItem.cfg_id);
                    }
                    break;
                case (int)QMaterialType.PHYSICAL_POWER:
                    // The physical power cap is read from the VIP config at VipLevel + 1; for
                    // example, VIP level 0 reads config 1.
                    VipCfg vipcfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
                    if (QYPlayerInfoData.Instance.PhysicalPower >= vipcfg.PhysicalPowerLimit)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Tips_PhysicalPower_Max"), 3, 1, 0);
                    }
                    else
                    {
                        QBagData.Instance.RequestUseMaterial(selectedBagItem.id, selectedBagItem.cfg_id);
                    }

                    break;
                case (int)QMaterialType.TONGLING_STONE:
                    if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.TONGLING, 0, 0, QTaskDataNew.UnlockType.OnlyId))
                    {
                        QUIManager.Instance.CreateUI("UI_BeastTongling");
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TongLing_IsLocked"), 3, 1, 0f);
                    }
                    break;
                // Treasure maps check, in order: team leadership (a member who is not leader is
                // refused), battle, map permission and level. Only the first failure shows a tip.
                // If the use count has reached its maximum, quality 5 maps show a different tip
                // from all others. A successful request also closes the bag window.
                case (int)QMaterialType.TREASURE_MAP:
                    bool shouldRequest = true;
                    if (QTeamData.Instance.IsInTeam() && !QTeamData.Instance.IsTeamLeader())
                    {
                        shouldRequest = false;
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TreasureMap_OnlyLeaderCanUse"), 3, 1, 0f);
                    }
                    else if (QYGlobalData.Instance.encounteredBattle)
                    {
                        shouldRequest = false;
                        QGameModeManager.Instance.ShowForbidInCombatTips();
                    }
                    else if (!QGameModeManager.Instance.CanUseTreasureMap)
                    {
                        shouldRequest = false;
                        QGameModeManager.Instance.ShowForbiddenTips();
                    }
                    else if (QYPlayerInfoData.Instance.Level < cfg.RequiredPlayerLevel)
                    {
                        shouldRequest = false;
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", "" + cfg.RequiredPlayerLevel), 3, 1, 0f);
                    }
                    if (shouldRequest)
                    {
                        if (QBagData.Instance.IsTreasureMapUsedCountReachMax(cfg))
                        {
                            switch (cfg.Quality)
                            {
                                case 5:
                                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("TreasureMap_Limit_Golden"), 3, 1, 0f);
                                    break;

                                default:
                                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("TreasureMap_Limit_Normal"), 3, 1, 0f);
                                    break;
                            }
                        }
                        else
                        {
                            QBagData.Instance.RequestUseTreasureMap(cfg.Id);
                            this.CloseUI();
                        }
                    }
                    break;
                // Opens the rename window and passes the stack id and config id to its Lua side
                // through set_item. If the window or its root fails to appear, the click does
                // nothing.
                case (int)QMaterialType.RENAME_CARD:
                    QUIManager.UI_Instance rename = QUIManager.Instance.CreateUI("UI_Rename");
                    if (rename != null && rename.objRoot != null)
                    {
                        BaseLua baseLua = rename.objRoot.GetComponent<BaseLua>();
                        object[] objArray = new object[] { selectedBagItem.id, cfg.Id };
                        baseLua.CallLuaFunction("set_item", objArray);
                    }
                    break;
                case (int)QMaterialType.RED_PACKET:
                    {
                        // Guild status 0 or 4 refuses the red packet with a tip. Otherwise the
                        // share window gets the stack through both its Lua set_info and its C#
                        // controller, when present.
                        if (QYPlayerInfoData.Instance.GuildStatus == 0 || QYPlayerInfoData.Instance.GuildStatus == 4)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Need_GUILD_USED"), 3, 1, 0.0f);
                        }
                        else
                        {
                            QUIManager.UI_Instance redPacket = QUIManager.Instance.CreateUI("UI_ShareRedPacket");
                            if (redPacket != null && redPacket.objRoot != null)
                            {
                                BaseLua baseLua = redPacket.objRoot.GetComponent<BaseLua>();
                                object[] objArray = new object[] { selectedBagItem.id, selectedBagItem.cfg_id };
                                baseLua.CallLuaFunction("set_info", objArray);
                                QShareRedPacketUIController shareredcontrol = redPacket.objRoot.GetComponent<QShareRedPacketUIController>();
                                if (shareredcontrol != null)
                                {
                                    shareredcontrol.SetInfo(selectedBagItem.id, selectedBagItem.cfg_id);
                                }
                            }

                        }
                    }
                    break;
                // The title flag is set before the request, so that it is in place when the server
                // answers.
                case (int)QMaterialType.TITLE:
                    QYPlayerInfoData.Instance.isUseTitleItem = true;
                    QBagData.Instance.RequestUseMaterial(selectedBagItem.id, selectedBagItem.cfg_id);
                    break;

                case (int)QMaterialType.SPARK:
                    {

                        // Spark items have both buttons: the batch button opens the quantity
                        // dialog, which calls DoUseSpark with the chosen count, and the plain
                        // button uses exactly one.
                        if (isBatch)
                        {
                            QUIManager.UI_Instance selectNumDialog = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
                            QOpenBagSelectNumController controller = selectNumDialog.objRoot.GetComponent<QOpenBagSelectNumController>();
                            controller.setInfo(
                                QMaterialType.SPARK,
                                selectedBagItem.id,
                                selectedBagItem.count,
                                cfg,
                                cfg.Id,
                                DoUseSpark);
                        }
                        else
                        {
                            DoUseSpark(1, selectedBagItem.id, selectedBagItem.cfg_id, QMaterialType.SPARK);
                        }

                    }
                    break;
                case (int)QMaterialType.TRANSSEX:
                    // Only MyMarryState 1 may continue. A missing current map shows a tip instead
                    // of opening the window. Otherwise the window receives the stack id and config
                    // id through Lua set_item.
                    if (QYPlayerInfoData.Instance.MyMarryState == 1)
                    {
                        QMapController _map = QYGlobalData.Instance.CurrentMap;
                        if (_map == null)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Change_Sex_Des3"), 3, 1, 0.0f);
                        }
                        else
                        {
                            QUIManager.UI_Instance subSex = QUIManager.Instance.CreateUI("UI_ChangeSex");
                            if (subSex != null && subSex.objRoot != null)
                            {
                                BaseLua baseLua = subSex.objRoot.GetComponent<BaseLua>();
                                object[] objArray = new object[] { selectedBagItem.id, cfg.Id };
                                baseLua.CallLuaFunction("set_item", objArray);
                            }
                        }
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Marry_Cannot_Change_Sex"), 3, 1, 0.0f);
                    }
                    break;
                case (int)QMaterialType.MARRY_STUFF_USABLE:
                    // Blocked during a battle. Otherwise the marry window opens, and an event
                    // tells it which item config to show.
                    if (QYGlobalData.Instance.encounteredBattle)
                    {
                        QGameModeManager.Instance.ShowForbidInCombatTips();
                    }
                    else
                    {
                        QUIManager.Instance.CreateUI("UI_MarryMain");
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_MARRY_OPEN_RELATIVE_UI, cfg.Id);
                    }

                    break;
                case (int)QMaterialType.TRANSFORMATION:
                    {
                        // Refused during a battle, and on a map whose config sets IsTransformation
                        // to 0. A missing map config does not block use. The popup's button texts
                        // and callbacks are parallel lists: index 0 is Cancel with no action, and
                        // index 1 is OK, which runs ConfirmTransformation.
                        if (QYGlobalData.Instance.encounteredBattle)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("battleing_NO_Use"), 3, 1, 0.0f);
                            return;
                        }
                        MapCfg mapCfg = CfgManager.GetConfigById<MapCfg>(QYGlobalData.Instance.CurrentMapId);
                        if (mapCfg != null && mapCfg.IsTransformation == 0)
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Scene_NO_Use"), 3, 1, 0.0f);
                            return;
                        }

                        string tips = QLanguage.GetLangCustom("Shape_ChangedTips");
                        var goodsInfo = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(selectedBagItem.cfg_id);
                        tips = tips.Replace("%1", goodsInfo.Name);

                        List<string> select_contents = new List<string>();
                        select_contents.Add(QLanguage.GetLangCustom("Common_Cancel"));
                        select_contents.Add(QLanguage.GetLangCustom("Common_OK"));
                        List<QCommonPopupUIController.Callback> action_list = new List<QCommonPopupUIController.Callback>();
                        action_list.Add(null);
                        action_list.Add(ConfirmTransformation);

                        QCommon.CreateCommonPopup(tips, select_contents, action_list);
                    }
                    break;
            }
        }

        /// <summary>
        /// Batch use; only the SPARK case reads the flag.
        /// </summary>
        void OnClick_UseBatch(GameObject obj)
        {
            UseGoods(true);
        }

        /// <summary>
        /// Single use; the flag only changes the SPARK case.
        /// </summary>
        void OnClick_Use(GameObject obj)
        {
            UseGoods(false);
        }

        /// <summary>
        /// 使用烟花
        /// </summary>
        private void DoUseSpark(int count, int id, int cfgID, QMaterialType type)
        {
            QMapController _map = QYGlobalData.Instance.CurrentMap;
            if (_map != null)
            {
                Vector3 _initPos = QCommon.GetRandomPos(_map.PlayerPosition, 2);
                QBagData.Instance.RequestUseMaterial(selectedBagItem.id, selectedBagItem.cfg_id, count, "", _initPos.x, _initPos.y, _initPos.z);
            }
        }

        /// <summary>
        /// Runs after the player confirms the transformation popup. It uses the stack and closes
        /// the bag window.
        /// </summary>
        private void ConfirmTransformation()
        {
            QBagData.Instance.RequestUseMaterial(selectedBagItem.id, selectedBagItem.cfg_id);
            QUIManager.Instance.RemoveUIByName("UI_Bag");
        }
        /// <summary>
        /// Sell types 3 and 17 sell this exact stack by id. Every other type, including 5, which
        /// DisplaySellPrice sets for market-priced goods, sells through the market by config id.
        /// </summary>
        private void DoSell(int count)
        {

            switch (selectedBagItem.sell_type)
            {
                case 3:
                case 17:
                    data.RequestSellItem(selectedBagItem.id, selectedBagItem.cfg_id, count);
                    break;
                default:
                    data.RequestSellToMarket(selectedBagItem.cfg_id, count);
                    break;
            }
        }

        /// <summary>
        /// Pet fragments are refused at the pet limit, and every kind when any bag is full. Pet
        /// fragment stacks of at least twice the compose threshold, and all flowers, get the
        /// quantity dialog; everything else composes once. For example, with a threshold of 10, a
        /// stack of 19 composes once and a stack of 20 opens the dialog.
        /// </summary>
        private void OnClick_BtnFragmentCompose(GameObject obj)
        {
            QMaterialType type = QCommon.GetMaterialTypeByCfgId(selectedBagItem.cfg_id);
            if (type == QMaterialType.PET_FRAGMENT && QPetData.Instance.IsPetCountMax())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_NumMax"), 1, 1, 0);
            }
            else if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
            }
            else
            {
                int _index = selectedBagItem.id;
                int _cfgID = selectedBagItem.cfg_id;
                MaterialCfg _cfg = (MaterialCfg)selectedBagItem.cfg;
                if (type == QMaterialType.PET_FRAGMENT && selectedBagItem.count >= (2 * RequiredCountForCompose))
                {
                    QUIManager.UI_Instance selectNumDialog = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
                    QOpenBagSelectNumController controller = selectNumDialog.objRoot.GetComponent<QOpenBagSelectNumController>();
                    controller.setInfo(type, _index, selectedBagItem.count, _cfg, _cfgID, OpenCallBack);
                }
                else if (type == QMaterialType.FLOWER)
                {
                    QUIManager.UI_Instance selectNumDialog = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
                    QOpenBagSelectNumController controller = selectNumDialog.objRoot.GetComponent<QOpenBagSelectNumController>();
                    controller.setInfo(type, _index, selectedBagItem.count, _cfg, _cfgID, FlowerCompoundCallBack);
                }
                else
                {
                    data.RequestUseMaterial(_index, _cfgID);
                }
            }
        }

        /// <summary>
        /// Loads the spirit list before storing the spirit on display as the selected one, and only
        /// then opens the upgrade window.
        /// </summary>
        private void OnClick_BtnPetSpiritUpgrade(GameObject obj)
        {
            QPetData.Instance.GetPetSpiritList(0);
            QPetData.Instance.SelectedPetSpirit = this.selectPetSpiritDto;
            QUIManager.Instance.CreateUI("UI_PetSpiritUpgrade");
        }

        /// <summary>
        /// The decompose window is created before the event that carries the selected spirit is
        /// sent, so the window exists when the event fires.
        /// </summary>
        private void OnClick_BtnPetSpiritDecompose(GameObject obj)
        {
            QPetData.Instance.SelectedPetSpirit = this.selectPetSpiritDto;
            QUIManager.Instance.CreateUI("UI_PetSpiritDecompose");
            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_SPIRIT_DECOMPOSE, QPetData.Instance.SelectedPetSpirit);
        }

        /// <summary>
        /// Skill slots are named "Icon_&lt;skillId&gt;". Slots named with id 0 are empty and are
        /// ignored.
        /// </summary>
        private void OnClickTips_BtnSkillTips(GameObject obj)
        {
            int skillId = QCommon.GetIntFromStringEnding(obj.name);
            if (skillId != 0)
            {
                QUIManager.Instance.CreateSkillTipsUI(skillId);
            }
        }

        /// <summary>
        /// Gem slots are named "Gem_&lt;configId&gt;" by DisplayEquimpmentInfo; empty slots carry
        /// 0, which is passed on unchanged.
        /// </summary>
        private void OnClick_EquipmentGem(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(index);
        }

        /// <summary>
        /// Reward icons are named "gift_&lt;configId&gt;" by DisplayGiftInfo.
        /// </summary>
        private void OnClick_GiftItem(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(index);
        }

        /// <summary>
        /// Passes the whole stack's count to the gem compose operation.
        /// </summary>
        private void OnClick_ComposeGem(GameObject obj)
        {
            int _index = selectedBagItem.id;
            int _cfgID = selectedBagItem.cfg_id;
            int _count = selectedBagItem.count;
            data.GemComposeOperation(_index, _cfgID, _count);
        }

        /// <summary>
        /// Passes the whole stack's count to the gem decompose operation.
        /// </summary>
        private void OnClick_DecomposeGem(GameObject obj)
        {
            int _index = selectedBagItem.id;
            int _cfgID = selectedBagItem.cfg_id;
            int _count = selectedBagItem.count;
            data.GemDecomposeOperation(_index, _cfgID, _count);
        }

        /// <summary>
        /// Puts the selected gem's config and a carve type of 2 in the gem data before the carve
        /// window opens.
        /// </summary>
        private void OnClick_Carve(GameObject obj)
        {
            int cfg_id = selectedBagItem.cfg_id;
            GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(cfg_id, false);
            QYGemData.Instance.carve_gem_type = 2;
            QYGemData.Instance.carved_gem_cfg = gemCfg;
            QUIManager.Instance.CreateUI("UI_GemCarve");

        }


        /// <summary>
        /// Para4 is the count needed and Para5 the resulting config. Nothing happens when Para5 is
        /// 0 or less. A stack below Para4 shows a tip. If the bag for tab 0 is full, a bag-full tip
        /// is shown. Otherwise the quantity dialog runs the compose through the data's callback.
        /// </summary>
        private void OnClick_ComposePetEgg(GameObject obj)
        {
            int _index = selectedBagItem.id;
            int _cfgID = selectedBagItem.cfg_id;
            int _count = selectedBagItem.count;
            MaterialCfg cfg = (MaterialCfg)selectedBagItem.cfg;
            int requiredCount = cfg.Para4;

            int _destCfgID = cfg.Para5;
            if (_destCfgID > 0)
            {
                if (_count >= requiredCount)
                {
                    if (QYBagData.Instance.IsBagFull(0))
                    {
                        QCommon.CreateBagFullTipsUI();
                    }
                    else
                    {
                        QUIManager.UI_Instance selectNumDialog = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
                        QOpenBagSelectNumController controller = selectNumDialog.objRoot.GetComponent<QOpenBagSelectNumController>();
                        controller.SetGemInfo(QOpenBagSelectNumController.OperateType.PetEggCompose, _index, _cfgID, _count, data.DoComposePetEgg);
                    }
                }
                else
                {
                    string tips = QLanguage.GetLangCustom("Gem_Compose_Fail_Not_Enough");
                    QCommon.CreateAutoTips(tips, 3, 1, 0);
                }

            }
        }

        /// <summary>
        /// Moves the one highlight object under the given cell and resets its local transform.
        /// Turning it off and on again makes its components receive a fresh enable even when it was
        /// already shown. Null hides it.
        /// </summary>
        private void SetItemHighLight(Transform item)
        {
            if (item != null)
            {
                highLightTemplate.parent = item;
                highLightTemplate.LocalNormalize();
                highLightTemplate.gameObject.SetActive(false);
                highLightTemplate.gameObject.SetActive(true);
            }
            else
            {
                highLightTemplate.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Copies the new and full flags for all five tabs from the bag data onto the tab badges.
        /// </summary>
        private void UpdateTabState()
        {
            for (int i = 0; i < 5; i++)
            {
                TabNewStateArray[i].gameObject.SetActive(QYBagData.Instance.NewTabArray[i]);
                TabFullStateArray[i].gameObject.SetActive(QYBagData.Instance.FullTabArray[i]);
            }
        }

        /// <summary>
        /// Shows or hides the cell's "State" child, the new-item marker.
        /// </summary>
        private void DisplayItemNewState(Transform trans, bool b_dis)
        {
            trans.FindChild("State").gameObject.SetActive(b_dis);
        }

        /// <summary>
        /// Fills the equipment panel. The enhance level comes from the player's slot for this
        /// equipment type (type - 1, so type 3 reads slot 2), not from the item. The bonus per
        /// enhance level is read from the enhance config at that level, using property keys
        /// (EquipType - 1) * 2 + 1 and the next one. For example, EquipType 2 reads keys 3 and 4.
        /// </summary>
        private void DisplayEquimpmentInfo(EquipmentDto equipment)
        {
            this.EquipmentInfo.gameObject.SetActive(true);
            this.RedPacketInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(false);
            this.PetSpiritInfo.gameObject.SetActive(false);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);

            EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(equipment.config_id);

            UISprite qualitySprite = this.EquipmentInfo_Icon.transform.FindChild("Border").GetComponent<UISprite>();
            QCommon.SetIconSprite(this.EquipmentInfo_Icon, cfg.Icon, "atlas_equipment_icon");
            QCommon.SetBorderSprite(qualitySprite, cfg.QualityIcon);
            // Only the last digit of QualityIcon is passed as the name quality; for example, 23
            // gives 3.
            QCommon.SetGoodsName(this.EquipmentInfo_Name, QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, cfg.Id), (cfg.QualityIcon % 10));
            this.EquipmentInfo_Type.text = QBagData.Instance.GetTypeAndBelongTo(QLanguage.GetEquipmentType(cfg.EquipType), QLanguage.GetEquipmentBelongTo(cfg.Para3));
            this.EquipmentInfo_Level.text = QLanguage.GetLangCustom("Common_NeedLevel") + " " + QCommon.GetColoredRequiredLevel(cfg.RequiredLevel);
            this.EquipmentInfo_Desc.text = QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, cfg.Id);

            int enhanceLevel = QYPlayerInfoData.Instance.EquipmentSlotInfoList[equipment.type - 1].enhance_level;
            this.EquipmentInfo_StrengthName.text = QLanguage.GetLangCustom("Common_Strength");
            this.EquipmentInfo_StrengthValue.text = string.Empty + enhanceLevel + "/" + cfg.MaxEnhanceLevel;

            int num = enhanceLevel;
            int cfgId = ((cfg.EquipType - 1) * 2) + 1;
            int prop1Bonus = 0;
            int prop2Bonus = 0;
            // Level 0 reads no enhance config, so both bonuses stay 0.
            if (num > 0)
            {
                EquipmentEnhancePropertyCfg configById = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(num);
                prop1Bonus = CfgManager.GetEquipmentEnhancePropertyValue(configById, cfgId);
                prop2Bonus = CfgManager.GetEquipmentEnhancePropertyValue(configById, cfgId + 1);
            }

            bool isActive = cfg.PropertyType1 != 0;
            this.EquipmentInfo_Prop1Name.gameObject.SetActive(isActive);
            this.EquipmentInfo_Prop1Value.gameObject.SetActive(isActive);
            this.EquipmentInfo_Prop1Name.text = isActive ? QLanguage.GetPropertyType(cfg.PropertyType1) : string.Empty;
            // The bonus appears in green as "+N" inside NGUI colour markup, and only when it is
            // not 0. For example, base 120 and bonus 15 give "120 [00ff00]+15[-]".
            this.EquipmentInfo_Prop1Value.text = isActive ? string.Empty + cfg.PropertyValue1 + " [00ff00]" + ((prop1Bonus == 0 ? string.Empty : ("+" + prop1Bonus))) + "[-]" : string.Empty;

            isActive = cfg.PropertyType2 != 0;
            this.EquipmentInfo_Prop2Name.gameObject.SetActive(isActive);
            this.EquipmentInfo_Prop2Value.gameObject.SetActive(isActive);
            this.EquipmentInfo_Prop2Name.text = isActive ? QLanguage.GetPropertyType(cfg.PropertyType2) : string.Empty;
            this.EquipmentInfo_Prop2Value.text = isActive ? string.Empty + cfg.PropertyValue2 + " [00ff00]" + ((prop2Bonus == 0 ? string.Empty : ("+" + prop2Bonus))) + "[-]" : string.Empty;

            // 是否锻造
            this.EquipmentInfo_XiLian.gameObject.SetActive(cfg.RefineType == 1);

            // 是否可以打孔
            this.EquipmentInfo_Gem.gameObject.SetActive(cfg.GemLvl > 0);

            // Three gem slots. A config id of 0 marks an empty slot, shown with a background
            // sprite picked by the equipment's gem level and the "quality0" border. Each icon is
            // renamed with its gem id for the tap handler.
            for (int i = 0; i < EquipmentInfo_Gem_Icons.Length; i++)
            {
                int gemCfgId = equipment.equipped_gem[i];
                if (gemCfgId != 0)
                {
                    GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemCfgId);
                    QCommon.SetIconSprite(EquipmentInfo_Gem_Icons[i], gemCfg.Icon, "atlas_gem_icon");
                    QCommon.SetBorderSprite(EquipmentInfo_Gem_Icon_Qualitys[i], gemCfg.Quality);
                }
                else
                {
                    EquipmentInfo_Gem_Icons[i].spriteName = "bg" + QYEquipmentData.Instance.GetEquipGemLevel(cfg);
                    EquipmentInfo_Gem_Icon_Qualitys[i].spriteName = "quality0";
                }
                EquipmentInfo_Gem_Icons[i].name = "Gem_" + gemCfgId;
            }
            UILabel label = this.EquipmentInfo_Gem.FindChild("Desc").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("Equipment_Can_Equip_Which_Gem").Replace("%1", QYEquipmentData.Instance.GetEquipGemLevel(cfg).ToString());

            UILabel label2;

            // 显示洗练界面
            if (cfg.RefineType == 1)
            {
                List<RefinedPropertyDto> propertyList = equipment.saved_refined_property;
                // 如果不是空的说明至少锻造了一次
                if (propertyList.Count > 0)
                {
                    // Shows one label per saved refined property, up to four, each coloured by its
                    // refine quality. A saved list with more than four entries shows the first
                    // four.
                    for (int i = 0; i < 4; i++)
                    {
                        EquipmentInfo_XiLian_PropNames[i].gameObject.SetActive(i < propertyList.Count);
                        if (i < propertyList.Count)
                        {
                            RefinedPropertyDto refinedProperty = propertyList[i];
                            EquipmentInfo_XiLian_PropNames[i].text = QLanguage.GetEquipmentRefineQuality((int)refinedProperty.quality) + QLanguage.GetPropertyType((int)refinedProperty.property_id);
                            EquipmentInfo_XiLian_PropNames[i].color = QCommon.GetQualityColor((int)refinedProperty.quality);
                        }
                    }
                    EquipmentInfo_XiLian_XLName.text = QLanguage.GetLangCustom("Equipment_Refine");
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        EquipmentInfo_XiLian_PropNames[i].gameObject.SetActive(false);
                    }
                    EquipmentInfo_XiLian_XLName.text = QLanguage.GetLangCustom("Equipment_Not_Refine");
                }
            }

            // 表现洞的位置
            if (cfg.GemLvl > 0)
            {
                // With a refine section the gem block keeps its own position. Without one it moves
                // up into the refine block's place, so no empty gap is left.
                if (cfg.RefineType == 1)
                {
                    EquipmentInfo_Gem.localPosition = new Vector3(EquipmentGemPos.x, EquipmentGemPos.y, 0);
                }
                else
                {
                    EquipmentInfo_Gem.localPosition = new Vector3(EquipmentXLPos.x, EquipmentXLPos.y, 0);
                }
            }

            // Equipment of the player's profession gets Strength when worn and Equip otherwise.
            // Sale is added only for unworn equipment with a price, and that price goes through
            // DisplaySellPrice. Equipment of another profession gets only the sale button, when it
            // has a price.
            this.DisplayAllBtns();
            int pos = 0;
            if (QYEquipmentData.Instance.IsEquipmentBelongToMyProfession(cfg))
            {
                // if equipment has been equipped, then show strengthen operation, otherwise show equip operation
                if (equipment.equipped)
                {
                    this.Buttons[pos].name = "BtnStrength";
                    this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Strength");
                    UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentStrength);
                    pos++;
                }
                else
                {
                    this.Buttons[pos].name = "BtnEquip";
                    this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Equip");
                    UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentEquip);
                    pos++;
                }
            }



            if (cfg.Price > 0 && !equipment.equipped)
            {
                this.Buttons[pos].name = "BtnSale";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                var price = cfg.Price;
                DisplaySellPrice(this.Buttons[pos], equipment.config_id, price);
                pos++;
            }
            SetBtnPos(pos);
        }

        /// <summary>
        /// Fills the gift panel and rebuilds the reward icons from Para3, a ';'-separated list
        /// whose entries are "configId,count" or just "configId" with count 1. For example, "A,5;B"
        /// gives two icons, counts 5 and 1, the second placed one icon width plus 8 to the right of
        /// the first. Each part must parse as an integer, or int.Parse throws.
        /// </summary>
        private void DisplayGiftInfo(MaterialDto material)
        {
            EquipmentInfo.gameObject.SetActive(false);
            GiftInfo.gameObject.SetActive(true);
            CommonInfo.gameObject.SetActive(false);
            PetSpiritInfo.gameObject.SetActive(false);
            SpecialEquipmentInfo.gameObject.SetActive(false);
            SignetInfo.gameObject.SetActive(false);
            RedPacketInfo.gameObject.SetActive(false);

            MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(material.config_id);
            QMaterialIconParamStruct materialIconParam = QMaterialIconParamStruct.GetMaterialIconParamByCfg(material.config_id, cfg);
            QCommon.SetIconSprite(GiftInfo_Icon, cfg.Icon, QCommon.GetMaterialIconNameByCfgId(material.config_id));
            QCommon.SetBorderSprite(GiftInfo_Icon.transform.FindChild("Border").GetComponent<UISprite>(), cfg.QualityIcon);
            GiftInfo_Name.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, material.config_id);
            GiftInfo_Name.color = QCommon.GetQualityColor(cfg.Quality);
            GiftInfo_Type.text = materialIconParam.Type;
            GiftInfo_Level.text = materialIconParam.Level;
            GiftInfo_Desc.text = materialIconParam.Desc;

            Transform parent = GiftInfo_Gift_Icon_Prefab.transform.parent;
            // Clones from the previous gift are destroyed first, so icons do not pile up when
            // switching between gifts.
            for (int i = 0; i < GiftInfoIconList.Count; i++)
            {
                Destroy(GiftInfoIconList[i]);
            }
            GiftInfoIconList.Clear();

            Vector3 _iconPos = GiftInfo_Gift_Icon_Prefab.transform.localPosition;
            int _iconWidth = GiftInfo_Gift_Icon_Prefab.GetComponent<UISprite>().width;
            int _space = 8;
            string itemString = cfg.Para3;
            string[] itemArr = itemString.Split(';');
            for (int i = 0; i < itemArr.Length; i++)
            {
                int _item_cfgID = 0;
                int _item_count = 1;
                if (itemArr[i].Contains(","))
                {
                    string[] _item_Arr = itemArr[i].Split(',');
                    _item_cfgID = int.Parse(_item_Arr[0]);
                    _item_count = int.Parse(_item_Arr[1]);
                }
                else
                {
                    _item_cfgID = int.Parse(itemArr[i]);
                }
                Transform _item_icon_trans = UnityEngine.Object.Instantiate(GiftInfo_Gift_Icon_Prefab).transform;
                _item_icon_trans.gameObject.SetActive(true);
                _item_icon_trans.name = "gift_" + _item_cfgID;
                _item_icon_trans.parent = parent;
                // The world position is reset before localPosition is set, and the scale forced to
                // one, so the clone's layout depends only on the offset below.
                _item_icon_trans.position = Vector3.zero;
                _item_icon_trans.localScale = Vector3.one;
                _item_icon_trans.localPosition = new Vector3(_iconPos.x + (_space + _iconWidth) * i, _iconPos.y, 0);
                UIEventListener.Get(_item_icon_trans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_GiftItem);
                GiftInfoIconList.Add(_item_icon_trans.gameObject);

                QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(_item_cfgID, null);
                QCommon.SetCommonItemSprite(_item_icon_trans, param, _item_count);

            }


            // Open is always bound on this panel. Compose is added for pet eggs whose Para5 target
            // is set and whose stack reaches Para4, and Sale when the config has a price.
            DisplayAllBtns();
            int pos = 0;

            this.Buttons[pos].name = "BtnOpenGift";
            this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Open");
            UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnOpenGift);
            pos++;

            if (cfg.ItemType == (int)QMaterialType.PET_EGG)
            {
                if (cfg.Para5 > 0 && material.count >= cfg.Para4)
                {
                    this.Buttons[pos].name = "BtnCompose";
                    this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Compose");
                    UIEventListener.Get(Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_ComposePetEgg);
                    pos++;
                }
            }

            if (cfg.Price > 0)
            {
                this.Buttons[pos].name = "BtnSale";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(this.Buttons[pos], cfg.Id, cfg.Price);
                pos++;
            }




            SetBtnPos(pos);
        }

        /// <summary>
        /// Picks the sell currency and unit price shown on a button and stores both on the
        /// selection for the sell dialog. A market price above zero wins: 80% of it, truncated,
        /// with type 5; for example, 125 gives 100. Otherwise type 3 and the given price apply,
        /// except that level 5 to 10 gems use market prices and materials use their own SoldType.
        /// </summary>
        private void DisplaySellPrice(GameObject btn, int configId, int unit_price)
        {
            int sell_type = 0;
            int _sellP = (int)(QTradeData.Instance.GetMarketItemPrice(configId) * 0.8f);
            if (_sellP > 0)
            {
                sell_type = 5;
                unit_price = _sellP;
            }
            else
            {
                sell_type = 3;
                QConfigType config_type = QCommon.GetConfigTypeByCfgId(configId);
                switch (config_type)
                {
                    case QConfigType.GEM:
                        GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(configId);
                        if (gemCfg.GemLv >= 5 && gemCfg.GemLv <= 10)
                        {
                            int _multi = 1;
                            GemCfg _splitGem = gemCfg;
                            // Walks the split chain for at most 10 steps until the gem is level 4
                            // or below, multiplying the split counts. For example, a level 6 gem
                            // that splits into 3 level 5 gems, each splitting into 4 level 4 gems,
                            // gives a multiplier of 12. The price is then 80% of the level 4
                            // market price, truncated, times 12.
                            for (int i = 0; i < 10; i++)
                            {
                                if (_splitGem.GemLv <= 4)
                                    break;
                                _multi = _multi * _splitGem.SplitNum;
                                _splitGem = CfgManager.GetConfigById<GemCfg>(_splitGem.SplitId);
                            }
                            sell_type = 5;
                            unit_price = (int)(QTradeData.Instance.GetMarketItemPrice(_splitGem.Id) * 0.8f) * _multi;
                        }
                        break;
                    case QConfigType.MATERIAL:
                        MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(configId);
                        sell_type = materialCfg.SoldType;
                        break;
                }
            }

            Transform priceTrans = btn.transform.Find("Price");
            priceTrans.gameObject.SetActive(true);
            UISprite icon = priceTrans.Find("Icon").GetComponent<UISprite>();
            UILabel label = priceTrans.Find("Label").GetComponent<UILabel>();
            // Remembered so that a later price event can update this label in place.
            btnPriceLabel = label;
            icon.spriteName = QCommon.GetAttributeIcon(sell_type);
            label.text = unit_price.ToString();
            selectedBagItem.price = unit_price;
            selectedBagItem.sell_type = sell_type;
        }

        /// <summary>
        /// The event parameter must be a boxed int, or the cast throws. Only the label changes; the
        /// price stored on the selection stays as DisplaySellPrice set it.
        /// </summary>
        private void UpdateSellPrice_Handler(object param)
        {
             int _unitPrice = (int)param;
            if (btnPriceLabel != null)
            {
                btnPriceLabel.text = _unitPrice.ToString();
            }
        }

        /// <summary>
        /// Fills the common panel for a plain material and binds its buttons by material type.
        /// Player skill book materials whose Para3 is empty or "NULL" return right after the name
        /// is set, leaving the type text, description and buttons from the previous item.
        /// </summary>
        private void DisplayMaterialInfo(MaterialDto material)
        {
            this.EquipmentInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(true);
            this.PetSpiritInfo.gameObject.SetActive(false);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);
            this.RedPacketInfo.gameObject.SetActive(false);

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(material.config_id, null);
            QCommon.SetCommonItemSprite(CommonInfoIcon, param, 1);
            MaterialCfg itemconfig = (MaterialCfg)param.Config;
            QMaterialType type = param.MaterialType;
            QMaterialIconParamStruct mtrialInfo = QMaterialIconParamStruct.GetMaterialIconParamByCfg(material.config_id, itemconfig);

            CommonInfo_Name.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, itemconfig.Id);
            CommonInfo_Name.color = QCommon.GetQualityColor(itemconfig.Quality);
            #region 有关心法的魂玉,如果职业不对则显示"<无职业>"
            if (type == QMaterialType.PLAYER_SKILL_BOOK)
            {
                string para3 = itemconfig.Para3;
                if (string.IsNullOrEmpty(para3) || para3.Equals("NULL"))
                {
                    return;//这种类型的数据有问题
                }
                int para3Int = int.Parse(para3);
                // Compares the last digit of the player's profession with Para3; for example,
                // profession 23 matches Para3 "3". A match keeps the normal colour, and a mismatch
                // turns the type red and adds the no-profession text.
                if ((QYPlayerInfoData.Instance.PlayerInfo.public_info.profession % 10) == para3Int)
                {
                    CommonInfo_Type.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 198.0f / 255.0f);
                    CommonInfo_Type.text = mtrialInfo.Type;
                }
                else
                {
                    CommonInfo_Type.color = new Color(248.0f / 255.0f, 36.0f / 255.0f, 36.0f / 255.0f);
                    CommonInfo_Type.text = mtrialInfo.Type + QLanguage.GetLangCustom("NO_Professional");
                }
            }
            else
            {
                CommonInfo_Type.color = new Color(255.0f / 255.0f, 130.0f / 255.0f, 56.0f / 255.0f);
                CommonInfo_Type.text = mtrialInfo.Type;
            }
            #endregion
            CommonInfo_Level.text = mtrialInfo.Level;
            CommonInfo_Desc.text = mtrialInfo.Desc;
            CommonInfo_NeedCount.text = mtrialInfo.NeedCount;

            Transform gainWayItem = this.CommonInfo_GainWay;
            DisplayGainWay(gainWayItem, material.config_id);

            DisplayAllBtns();
            int _btnPos = 0;

            // Pet fragments always get Compose, disabled while the stack is below Para4. Plain
            // fragments get it only when the stack reaches Para1. Each stores its threshold in
            // RequiredCountForCompose for the compose handler.
            if (type == QMaterialType.PET_FRAGMENT)
            {
                RequiredCountForCompose = itemconfig.Para4;
                this.Buttons[_btnPos].name = "BtnFragmentCompose";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Compose");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnFragmentCompose);
                QCommon.SetBtnEnabled(Buttons[_btnPos].transform, material.count >= itemconfig.Para4);
                _btnPos++;
            }
            if (type == QMaterialType.FRAGMENT)
            {
                RequiredCountForCompose = itemconfig.Para1;
                if (material.count >= itemconfig.Para1)
                {
                    this.Buttons[_btnPos].name = "BtnFragmentCompose";
                    this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Compose");
                    UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnFragmentCompose);
                    _btnPos++;

                }
            }
            if (type == QMaterialType.FLOWER)
            {
                // Flowers take the first ';' part of Para3 as the compose threshold. It must be an
                // integer. A threshold of 9999 or more never shows Compose.
                string _para3 = itemconfig.Para3;
                string[] _p3Arr = _para3.Split(';');
                RequiredCountForCompose = int.Parse(_p3Arr[0]);
                if (RequiredCountForCompose < 9999 && material.count >= RequiredCountForCompose)
                {
                    this.Buttons[_btnPos].name = "BtnFragmentCompose";
                    this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Compose");
                    UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnFragmentCompose);
                    _btnPos++;

                }
            }
            if (itemconfig.Price > 0)
            {
                this.Buttons[_btnPos].name = "BtnSale";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(this.Buttons[_btnPos], itemconfig.Id, itemconfig.Price);
                _btnPos++;
            }

            if (material.config_id == 217001) //wood_egg
            {
                this.Buttons[_btnPos].name = "OpenEgg";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Used_Font");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(OnClick_OpenEgg);
                _btnPos++;
            }
            if (material.config_id == 227001 && QYPlayerInfoData.Instance.SpouseInfo != null) //love_lock
            {
                // Fills %1 in the description with the spouse's name only when spouse info exists;
                // otherwise the placeholder text stays as it is.
                CommonInfo_Desc.text = CommonInfo_Desc.text.Replace("%1", QYPlayerInfoData.Instance.SpouseInfo.player_name);
            }
            // Spark gets this batch button and then, because SPARK is also in the list below, a
            // second plain Use button.
            if (type == QMaterialType.SPARK)
            {
                this.Buttons[_btnPos].name = "Use";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_UseBatch");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_UseBatch);
                _btnPos++;
            }
            // For these types the last button is Use, routed to UseGoods. Only the marry item gets
            // its own label.
            if (type == QMaterialType.STAMINA || type == QMaterialType.PHYSICAL_POWER || type == QMaterialType.TONGLING_STONE || type == QMaterialType.TREASURE_MAP
                || type == QMaterialType.RENAME_CARD || type == QMaterialType.TITLE || type == QMaterialType.TRANSSEX || type == QMaterialType.SPARK
                || type == QMaterialType.TRANSFORMATION || type == QMaterialType.MARRY_STUFF_USABLE)
            {
                if (type == QMaterialType.MARRY_STUFF_USABLE)
                {
                    this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Marry_Bag_Use");
                }
                else
                {
                    this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Used_Font");
                }
                this.Buttons[_btnPos].name = "Use";
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_Use);
                _btnPos++;
            };

            SetBtnPos(_btnPos);
        }

        /// <summary>
        /// Combat items reuse the common panel with no level or need-count text. Sale is offered
        /// only outside battle and only when the config has a price.
        /// </summary>
        private void DisplayCombatItemInfo(CombatItemDto combatItem)
        {
            this.EquipmentInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(true);
            this.PetSpiritInfo.gameObject.SetActive(false);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);
            this.RedPacketInfo.gameObject.SetActive(false);

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(combatItem.config_id);
            QCommon.SetCommonItemSprite(CommonInfoIcon, param, 1);
            CombatItemCfg itemconfig = (CombatItemCfg)param.Config;

            CommonInfo_Name.text = QLanguage.GetLang(LangConfig.COMBATITEM_NAME, itemconfig.Id);
            CommonInfo_Name.color = QCommon.GetQualityColor(itemconfig.Quality);
            CommonInfo_Type.color = new Color(255.0f / 255.0f, 130.0f / 255.0f, 56.0f / 255.0f);
            CommonInfo_Type.text = param.TypeDesc;
            CommonInfo_Level.text = string.Empty;
            CommonInfo_Desc.text = param.Desc;
            CommonInfo_NeedCount.text = string.Empty;
            DisplayGainWay(CommonInfo_GainWay, combatItem.config_id);
            DisplayAllBtns();
            int _btnPos = 0;

            if (itemconfig.Price > 0 && !QYGlobalData.Instance.encounteredBattle)
            {
                this.Buttons[_btnPos].name = "BtnSale";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(this.Buttons[_btnPos], itemconfig.Id, itemconfig.Price);
                _btnPos++;
            }
            SetBtnPos(_btnPos);
        }

        /// <summary>
        /// Skill books reuse the common panel with the gain-way block hidden. The level reads "MAX"
        /// when the config's Max is above 0 and the star count otherwise. %1 in the description
        /// becomes the percentage that CfgManager works out for the book's star count.
        /// </summary>
        private void DisplaySkillBookInfo(SkillBookDto skillbook)
        {
            this.EquipmentInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(true);
            this.PetSpiritInfo.gameObject.SetActive(false);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);
            this.RedPacketInfo.gameObject.SetActive(false);

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(skillbook.config_id, null);
            QCommon.SetCommonItemSprite(CommonInfoIcon, param, 1);
            SkillBookCfg itemconfig = (SkillBookCfg)param.Config;

            CommonInfo_Name.text = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, itemconfig.Id);
            CommonInfo_Name.color = QCommon.GetQualityColor(itemconfig.Quality);
            CommonInfo_Type.text = string.Empty;
            SkillBookCfg _sCfg = CfgManager.GetConfigById<SkillBookCfg>(skillbook.config_id);
            string levelText = QLanguage.GetLangCustom("Common_FuWen_Level") + " " + (_sCfg.Max > 0 ? "MAX" : skillbook.star.ToString());
            CommonInfo_Level.text = levelText;
            CommonInfo_Desc.text = QLanguage.GetLang(LangConfig.SKILLBOOK_PARA2, itemconfig.Id).Replace("%1", CfgManager.GetSkillBookTipsPercent(itemconfig, skillbook.star).ToString());
            CommonInfo_NeedCount.text = string.Empty;
            CommonInfo_GainWay.gameObject.SetActive(false);
            DisplayAllBtns();
            int _btnPos = 0;

            if (itemconfig.Price > 0)
            {
                this.Buttons[_btnPos].name = "BtnSale";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(this.Buttons[_btnPos], itemconfig.Id, itemconfig.Price);
                _btnPos++;
            }
            SetBtnPos(_btnPos);
        }

        /// <summary>
        /// Gems reuse the common panel. Buttons are added in this order, each only if its test
        /// passes: decompose when a split target exists, compose when the stack reaches ComposeNum,
        /// sale for gems with SellGold that are not carve gems, and carve when carving is open and
        /// allowed for this gem.
        /// </summary>
        private void DisplayGemInfo(GemDto gemDto)
        {
            EquipmentInfo.gameObject.SetActive(false);
            GiftInfo.gameObject.SetActive(false);
            CommonInfo.gameObject.SetActive(true);
            PetSpiritInfo.gameObject.SetActive(false);
            SpecialEquipmentInfo.gameObject.SetActive(false);
            SignetInfo.gameObject.SetActive(false);
            RedPacketInfo.gameObject.SetActive(false);

            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(gemDto.config_id);
            QCommon.SetCommonItemSprite(this.CommonInfoIcon, param, 1);
            int cfg_id = gemDto.config_id;
            GemCfg gemCfg = (GemCfg)param.Config;

            CommonInfo_Name.text = QLanguage.GetLang(LangConfig.GEM_NAME, cfg_id);
            CommonInfo_Name.color = QCommon.GetQualityColor(gemCfg.Quality);
            CommonInfo_Type.text = QLanguage.GetLang(LangConfig.GEM_DESC, cfg_id);
            CommonInfo_Level.text = string.Empty;
            CommonInfo_Desc.text = QLanguage.GetLang(LangConfig.GEM_DETAIL, cfg_id);
            CommonInfo_NeedCount.text = string.Empty;
            CommonInfo_GainWay.gameObject.SetActive(true);
            DisplayGainWay(CommonInfo_GainWay, cfg_id);
            DisplayAllBtns();
            int pos = 0;

            // 显示分解按钮
            if (gemCfg.SplitId > 0)
            {
                this.Buttons[pos].name = "BtnDecompose";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Decompose");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_DecomposeGem);
                pos++;
            }

            // 显示合成按钮
            if (gemCfg.ComposeId > 0 && gemDto.count >= gemCfg.ComposeNum)
            {
                this.Buttons[pos].name = "BtnCompose";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Compose");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_ComposeGem);
                pos++;
            }

            // 显示出售按钮
            if (gemCfg.SellGold > 0 && !QYGemData.Instance.CheckIsCarveGem(gemCfg))
            {
                this.Buttons[pos].name = "BtnSale";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(this.Buttons[pos], gemCfg.Id, gemCfg.SellGold);
                pos++;
            }

            // 显示雕刻按钮
            if (QYGemData.Instance.CheckCarveGemIsOpen() && !QYGemData.Instance.CheckIsCarveGem(gemCfg) && QYGemData.Instance.CheckIsCanCarveGem(gemCfg))
            {
                this.Buttons[pos].name = "BtnCarve";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Carve");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_Carve);
                pos++;
            }

            SetBtnPos(pos);
        }

        /// <summary>
        /// Redraws the spirit stored at the last display, so the panel shows its new values after a
        /// level-up. The call returns at once if no spirit has been shown.
        /// </summary>
        private void LevelUpPetSpirit_Handler(object param)
        {
            DisplayPetSpiritInfo(this.selectPetSpiritDto);
        }

        /// <summary>
        /// Fills the pet spirit panel; a null spirit is ignored and leaves the panel as it was.
        /// Property rows are reset and then filled in order. Skill slots up to activate_index,
        /// counting that slot, show their skills; for example, activate_index 1 fills slots 0 and
        /// 1. Slots with skill id 0 stay blank.
        /// </summary>
        private void DisplayPetSpiritInfo(PetSpiritDto pet_spirit)
        {
            if (pet_spirit == null)
            {
                return;
            }
            this.selectPetSpiritDto = pet_spirit;
            RedPacketInfo.gameObject.SetActive(false);
            this.EquipmentInfo.gameObject.SetActive(false);
            this.GiftInfo.gameObject.SetActive(false);
            this.CommonInfo.gameObject.SetActive(false);
            this.PetSpiritInfo.gameObject.SetActive(true);
            this.SpecialEquipmentInfo.gameObject.SetActive(false);
            this.SignetInfo.gameObject.SetActive(false);

            PetSpiritCfg cfg = CfgManager.GetConfigById<PetSpiritCfg>(pet_spirit.cfg_id);

            QCommon.SetIconSprite(this.PetSpiritInfo_Icon, cfg.Icon, "atlas_guardian_spirit_icon");
            QCommon.SetBorderSprite(this.PetSpiritInfo_Border, cfg.QualityIcon);

            this.PetSpiritInfo_Bind.gameObject.SetActive(false);

            this.PetSpiritInfo_Name.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, cfg.PetSpiritDesc);
            this.PetSpiritInfo_Name.color = QCommon.GetQualityColor(cfg.Quality);
            this.PetSpiritInfo_Desc.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_DESC, cfg.PetSpiritDesc);

            string requiredLevelText = QLanguage.GetLangCustom("PetSpirit_RequiredQualityLevel");
            requiredLevelText = requiredLevelText.Replace("%1", QLanguage.GetLangCustom("Common_Level_Backup") + cfg.RequireQualityLvl);
            this.PetSpiritInfo_RequiredQLevel.text = requiredLevelText;

            this.PetSpiritInfo_Prop_Potential.text = "" + pet_spirit.potential + "/" + cfg.MaxPotential;
            // 以下表示取消默认显示
            for (int i = 0; i < this.PetSpiritInfo_PropTrans.Length; i++)
            {
                this.PetSpiritInfo_PropTrans[i].gameObject.SetActive(false);
            }
            // 显示属性
            List<QPetData.PropertyInfoStruct> propertiesInfo = QPetData.Instance.GetPetSpiritProperties(pet_spirit);
            for (int i = 0; i < propertiesInfo.Count; i++)
            {
                SetPropertyValue(propertiesInfo[i], this.PetSpiritInfo_PropTrans[i]);
            }

            // 显示技能
            for (int i = 0; i < this.PetSpiritInfo_SkillIcon.Length; i++)
            {
                this.PetSpiritInfo_SkillIcon[i].atlas = QUIManager.Instance.GetUIAtlas("atlas_skill_icon");
                this.PetSpiritInfo_SkillIcon[i].spriteName = string.Empty; ;
                this.PetSpiritInfo_SkillDesc[i].text = string.Empty;
                this.PetSpiritInfo_SkillIcon[i].transform.name = "Icon_0";
                // Every slot is blanked first, so slots above activate_index stay empty, named
                // "Icon_0" and ignored when tapped.
                if (i < (pet_spirit.activate_index + 1))
                {
                    int skillId = pet_spirit.can_activate_skill_id[i];
                    if (skillId == 0)
                    {
                        continue;
                    }
                    QSkillData.QSkillInfoStruct skillInfoStruct = QSkillData.Instance.GetSkillInfoStruct(skillId);
                    this.PetSpiritInfo_SkillIcon[i].atlas = QUIManager.Instance.GetUIAtlas(skillInfoStruct.atlas_name);
                    this.PetSpiritInfo_SkillIcon[i].spriteName = skillInfoStruct.icon_sprite_name;
                    this.PetSpiritInfo_SkillIcon[i].transform.name = "Icon_" + skillId;
                    this.PetSpiritInfo_SkillDesc[i].text = skillInfoStruct.desc;
                }
            }
            // 显示是否激活
            for (int i = 0; i < (pet_spirit.activate_index + 1); i++)
            {
                int item = pet_spirit.can_activate_skill_id[i];
                if (item == 0)
                {
                    continue;
                }
                QSkillData.QSkillInfoStruct struct2 = QSkillData.Instance.GetSkillInfoStruct(item);
                this.PetSpiritInfo_SkillIcon[i].atlas = QUIManager.Instance.GetUIAtlas(struct2.atlas_name);
                this.PetSpiritInfo_SkillIcon[i].spriteName = struct2.icon_sprite_name;
                this.PetSpiritInfo_SkillIcon[i].transform.name = "Icon_" + item;
                UIEventListener.Get(this.PetSpiritInfo_SkillIcon[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTips_BtnSkillTips);
            }

            this.DisplayAllBtns();
            int pos = 0;
            // Upgrade is offered when the config has a price, and Decompose only while the spirit
            // is not equipped.
            if (cfg.Price > 0)
            {
                this.Buttons[pos].name = "BtnPetSpiritUpgrade";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_PetSpiritUpgrade");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnPetSpiritUpgrade);
                pos++;
            }
            if (!pet_spirit.is_equipped)
            {
                this.Buttons[pos].name = "BtnPetSpiritDecompose";
                this.Buttons[pos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Decompose");
                UIEventListener.Get(this.Buttons[pos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnPetSpiritDecompose);
                pos++;
            }
            SetBtnPos(pos);
        }

      

        /// <summary>
        /// Fills the signet panel from the goods icon data for this signet. Sale is offered only
        /// while the signet's save flag is off, priced from SellGold through DisplaySellPrice.
        /// </summary>
        private void DisplaySignetInfo(SignetDto dto)
        {
            EquipmentInfo.gameObject.SetActive(false);
            GiftInfo.gameObject.SetActive(false);
            CommonInfo.gameObject.SetActive(false);
            PetSpiritInfo.gameObject.SetActive(false);
            SpecialEquipmentInfo.gameObject.SetActive(false);
            SignetInfo.gameObject.SetActive(true);
            RedPacketInfo.gameObject.SetActive(false);


            QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dto.cfgId, dto);
            SignetMainCfg cfg = (SignetMainCfg)param.Config;
            QCommon.SetIconSprite(SignetInfo_Icon, param.Icon, param.AtlasName);
            QCommon.SetBorderSprite(SignetInfo_Border, param.Quality);

            SignetInfo_Name.text = QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, cfg.Id);
            SignetInfo_Desc.text = QLanguage.GetLang(LangConfig.SIGNETMAIN_DESC, cfg.Id);
            SignetInfo_Weight.text = QLanguage.GetLangCustom("Signet_Weight_Title") + " " + cfg.Load.ToString();

            QCommon.ShowSignetAttribute(SignetInfo_Icon.transform, dto);

            QSignetLogic.ShowStoneAttributeDesc(SignetInfo_Attr, dto);
            DisplayGainWay(SignetInfo.FindChild("GainWay"), dto.cfgId);

            DisplayAllBtns();
            int _btnPos = 0;
            if (!dto.save)
            {
                this.Buttons[_btnPos].name = "BtnSale";
                this.Buttons[_btnPos].transform.FindChild("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Sale");
                UIEventListener.Get(this.Buttons[_btnPos]).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSale);
                DisplaySellPrice(Buttons[_btnPos], cfg.Id, cfg.SellGold);
                _btnPos++;
            }
            SetBtnPos(_btnPos);
        }

        /// <summary>
        /// Shows one property row: the row's own label takes the property name and its Value child
        /// takes "+value", for example "+35".
        /// </summary>
        private void SetPropertyValue(QPetData.PropertyInfoStruct propertiesStruct, Transform trans)
        {
            trans.gameObject.SetActive(true);
            UILabel label = trans.GetComponent<UILabel>();
            label.text = QCommon.GetPropName(propertiesStruct.type);
            UILabel value = trans.FindChild("Value").GetComponent<UILabel>();
            value.text = ("+" + (propertiesStruct.value));
        }

        /// <summary>
        /// Reuses the shortcut controller on the node, adding one the first time, and hands it the
        /// item's goods data with CloseUI as the callback.
        /// </summary>
        private void DisplayGainWay(Transform gainWayItem, int cfg_id)
        {
            QCommonShortcutController cSController = gainWayItem.GetComponent<QCommonShortcutController>();
            if (cSController == null)
            {
                cSController = gainWayItem.gameObject.AddComponent<QCommonShortcutController>();
            }
            cSController.DisplayGainWay(QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg_id), CloseUI);
        }

        /// <summary>
        /// Hides all four buttons; used when a tab is empty.
        /// </summary>
        private void HideAllBtn()
        {
            for (int i = 0; i < this.Buttons.Length; i++)
            {
                this.Buttons[i].SetActive(false);
            }
        }
        /// <summary>
        /// Readies Btn1 to Btn3 for a new item: shown, enabled and with the price block hidden. The
        /// fourth button is not touched here, and SetBtnPos afterwards hides every button beyond
        /// the number used.
        /// </summary>
        private void DisplayAllBtns()
        {
            for (int i = 0; i < 3; i++)
            {
                this.Buttons[i].SetActive(true);
                QCommon.SetBtnEnabled(Buttons[i].transform, true);
                Transform priceTrans = this.Buttons[i].transform.Find("Price");
                if (priceTrans != null)
                {
                    priceTrans.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Sizes and centres the first btnCount buttons and hides the rest. With fewer than four,
        /// buttons are 130 wide: two sit at -80 and 80, three at -135, 0 and 135. Four buttons at
        /// width 100 sit at -156, -52, 52 and 156. With 0 buttons all are hidden.
        /// </summary>
        private void SetBtnPos(int btnCount)
        {
            int _space = 30;
            Vector3 _pos = Vector3.zero;
            if (btnCount < 4)
            {
                // Fewer than four buttons share the wider size. Since all four are resized, hidden
                // buttons keep this width too.
                for (int i = 0; i < 4; i++)
                {
                    UISprite _btnSprite = Buttons[i].GetComponent<UISprite>();
                    _btnSprite.width = 130;
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    UISprite _btnSprite = Buttons[i].GetComponent<UISprite>();
                    _btnSprite.width = 100;
                }
            }

            switch (btnCount)
            {
                case 1:
                    Buttons[0].transform.localPosition = Vector3.zero;
                    break;
                case 2:
                    _space = 15;
                    Buttons[0].transform.localPosition = new Vector3(-Buttons[0].GetComponent<UISprite>().width / 2 - _space, 0, 0);
                    Buttons[1].transform.localPosition = new Vector3(Buttons[1].GetComponent<UISprite>().width / 2 + _space, 0, 0);
                    break;
                case 3:
                    _space = 5;
                    Buttons[0].transform.localPosition = new Vector3(-Buttons[0].GetComponent<UISprite>().width - _space, 0, 0);
                    Buttons[1].transform.localPosition = Vector3.zero;
                    Buttons[2].transform.localPosition = new Vector3(Buttons[2].GetComponent<UISprite>().width + _space, 0, 0);
                    break;
                case 4:
                    _space = 2;
                    Buttons[0].transform.localPosition = new Vector3(-Buttons[0].GetComponent<UISprite>().width * 3 / 2 - _space * 3, 0, 0);
                    Buttons[1].transform.localPosition = new Vector3(-Buttons[0].GetComponent<UISprite>().width / 2 - _space, 0, 0);
                    Buttons[2].transform.localPosition = new Vector3(Buttons[2].GetComponent<UISprite>().width / 2 + _space, 0, 0);
                    Buttons[3].transform.localPosition = new Vector3(Buttons[3].GetComponent<UISprite>().width * 3 / 2 + _space * 3, 0, 0);
                    break;
            }

            // Shows exactly the first btnCount buttons; 0 hides all four.
            for (int i = 0; i < 4; i++)
            {
                Buttons[i].SetActive(i < btnCount);
            }
        }

        /// <summary>
        /// Rebuilds every tab's list from the bag and gem data. Old entries are nulled and the
        /// dictionary cleared first. The order inside a tab sets item indices: tab 0 lists common
        /// goods, then combat items; tab 3 lists experience books, skill books, pet spirits, then
        /// the signet copy. The sources match those counted by GetItemCountByBagType.
        /// </summary>
        private void InitBagItem()
        {
            foreach (KeyValuePair<int, List<CommonBagItem>> keys in commonBagItemDic)
            {
                for (int i = 0; i < keys.Value.Count; i++)
                {
                    keys.Value[i] = null;
                }
            }
            commonBagItemDic.Clear();


            QYBagData bagData = QYBagData.Instance;
            for (int i = 0; i < 5; i++)
            {
                commonBagItemDic.Add(i, new List<CommonBagItem>());
                int itemCount = 0;
                switch (i)
                {
                    case 0:
                        itemCount = bagData.BagGoods.CommonList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.CommonList[j]));
                        }
                        itemCount = bagData.BagGoods.CombatItemList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.CombatItemList[j]));
                        }
                        break;
                    case 1:
                        itemCount = bagData.BagGoods.EquipmentList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.EquipmentList[j]));
                        }
                        break;
                    case 2:
                        itemCount = bagData.BagGoods.MaterialList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.MaterialList[j]));
                        }
                        break;
                    case 3:
                        itemCount = bagData.BagGoods.ExpBookList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.ExpBookList[j]));
                        }
                        itemCount = bagData.BagGoods.SkillBookList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.SkillBookList[j]));
                        }
                        itemCount = bagData.BagGoods.PetSpiritList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(bagData.BagGoods.PetSpiritList[j]));
                        }
                        itemCount = this._trimedSignetList.Count;
                        for (int j = 0; j < itemCount; j++)
                        {
                            commonBagItemDic[i].Add(new CommonBagItem(this._trimedSignetList[j]));
                        }
                        break;
                    case 4:
                        itemCount = QYGemData.Instance.GemList.Count;
                        for (int j = 0; j < itemCount; j++)
                            commonBagItemDic[i].Add(new CommonBagItem(QYGemData.Instance.GemList[j]));
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the named mark under a cell, cloning the template into the cell only the first
        /// time. Marks therefore stay on recycled cells, which is why SetItem hides every mark
        /// before showing the ones the current item needs.
        /// </summary>
        private Transform GetSubItem(Transform item, Transform subItemTemplate, string subName)
        {
            Transform subItem = item.FindChild(subName);
            if (subItem == null)
            {
                subItem = UnityEngine.Object.Instantiate(subItemTemplate.gameObject).transform;
                subItem.name = subName;
                subItem.parent = item;
                subItem.LocalNormalize();
                subItem.localPosition = subItemTemplate.localPosition;
            }
            return subItem;
        }

        private void ShowItem_PetFragmentMark(Transform item, bool isShow, int qualityIcon = 0)
        {
            Transform subItem = GetSubItem(item, this.prefabSubItem_PF, "PetFragmentMark");
            subItem.gameObject.SetActive(isShow);
            if (isShow)
            {
                UISprite sprite = subItem.GetComponent<UISprite>();
                // The mark sprite name is the prefix plus the fragment's QualityIcon; for example,
                // 3 gives "icon_suipian3".
                sprite.spriteName = "icon_suipian" + qualityIcon;
            }
        }

        private void ShowItemIcon_SkillBookMark(Transform item, bool isShow)
        {
            Transform subItem = GetSubItem(item, this.prefabSubItem_SB, "SkillBookMark");
            subItem.gameObject.SetActive(isShow);
        }
        private void ShowItemIcon_SkillBookSymbolMark(Transform item, bool isShow, int Icon = 0, SkillBookCfg skillbookCfg = null)
        {
            Transform subItem = GetSubItem(item, this.prefabSubItem_SBS, "SkillBookSymbolMark");
            subItem.gameObject.SetActive(isShow);
            if (isShow)
            {
                UISprite sprite = subItem.GetComponent<UISprite>();
                QCommon.SetIconSprite(sprite, Icon, "atlas_skillbook_icon");
                if (skillbookCfg != null)
                {
                    UILabel label = subItem.Find("Label").GetComponent<UILabel>();
                    label.text = QCommon.GetSkillBookShortName(skillbookCfg);
                }
            }
        }

        private void ShowItemIcon_SkillBookFragementMark(Transform item, bool isShow, int Icon = 0, MaterialCfg materialCfg = null)
        {
            // Shares the "SkillBookSymbolMark" child with ShowItemIcon_SkillBookSymbolMark.
            // Whichever call runs last decides the icon and label, and hiding through either hides
            // both.
            Transform subItem = GetSubItem(item, this.prefabSubItem_SBS, "SkillBookSymbolMark");
            subItem.gameObject.SetActive(isShow);
            if (isShow)
            {
                UISprite sprite = subItem.GetComponent<UISprite>();
                QCommon.SetIconSprite(sprite, Icon, "atlas_skillbook_icon");
                if (materialCfg != null)
                {
                    UILabel label = subItem.Find("Label").GetComponent<UILabel>();
                    label.text = QCommon.GetSkillBookFragmentShortName(materialCfg);
                }
            }
        }

        private void ShowItemIcon_SignetMark(Transform item, bool isShow, SignetDto dto = null)
        {
            Transform subItem = GetSubItem(item, this.prefabSubItem_SI, "SignetMark");
            subItem.gameObject.SetActive(isShow);
            if (isShow)
            {
                QCommon.ShowSignetAttribute(subItem, dto);
            }
        }
        private void ShowItemIcon_GemMark(Transform item, bool isShow, int icon = 0)
        {
            Transform subItem = GetSubItem(item, this.prefabSubItem_GM, "GemMark");
            subItem.gameObject.SetActive(isShow);
            if (isShow)
            {
                UISprite sprite = subItem.GetComponent<UISprite>();
                QCommon.SetIconSprite(sprite, icon, "atlas_gem_icon");
            }
        }

        /// <summary>
        /// Draws one cell for the item at this index of the active tab. All marks are hidden first,
        /// because cells are recycled between items. The count label shows only when the count is
        /// above 1. The new-item marker is keyed by itemKeyID, which is the stack id for most types
        /// but the config id for gems and combat items.
        /// </summary>
        private void SetItem(Transform item, int index)
        {
            UISprite icon = item.GetComponent<UISprite>();
            UISprite border = item.FindChild("Border").GetComponent<UISprite>();
            Transform composeTrans = item.FindChild("Compose");
            Transform equipedTrans = item.FindChild("Equiped");
            Transform bindTrans = item.FindChild("Lock");
            UISprite bgMask = item.FindChild("Bg").GetComponent<UISprite>();
            UILabel cntLabel = item.FindChild("Count").GetComponent<UILabel>();
            cntLabel.text = string.Empty;

            bool showCompose = false;
            bool showEquiped = false;
            bool showBind = false;
            int itemKeyID = 0;
            int itemCount = 1;

            if (index >= commonBagItemDic[ActiveTabId].Count)
            {
                return;
            }

            CommonBagItem commonBagItem = commonBagItemDic[ActiveTabId][index];

            ShowItem_PetFragmentMark(item, false, 0);
            ShowItemIcon_SkillBookMark(item, false);
            ShowItemIcon_SkillBookSymbolMark(item, false, 0, null);
            ShowItemIcon_SkillBookFragementMark(item, false, 0, null);
            ShowItemIcon_SignetMark(item, false);
            ShowItemIcon_GemMark(item, false);

            switch (commonBagItem.configType)
            {
                case (int)QConfigType.MATERIAL:
                    MaterialDto materialDto = commonBagItem.materialDto;
                    MaterialCfg _mTmpCfg = CfgManager.GetConfigById<MaterialCfg>(materialDto.config_id);

                    QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(materialDto.config_id, materialDto);
                    // Skill book fragments draw a quality-based sprite on the icon, hide the
                    // border with -1 and the background, and show the fragment mark. Other
                    // materials draw their own icon and quality border.
                    if (param.IsSkillBookFragment)
                    {
                        QCommon.SetBorderSprite(icon, _mTmpCfg.Quality, "atlas_skillbook_icon");
                        QCommon.SetBorderSprite(border, -1);
                        ShowItemIcon_SkillBookFragementMark(item, true, param.Icon, _mTmpCfg);
                        bgMask.gameObject.SetActive(false);
                    }
                    else
                    {
                        QCommon.SetIconSprite(icon, _mTmpCfg.Icon, QCommon.GetMaterialIconNameByCfgId(materialDto.config_id));
                        QCommon.SetBorderSprite(border, _mTmpCfg.QualityIcon);
                        bgMask.gameObject.SetActive(true);
                    }
                    itemKeyID = materialDto.id;
                    itemCount = materialDto.count;

                    switch (commonBagItem.materialType)
                    {
                        case (int)QMaterialType.PET_FRAGMENT:
                        case (int)QMaterialType.FRAGMENT:
                            if (commonBagItem.materialType == (int)QMaterialType.PET_FRAGMENT)
                            {
                                ShowItem_PetFragmentMark(item, true, _mTmpCfg.QualityIcon);
                            }
                            // The compose marker compares the stack with Para1 for both fragment
                            // kinds.
                            if (materialDto.count >= _mTmpCfg.Para1)
                            {
                                showCompose = true;
                            }
                            break;
                        case (int)QMaterialType.PLAYER_SKILL_BOOK:
                            ShowItemIcon_SkillBookMark(item, true);
                            break;
                    }
                    break;
                case (int)QConfigType.EQUIPMENT:
                    EquipmentDto equipmentDto = commonBagItem.equipmentDto;
                    EquipmentCfg _eTmpCfg = CfgManager.GetConfigById<EquipmentCfg>(equipmentDto.config_id);
                    QCommon.SetIconSprite(icon, _eTmpCfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(border, _eTmpCfg.QualityIcon);
                    bgMask.gameObject.SetActive(true);
                    itemCount = 1;
                    itemKeyID = equipmentDto.id;
                    showEquiped = equipmentDto.equipped;
                    break;
                case (int)QConfigType.AUXILIARY_PET:
                    AuxiliaryPetDto auxiliaryPetDto = commonBagItem.auxiliaryPetDto;
                    AuxiliaryPetCfg auxiliaryPetCfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(auxiliaryPetDto.cfg_id);
                    QCommon.SetIconSprite(icon, auxiliaryPetCfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(border, auxiliaryPetCfg.Quality);
                    bgMask.gameObject.SetActive(true);
                    itemCount = 1;
                    itemKeyID = auxiliaryPetDto.id;
                    showEquiped = QYPlayerInfoData.Instance.IsAuxiliaryPetEquipped(auxiliaryPetDto.id);
                    break;
                case (int)QConfigType.WING:
                    WingDto wingDto = commonBagItem.wingDto;
                    WingCfg wingCfg = CfgManager.GetConfigById<WingCfg>(wingDto.cfg_id);
                    QCommon.SetIconSprite(icon, wingCfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(border, wingCfg.Quality);
                    bgMask.gameObject.SetActive(true);
                    itemCount = 1;
                    itemKeyID = wingDto.id;
                    showEquiped = QYPlayerInfoData.Instance.IsWingEquipped(wingDto.id);
                    break;
                case (int)QConfigType.SKILLBOOK:
                    SkillBookDto skillBookDto = commonBagItem.skillBookDto;
                    SkillBookCfg skillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(skillBookDto.config_id);
                    // Skill books draw a quality-based sprite on the icon instead of their icon;
                    // the book's own icon goes on the symbol mark, and the border and background
                    // are hidden.
                    QCommon.SetBorderSprite(icon, skillBookCfg.Quality, "atlas_skillbook_icon");
                    QCommon.SetBorderSprite(border, -1);
                    bgMask.gameObject.SetActive(false);
                    ShowItemIcon_SkillBookSymbolMark(item, true, skillBookCfg.Icon, skillBookCfg);
                    itemKeyID = skillBookDto.id;
                    showEquiped = skillBookDto.equiped;
                    itemCount = 1;
                    break;
                case (int)QConfigType.PET_SPIRIT:
                    {
                        PetSpiritDto petSpiritDto = commonBagItem.petSpiritDto;
                        PetSpiritCfg petSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(petSpiritDto.cfg_id);
                        QCommon.SetIconSprite(icon, petSpiritCfg.Icon, "atlas_guardian_spirit_icon");
                        QCommon.SetBorderSprite(border, petSpiritCfg.QualityIcon);
                        bgMask.gameObject.SetActive(true);
                        itemKeyID = petSpiritDto.id;
                        showBind = petSpiritDto.bound;
                        showEquiped = petSpiritDto.is_equipped;
                        itemCount = 1;
                        break;
                    }
                case (int)QConfigType.SIGNET:
                    {
                        SignetDto signet = commonBagItem.signetDto;
                        QGoodsIconParamStruct _mParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(signet.cfgId, signet);
                        QCommon.SetIconSprite(icon, _mParam.Icon, _mParam.AtlasName);
                        QCommon.SetBorderSprite(border, _mParam.Quality);
                        ShowItemIcon_SignetMark(item, true, signet);
                        bgMask.gameObject.SetActive(true);
                        itemKeyID = signet.id;
                        // A signet's save flag shows the lock marker, in the same way that a pet
                        // spirit's bound flag does above.
                        showBind = signet.save;
                        showEquiped = signet.equiped;
                        itemCount = 1;
                        break;
                    }
                case (int)QConfigType.GEM:
                    {
                        GemDto gemDto = commonBagItem.gemDto;
                        GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemDto.config_id);
                        QCommon.SetIconSprite(icon, gemCfg.Icon, "atlas_gem_icon");
                        QCommon.SetBorderSprite(border, gemCfg.Quality);
                        ShowItemIcon_GemMark(item, true, gemCfg.Icon);
                        bgMask.gameObject.SetActive(true);
                        itemKeyID = gemDto.config_id;
                        itemCount = gemDto.count;
                        break;
                    }
                case (int)QConfigType.COMBAT_ITEM:

                    {
                        CombatItemDto combatItemDto = commonBagItem.combatItemDto;
                        CombatItemCfg combatItemCfg = CfgManager.GetConfigById<CombatItemCfg>(combatItemDto.config_id);
                        QCommon.SetIconSprite(icon, combatItemCfg.Icon, QCommon.GetMaterialIconAtlasName(combatItemCfg.Icon));
                        QCommon.SetBorderSprite(border, combatItemCfg.Quality);
                        bgMask.gameObject.SetActive(true);
                        itemKeyID = combatItemDto.config_id;
                        itemCount = combatItemDto.count;
                        break;
                    }
                default:
                    break;
            }

            // The label text is always set, but the label only shows for stacks above 1, so single
            // items show no number.
            cntLabel.transform.gameObject.SetActive(itemCount > 1);
            cntLabel.text = itemCount.ToString();

            bindTrans.gameObject.SetActive(showBind);
            composeTrans.gameObject.SetActive(showCompose);
            equipedTrans.gameObject.SetActive(showEquiped);
            DisplayItemNewState(item, QYBagData.Instance.IsInNewGoodsList(itemKeyID));
        }
    }
}
