/*
 * Drives a two-column pet deposit panel. The right grid lists bag pets from QYPetData.PetList, and
 * the left grid lists deposited pets from QYPetData.DepositPetList plus empty and locked slots.
 * PreInit caches widgets and wires buttons. PostInit fills both grids, restores each side's sort
 * buttons from the sort types stored on QPetData, and requests the deposit list if it is still
 * null. Clicking cells builds a one-sided selection in QPetData (SelectedDepositOrUnDeposit plus
 * SelectedDepositOrUnDepositPet), which the arrow buttons turn into a RequestChangePetPlace call,
 * while registered events re-sort and rebind the recycled cells and re-apply highlights from that
 * shared selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Panel state lives partly in these fields and partly on the QPetData and QYPetData
    /// singletons, so the sort order stored there carries over when the panel is opened again.
    /// </summary>
    class QPetDepositUIController : QBaseController
    {
        /// <summary>
        /// Passed as the second argument to both QGridLoop.Init calls, together with the data count
        /// and the shared template item.
        /// </summary>
        const int CREATE_GRID_LOOP_COUNT = 8;
      
        /// <summary>
        /// Arrow-in button and its widget; while the bag list is empty, the widget's alpha drops to
        /// 0.5 and the button's collider is disabled.
        /// </summary>
        UnityEngine.GameObject BtnArrowIn;
        UIWidget ArrowIn;
        /// <summary>
        /// Arrow-out button and widget, dimmed and disabled the same way while the deposit list is
        /// empty.
        /// </summary>
        UnityEngine.GameObject BtnArrowOut;
        UIWidget ArrowOut;


        Transform right;
        Transform left;


        /// <summary>
        /// The right label shows the bag count over QPetData.PET_NUM_MAX; the left label shows the
        /// deposited count over QYPetData.DepositPetCount.
        /// </summary>
        UILabel rightLabelCount;
        UILabel leftLabelCount;

        /// <summary>
        /// Recycling grids whose cells are bound through OnUnDepositItemChange (right) and
        /// OnDepositItemChange (left), set as delegates on first refresh.
        /// </summary>
        QGridLoop m_RightGridLoop;
        QGridLoop m_LeftGridLoop;

        /// <summary>
        /// Colour of the template's name label, read before any cell is recoloured and passed to
        /// SetPetNameLabelByBasicQualification on every bind.
        /// </summary>
        Color DefaultColor;

        /// <summary>
        /// Per-side direction flags, flipped on a repeat click of the active sort button.
        /// SetRightSortType and SetLeftSortType seed only the flag of the active sort type; the
        /// other keeps its earlier value.
        /// </summary>
        bool rightSortTypeQualificationDescending;
        bool leftSortTypeQualificationDescending;
        bool rightSortTypeQualityDescending;
        bool leftSortTypeQualityDescending;

        Transform rightBtnSortQualification;
        Transform leftBtnSortQualification;
        Transform rightBtnSortQuality;
        Transform leftBtnSortQuality;

        /// <summary>
        /// These arrow transforms are turned by the Update*SortBtnsStatus methods, while the
        /// sprites below swap names to mark the active button.
        /// </summary>
        Transform rightSortArrowQualification;
        Transform leftSortArrowQualification;
        Transform rightSortArrowQuality;
        Transform leftSortArrowQuality;

        UISprite rightSortBtnSpriteQualification;
        UISprite leftSortBtnSpriteQualification;
        UISprite rightSortBtnSpriteQuality;
        UISprite leftSortBtnSpriteQuality;

        UISprite rightSortArrowSpriteQualification;
        UISprite leftSortArrowSpriteQualification;
        UISprite rightSortArrowSpriteQuality;
        UISprite leftSortArrowSpriteQuality;

        /// <summary>
        /// The QPetData singleton; the code also reaches it as QPetData.Instance, so writes through
        /// either name land on the same object.
        /// </summary>
        QPetData data;
        /// <summary>
        /// Active sort button per side. A click on the inactive button only changes this value and
        /// the sprites; sorting happens on the next click.
        /// </summary>
        SelectSortType rightSelectSortType;
        SelectSortType leftSelectSortType;

        /// <summary>
        /// Template cell found under the left grid; both grids receive it in Init.
        /// </summary>
        Transform PrefabPetInfoListItem;

        /// <summary>
        /// Ensures each grid's Init runs once; later refreshes call UpdateDataSource instead.
        /// </summary>
        bool rightInit;
        bool leftInit;

        /// <summary>
        /// HighLight objects currently shown on each side, kept so ClearSelected and the click
        /// handlers can hide them without walking the grid. Entries are added or removed as
        /// recycled cells are rebound.
        /// </summary>
        List<GameObject> rightHighLights = new List<GameObject>();
        List<GameObject> leftHighLights = new List<GameObject>();


        public QPetDepositUIController()
        {

        }

        /// <summary>
        /// Runs before PostInit; the singleton and all widgets must be cached here because every
        /// refresh method reads them.
        /// </summary>
        protected override void PreInit()
        {
            data = QPetData.Instance;

            InitUI();
        }


        /// <summary>
        /// Order matters: UpdateUI builds both grids using the stored sort types, then the sort
        /// buttons and arrows are set to match. While DepositPetList is null, UpdateLeftPetList
        /// does nothing, so the left grid stays uninitialised until a later refresh finds the list.
        /// </summary>
        protected override void PostInit()
        {
            UpdateUI();
            SetRightSortType();
            SetLeftSortType();
            UpdateRightSortBtnsStatus();
            UpdateLeftSortBtnsStatus();
            if (QYPetData.Instance.DepositPetList == null)
            {
                QYPetData.Instance.RequestGetDepositPetList();
            }
        }

        /// <summary>
        /// Looks up every widget under Root/Panel by fixed path, hooks click listeners and writes
        /// localised texts. Each Find result is used directly, so a renamed child in the prefab
        /// raises an exception here when the panel opens.
        /// </summary>
        void InitUI()
        {
            Transform trans = transform.Find("Root/Panel");

            Transform TransBtnClose = trans.Find("BtnClose");
            UIEventListener.Get(TransBtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform TransBtnHelp = trans.Find("BtnHelp_1");
            UIEventListener.Get(TransBtnHelp.gameObject).onClick = OnClickBtnHelp;

            BtnArrowIn = trans.Find("ArrowIn/Btn").gameObject;
            UIEventListener.Get(BtnArrowIn).onClick = OnClickBtnArrowIn;
            ArrowIn = trans.Find("ArrowIn").GetComponent<UIWidget>();
            BtnArrowOut = trans.Find("ArrowOut/Btn").gameObject;
            UIEventListener.Get(BtnArrowOut).onClick = OnClickBtnArrowOut;
            ArrowOut = trans.Find("ArrowOut").GetComponent<UIWidget>();

            Transform BtnClearSelected = trans.Find("BtnClearSelected");
            BtnClearSelected.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("PetDeposit_Btn_Clear_Selected");
            UIEventListener.Get(BtnClearSelected.gameObject).onClick = OnClickBtnClearSelected;



            //Right
            right = trans.Find("Right");
            rightLabelCount = right.Find("Count/Label").GetComponent<UILabel>();
            rightBtnSortQualification = right.Find("BtnSortQualification");
            // The argument selects the side inside the returned closure: 1 for the right list, 2
            // for the left.
            UIEventListener.Get(rightBtnSortQualification.gameObject).onClick = OnClick_BtnSortQualification(1);
            rightBtnSortQuality = right.Find("BtnSortQuality");
            UIEventListener.Get(rightBtnSortQuality.gameObject).onClick = OnClick_BtnSortQuality(1);

            rightSortArrowQualification = rightBtnSortQualification.Find("Arrow");
            rightSortArrowQuality = rightBtnSortQuality.Find("Arrow");

            rightSortBtnSpriteQualification = rightBtnSortQualification.GetComponent<UISprite>();
            rightSortBtnSpriteQuality = rightBtnSortQuality.GetComponent<UISprite>();
            rightSortArrowSpriteQualification = rightSortArrowQualification.GetComponent<UISprite>();
            rightSortArrowSpriteQuality = rightSortArrowQuality.GetComponent<UISprite>();

            Transform rightGrid = right.Find("List/Grid");

            m_RightGridLoop = rightGrid.GetComponent<QGridLoop>();




            //Left
            left = trans.Find("Left");
            leftLabelCount = left.Find("Count/Label").GetComponent<UILabel>();
            leftBtnSortQualification = left.Find("BtnSortQualification");
            UIEventListener.Get(leftBtnSortQualification.gameObject).onClick = OnClick_BtnSortQualification(2);
            leftBtnSortQuality = left.Find("BtnSortQuality");
            UIEventListener.Get(leftBtnSortQuality.gameObject).onClick = OnClick_BtnSortQuality(2);

            leftSortArrowQualification = leftBtnSortQualification.Find("Arrow");
            leftSortArrowQuality = leftBtnSortQuality.Find("Arrow");

            leftSortBtnSpriteQualification = leftBtnSortQualification.GetComponent<UISprite>();
            leftSortBtnSpriteQuality = leftBtnSortQuality.GetComponent<UISprite>();
            leftSortArrowSpriteQualification = leftSortArrowQualification.GetComponent<UISprite>();
            leftSortArrowSpriteQuality = leftSortArrowQuality.GetComponent<UISprite>();

            Transform leftGrid = left.Find("List/Grid");

            m_LeftGridLoop = leftGrid.GetComponent<QGridLoop>();

            PrefabPetInfoListItem = leftGrid.Find("TemplateItem");
            Transform NormalGrid = PrefabPetInfoListItem.Find("NormalGrid");

            // Read from the template before it is hidden and before any cell has been recoloured.
            DefaultColor = NormalGrid.Find("Name").GetComponent<UILabel>().color; ;

            // Deactivated after all reads from it, so the template object itself is not shown
            // inside the left grid.
            PrefabPetInfoListItem.gameObject.SetActive(false);


            //language info
            UILabel labTitle = trans.Find("LabelTitle").GetComponent<UILabel>();
            labTitle.text = QLanguage.GetLangCustom("Pet_Deposit");

            UILabel labQualificationSortLeft = leftBtnSortQualification.Find("Label").GetComponent<UILabel>();
            labQualificationSortLeft.text = QLanguage.GetLangCustom("Pet_Growup");
            UILabel labQualitySortLeft= leftBtnSortQuality.Find("Label").GetComponent<UILabel>();
            labQualitySortLeft.text = QLanguage.GetLangCustom("Pet_Quality");

            UILabel labArrowOutRName = ArrowOut.transform.Find("RLabel").GetComponent<UILabel>();
            labArrowOutRName.text = QLanguage.GetLangCustom("Pet_TakeOut");
            UILabel labArrowInLName = ArrowIn.transform.Find("LLabel").GetComponent<UILabel>();
            labArrowInLName.text = QLanguage.GetLangCustom("Pet_PetDeposit");


            UILabel labQualificationSortRight = rightBtnSortQualification.Find("Label").GetComponent<UILabel>();
            labQualificationSortRight.text = QLanguage.GetLangCustom("Pet_Growup");
            UILabel labQualitySortRight = rightBtnSortQuality.Find("Label").GetComponent<UILabel>();
            labQualitySortRight.text = QLanguage.GetLangCustom("Pet_Quality");


            // These cell labels are written once on the template; the per-cell bind methods never
            // set them.
            UILabel labCellQualification = NormalGrid.Find("Qualification").GetComponent<UILabel>();
            labCellQualification.text = QLanguage.GetLangCustom("Pet_Growup");
            UILabel labCellStone = NormalGrid.Find("SkillBookCount").GetComponent<UILabel>();
            labCellStone.text = QLanguage.GetLangCustom("SkillBook_Name");
            UILabel labCellNewLab = PrefabPetInfoListItem.Find("NewGird/Label").GetComponent<UILabel>();
            labCellNewLab.text = QLanguage.GetLangCustom("Pet_ClickOn");




        }

        /// <summary>
        /// Restores the right side's button sprites, active sort and direction flag from
        /// QPetData.m_SortCurrentTypePetInfoList. Either quality value selects Quality; every other
        /// value, including both qualification values, selects Qualification. Example:
        /// SORT_TYPE_QUALITY_ASCENDING gives Quality with rightSortTypeQualityDescending false.
        /// </summary>
        void SetRightSortType()
        {
            if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING
             || data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING)
            {
                // The active button gets btn_39 and its arrow arrow2; the inactive button gets
                // btn_38 and arrow1.
                rightSortBtnSpriteQualification.spriteName = "btn_38";
                rightSortBtnSpriteQuality.spriteName = "btn_39";
                rightSortArrowSpriteQualification.spriteName = "arrow1";
                rightSortArrowSpriteQuality.spriteName = "arrow2";

                rightSelectSortType = SelectSortType.Quality;
                rightSortTypeQualityDescending = (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING);
            }
            else
            {
                rightSortBtnSpriteQualification.spriteName = "btn_39";
                rightSortBtnSpriteQuality.spriteName = "btn_38";
                rightSortArrowSpriteQualification.spriteName = "arrow2";
                rightSortArrowSpriteQuality.spriteName = "arrow1";

                rightSelectSortType = SelectSortType.Qualification;
                rightSortTypeQualificationDescending = (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING);
            }
        }

        /// <summary>
        /// Mirror of SetRightSortType for the left side, reading m_SortCurrentTypePetDepositList.
        /// </summary>
        void SetLeftSortType()
        {
            if (data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING
             || data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING)
            {
                leftSortBtnSpriteQualification.spriteName = "btn_38";
                leftSortBtnSpriteQuality.spriteName = "btn_39";
                leftSortArrowSpriteQualification.spriteName = "arrow1";
                leftSortArrowSpriteQuality.spriteName = "arrow2";

                leftSelectSortType = SelectSortType.Quality;
                leftSortTypeQualityDescending = (data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING);
            }
            else
            {
                leftSortBtnSpriteQualification.spriteName = "btn_39";
                leftSortBtnSpriteQuality.spriteName = "btn_38";
                leftSortArrowSpriteQualification.spriteName = "arrow2";
                leftSortArrowSpriteQuality.spriteName = "arrow1";

                leftSelectSortType = SelectSortType.Qualification;
                leftSortTypeQualificationDescending = (data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING);
            }
        }

        /// <summary>
        /// Callers store the new sort type on QPetData first, because SetRightSortType reads it
        /// back and UpdateRightPetList sorts by it.
        /// </summary>
        void SortRightPetList()
        {
            SetRightSortType();
            UpdateRightPetList();
        }

        /// <summary>
        /// Rotates only the active button's arrow: identity for descending, otherwise
        /// Euler(0,180,180), which equals a half turn about X and shows the arrow flipped
        /// vertically. The inactive arrow keeps whatever rotation it already had.
        /// </summary>
        void UpdateRightSortBtnsStatus()
        {
            if (rightSelectSortType == SelectSortType.Quality)
            {
                if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING)
                {
                    rightSortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                else
                {
                    rightSortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 180.0f));
                }
            }
            else
            {
                if (data.m_SortCurrentTypePetInfoList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING)
                {
                    rightSortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                else
                {
                    rightSortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 180.0f));
                }
            }
        }

        /// <summary>
        /// Mirror of SortRightPetList for the deposit list.
        /// </summary>
        void SortLeftPetList()
        {
            SetLeftSortType();
            UpdateLeftPetList();
        }

        /// <summary>
        /// Same rule as UpdateRightSortBtnsStatus, keyed on the deposit-list sort type.
        /// </summary>
        void UpdateLeftSortBtnsStatus()
        {
            if (leftSelectSortType == SelectSortType.Quality)
            {
                if (data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING)
                {
                    leftSortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                else
                {
                    leftSortArrowQuality.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 180.0f));
                }
            }
            else
            {
                if (data.m_SortCurrentTypePetDepositList == QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING)
                {
                    leftSortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                }
                else
                {
                    leftSortArrowQualification.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 180.0f));
                }
            }
        }
        #region OPEARTION
        void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(250101);
        }

        /// <summary>
        /// Checks run in order: nothing selected, a selection from the deposit side, then a full
        /// deposit; the first failing check shows its tip and returns. Otherwise the pet_id of
        /// every selected bag pet, taken from petDto, goes to RequestChangePetPlace with place
        /// value 2. The selection is not cleared here.
        /// </summary>
        void OnClickBtnArrowIn(GameObject go)
        {
            if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.Null)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip1"), 3, 1, 0f);
                return;
            }
            if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.DepositPet)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip2"), 3, 1, 0f);
                return;
            }
            if (QPetData.Instance.IsPetCanDepositCountMax())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip3"), 3, 1, 0f);
                return;
            }

            List<int> petIdList = new List<int>();
            for (int i = 0; i < QPetData.Instance.SelectedDepositOrUnDepositPet.Count; i++)
            {
                petIdList.Add(QPetData.Instance.SelectedDepositOrUnDepositPet[i].petDto.pet_id);
            }
            QYPetData.Instance.RequestChangePetPlace(2, petIdList);
        }

        /// <summary>
        /// Mirror of OnClickBtnArrowIn for taking pets out. It rejects an empty selection, a
        /// selection from the bag side, or a full bag, then sends each selected simPetDto.pet_id
        /// with place value 1.
        /// </summary>
        void OnClickBtnArrowOut(GameObject go)
        {
            if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.Null)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip1"), 3, 1, 0f);
                return;
            }
            if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.UnDepositPet)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip5"), 3, 1, 0f);
                return;
            }
            if (QPetData.Instance.IsPetCountMax())
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("PetDeposit_Tip6"), 3, 1, 0f);
                return;
            }

            List<int> petIdList = new List<int>();
            for (int i = 0; i < QPetData.Instance.SelectedDepositOrUnDepositPet.Count; i++)
            {
                petIdList.Add(QPetData.Instance.SelectedDepositOrUnDepositPet[i].simPetDto.pet_id);
            }
            QYPetData.Instance.RequestChangePetPlace(1, petIdList);
        }

        #endregion

        /// <summary>
        /// Both the pet-count update and a restored deposit cell refresh both lists; the
        /// left-update event refreshes only the deposit grid. UnregisterEvent must remove exactly
        /// these event and handler pairs.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_DEPOSITPET_DETAIL, CreatPetDetail_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_MANOR_PET_COUNT, UpdateUI_Hanlder);
            QEventCenter.Instance.RegisterEvent(QEventType.PET_DEPOSIT_RESTORED_SUCCESS, UpdateUI_Hanlder);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_DEPOSITPET_LEFTUPDATE, UpdateLeftUI_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_DEPOSITPET_DETAIL, CreatPetDetail_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_MANOR_PET_COUNT, UpdateUI_Hanlder);
            QEventCenter.Instance.UnregisterEvent(QEventType.PET_DEPOSIT_RESTORED_SUCCESS, UpdateUI_Hanlder);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_DEPOSITPET_LEFTUPDATE, UpdateLeftUI_Handler);
        }

        /// <summary>
        /// The param is cast to PetDto directly, so a different type throws at the cast, and null
        /// opens nothing. The tips controller is attached to Root/Panel of the new UI before the
        /// pet is sent through UI_PETINFOTIPS_UPDATE.
        /// </summary>
        void CreatPetDetail_Handler(object param)
        {
            PetDto dto = (PetDto)param;
            if (dto != null)
            {
                QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_PetTips");
                Transform root = ui.objRoot.transform.Find("Root");
                QUIManager.Instance.CreatePetInfoTipsUiController(root.Find("Panel"), false);
                QEventCenter.Instance.SendEvent(QEventType.UI_PETINFOTIPS_UPDATE, dto);
            }
        }

        /// <summary>
        /// Only a boxed true scrolls; false, null or a param of any other type refreshes without
        /// scrolling.
        /// </summary>
        void UpdateUI_Hanlder(object param)
        {
            // A bought cell (PET_DEPOSIT_RESTORED_SUCCESS) comes with no param and does not scroll.
            UpdateUI(param is bool && (bool)param);
        }

        /// <summary>
        /// Refreshes right, then left. When scrolling, the side that owns the selection scrolls to
        /// the index of its first selected entry. A non-Null selection state is taken to mean the
        /// list holds at least one entry.
        /// </summary>
        void UpdateUI(bool isScroll = true)
        {
            UpdateRightPetList();
            if (isScroll == true)
            {
                if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.UnDepositPet)
                {
                    int index = QPetData.Instance.SelectedDepositOrUnDepositPet[0].index;
                    m_RightGridLoop.SetScrollPosition(index);
                }
            }
            UpdateLeftPetList();
            if (isScroll == true)
            {
                if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.DepositPet)
                {
                    int index = QPetData.Instance.SelectedDepositOrUnDepositPet[0].index;
                    m_LeftGridLoop.SetScrollPosition(index);
                }
            }
               

        }

        void OnClickBtnClearSelected(GameObject obj)
        {
            ClearSelected();
        }

        /// <summary>
        /// Hides every tracked highlight on both sides, empties the shared selection and resets its
        /// state to Null. The grids are not rebound; only the tracked HighLight objects are turned
        /// off.
        /// </summary>
        void ClearSelected()
        {
            for (int i = 0; i < rightHighLights.Count; i++)
            {
                rightHighLights[i].SetActive(false);
            }
            rightHighLights.Clear();
            for (int i = 0; i < leftHighLights.Count; i++)
            {
                leftHighLights[i].SetActive(false);
            }
            leftHighLights.Clear();

            data.SelectedDepositOrUnDepositPet.Clear();
            QPetData.Instance.SelectedDepositOrUnDeposit = QPetData.DepositOrUnDeposit.Null;
        }

        /// <summary>
        /// Refreshes the deposit grid and scrolls near its end. Example: DepositPetCount 5 and not
        /// full gives 6 cells, the last one locked, and scroll index 3; when full, there are 5
        /// cells and the index is 4.
        /// </summary>
        void UpdateLeftUI_Handler(object param)
        {
            data.SortAllUnDepositPet(data.m_SortCurrentTypePetInfoList);
            UpdateLeftPetList();

            int index;
            if (data.IsPetDepositCountMax())
            {
                index = QYPetData.Instance.DepositPetCount - 1;
            }
            else
            {
                index = QYPetData.Instance.DepositPetCount - 2;
            }
            m_LeftGridLoop.SetScrollPosition(index);
        }

        /// <summary>
        /// Sorts the bag list by the stored type, updates the count label, and either initialises
        /// the grid or resizes it to PetList.Count. Nothing happens while PetList is null. With an
        /// empty list, the arrow-in widget is dimmed, its collider disabled, and highlights are not
        /// re-applied.
        /// </summary>
        void UpdateRightPetList()
        {
            data.SortAllUnDepositPet(data.m_SortCurrentTypePetInfoList);

            List<PetDto> petList = QYPetData.Instance.PetList;
            if (petList != null)
            {
                int dataCount = petList.Count;
                // Example: 12 bag pets give the PetDeposit_BAG text, then ":12/", then
                // PET_NUM_MAX.
                rightLabelCount.text = QLanguage.GetLangCustom("PetDeposit_BAG") + ":" + dataCount + "/" + QPetData.PET_NUM_MAX;
                bool hasData = (dataCount > 0);
                if (!rightInit)
                {
                    rightInit = true;
                    // The delegate is set before Init, so it is already in place when Init runs.
                    m_RightGridLoop.SetDelegate(OnUnDepositItemChange, null);
                    int loopCount = dataCount;
                    m_RightGridLoop.Init(loopCount, CREATE_GRID_LOOP_COUNT, PrefabPetInfoListItem);
                }
                else
                {
                    int loopCount = dataCount;
                    m_RightGridLoop.UpdateDataSource(loopCount);
                }
                if (hasData == true)
                {
                    ArrowIn.alpha = 1.0f;
                    if (BtnArrowIn.collider != null)
                    {
                        BtnArrowIn.collider.enabled = true;
                    }
                    // Re-highlights visible cells of whichever side owns the selection; it returns
                    // at once when the state is Null.
                    SetSelectedItemHighLight();
                }
                else
                {
                    ArrowIn.alpha = 0.5f;
                    if (BtnArrowIn.collider != null)
                    {
                        BtnArrowIn.collider.enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Works like UpdateRightPetList for the deposit list, but the grid length is
        /// DepositPetCount, plus one locked slot unless IsPetDepositCountMax. Example:
        /// DepositPetCount 5 with 3 stored pets and room to grow gives 6 cells: indices 0-2 pets,
        /// 3-4 empty, 5 locked, with the label showing 3/5.
        /// </summary>
        void UpdateLeftPetList()
        {
            data.SortAllDepositPet(data.m_SortCurrentTypePetDepositList);

            List<SimplePetDto> petList = QYPetData.Instance.DepositPetList;
            if (petList != null)
            {
                int dataCount = petList.Count;
                leftLabelCount.text = QLanguage.GetLangCustom("PetDeposit_NPC") + ":" + dataCount + "/" + QYPetData.Instance.DepositPetCount;
                bool hasData = (dataCount > 0);
                if (!leftInit)
                {
                    leftInit = true;
                    m_LeftGridLoop.SetDelegate(OnDepositItemChange, null);
                    // Uses the same length rule as the else branch and OnDepositItemChange; keep
                    // all three in step so cell counts and cell types agree.
                    int loopCount = 0;
                    if (QPetData.Instance.IsPetDepositCountMax())
                    {
                        loopCount = QYPetData.Instance.DepositPetCount;
                    }
                    else
                    {
                        loopCount = QYPetData.Instance.DepositPetCount + 1;
                    }
                    m_LeftGridLoop.Init(loopCount, CREATE_GRID_LOOP_COUNT, PrefabPetInfoListItem);
                }
                else
                {
                    int loopCount = 0;
                    if (QPetData.Instance.IsPetDepositCountMax())
                    {
                        loopCount = QYPetData.Instance.DepositPetCount;
                    }
                    else
                    {
                        loopCount = QYPetData.Instance.DepositPetCount + 1;
                    }
                    m_LeftGridLoop.UpdateDataSource(loopCount);
                }
                if (hasData == true)
                {
                    ArrowOut.alpha = 1.0f;
                    if (BtnArrowOut.collider != null)
                    {
                        BtnArrowOut.collider.enabled = true;
                    }
                    SetSelectedItemHighLight();
                }
                else
                {
                    ArrowOut.alpha = 0.5f;
                    if (BtnArrowOut.collider != null)
                    {
                        BtnArrowOut.collider.enabled = false;
                    }
                }
            }
        }


        /// <summary>
        /// Binds one recycled right-grid cell to PetList[cellInfo.index] and hides it when the
        /// index is past the list. Front pets get no click handlers, so they cannot be selected or
        /// opened from this panel. The handlers are cleared explicitly because a recycled cell may
        /// still carry them from an earlier pet.
        /// </summary>
        void OnUnDepositItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform trans = cellInfo.transCell;

            int listIndex = cellInfo.index;
            int dataCount = QYPetData.Instance.PetList.Count;
            // The grid exists only after UpdateRightPetList has found a non-null PetList, and this
            // bind reads the list directly.
            if (listIndex >= dataCount)
            {
                cellInfo.transCell.gameObject.SetActive(false);
            }
            else
            {
                List<PetDto> petList = QYPetData.Instance.PetList;
                PetDto dto = petList[listIndex];
                SetUnDepositPetItemState(cellInfo, dto, listIndex);
                if (data.IsPetFront(dto) == false)
                {
                    UIEventListener.Get(trans.Find("NormalGrid/Icon").gameObject).onClick = OnClick_UnDepositPetItemIcon;
                    UIEventListener.Get(trans.gameObject).onClick = OnClick_UnDepositPetItem;
                }
                else
                {
                    UIEventListener.Get(trans.Find("NormalGrid/Icon").gameObject).onClick = null;
                    UIEventListener.Get(trans.gameObject).onClick = null;
                }
            }
        }

        /// <summary>
        /// Fills the cached ListCell from the pet and its PetCfg, then re-derives the highlight
        /// from the shared selection, because a recycled cell object may still show the highlight
        /// of the pet it held before. Front pets get the black overlay, the front marker and the
        /// bg_71 background; others get bg_15.
        /// </summary>
        void SetUnDepositPetItemState(QGridLoop.CellInfo cellInfo, PetDto dto, int index)
        {
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell)cellInfo.param;

                #region NormalGrid
                PetCfg cfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id, false);
                cell.NormalGrid.SetActive(true);
                bool isBlack = data.IsPetFront(dto);
                cell.black.gameObject.SetActive(isBlack);
                cell.lblName.text = QCommon.GetPetName(dto);
                data.SetPetNameLabelByBasicQualification(cell.lblName, cfg.BasicQualification, DefaultColor);
                cell.lblQualification.text = data.GetStandardQualificationString(dto);
                // Shows the number of skill books over a fixed 8.
                cell.lblStone.text = dto.skill_books.Count + "/" + 8;

                bool isFront = data.IsPetFront(dto);
                cell.transFront.gameObject.SetActive(isFront);
                cell.transLock.gameObject.SetActive(data.IsPetLocked(dto.protection_status));
                cell.transState.gameObject.SetActive(false);
                cell.imgBind.gameObject.SetActive(dto.bound);
                QCommon.SetCommonPetSprite(cell.imgIcon, cfg, true);
                cell.imgType.spriteName = "ele_icon0" + cfg.Type;


                GameObject go = cellInfo.transCell.Find("HighLight").gameObject;
                // Starts from off, then turns on only if this index matches a selected entry whose
                // index is also a key in the grid's used-cell list. When the selection belongs to
                // the deposit side, the highlight stays off.
                SetSelectedItemHighLight(go, false);
                if (data.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.UnDepositPet)
                {
                    bool flag = false;
                    for (int i = 0; i < data.SelectedDepositOrUnDepositPet.Count; i++)
                    {
                        if (m_RightGridLoop.GetUsedCellList().ContainsKey(data.SelectedDepositOrUnDepositPet[i].index))
                        {
                            if (index == data.SelectedDepositOrUnDepositPet[i].index)
                            {
                                flag = true;
                            }
                        }
                    }
                    // Keeps rightHighLights in step with what is shown, so ClearSelected and a
                    // click on the deposit side can hide it later.
                    if (flag == true)
                    {
                        if (!rightHighLights.Contains(go))
                        {
                            rightHighLights.Add(go);
                        }
                        SetSelectedItemHighLight(go, true);
                    }
                    else
                    {
                        if (rightHighLights.Contains(go))
                        {
                            rightHighLights.Remove(go);
                        }
                        SetSelectedItemHighLight(go, false);
                    }
                }
                #endregion

                cell.EmptyGrid.SetActive(false);
                cell.NewGird.SetActive(false);

                bool isSpecialBoss = data.IsPetFront(dto);
                cell.Bg.spriteName = (isSpecialBoss == true) ? "bg_71" : "bg_15";
            }
        }



        /// <summary>
        /// Toggles selection of a bag pet. The deposit side is cleared first (its highlights, and
        /// the shared list if it owned the selection), so a selection never mixes the two sides.
        /// The pet index is read from the end of the cell's name.
        /// </summary>
        void OnClick_UnDepositPetItem(GameObject go)
        {
            for (int i = 0; i < leftHighLights.Count; i++)
            {
                leftHighLights[i].SetActive(false);
            }
            leftHighLights.Clear();
            if(QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.DepositPet)
            {
                QPetData.Instance.SelectedDepositOrUnDepositPet.Clear();
            }

            if (go == null)
            {
                return;
            }

            GameObject highLight = go.transform.Find("HighLight").gameObject;
            // An inactive highlight means the pet was not selected, so this click selects it; an
            // active one deselects it.
            bool isHighLight = !(highLight.activeInHierarchy);
            if (isHighLight)
            {
                if (!rightHighLights.Contains(highLight))
                {
                    rightHighLights.Add(highLight);
                }
                SetSelectedItemHighLight(highLight, true);
            }
            else
            {
                if (rightHighLights.Contains(highLight))
                {
                    rightHighLights.Remove(highLight);
                }
                SetSelectedItemHighLight(highLight, false);
            }

            int index = QCommon.GetIntFromStringEnding(go.name);
            List<PetDto> petList = QYPetData.Instance.PetList;
            PetDto dto = petList[index];
            if (isHighLight)
            {
                // The entry stores the grid index, used to re-highlight and scroll, and the PetDto
                // whose pet_id the arrow-in handler sends.
                data.SelectedDepositOrUnDepositPet.Add(new QPetData.DepositOrUnDepositPetBase() { index = index, petDto = petList[index] });
                data.SelectedDepositOrUnDeposit = QPetData.DepositOrUnDeposit.UnDepositPet;
            }
            else
            {

                // Deselection matches on pet_id rather than index, so every entry for that pet is
                // removed; when none remain, the state returns to Null.
                data.SelectedDepositOrUnDepositPet.RemoveAll(
                    delegate(QPetData.DepositOrUnDepositPetBase baseData)
                    {
                        return (baseData.petDto != null) && (baseData.petDto.pet_id == dto.pet_id);
                    }
                 );
                if (data.SelectedDepositOrUnDepositPet.Count == 0)
                {
                    data.SelectedDepositOrUnDeposit = QPetData.DepositOrUnDeposit.Null;
                }
            }
        }

        /// <summary>
        /// The click arrives on NormalGrid/Icon, so two parents up is the cell whose name ends in
        /// the data index; the pet's details are then requested by id.
        /// </summary>
        void OnClick_UnDepositPetItemIcon(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            go = go.transform.parent.parent.gameObject;
            List<PetDto> petList = QYPetData.Instance.PetList;
            int index = QCommon.GetIntFromStringEnding(go.name);
            PetDto dto = petList[index];
            QYPetData.Instance.RequestGetPetDetail(dto.pet_id);
        }





        /// <summary>
        /// Binds one left-grid cell. Indices below DepositPetCount are pets while the list has them
        /// and empty slots after that; the next index is the locked slot when the deposit is not
        /// full; anything further is hidden. Inside the branches, the local named data is an
        /// ItemGridData and hides the QPetData field.
        /// </summary>
        void OnDepositItemChange(QGridLoop.CellInfo cellInfo)
        {
            Transform trans = cellInfo.transCell;

            int listIndex = cellInfo.index;
            int dataCount = 0;
            if (QPetData.Instance.IsPetDepositCountMax())
            {
                dataCount = QYPetData.Instance.DepositPetCount;
            }
            else
            {
                dataCount = QYPetData.Instance.DepositPetCount + 1;
            }

            // Example: DepositPetCount 5, not full, gives dataCount 6, so index 5 becomes the
            // locked slot and index 6 or higher is hidden.
            if (listIndex >= dataCount)
            {
                cellInfo.transCell.gameObject.SetActive(false);
            }
            else
            {
                int currentPetCount = QYPetData.Instance.DepositPetCount;
                if (listIndex < currentPetCount)
                {
                    List<SimplePetDto> petList = QYPetData.Instance.DepositPetList;
                    if (listIndex < petList.Count)
                    {
                        SimplePetDto dto = petList[listIndex];
                        ItemGridData data = new ItemGridData()
                        {
                            type = ItemGridType.Normal,
                            dto = dto
                        };
                        SetDepositPetItemState(cellInfo, data, listIndex);
                        // Only pet cells get the detail and select handlers; empty and locked
                        // cells clear the cell-level click, so a recycled cell stops acting on a
                        // pet it no longer shows.
                        UIEventListener.Get(trans.Find("NormalGrid/Icon").gameObject).onClick = OnClick_DepositPetItemIcon;
                        UIEventListener.Get(trans.gameObject).onClick = OnClick_DepositPetItem;
                    }
                    else
                    {
                        ItemGridData data = new ItemGridData()
                        {
                            type = ItemGridType.Empty
                        };
                        SetDepositPetItemState(cellInfo, data, listIndex);
                        UIEventListener.Get(trans.gameObject).onClick = null;
                    }
                }
                else
                {
                    ItemGridData data = new ItemGridData()
                    {
                        type = ItemGridType.Lock
                    };
                    SetDepositPetItemState(cellInfo, data, listIndex);
                    // On the locked slot, only its lock sprite responds, opening the deposit tips
                    // UI; the cell itself is not clickable.
                    UIEventListener.Get(trans.Find("NewGird/Lock").gameObject).onClick = OnClick_DepositPetItemLock;
                    UIEventListener.Get(trans.gameObject).onClick = null;
                }
            }
        }

        /// <summary>
        /// Shows exactly one of NormalGrid, EmptyGrid and NewGird for the three ItemGridType
        /// values, then re-derives the highlight from the shared selection as the bag side does. A
        /// pet whose PetCfg is missing returns before any of this, leaving the cell's previous
        /// contents, highlight and background in place.
        /// </summary>
        void SetDepositPetItemState(QGridLoop.CellInfo cellInfo, ItemGridData _data, int index)
        {
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }
            if (cellInfo.param != null)
            {
                ListCell cell = (ListCell)cellInfo.param;

                if (_data.type == ItemGridType.Normal)
                {
                    SimplePetDto dto = _data.dto;
                    PetCfg cfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id, false);
                    if (cfg == null)
                    {
                        return;
                    }
                    #region NormalGird
                    cell.NormalGrid.SetActive(true);
                    cell.black.gameObject.SetActive(false);
                    // An empty custom name falls back to the localised description name taken from
                    // the config.
                    cell.lblName.text = (string.IsNullOrEmpty(dto.name)) ? QLanguage.GetLang(LangConfig.PETDESC_NAME, cfg.PetDescId) : dto.name;
                    data.SetPetNameLabelByBasicQualification(cell.lblName, cfg.BasicQualification, DefaultColor);
                    cell.lblQualification.text = data.GetSimpleStandardQualificationString(dto);
                    // Shows stoneNum over a fixed 8.
                    cell.lblStone.text = _data.dto.stoneNum + "/" + 8;

                    cell.transFront.gameObject.SetActive(false);
                    cell.transLock.gameObject.SetActive(data.IsPetLocked(dto.protection_status));
                    cell.transState.gameObject.SetActive(false);
                    cell.imgBind.gameObject.SetActive(dto.bound);
                    QCommon.SetCommonPetSprite(cell.imgIcon, cfg, true);
                    cell.imgType.spriteName = "ele_icon0" + cfg.Type;
                    #endregion

                    cell.EmptyGrid.SetActive(false);
                    cell.NewGird.SetActive(false);
                }
                else if (_data.type == ItemGridType.Empty)
                {
                    cell.NormalGrid.SetActive(false);
                    cell.EmptyGrid.SetActive(true);
                    cell.NewGird.SetActive(false);
                }
                else if (_data.type == ItemGridType.Lock)
                {
                    cell.NormalGrid.SetActive(false);
                    cell.EmptyGrid.SetActive(false);
                    cell.NewGird.SetActive(true);
                }

                GameObject go = cellInfo.transCell.Find("HighLight").gameObject;
                SetSelectedItemHighLight(go, false);
                if (data.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.DepositPet)
                {
                    bool flag = false;
                    for (int i = 0; i < data.SelectedDepositOrUnDepositPet.Count; i++)
                    {
                        if (m_LeftGridLoop.GetUsedCellList().ContainsKey(data.SelectedDepositOrUnDepositPet[i].index))
                        {
                            if (index == data.SelectedDepositOrUnDepositPet[i].index)
                            {
                                flag = true;
                            }
                        }
                    }
                    if (flag == true)
                    {
                        if (!leftHighLights.Contains(go))
                        {
                            leftHighLights.Add(go);
                        }
                        SetSelectedItemHighLight(go, true);
                    }
                    else
                    {
                        if (leftHighLights.Contains(go))
                        {
                            leftHighLights.Remove(go);
                        }

                        SetSelectedItemHighLight(go, false);
                    }
                }
                // Deposit cells always use bg_15; this side has no front state.
                cell.Bg.spriteName = "bg_15";
            }
        }

        /// <summary>
        /// Mirror of OnClick_UnDepositPetItem for the deposit side. It clears the bag side's
        /// highlights and selection, toggles this cell, and stores a SimplePetDto entry whose
        /// pet_id the arrow-out handler sends.
        /// </summary>
        void OnClick_DepositPetItem(GameObject go)
        {
            for (int i = 0; i < rightHighLights.Count; i++)
            {
                rightHighLights[i].SetActive(false);
            }
            rightHighLights.Clear();
            if (QPetData.Instance.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.UnDepositPet)
            {
                QPetData.Instance.SelectedDepositOrUnDepositPet.Clear();
            }

            if (go == null)
            {
                return;
            }

            GameObject highLight = go.transform.Find("HighLight").gameObject;
            bool isHighLight = !(highLight.activeInHierarchy);
            if (isHighLight)
            {
                if (!leftHighLights.Contains(highLight))
                {
                    leftHighLights.Add(highLight);
                }
                SetSelectedItemHighLight(highLight, true);
            }
            else
            {
                if (leftHighLights.Contains(highLight))
                {
                    leftHighLights.Remove(highLight);
                }

                SetSelectedItemHighLight(highLight, false);
            }

            int index = QCommon.GetIntFromStringEnding(go.name);
            List<SimplePetDto> petList = QYPetData.Instance.DepositPetList;
            SimplePetDto simPetDto = petList[index];
            if (isHighLight)
            {
                data.SelectedDepositOrUnDepositPet.Add(new QPetData.DepositOrUnDepositPetBase() { index = index, simPetDto = petList[index] });
                data.SelectedDepositOrUnDeposit = QPetData.DepositOrUnDeposit.DepositPet;
            }
            else
            {
                data.SelectedDepositOrUnDepositPet.RemoveAll(
                    delegate(QPetData.DepositOrUnDepositPetBase baseData)
                    {
                        return (baseData.simPetDto != null) && (baseData.simPetDto.pet_id == simPetDto.pet_id);
                    }
                 );
                if (data.SelectedDepositOrUnDepositPet.Count == 0)
                {
                    data.SelectedDepositOrUnDeposit = QPetData.DepositOrUnDeposit.Null;
                }
            }
        }

        /// <summary>
        /// Uses the same two-parents-up lookup as the bag icon handler, indexing DepositPetList
        /// instead.
        /// </summary>
        void OnClick_DepositPetItemIcon(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            go = go.transform.parent.parent.gameObject;
            List<SimplePetDto> petList = QYPetData.Instance.DepositPetList;
            int index = QCommon.GetIntFromStringEnding(go.name);
            SimplePetDto simPetDto = petList[index];
            QYPetData.Instance.RequestGetPetDetail(simPetDto.pet_id);
        }

        void OnClick_DepositPetItemLock(GameObject go)
        {
            QUIManager.Instance.CreateUI("UI_PetDepositTips");
        }

        /// <summary>
        /// Caches every child reference of a cell once in cellInfo.param, so later rebinds of the
        /// recycled cell skip the Find calls. The paths must match the template's hierarchy.
        /// </summary>
        void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform trans = cellInfo.transCell;

            ListCell cell = new ListCell();
            cell.NormalGrid = trans.Find("NormalGrid").gameObject;
            cell.imgIcon = trans.Find("NormalGrid/Icon");
            cell.imgType = trans.Find("NormalGrid/Type").GetComponent<UISprite>();
            cell.imgBind = trans.Find("NormalGrid/Bind").GetComponent<UISprite>();
            cell.lblName = trans.Find("NormalGrid/Name").GetComponent<UILabel>();
            cell.lblQualification = trans.Find("NormalGrid/QualificationCount").GetComponent<UILabel>();
            cell.lblStone = trans.Find("NormalGrid/StoneCount").GetComponent<UILabel>();
            cell.transFront = trans.Find("NormalGrid/Front");
            cell.transLock = trans.Find("NormalGrid/Lock");
            cell.transState = trans.Find("NormalGrid/State");
            cell.black = trans.Find("NormalGrid/Black").GetComponent<UISprite>();
            cell.Bg = trans.Find("Bg").GetComponent<UISprite>();
            cell.EmptyGrid = trans.Find("EmptyGrid").gameObject;
            cell.NewGird = trans.Find("NewGird").gameObject;

            cellInfo.param = cell;
        }


        /// <summary>
        /// Showing deactivates first, so an already active highlight still goes through activation
        /// again and its enable-time behaviour runs each time; hiding only deactivates.
        /// </summary>
        void SetSelectedItemHighLight(GameObject go, bool isHighLight)
        {
            if (isHighLight == true)
            {
                go.SetActive(false);
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Keys 0 to Count-1 of the used-cell list are checked. Each present cell is compared by
        /// index with every selected entry, and matches are added to that side's tracked list and
        /// re-activated.
        /// </summary>
        void SetSelectedItemHighLight()
        {
            bool isRight;
            SortedList<int, QGridLoop.CellInfo> cellList;
            if (data.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.UnDepositPet)
            {
                isRight = true;
                cellList = m_RightGridLoop.GetUsedCellList();
            }
            else if (data.SelectedDepositOrUnDeposit == QPetData.DepositOrUnDeposit.DepositPet)
            {
                isRight = false;
                cellList = m_LeftGridLoop.GetUsedCellList();
            }
            else
            {
                return;
            }
            for (int i = 0; i < cellList.Count; i++)
            {
                if (cellList.ContainsKey(i))
                {
                    QGridLoop.CellInfo cellInfo = cellList[i];
                    for (int j = 0; j < data.SelectedDepositOrUnDepositPet.Count; j++)
                    {
                        if (cellInfo.index == data.SelectedDepositOrUnDepositPet[j].index)
                        {
                            GameObject go = cellInfo.transCell.Find("HighLight").gameObject;
                            if (isRight)
                            {
                                if (!rightHighLights.Contains(go))
                                {
                                    rightHighLights.Add(go);
                                }
                            }
                            else
                            {
                                if (!leftHighLights.Contains(go))
                                {
                                    leftHighLights.Add(go);
                                }
                            }
                            go.SetActive(false);
                            go.SetActive(true);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns a click handler bound to a side, 1 for right and 2 for left. A click on the
        /// active qualification button flips its direction, stores the new sort type on QPetData,
        /// re-sorts, turns the arrow and scrolls to the top. A click while quality is active only
        /// swaps sprites and the active type.
        /// </summary>
        UIEventListener.VoidDelegate OnClick_BtnSortQualification(int val)
        {
            return (GameObject go) =>
            {
                if (val == 1)
                {
                    if (rightSelectSortType == SelectSortType.Qualification)
                    {
                        // The flag keeps its value across switches, so the first sorting click
                        // inverts the last direction used. Example: after a descending
                        // qualification sort, switching to quality and back makes the next click
                        // sort ascending.
                        rightSortTypeQualificationDescending = !rightSortTypeQualificationDescending;
                        data.m_SortCurrentTypePetInfoList =
                            (rightSortTypeQualificationDescending ?
                            QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING :
                            QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING);
                        SortRightPetList();
                        UpdateRightSortBtnsStatus();
                        m_RightGridLoop.SetScrollPosition(0);
                    }
                    else
                    {
                        rightSortBtnSpriteQualification.spriteName = "btn_39";
                        rightSortBtnSpriteQuality.spriteName = "btn_38";
                        rightSelectSortType = SelectSortType.Qualification;
                    }
                }
                else if (val == 2)
                {
                    if (leftSelectSortType == SelectSortType.Qualification)
                    {
                        leftSortTypeQualificationDescending = !leftSortTypeQualificationDescending;
                        data.m_SortCurrentTypePetDepositList =
                            (leftSortTypeQualificationDescending ?
                            QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_DESCENDING :
                            QPetData.SortType.SORT_TYPE_TOTAL_QUALIFICATION_ASCENDING);
                        SortLeftPetList();
                        UpdateLeftSortBtnsStatus();
                        m_LeftGridLoop.SetScrollPosition(0);
                    }
                    else
                    {
                        leftSortBtnSpriteQualification.spriteName = "btn_39";
                        leftSortBtnSpriteQuality.spriteName = "btn_38";
                        leftSelectSortType = SelectSortType.Qualification;
                    }
                }
            };

        }

        /// <summary>
        /// Same flow as OnClick_BtnSortQualification, applied to the quality button and the QUALITY
        /// sort types.
        /// </summary>
        UIEventListener.VoidDelegate OnClick_BtnSortQuality(int val)
        {
            return (GameObject go) =>
            {
                if (val == 1)
                {
                    if (rightSelectSortType == SelectSortType.Quality)
                    {
                        rightSortTypeQualityDescending = !rightSortTypeQualityDescending;
                        data.m_SortCurrentTypePetInfoList =
                            (rightSortTypeQualityDescending ?
                            QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING :
                            QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING);
                        SortRightPetList();
                        UpdateRightSortBtnsStatus();
                        m_RightGridLoop.SetScrollPosition(0);
                    }
                    else
                    {
                        rightSortBtnSpriteQuality.spriteName = "btn_39";
                        rightSortBtnSpriteQualification.spriteName = "btn_38";
                        rightSelectSortType = SelectSortType.Quality;
                    }
                }
                else if (val == 2)
                {
                    if (leftSelectSortType == SelectSortType.Quality)
                    {
                        leftSortTypeQualityDescending = !leftSortTypeQualityDescending;
                        data.m_SortCurrentTypePetDepositList =
                            (leftSortTypeQualityDescending ?
                            QPetData.SortType.SORT_TYPE_QUALITY_DESCENDING :
                            QPetData.SortType.SORT_TYPE_QUALITY_ASCENDING);
                        SortLeftPetList();
                        UpdateLeftSortBtnsStatus();
                        m_LeftGridLoop.SetScrollPosition(0);
                    }
                    else
                    {
                        leftSortBtnSpriteQualification.spriteName = "btn_38";
                        leftSortBtnSpriteQuality.spriteName = "btn_39";
                        leftSelectSortType = SelectSortType.Quality;
                    }
                }
            };

        }

        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetDeposit");
        }

        /// <summary>
        /// Which of the two sort buttons is active on one side.
        /// </summary>
        enum SelectSortType
        {
            Qualification = 0,
            Quality
        }

        /// <summary>
        /// Kind of left-grid cell: a stored pet, an empty slot within DepositPetCount, or the one
        /// extra locked slot shown while the deposit is not full.
        /// </summary>
        public enum ItemGridType
        {
            Normal = 0,
            Empty,
            Lock,
        }

        /// <summary>
        /// Input to SetDepositPetItemState; dto is set only for Normal.
        /// </summary>
        class ItemGridData
        {
            public ItemGridType type;
            public SimplePetDto dto;
        }

        /// <summary>
        /// Cached child references of one grid cell, created by SetCellParam and kept in
        /// CellInfo.param. Both grids use it because they share one template.
        /// </summary>
        class ListCell
        {
            public GameObject NormalGrid;
            public UILabel lblName;
            public UILabel lblQualification;
            public UILabel lblStone;
            public Transform imgIcon;
            public UISprite imgBind;
            public UISprite imgType;
            public UISprite black;
            public Transform transState;
            public Transform transFront;
            public Transform transLock;
            public UISprite Bg;
            public GameObject EmptyGrid;
            public GameObject NewGird;
        }
    }
}
