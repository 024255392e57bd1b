/*
 * Shows the player's pet list in a recycling grid (QGridLoop), one row per entry of
 * QYPetData.Instance.PetList, beside a detail panel for the selected pet. The sort mode and the
 * selection live in the shared QPetData singleton, so they carry over between openings, and the
 * selected pet is announced through EVENT_PET_UPDATE_INFO. The sort buttons keep that mode, the
 * button sprites and the arrow rotations in step. Event handlers either rebuild the whole list or
 * patch the one visible row of the selected pet. InitUI, run from PreInit, caches every control
 * that PostInit, the click handlers and the event handlers later use, so it must run first.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QPetUIController : QBaseController
    {
        /// <summary>
        /// Passed as the second argument of m_GridLoop.Init, next to the pet count and the template
        /// row.
        /// </summary>
        private const int CREATE_GRID_LOOP_COUNT = 8;

        private GameObject BtnClose;
		private UIImageButton BtnFormation;
        private UIImageButton BtnCompose;
        private UIImageButton BtnPokedex;

        private Transform left;
        private Transform right;
        private Transform LeftNoPet;

        private UILabel labelCount;

        private QGridLoop m_GridLoop;

        /// <summary>
        /// Colour of the template's Name label, read before the template is hidden; every row's
        /// name label gets it through SetPetNameLabelByBasicQualification.
        /// </summary>
        private Color DefaultColor;

        /// <summary>
        /// Sort direction for each column. SetCurrentSortType reloads them from
        /// data.m_SortCurrentTypePetInfoList, and a repeat click on the active column flips them.
        /// </summary>
        private bool sortTypeQualificationDescending;
        private bool sortTypeQualityDescending;
        private Transform BtnSortQualification;
        private Transform BtnSortQuality;
        private Transform SortArrowQualification;
        private Transform SortArrowQuality;
        private UISprite SortBtnSpriteQualification;
        private UISprite SortBtnSpriteQuality;
        private UISprite SortArrowSpriteQualification;
        private UISprite SortArrowSpriteQuality;

        /// <summary>
        /// Set once in PostInit. UpdatePetList also requires at least one pet before it enables
        /// Formation and Compose.
        /// </summary>
        private bool UnlockFormation;
        private bool UnlockCompose;
        private bool UnlockPokedex;

        private QPetData data;

        private QPetInfoTipsUIController m_PetInfoTipsCtrler;

        private Transform SelectedItem;

        private Transform SelectedLight;

        private Transform prefabPetInfoListItem;

        private Transform mBtnHelp_1;

        /// <summary>
        /// True until the first UpdatePetList, which calls SetDelegate and Init once; every later
        /// call only passes the new count to UpdateDataSource.
        /// </summary>
        private bool start = true;

        enum SelectSortType
        {
            Qualification = 0,
            Quality = 1,
        }

        /// <summary>
        /// Tracks which column's button is highlighted. It can differ from the stored sort mode
        /// after a first click on the other column, because that click only moves the highlight.
        /// </summary>
        private SelectSortType CurrentSelectSortType;

        protected override void PreInit()
        {
            data = QPetData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            // These flags must be set before UpdatePetList, which reads UnlockFormation and
            // UnlockCompose. When the list exists, it also overwrites the BtnCompose value set
            // just below.
            UnlockFormation = QTaskDataNew.IsFunctionUnlock((int)FunctionId.FORMATION, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            UnlockCompose = QTaskDataNew.IsFunctionUnlock((int)FunctionId.PET_COMPOSE, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            UnlockPokedex = QTaskDataNew.IsFunctionUnlock((int)FunctionId.POKEDEX_SHOW, 0, 0, QTaskDataNew.UnlockType.OnlyId);

            BtnCompose.isEnabled = UnlockCompose;
            BtnPokedex.isEnabled = UnlockPokedex;

            UpdatePetList();

            // Runs after the list is built. It restores the button sprites and direction flags
            // from the stored mode, so UpdateSortBtnsStatus can then turn the arrow to match.
            SetCurrentSortType();
            UpdateSortBtnsStatus();

            // Indexes PetList with the stored selection, so it relies on SelectedPet.index being
            // inside the list.
            if (QYPetData.Instance.PetList.Count > 0 && data.SelectedPet != null)
            {
                //打开面板后默认选择宠物
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_INFO, QYPetData.Instance.PetList[data.SelectedPet.index]);
            }
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(140101);
        }

        /// <summary>
        /// Both OnPetFrontOpen and UPDATE_COMBAT_EFFECT trigger a full rebuild. Every registration
        /// here must be matched by the same delegate in UnregisterEvent, or the handler stays
        /// subscribed after the panel goes away.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            //装备宠物与卸载宠物
            eventCenter.RegisterEvent(QEventType.OnPetFrontOpen, UpdatePetList_Handler);

            eventCenter.RegisterEvent(QEventType.UPDATE_COMBAT_EFFECT, UpdatePetList_Handler);

            //更新宠物名字
            eventCenter.RegisterEvent(QEventType.EVENT_PET_CHANGE_NAME, UpdatePetName_Handler);

            //宠物锁定
            eventCenter.RegisterEvent(QEventType.SET_PET_PROTECT_LOCK, UpdatePetLock_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            //装备宠物与卸载宠物
            eventCenter.UnregisterEvent(QEventType.OnPetFrontOpen, UpdatePetList_Handler);

            eventCenter.UnregisterEvent(QEventType.UPDATE_COMBAT_EFFECT, UpdatePetList_Handler);

            //更新宠物名字
            eventCenter.UnregisterEvent(QEventType.EVENT_PET_CHANGE_NAME, UpdatePetName_Handler);

            eventCenter.UnregisterEvent(QEventType.SET_PET_PROTECT_LOCK, UpdatePetLock_Handler);
        }

        //激活的时候
        protected override void DoAwakeUI()
        {
            // Runs on reactivation and re-sends the stored selection, so the detail panel shows it
            // again without a rebuild.
            if (QYPetData.Instance.PetList.Count > 0 && data.SelectedPet != null)
            {
                //打开面板后默认选择宠物
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_INFO, QYPetData.Instance.PetList[data.SelectedPet.index]);
            }
        }

        private void InitUI()
        {
            // All paths below are fixed. Transform.Find returns null for a missing child, so a
            // renamed node fails here with a NullReferenceException on the next member access.
            Transform Panel = transform.Find("Root/Panel");

            BtnClose = Panel.Find("BtnClose").gameObject;
            UIEventListener.Get(BtnClose).onClick = OnClick_BtnClose;

            mBtnHelp_1 = Panel.Find("BtnHelp_1");
            UIEventListener.Get(mBtnHelp_1.gameObject).onClick = OnClickBtnHelp;

            labelCount = Panel.Find("Count/Label").GetComponent<UILabel>();

            Transform Btns = Panel.Find("Btns");
			BtnFormation = Btns.Find("BtnFormation").GetComponent<UIImageButton>();
			UIEventListener.Get(BtnFormation.gameObject).onClick = OnClick_BtnFormation;

            BtnCompose = Btns.Find("BtnCompose").GetComponent<UIImageButton>();
            UIEventListener.Get(BtnCompose.gameObject).onClick = OnClick_BtnCompose;

            BtnPokedex = Btns.Find("BtnPokedex").GetComponent<UIImageButton>();
            UIEventListener.Get(BtnPokedex.gameObject).onClick = OnClick_BtnPokedex;

            left = Panel.Find("Left");

            // The tips controller on the left half shows the selected pet. UpdatePetName_Handler
            // later reads the edited name back from it.
            m_PetInfoTipsCtrler = QUIManager.Instance.CreatePetInfoTipsUiController(left.Find("PetInfoTips"), true);
            m_PetInfoTipsCtrler.IsShowFashion = true;
            m_PetInfoTipsCtrler.gameObject.SetActive(true);

            LeftNoPet = Panel.Find("LeftNoPet");

            right = Panel.Find("Right");

			Transform grid = right.Find("List/Grid");

			// There is one highlight object under the grid. It is reparented onto whichever row is
			// selected and is hidden until a selection is placed.
			SelectedLight = grid.Find("SelectedLight");
			SelectedLight.gameObject.SetActive(false);

			m_GridLoop = grid.GetComponent<QGridLoop>();

			prefabPetInfoListItem = grid.Find("TemplateItem");

			// The label texts are set on the template before it goes to m_GridLoop.Init, so copies
			// made from it carry the text.
			UILabel lblQualification = prefabPetInfoListItem.Find("Qualification").GetComponent<UILabel>();
			lblQualification.text = QLanguage.GetLangCustom("Pet_Growup");
			UILabel lblSkillBook = prefabPetInfoListItem.Find("SkillBook").GetComponent<UILabel>();
			lblSkillBook.text = QLanguage.GetLangCustom("SkillBook_Name");

			DefaultColor = prefabPetInfoListItem.Find("Name").GetComponent<UILabel>().color;

			// Hidden so the template itself is not shown as a row.
			prefabPetInfoListItem.gameObject.SetActive(false);

            BtnSortQualification = right.Find("BtnSortQualification");
            UIEventListener.Get(BtnSortQualification.gameObject).onClick = OnClick_BtnSortQualification;
            BtnSortQuality = right.Find("BtnSortQuality");
            UIEventListener.Get(BtnSortQuality.gameObject).onClick = OnClick_BtnSortQuality;
            SortArrowQualification = BtnSortQualification.Find("Arrow");
            SortArrowQuality = BtnSortQuality.Find("Arrow");

            SortBtnSpriteQualification = BtnSortQualification.GetComponent<UISprite>();
            SortBtnSpriteQuality = BtnSortQuality.GetComponent<UISprite>();
            SortArrowSpriteQualification = SortArrowQualification.GetComponent<UISprite>();
            SortArrowSpriteQuality = SortArrowQuality.GetComponent<UISprite>();

            Panel.Find("LabelTitle").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Petinfo_Pettitle");
            LeftNoPet.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_NoPetTips");
            BtnSortQualification.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Growup");
            BtnSortQuality.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Quality");
            BtnFormation.transform.Find("Animation/Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Formation_Title", 2);
            BtnCompose.transform.Find("Animation/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Compose");
            BtnPokedex.transform.Find("Animation/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Pokedex");
        }

        /// <summary>
        /// A second click on the active column flips its direction, writes the mode into shared
        /// data, re-sorts, turns the arrow and scrolls to the top. A first click while Quality is
        /// active only swaps the highlight: nothing is re-sorted and the stored mode stays the same
        /// until the next click.
        /// </summary>
        private void OnClick_BtnSortQualification(GameObject obj)
        {
            if (CurrentSelectSortType == SelectSortType.Qualification)
            {
                sortTypeQualificationDescending = !sortTypeQualificationDescending;

                data.m_SortCurrentTypePetInfoList = sortTypeQualificationDescending ? QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING : QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING;

                SortPetList();
                UpdateSortBtnsStatus();

                m_GridLoop.SetScrollPosition(0);
            }
            else
            {
                // "btn_39" marks the active column and "btn_38" the other, as in
                // SetCurrentSortType. The arrow sprites are swapped only there, on the next
                // re-sort.
                SortBtnSpriteQualification.spriteName = "btn_39";
                SortBtnSpriteQuality.spriteName = "btn_38";

                CurrentSelectSortType = SelectSortType.Qualification;
            }
        }

        private void OnClick_BtnSortQuality(GameObject obj)
        {
            if (CurrentSelectSortType == SelectSortType.Quality)
            {
                sortTypeQualityDescending = !sortTypeQualityDescending;

                data.m_SortCurrentTypePetInfoList = sortTypeQualityDescending ? QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING : QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING;

                SortPetList();
                UpdateSortBtnsStatus();

                m_GridLoop.SetScrollPosition(0);
            }
            else
            {
                SortBtnSpriteQualification.spriteName = "btn_38";
                SortBtnSpriteQuality.spriteName = "btn_39";

                CurrentSelectSortType = SelectSortType.Quality;
            }
        }

        /// <summary>
        /// Only the active column's arrow is turned: no rotation for descending, and (0,180,180)
        /// for ascending. That equals a 180° turn about X, which points the arrow the other way.
        /// The other column's arrow keeps its last rotation.
        /// </summary>
        private void UpdateSortBtnsStatus()
        {
            if (CurrentSelectSortType == SelectSortType.Quality)
            {
                if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING)
                {
                    SortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }
                else
                {
                    SortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0, 180, 180));
                }
            }
            else
            {
                if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING)
                {
                    SortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }
                else
                {
                    SortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0, 180, 180));
                }
            }
        }

        /// <summary>
        /// Refreshes the buttons from the stored mode first, then rebuilds the list with that mode.
        /// </summary>
        private void SortPetList()
        {
            SetCurrentSortType();
            UpdatePetList();
        }

        /// <summary>
        /// Both quality modes map to the Quality column; every other value, including any unlisted
        /// mode, maps to Qualification. Each direction flag is true only for that column's
        /// DESCENDING value.
        /// </summary>
        private void SetCurrentSortType()
        {
            if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING || data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING)
            {
                SortBtnSpriteQualification.spriteName = "btn_38";
                SortBtnSpriteQuality.spriteName = "btn_39";

                SortArrowSpriteQualification.spriteName = "arrow1";
                SortArrowSpriteQuality.spriteName = "arrow2";

                CurrentSelectSortType = SelectSortType.Quality;

                sortTypeQualityDescending = data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING;
            }
            else
            {
                SortBtnSpriteQualification.spriteName = "btn_39";
                SortBtnSpriteQuality.spriteName = "btn_38";

                SortArrowSpriteQualification.spriteName = "arrow2";
                SortArrowSpriteQuality.spriteName = "arrow1";

                CurrentSelectSortType = SelectSortType.Qualification;

                sortTypeQualificationDescending = data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING;
            }
        }

        /// <summary>
        /// A non-null param is unboxed as an int and used as the scroll position, so senders must
        /// pass a boxed int or null.
        /// </summary>
        private void UpdatePetList_Handler(object param)
        {
            UpdatePetList();
            if (param != null)
            {
                int index = (int)param;
                m_GridLoop.SetScrollPosition(index);
            }
        }

        private void UpdatePetList()
        {
            // Sorting happens before the list is read, so row indices match the order shown.
            data.SortAllPet(data.m_SortCurrentTypePetInfoList);

            List<PetDto> petList = QYPetData.Instance.PetList;

            if (petList != null)
            {
                // For example, 12 pets give "12/" followed by PET_NUM_MAX.
                labelCount.text = petList.Count + "/" + QPetData.PET_NUM_MAX;

                bool exist = petList.Count > 0;

                left.gameObject.SetActive(exist);
                LeftNoPet.gameObject.SetActive(!exist);

                // Pokedex depends only on its unlock; Formation and Compose also need at least one
                // pet.
                BtnFormation.isEnabled = exist && UnlockFormation;
                BtnCompose.isEnabled = exist && UnlockCompose;

                if (start)
                {
                    m_GridLoop.SetDelegate(OnItemChange, null);
                    m_GridLoop.Init(petList.Count, CREATE_GRID_LOOP_COUNT, prefabPetInfoListItem);

                    start = false;
                }
                else
                {
                    m_GridLoop.UpdateDataSource(petList.Count);
                }

                if (exist)
                {
                    // Assumes SelectedPet is set and its index is below Count.
                    // SetSelectedItemLight then moves the highlight and scrolls to it.
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_INFO, petList[data.SelectedPet.index]);

                    SetSelectedItemLight();
                }
            }
        }

        /// <summary>
        /// Called by the grid with a cell and a data index. An index past the end hides the cell,
        /// for example a cell asking for index 5 when only 3 pets exist. The click handler is
        /// reassigned on every refill.
        /// </summary>
        private void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform tableItem = cellInfo.transCell;
            int index = cellInfo.index;

            List<PetDto> petList = QYPetData.Instance.PetList;
            if (index >= petList.Count)
            {
                tableItem.gameObject.SetActive(false);
                return;
            }

            PetDto petDto = petList[index];

            SetItemState(cellInfo, petDto, index);

            //点击一个新宠物
            UIEventListener.Get(tableItem.gameObject).onClick = OnClick_Item;
        }

        /// <summary>
        /// Holds the component lookups for one row, stored in cellInfo.param so the Find calls run
        /// once per cell instead of on every refill.
        /// </summary>
        class ListCell
        {
            public UILabel lblName;

            public UILabel lblQualification;

            public UILabel lblSkillBook;

            public Transform imgIcon;

            public UISprite imgBg;

            public Transform transState;

            public UISprite imgType;

            public UISprite imgBind;

            public Transform transFront;

            public Transform transLock;
        }

        private void SetItemState(QGridLoop.CellInfo cellInfo, PetDto dto, int index)
        {
            // The param is null only on a cell's first fill.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }

            if (cellInfo.param != null)
            {

                ListCell cell = (ListCell)cellInfo.param;

                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id, false);

                cell.lblName.text = QCommon.GetPetName(dto);
				
				data.SetPetNameLabelByBasicQualification(cell.lblName, petCfg.BasicQualification, DefaultColor);

				cell.lblQualification.text = data.GetStandardQualificationString(dto);
                // The denominator is the fixed number 8, not a config value.
                cell.lblSkillBook.text = dto.skill_books.Count + "/" + 8;

                bool front = data.IsPetFront(dto);
                // Front pets get "bg_15" and the Front marker; all others get "bg_16".
                cell.imgBg.spriteName = front ? "bg_15" : "bg_16";
                cell.transFront.gameObject.SetActive(front);
                cell.transLock.gameObject.SetActive(data.IsPetLocked(dto.protection_status));
                cell.imgBind.gameObject.SetActive(dto.bound);

                QCommon.SetCommonPetSprite(cell.imgIcon, petCfg, true);

                // The sprite name is built by concatenation, for example Type 3 gives
                // "ele_icon03".
                cell.imgType.spriteName = "ele_icon0" + petCfg.Type;

                // The State marker is always hidden when a row is refilled.
                cell.transState.gameObject.SetActive(false);

                // If the selected index has a used cell, the light attaches only when this row is
                // that index and is left alone otherwise. If the selected index has no used cell,
                // the light is hidden.
                if (m_GridLoop.GetUsedCellList().ContainsKey(data.SelectedPet.index))
                {
                    if (index == data.SelectedPet.index)
                    {
                        SetSelectedItemLight(cellInfo.transCell);

                    }

                }
                else
                {
                    SetSelectedItemLight(null);
                }


            }
        }

        /// <summary>
        /// All paths are relative to the row; Bind sits under Icon, not under the row itself.
        /// </summary>
        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform tableItem = cellInfo.transCell;

            ListCell listCell = new ListCell();

            Transform imgIcon = tableItem.Find("Icon");
            listCell.imgIcon = imgIcon;

            listCell.lblName = tableItem.Find("Name").GetComponent<UILabel>();
            listCell.lblQualification = tableItem.Find("Qualification/Count").GetComponent<UILabel>();
            listCell.lblSkillBook = tableItem.Find("SkillBook/Count").GetComponent<UILabel>();

            listCell.imgType = tableItem.Find("Type").GetComponent<UISprite>();

            listCell.imgBind = imgIcon.Find("Bind").GetComponent<UISprite>();

            listCell.transFront = tableItem.Find("Front");
            listCell.transLock = tableItem.Find("Lock");
            listCell.transState = tableItem.Find("State");
            listCell.imgBg = tableItem.Find("Bg").GetComponent<UISprite>();

            cellInfo.param = listCell;
        }

        /// <summary>
        /// The data index comes from the number at the end of the clicked object's name. A name
        /// ending in 5 selects petList[5], so cell names must end in their data index.
        /// </summary>
        private void OnClick_Item(GameObject obj)
        {
            if (null == obj)
            {
                return;
            }

            List<PetDto> petList = QYPetData.Instance.PetList;
            int index = QCommon.GetIntFromStringEnding(obj.name);

            // The shared selection is updated before the event is sent, so listeners reading
            // data.SelectedPet see the new pet.
            data.SelectedPet.index = index;
            data.SelectedPet.petDto = petList[index];

            QGridLoop.CellInfo cell = m_GridLoop.GetUsedCell(index);

            if (null != cell)
            {
                ListCell cellParam = (ListCell)cell.param;
                // Clears the State marker on the clicked row when the grid still holds it.
                cellParam.transState.gameObject.SetActive(false);

                RemoveState(((ListCell)cell.param).transState);
            }

            SelectedItem = obj.transform;

            SetSelectedItemLight(SelectedItem);


            QEventCenter.Instance.SendEvent(QEventType.EVENT_PET_UPDATE_INFO, petList[index]);

            PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(data.SelectedPet.petDto.cfg_id, false);
            if (petCfg != null)
            {
                // The sound plays only when the pet's config is found.
                QSoundManager.Instance.PlayPetSfx(petCfg.PetDescId);  // 播放宠物描述声音
            }

            QYPetData.Instance.CalculatePetCombatEffect(data.SelectedPet.petDto);
        }

        /// <summary>
        /// Moves the single highlight onto a row at offset (18,2,0), or hides it when parent is
        /// null. Switching it off and on makes its components receive OnDisable and OnEnable again
        /// even if it was already active.
        /// </summary>
        private void SetSelectedItemLight(Transform parent)
        {
            if (null != SelectedLight)
            {
                if (null != parent)
                {
                    SelectedLight.parent = parent;

                    SelectedLight.LocalNormalize();
                    SelectedLight.localPosition = new Vector3(18, 2, 0);

                    SelectedLight.gameObject.SetActive(false);
                    SelectedLight.gameObject.SetActive(true);
                }
                else
                {
                    SelectedLight.gameObject.SetActive(false);
                }
            }
        }

        //刷新的时候
        private void SetSelectedItemLight()
        {
            if (null != SelectedLight)
            {
                int i = -1;

                SortedList<int, QGridLoop.CellInfo> cell_list = m_GridLoop.GetUsedCellList();
                for (int k = 0; k < cell_list.Count; k++)
                {
                    if (cell_list.ContainsKey(k))
                    {
                        QGridLoop.CellInfo cell = cell_list[k];

                        if (cell.index == data.SelectedPet.index)
                        {
                            SelectedLight.parent = cell.transCell;
                            SelectedItem = cell.transCell;

                            SelectedLight.LocalNormalize();
                            SelectedLight.localPosition = new Vector3(18, 2, 0);

                            SelectedLight.gameObject.SetActive(false);
                            SelectedLight.gameObject.SetActive(true);

                            i = k;

                            break;
                        }
                    }
                }

                if (i > -1)
                {
                    m_GridLoop.SetScrollPosition(i);
                }
            }
        }

        private void RemoveState(Transform state)
        {
            state.gameObject.SetActive(false);
        }

        private void OnClick_BtnCompose(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_PetCompose");
        }

        /// <summary>
        /// Formation closes this panel before opening its own, while Compose and Pokedex open on
        /// top of it.
        /// </summary>
        private void OnClick_BtnFormation(GameObject obj)
		{
            CloseUi();
			QUIManager.Instance.CreateUI("UI_Formation");
		}

        private void OnClick_BtnPokedex(GameObject obj)
        {
            QUIManager.Instance.CreateUI("UI_Pokedex");

            // Page 0 is sent when nothing is selected or no pokedex range covers the pet.
            int page = 0;
            if (data.SelectedPet != null && data.SelectedPet.petDto != null)
            {
                page = InPokedex(data.SelectedPet.petDto.cfg_id);
            }

            QEventCenter.Instance.SendEvent(QEventType.Pokedex_OpenById, page);
        }

        /// <summary>
        /// Scans PokedexCfg entries in config order and returns the Id of the first entry whose
        /// MinPetId..MaxPetId range, ends included, holds the id. For example, id 1020 against a
        /// range 1001–1050 with Id 2 returns 2; no match returns 0.
        /// </summary>
        private int InPokedex(int petCfgId)
        {
            IList<CfgBase> pokedexCfgMap = CfgManager.GetConfig<PokedexCfg>();
            for (int i = 0; i < pokedexCfgMap.Count; i++)
            {
                PokedexCfg pokedexCfg = (PokedexCfg)pokedexCfgMap[i];

                if (petCfgId >= pokedexCfg.MinPetId && petCfgId <= pokedexCfg.MaxPetId)
                {
                    return pokedexCfg.Id;
                }
            }

            return 0;
        }

        /// <summary>
        /// Patches only the selected row if it is currently in a cell, using the name typed into
        /// the tips controller; obj is ignored. A row off screen gets its name from
        /// QCommon.GetPetName when it is next filled.
        /// </summary>
        private void UpdatePetName_Handler(object obj)
        {
            QGridLoop.CellInfo cellInfo = m_GridLoop.GetUsedCell(data.SelectedPet.index);
            if (cellInfo != null)
            {
                UILabel labelName = cellInfo.transCell.Find("Name").GetComponent<UILabel>();

                labelName.text = m_PetInfoTipsCtrler.GetPetInputName();
            }
        }

        private void UpdatePetLock_Handler(object obj)
        {
            QGridLoop.CellInfo cellInfo = m_GridLoop.GetUsedCell(data.SelectedPet.index);
            if (cellInfo != null)
            {
                // obj must be a boxed int: it is unboxed and then cast to the enum.
                PetProtectionStatus petProtectionStatus = (PetProtectionStatus)(int)obj;

                Transform transLock = cellInfo.transCell.Find("Lock");

                transLock.gameObject.SetActive(data.IsPetLocked(petProtectionStatus));
            }
        }

        private void OnClick_BtnClose(GameObject obj)
		{
			CloseUi ();
		}

		/// <summary>
		/// The panel is removed by the fixed name "UI_PetInfo", which Formation also uses before
		/// opening its own panel.
		/// </summary>
		private void CloseUi()
		{
			QUIManager.Instance.RemoveUIByName ("UI_PetInfo");
		}
	}
}
