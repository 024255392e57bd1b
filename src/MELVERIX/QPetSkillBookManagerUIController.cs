/*
 * Runs a pet skill-book screen: PreInit builds the widgets, PostInit asks QPetData for the book
 * list, and each EVENT_PET_UPDATE_SKILLBOOK_LIST redraws the pet icon, the circle of equipped
 * books and two recycling grids (all books, unequipped books) fed from data.SkillBookList[tab].
 * Cell buttons carry their row number in their object name, and click handlers read it back to
 * find the book in the active tab's list. Equipping passes a red-diamond check, an optional
 * same-type confirmation, a cost popup and a bind confirmation before the request is sent. The
 * server reply starts a chain of tweens and particle effects, sharing the temporary icon copy
 * m_Ico_Backup, while the UI camera is disabled. PlayEffectFinish ends the chain and asks for the
 * list again.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QPetSkillBookManagerUIController : QBaseController
    {
        /// <summary>
        /// Sizes m_GridLoop, selectedItemIndex and every tab loop; tab index i also selects
        /// data.SkillBookList[i] and the TabN / ContentN objects, so all of these must agree on the
        /// count.
        /// </summary>
        private const int TAB_COUNT = 2;
        private const int INDEX_ALL = 0;
        private const int INDEX_UNEQUIPPED = 1;
        
        /// <summary>
        /// Passed to each QGridLoop.Init together with the tab's book count and the hidden template
        /// cell.
        /// </summary>
        private const int CREATE_GRID_LOOP_COUNT = 8;

        /// <summary>
        /// Seconds per step of the equip animation (zoom, fade, fade-in, shrink); the unequip
        /// animation uses its own 0.7 seconds.
        /// </summary>
        private const float EFFECT_DURATION = 0.3f;

        private QUIPetSkillBookCircle SkillBook_Circle;
        private UILabel blueDiamond;
        private UILabel redDiamond;

        private Transform PanelBackup;
        private UISprite SelectPetIcon;
        private Transform ItemPrefab;
        private UICamera m_UiCamera;
        
        private UILabel SuccessRate;
        private UISprite DiamondSprite;
        private UILabel CostDiamond;
        /// <summary>
        /// Integer cost from GetEquipSkillBookCost; it picks the cost icon in UpdateSkillBookDesc
        /// and is the amount checked before equipping.
        /// </summary>
        private int iCostDiamond;

        /// <summary>
        /// Set only in OnChange_Tab; it indexes m_GridLoop, selectedItemIndex and
        /// data.SkillBookList in every click, request and animation step.
        /// </summary>
        private int ActiveTabIndex;

        private QGridLoop[] m_GridLoop = new QGridLoop[TAB_COUNT];
        /// <summary>
        /// Last clicked row per tab, read again after popups close and after the server replies, so
        /// the request and the animations find the same book and cell.
        /// </summary>
        private int[] selectedItemIndex = new int[TAB_COUNT];

        private QPetData data;

        /// <summary>
        /// Grids get their delegates and Init once, on the first non-null list; later updates only
        /// call UpdateDataSource.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// While true, an equip with a positive cost first shows the cost popup; confirming it sets
        /// false so the re-entered ExecuteEquipSkillBook skips the popup, and
        /// callback_RequestEquipSkillBook sets it back to true.
        /// </summary>
        private bool tips_cost = true;
        
        /// <summary>
        /// Temporary clone driven by the current tween step; DestroyBackupTrans removes it between
        /// steps, at the end and on destroy.
        /// </summary>
        private Transform m_Ico_Backup;
        
        /// <summary>
        /// Copy of the pet's equipped books taken just before the equip request;
        /// EquipSkillBook_Handler compares their slots with the reply's slot.
        /// </summary>
        private List<SkillBookDto> m_FormerSkillBookDtoList = new List<SkillBookDto>();
        /// <summary>
        /// 1-based slot from the equip reply; circle icons are indexed with m_EquippedSlot - 1, so
        /// slot 1 is Icons[0].
        /// </summary>
        private int m_EquippedSlot = 0;

        /// <summary>
        /// 0-based index of the clicked circle icon; it matches a book whose slot is index + 1 and
        /// directly indexes Icons for the unequip effect.
        /// </summary>
        private int m_SelectedSkillBookIndex;

        private SkillBookDto unEquipSkillBook = null;

        /// <summary>
        /// False when the reply's slot already held a book in the snapshot;
        /// PlayEffect_RightIcoDisappear then plays the breaking effect before the new icon appears.
        /// </summary>
        private bool m_EquipSuccess = true;

        /// <summary>
        /// Size the grid icon copy grows to before fading, and the size the circle copy starts at
        /// before shrinking back to one.
        /// </summary>
        private Vector3 m_Scale = new Vector3(2.0f, 2.0f, 2.0f);

        protected override void PreInit()
        {
            data = QPetData.Instance;
            // InitUI runs here, before PostInit requests data, so every widget field is set before
            // any handler can use it.
            InitUI();
        }

        protected override void PostInit()
        {
            // Only sends the request; the grids fill when EVENT_PET_UPDATE_SKILLBOOK_LIST reaches
            // UpdateSkillBookList_Handler.
            GetSkillBookList();
            UpdateDiamondInfo();
        }

        protected override void DoDestroy()
        {
            // Removes an icon copy left behind if the screen closes mid-animation.
            DestroyBackupTrans();
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(140601);
        }

        protected override void RegisterEvent()
        {
            // Each handler registered here is removed with the same event type in UnregisterEvent;
            // the two lists must stay in step.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UPDATE_SKILLBOOK_LIST, UpdateSkillBookList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_EQUIP_SKILLBOOK, EquipSkillBook_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UNEQUIP_SKILLBOOK, UnequipSkillBook_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdateDiamondInfo_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UPDATE_SKILLBOOK_LIST, UpdateSkillBookList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_EQUIP_SKILLBOOK, EquipSkillBook_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UNEQUIP_SKILLBOOK, UnequipSkillBook_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdateDiamondInfo_Handler);
        }

        private void UpdateDiamondInfo_Handler(object param)
        {
            blueDiamond.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
            redDiamond.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
        }

        private void InitUI()
        {
            // Kept so SetUiCameraEnable can block UI input while animations run.
            m_UiCamera = transform.Find("Root/Camera").GetComponent<UICamera>();
            Transform panel = transform.Find("Root/Panel");
            Transform btnHelp = panel.Find("BtnHelp_1");
            Transform btnClose = panel.Find("BtnClose");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnClose;
            
            Transform left = panel.Find("Left");
            Transform skillBook = left.Find("SkillBook");
            SuccessRate = skillBook.Find("SuccessRate/Label").GetComponent<UILabel>();
            DiamondSprite = skillBook.Find("Cost").GetComponent<UISprite>();
            CostDiamond = DiamondSprite.transform.Find("Label").GetComponent<UILabel>();
            // The circle component is added at runtime, and InitSetItem has to run before Icons is
            // read in UpdatePetSkillBookInfo and the effects.
            SkillBook_Circle = skillBook.Find("Circle").gameObject.AddComponent<QUIPetSkillBookCircle>();
            SkillBook_Circle.InitSetItem();

            // Called before the diamond labels are found; it only uses SuccessRate, CostDiamond
            // and DiamondSprite, which are assigned just above.
            UpdateSkillBookDesc();
            
            blueDiamond = left.Find("BlueDiamond/Label").GetComponent<UILabel>();
            blueDiamond.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
            redDiamond = left.Find("RedDiamond/Label").GetComponent<UILabel>();
            redDiamond.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
            SelectPetIcon = left.Find("Icon").GetComponent<UISprite>();
            SelectPetIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");

            Transform right = panel.Find("Right");
            UILabel[] tabLabel = new UILabel[TAB_COUNT];
            UIToggle[] tabToggles = new UIToggle[TAB_COUNT];
            for (int i = 0; i < TAB_COUNT; i++)
            {
                Transform toggleTrans = right.Find("Tab" + i);
                // The number at the end of this name is read back as the tab index in
                // OnChange_Tab, so Tab_0 gives 0 and Tab_1 gives 1.
                toggleTrans.name = "Tab_" + i;
                toggleTrans.Find("State").gameObject.SetActive(false);
                tabToggles[i] = toggleTrans.GetComponent<UIToggle>();
                tabLabel[i] = toggleTrans.Find("Animation/Label").GetComponent<UILabel>();
            }
            
            Transform content = right.Find("Content0");
            // The template is taken from Content0 and hidden before cloning, so each clone carries
            // a hidden copy; grids build cells from this ItemPrefab only.
            ItemPrefab = content.Find("List/Grid/Template_Item");
            ItemPrefab.gameObject.SetActive(false);
            for (int i = 0; i < m_GridLoop.Length; i++)
            {
                // Content0 is the source; every other tab gets a clone named ContentN under Right
                // at the same local position, so the Find below works for every i.
                if (i != 0)
                {
                    Transform _content = ((GameObject) Instantiate(content.gameObject)).transform;
                    _content.name = "Content" + i;
                    _content.parent = right;
                    _content.localPosition = content.localPosition;
                    _content.localScale = Vector3.one;
                }
                Transform T_content = right.Find("Content" + i);
                Transform gridTrans = T_content.Find("List/Grid");
                m_GridLoop[i] = gridTrans.GetComponent<QGridLoop>();
                // Links each toggle to its own content so only the selected tab's grid is shown.
                tabToggles[i].GetComponent<UIToggledObjects>().activate[0] = T_content.gameObject;
                EventDelegate.Add(tabToggles[i].onChange, OnChange_Tab);
            }

            PanelBackup = panel.Find("PanelBackup");
            
            UIEventListener.Get(btnHelp.gameObject).onClick = OnClickBtnHelp;

            // Decorative effect placed at the Fazhen object and given render queue 3105; if it
            // fails to load, the screen works without it.
            var firDisappear = QFxManager.Instance.CreateFx("8_CW_ronglian_02", QFxType.UI, transUiFx);
            if (firDisappear != null && firDisappear.fxObject != null)
            {
                Transform firDTrans = firDisappear.fxObject.transform;
                firDTrans.position = left.Find("Fazhen").position;
                QCommon.ChangeParticleRenderQueue(firDTrans, 3105);
            }

            UILabel labelTitle = panel.Find("LabelTitle").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangCustom("Pet_SkillBook_Manager");
            UILabel labelSuccessRate = skillBook.Find("SuccessRate").GetComponent<UILabel>();
            labelSuccessRate.text = QLanguage.GetLangCustom("Pet_SkillBook_SuccessRate");
            UILabel labelDesc1 = skillBook.Find("Desc1").GetComponent<UILabel>();
            labelDesc1.text = QLanguage.GetLangCustom("Pet_SkillBook_InstallTips1");
            UILabel labelDesc2 = skillBook.Find("Desc2").GetComponent<UILabel>();
            labelDesc2.text = QLanguage.GetLangCustom("Pet_SkillBook_InstallTips2");

            // Template labels are set here, before UpdateSkillBookList calls Init, so every cell
            // built from ItemPrefab shows the localized texts.
            UILabel labelUpstar = ItemPrefab.Find("BtnStar/Label").GetComponent<UILabel>();
            labelUpstar.text = QLanguage.GetLangCustom("Btn_UpStar");
            UILabel labelEquip = ItemPrefab.Find("BtnEquip/Label").GetComponent<UILabel>();
            labelEquip.text = QLanguage.GetLangCustom("Btn_Equip");

            // Key order matches the tab indexes: INDEX_ALL then INDEX_UNEQUIPPED.
            string[] _content_Key = {"Common_All", "Pet_SkillBook_NotInstalled"};
            for (int i = 0; i < tabLabel.Length; i++)
            {
                tabLabel[i].text = QLanguage.GetLangCustom(_content_Key[i]);
            }
        }

        private void GetSkillBookList()
        {
            data.GetSkillBookList();
        }

        private void UpdateSkillBookDesc()
        {
            string achieve = null;
            string rate = null;
            // Returns the integer cost and fills the success-rate and cost texts through the out
            // parameters.
            iCostDiamond = QPetData.Instance.GetEquipSkillBookCost(out achieve, out rate);
            SuccessRate.text = rate;
            CostDiamond.text = achieve;
            
            // The red-diamond icon is shown only when red diamonds strictly exceed the cost; for
            // example 50 red against a cost of 50 shows the blue icon.
            QGoodsIconParamStruct goodsIconParamStruct =
                QGoodsIconParamStruct.GetGoodsIconParamByCfgId(
                    QYPlayerInfoData.Instance.RedDiamond > iCostDiamond
                        ? (int) Protocol.MONEY_TYPE.MONEY_TYPE_RED_DIAMOND
                        : (int) Protocol.MONEY_TYPE.MONEY_TYPE_BLUE_DIAMOND, null);
            QCommon.SetIconSprite(DiamondSprite, goodsIconParamStruct.Icon, goodsIconParamStruct.AtlasName);
        }

        /// <summary>
        /// Clears every circle icon and rebinds its click, then draws each equipped book at
        /// Icons[slot - 1], so slots left empty stay blank.
        /// </summary>
        private void UpdatePetSkillBookInfo()
        {
            var dto = data.SelectedPet.petDto;
            for (int i = 0; i < SkillBook_Circle.Icons.Length; i++)
            {
                Transform trans = SkillBook_Circle.Icons[i];
                UISprite backIcon = trans.GetComponent<UISprite>();
                UISprite frontIcon = backIcon.transform.Find("Icon").GetComponent<UISprite>();
                QCommon.SetBorderSprite(backIcon, 0, null);
                QCommon.SetIconSprite(frontIcon, 0, null);
                // Empty icons get the handler too; OnClick_SkillBook does nothing when no book
                // sits in that slot.
                UIEventListener.Get(trans.gameObject).onClick = OnClick_SkillBook;
            }
            for (int i = 0; i < dto.skill_books.Count; i++)
            {
                SkillBookDto skillDto = dto.skill_books[i];
                SkillBookCfg skillCfg = CfgManager.GetConfigById<SkillBookCfg>(skillDto.config_id);
                Transform trans = SkillBook_Circle.Icons[skillDto.slot - 1];
                UISprite backIcon = trans.GetComponent<UISprite>();
                UISprite frontIcon = backIcon.transform.Find("Icon").GetComponent<UISprite>();
                QCommon.SetBorderSprite(backIcon, skillCfg.Quality, "atlas_skillbook_icon");
                QCommon.SetIconSprite(frontIcon, (int) skillCfg.Icon, "atlas_skillbook_icon");
            }
            // Cost and rate text are refreshed after every redraw of the circle.
            UpdateSkillBookDesc();
        }

        private void UpdateSkillBookList_Handler(object param)
        {
            UpdateAllInfo();
        }

        private void UpdateAllInfo()
        {
            // Needs data.SelectedPet to be set before the list update arrives.
            PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(data.SelectedPet.petDto.cfg_id);
            SelectPetIcon.spriteName = "icon" + petCfg.Icon;
            UpdatePetSkillBookInfo();
            
            UpdateSkillBookList();
        }
        
        private void UpdateSkillBookList()
        {
            // When the list is still null, nothing is drawn and the grids are not initialised.
            if (data.SkillBookList != null)
            {
                if (first)
                {
                    for (int i = 0; i < TAB_COUNT; i++)
                    {
                        // The cast gives both branches of the conditional the same delegate type;
                        // tab 0 shows all books, tab 1 unequipped ones.
                        m_GridLoop[i].SetDelegate(i == 0 ? OnItemChange_All : (QGridLoop.OnItemChange) OnItemChange_Unequipped, null);
                        m_GridLoop[i].Init(data.SkillBookList[i].Count, CREATE_GRID_LOOP_COUNT, ItemPrefab);
                    }
                    first = false;
                }
                for (int i = 0; i < TAB_COUNT; i++)
                {
                    // Runs on the first update too, after Init, so the grid is always given the
                    // current count.
                    m_GridLoop[i].UpdateDataSource(data.SkillBookList[i].Count);
                }
            }
        }

        private void OnItemChange_All(QGridLoop.CellInfo cellInfo)
        {
            OnItemChange(INDEX_ALL, cellInfo);
        }

        private void OnItemChange_Unequipped(QGridLoop.CellInfo cellInfo)
        {
            OnItemChange(INDEX_UNEQUIPPED, cellInfo);
        }

        
        private void OnItemChange(int type, QGridLoop.CellInfo cellInfo)
        {
            Transform cellTrans = cellInfo.transCell;
            int index = cellInfo.index;
            // Cells past the list end are hidden; with 3 books, cell index 3 is switched off and
            // index 2 is filled.
            if (index >= data.SkillBookList[type].Count)
            {
                cellTrans.gameObject.SetActive(false);
                return;
            }
            SkillBookDto dto = data.SkillBookList[type][index];
            SetItemState(cellInfo, dto, index);
        }

        private void SetItemState(QGridLoop.CellInfo cellInfo, SkillBookDto dto, int index)
        {
            // Widget lookups are cached in cellInfo.param the first time a cell object is filled
            // and reused afterwards.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell) cellInfo.param;
                SkillBookCfg cfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
                QCommon.SetIconSprite(cell.imgIcon, (int) cfg.Icon, "atlas_skillbook_icon");
                QCommon.SetBorderSprite(cell.imgBorder, cfg.Quality, "atlas_skillbook_icon");
                cell.lblName.text = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, cfg.Id);
                cell.lblLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + dto.star;
                cell.lblDesc.text = QPetData.Instance.GetSkillBookStarTips(dto.star, cfg);
                cell.transEquipped.gameObject.SetActive(dto.equiped);
                // Row number is stored in the button name; OnClick_BtnStar and OnClick_BtnEquip
                // read it back against the active tab's list.
                cell.btnStar.name = "BtnStar_" + index;
                // Upgrading is disabled at max level; for example star 5 with MaxLevel 5 greys the
                // button out.
                cell.btnStar.isEnabled = dto.star < cfg.MaxLevel;
                UIEventListener.Get(cell.btnStar.gameObject).onClick = OnClick_BtnStar;
                cell.btnEquip.name = "BtnEquip_" + index;
                // An equipped book cannot be equipped again.
                cell.btnEquip.isEnabled = !dto.equiped;
                UIEventListener.Get(cell.btnEquip.gameObject).onClick = OnClick_BtnEquip;
            }
        }

        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform cell = cellInfo.transCell;
            ListCell cellParam = new ListCell();
            cellParam.imgBorder = cell.Find("Icon").GetComponent<UISprite>();
            cellParam.imgIcon = cell.Find("Icon/Icon").GetComponent<UISprite>();
            cellParam.lblName = cell.Find("Name").GetComponent<UILabel>();
            cellParam.lblLevel = cell.Find("Level").GetComponent<UILabel>();
            cellParam.lblDesc = cell.Find("Desc").GetComponent<UILabel>();
            cellParam.transEquipped = cell.Find("Equipped");
            cellParam.btnStar = cell.Find("BtnStar").GetComponent<UIImageButton>();
            cellParam.btnEquip = cell.Find("BtnEquip").GetComponent<UIImageButton>();
            cellInfo.param = cellParam;
        }

        private void OnChange_Tab()
        {
            // onChange fires on the toggle going off as well as the one going on; only the one
            // switching on updates ActiveTabIndex.
            bool value = UIToggle.current.value;
            if (value)
            {
                ActiveTabIndex = QCommon.GetIntFromStringEnding(UIToggle.current.name);
            }
        }
        
        private void OnClick_BtnStar(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            selectedItemIndex[ActiveTabIndex] = index;
            
            // The chosen book is stored in the shared data before the upgrade screen opens.
            data.SelectedSkillBook = data.SkillBookList[ActiveTabIndex][selectedItemIndex[ActiveTabIndex]];
            QUIManager.Instance.CreateUI("UI_PetSkillBookUpStar");
        }
        
        private void OnClick_BtnEquip(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            selectedItemIndex[ActiveTabIndex] = index;
            
            // Checked against iCostDiamond from the last UpdateSkillBookDesc and red diamonds
            // only; when short, the recharge screen opens and nothing else happens.
            if (!QCommon.IsMoneyEnough((int) Protocol.MONEY_TYPE.MONEY_TYPE_RED_DIAMOND, iCostDiamond))
            {
                QCommon.CreateQuickRechargeUI(string.Empty);
            }
            else
            {
                // SelectedSkillBook is set before the same-type check and before either
                // confirmation path runs.
                data.SelectedSkillBook = data.SkillBookList[ActiveTabIndex][selectedItemIndex[ActiveTabIndex]];
                //已装备同类技能书的二次确认
                bool is_same_type_book = QPetData.Instance.SameEquippedTypeSkillbook();
                if (is_same_type_book)
                {
                    string popupText = QLanguage.GetLangCustom("Pet_Operation_Equip_SameSkillBook");
                    // Button 0 (cancel) has no callback; button 1 (OK) continues into
                    // ExecuteEquipSkillBook.
                    QCommon.CreateCommonPopup(popupText, 
                        new List<string>{ QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK")}, new List<QCommonPopupUIController.Callback>{null, new QCommonPopupUIController.Callback(ExecuteEquipSkillBook)}, 
                        (int)QCommonPopupUIController.PopupType.NO_LINK_NO_NCR, null,null, false);
                }
                else
                {
                    ExecuteEquipSkillBook();
                }
            }
        }
        
        /// <summary>
        /// Entered directly, from the same-type popup, or again from callback_EquipCost. With
        /// tips_cost true and a positive cost it stops at the cost popup; otherwise it opens the
        /// bind confirmation, whose callback sends the request.
        /// </summary>
        public void ExecuteEquipSkillBook()
        {
            string cost = null;
            string rate = null;
            int cost_cnt = data.GetEquipSkillBookCost(out cost, out rate);
            //如果需要消耗钻石并需要弹框确认
            if (tips_cost && cost_cnt > 0)
            {
                string popupFormat = QLanguage.GetLangCustom("Pet_Operation_Equip_SkillBook");
                // The %1 placeholder in the localized text is replaced by the cost string.
                string popupText = popupFormat.Replace("%1", cost);
                QCommon.CreateCommonPopup(popupText, 
                    new List<string>{ QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK")}, new List<QCommonPopupUIController.Callback>{null, new QCommonPopupUIController.Callback(callback_EquipCost)}, 
                    (int)QCommonPopupUIController.PopupType.NO_LINK_NO_NCR, null,null, false);
            }
            else
            {
                QCommon.ResetTipsFlag();
                // callback_RequestEquipSkillBook is passed here and sends the actual request.
                QCommon.ConfirmChangeBind(data.SelectedPet.petDto.cfg_id, data.SelectedPet.petDto, null, callback_RequestEquipSkillBook);
            }
        }

        private void callback_RequestEquipSkillBook()
        {
            // Re-arms the cost popup for the next equip.
            tips_cost = true;
            
            // The snapshot is taken just before the request so EquipSkillBook_Handler compares
            // against the slots as they were before equipping.
            m_FormerSkillBookDtoList.Clear();
            for (int i = 0; i < data.SelectedPet.petDto.skill_books.Count; i++)
            {
                m_FormerSkillBookDtoList.Add(data.SelectedPet.petDto.skill_books[i]);
            }
            // The book is read from the active tab and selected row at this moment, after all
            // popups, not at click time.
            data.RequestEquipSkillBook(data.SelectedPet.petDto.pet_id, data.SkillBookList[ActiveTabIndex][selectedItemIndex[ActiveTabIndex]], 0);
        }

        private void callback_EquipCost()
        {
            string a = null;
            string r = null;
            // Cost text is read again into a; after the equip flow continues, a is parsed with
            // double.Parse for the purchase report, so the text must be numeric.
            data.GetEquipSkillBookCost(out a, out r);
            tips_cost = false;
            // tips_cost is already false, so this pass goes straight to the bind confirmation.
            ExecuteEquipSkillBook();
            SDKManager.Instance.SDKOnPurchase((int)Protocol.SHOP_TYPE.SHOP_TYPE_PET_QUALITY_UP, double.Parse(a), 1);
        }
        
        private void EquipSkillBook_Handler(object obj)
        {
            UpdateDiamondInfo();
            
            QSoundManager.Instance.PlaySfx(12015);
            
            m_EquipSuccess = true;
            // The event payload has to be an EquipSkillBookResponse.
            var dto = (EquipSkillBookResponse) obj;
            m_EquippedSlot = dto.equipped_slot;
            // Former books in slots 1 and 3 with reply slot 3 give the breaking effect; reply slot
            // 2 gives the plain appear effect.
            for (int i = 0; i < m_FormerSkillBookDtoList.Count; i++)
            {
                if (m_FormerSkillBookDtoList[i].slot == m_EquippedSlot)
                {
                    m_EquipSuccess = false;
                    break;
                }
            }

            PlayEffect_RightIcoScaleBig();
        }

        private void PlayEffect_RightIcoScaleBig()
        {
            // Input stays blocked until PlayEffectFinish turns the camera back on.
            SetUiCameraEnable(false);
            
            // The selected row's cell must still be in use by the grid for its icon to be found.
            Transform usedCell = m_GridLoop[ActiveTabIndex].GetUsedCell(selectedItemIndex[ActiveTabIndex]).transCell;
            Transform sourceTrans = usedCell.Find("Icon");
            // The copy is parented to PanelBackup instead of the cell; world position and rotation
            // are copied before the scale is reset to one.
            m_Ico_Backup = ((GameObject) Instantiate(sourceTrans.gameObject)).transform;
            m_Ico_Backup.parent = PanelBackup.transform;
            m_Ico_Backup.position = sourceTrans.position;
            m_Ico_Backup.rotation = sourceTrans.rotation;
            m_Ico_Backup.localScale = Vector3.one;
            
            UITweener twZoom = TweenScale.Begin(m_Ico_Backup.gameObject, EFFECT_DURATION, m_Scale);
            twZoom.AddOnFinished(PlayEffect_RightIcoDisappear);
        }

        private void PlayEffect_RightIcoDisappear()
        {
            // The grown copy fades out, then the chain splits on m_EquipSuccess.
            float toAlpha = 0;
            UITweener twFade = TweenAlpha.Begin(m_Ico_Backup.gameObject, EFFECT_DURATION, toAlpha);
            if (m_EquipSuccess)
            {
                QSoundManager.Instance.PlaySfx(12017);
                twFade.AddOnFinished(PlayEffect_LeftIcoAppear);
            }
            else
            {
                QSoundManager.Instance.PlaySfx(12018);
                twFade.AddOnFinished(PlayEffect_IcoChapped);
            }
        }

        private void PlayEffect_IcoChapped()
        {
            // Breaking effect at the equipped slot; PlayEffect_IcoExplode is scheduled after the
            // particle duration plus 0.1 seconds.
            var iconFilling = QFxManager.Instance.CreateFx("8_CW_fushiposui_01", QFxType.UI, transUiFx);
            if (iconFilling != null && iconFilling.fxObject != null)
            {
                Transform iconFillingTrans = iconFilling.fxObject.transform;
                iconFillingTrans.position = SkillBook_Circle.Icons[m_EquippedSlot - 1].position;
                iconFillingTrans.rotation = SkillBook_Circle.Icons[m_EquippedSlot - 1].rotation;
                QCommon.ChangeParticleRenderQueue(iconFillingTrans, 3005);

                float fxDurationTime = QFxManager.GetParticleDuration(iconFillingTrans) + 0.1f;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, PlayEffect_IcoExplode, null, fxDurationTime, 1);
            }
        }

        private void PlayEffect_IcoExplode(object param)
        {
            // Second breaking effect at the same slot; after its duration plus 0.1 seconds the
            // chain rejoins the success path in PlayEffect_LeftIcoAppear.
            var iconTurn = QFxManager.Instance.CreateFx("8_CW_fushiposui_02", QFxType.UI, transUiFx);
            if (iconTurn != null && iconTurn.fxObject != null)
            {
                Transform iconTurnTrans = iconTurn.fxObject.transform;
                iconTurnTrans.position = SkillBook_Circle.Icons[m_EquippedSlot - 1].position;
                iconTurnTrans.rotation = SkillBook_Circle.Icons[m_EquippedSlot - 1].rotation;
                QCommon.ChangeParticleRenderQueue(iconTurnTrans, 3005);

                float fxDurationTime = QFxManager.GetParticleDuration(iconTurnTrans) + 0.1f;
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, obj =>
                {
                    PlayEffect_LeftIcoAppear();
                }, null, fxDurationTime, false, 1);
            }
        }

        private void PlayEffect_LeftIcoAppear()
        {
            // Both paths arrive here; the faded grid copy is removed before a new one is made.
            DestroyBackupTrans();
            
            Transform skbTrans = SkillBook_Circle.Icons[m_EquippedSlot - 1];
            UISprite backIcon = skbTrans.GetComponent<UISprite>();
            UISprite frontIcon = backIcon.transform.Find("Icon").GetComponent<UISprite>();
            // The slot is cleared so only the fading-in copy shows there; the real icon comes back
            // when the list is redrawn.
            QCommon.SetBorderSprite(backIcon, 0, null);
            QCommon.SetIconSprite(frontIcon, 0, null);
            
            Transform usedCell = m_GridLoop[ActiveTabIndex].GetUsedCell(selectedItemIndex[ActiveTabIndex]).transCell;
            Transform sourceTrans = usedCell.Find("Icon");
            // A fresh copy of the grid icon is placed on the circle slot at m_Scale and alpha 0,
            // with its Bg child hidden, then fades in.
            m_Ico_Backup = ((GameObject) Instantiate(sourceTrans.gameObject)).transform;
            m_Ico_Backup.parent = PanelBackup.transform;
            m_Ico_Backup.position = SkillBook_Circle.Icons[m_EquippedSlot - 1].position;
            m_Ico_Backup.rotation = SkillBook_Circle.Icons[m_EquippedSlot - 1].rotation;
            m_Ico_Backup.Find("Bg").gameObject.SetActive(false);
            m_Ico_Backup.localScale = m_Scale;
            m_Ico_Backup.GetComponent<UISprite>().alpha = 0;
            
            float toAlpha = 1.0f;
            UITweener tweener = TweenAlpha.Begin(m_Ico_Backup.gameObject, EFFECT_DURATION, toAlpha);
            tweener.AddOnFinished(PlayEffect_LeftIcoScaleSmall);
        }

        private void PlayEffect_LeftIcoScaleSmall()
        {
            UITweener twZoom = TweenScale.Begin(m_Ico_Backup.gameObject, EFFECT_DURATION, Vector3.one);
            twZoom.AddOnFinished(PlayEffectFinish);
        }

        /// <summary>
        /// Re-enables input, removes the copy and requests the list; the resulting update redraws
        /// the circle and grids from the server data.
        /// </summary>
        private void PlayEffectFinish()
        {
            SetUiCameraEnable(true);
            
            DestroyBackupTrans();
            GetSkillBookList();
        }

        private void UpdateDiamondInfo()
        {
            blueDiamond.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
            redDiamond.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
        }

        private void OnClick_SkillBook(GameObject obj)
        {
            // Circle icon index is 0-based, so index 0 matches the book in slot 1.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            m_SelectedSkillBookIndex = index;
            unEquipSkillBook = null;
            for (int i = 0, iMax = data.SelectedPet.petDto.skill_books.Count; i < iMax; ++i)
            {
                SkillBookDto skillDto = data.SelectedPet.petDto.skill_books[i];
                if (skillDto.slot == index+1)
                {
                    unEquipSkillBook = skillDto;
                    break;
                }
            }
            // Clicking an empty slot does nothing.
            if (unEquipSkillBook != null)
            {
                QUIManager.Instance.CreateUI("UI_PetSkillBookEquipped");
                // The equipped-book screen is created first, then the event carrying the book is
                // sent.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_SKILLBOOL_EQUIPPED, unEquipSkillBook);
            }
        }
        
        private void UnequipSkillBook_Handler(object obj)
        {
            UpdateDiamondInfo();

            StartPlayUnequipEffect();
        }

        private void StartPlayUnequipEffect()
        {
            // Uses m_SelectedSkillBookIndex from the last circle click to pick the icon to
            // animate.
            SetUiCameraEnable(false);
            
            Transform sourceTrans = SkillBook_Circle.Icons[m_SelectedSkillBookIndex];
            m_Ico_Backup = ((GameObject)Instantiate(sourceTrans.gameObject)).transform;
            m_Ico_Backup.parent = sourceTrans.parent;
            m_Ico_Backup.position = sourceTrans.position;
            m_Ico_Backup.rotation = sourceTrans.rotation;
            m_Ico_Backup.localScale = Vector3.one;
            // The copy sits beside the original and draws one depth above it; it grows to 2.5 over
            // 0.7 seconds, then PlayUnequipEffect_1 fades it.
            m_Ico_Backup.GetComponent<UISprite>().depth = sourceTrans.GetComponent<UISprite>().depth+1;

            Vector3 toScale = new Vector3(2.5f, 2.5f, 2.5f);
            float effectTime = 0.7f;
            UITweener twZoom = TweenScale.Begin(m_Ico_Backup.gameObject, effectTime, toScale);
            twZoom.AddOnFinished(PlayUnequipEffect_1);
        }

        private void PlayUnequipEffect_1()
        {
            float effectTime = 0.7f;
            float toAlpha = 0;
            UITweener twFade = TweenAlpha.Begin(m_Ico_Backup.gameObject, effectTime, toAlpha);
            // The unequip chain ends in the same PlayEffectFinish as the equip chain.
            twFade.AddOnFinished(PlayEffectFinish);
        }

        private void DestroyBackupTrans()
        {
            // The null check lets this run when no copy exists, such as on destroy with no
            // animation running.
            if (null != m_Ico_Backup)
            {
                DestroyObject(m_Ico_Backup.gameObject);
                m_Ico_Backup = null;
            }
        }
        
        private void OnClick_BtnClose(GameObject obj)
        {
            // Closes this screen by its UI name.
            QUIManager.Instance.RemoveUIByName("UI_PetSkillBookManager");
        }

        private void SetUiCameraEnable(bool enable)
        {
            m_UiCamera.enabled = enable;
        }
        
        /// <summary>
        /// Per-cell widget references cached in QGridLoop.CellInfo.param by SetCellParam.
        /// </summary>
        private class ListCell
        {
            public UISprite imgIcon;
            public UISprite imgBorder;
            public UILabel lblName;
            public UILabel lblLevel;
            public UILabel lblDesc;
            public Transform transEquipped;
            public UIImageButton btnStar;
            public UIImageButton btnEquip;
        }
    }
}
