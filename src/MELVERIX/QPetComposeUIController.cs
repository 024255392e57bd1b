/*
 * Drives the pet-melting screen, where the player puts three pets of the same quality into slots
 * and asks the server to merge them. The candidate pets come from QYPetData.PetComposeList and are
 * shown in a recycled grid; every selection is stored only as a position in that list, in a
 * three-slot array and in a per-position state dictionary. The grid toggles, the auto-fill button
 * and taps on a slot all lead to the same put-in and take-back routines, and each change ends in
 * UpdatePutInPetList, which redraws the slots, buttons and greyed-out overlays. A compose request
 * blocks input, plays an effect and then opens the result window, clearing the slots only after
 * that, because a list refresh that comes from a compose does not clear them.
 */
namespace MELVERIX
{
	using ProtoBuf;
    using System.Collections.Generic;
    using UnityEngine;

    public class QPetComposeUIController : QBaseController
    {
        /// <summary>
        /// Number of cells the grid loop is asked to create. The cells are reused for every pet in
        /// the list.
        /// </summary>
        const int CREATE_GRID_LOOP_COUNT = 8;
        /// <summary>
        /// Number of slots a compose needs. The compose button is enabled only when exactly this
        /// many slots are filled.
        /// </summary>
        const int MAX_PUT_IN_PET_NUM = 3;
        /// <summary>
        /// Marker for an empty slot in PutInPetIndexArray. Some code compares against a literal -1
        /// instead, so the two must stay equal.
        /// </summary>
        const int NOT_PUT_IN_INDEX = -1;

        UIImageButton btn_compose;
        UIImageButton btn_auto;

        Transform[] OtherPetTrans = new Transform[MAX_PUT_IN_PET_NUM];
		Transform MainPet;
        UISprite MainPetIco;
        UISprite[] OtherPets = new UISprite[MAX_PUT_IN_PET_NUM];
		UILabel[] OtherPetNames = new UILabel[MAX_PUT_IN_PET_NUM];
        UILabel[] OtherPetTotalQualificationLabel = new UILabel[MAX_PUT_IN_PET_NUM];
		UISprite[] OtherPetBorder = new UISprite[MAX_PUT_IN_PET_NUM];
        UICamera m_UiCamera;

        Transform Top;
        Transform PetInfoTips;
        Transform Fazhen;
        Transform transEffect;
        
        //Common
        QPetInfoTipsUIController m_PetInfoTipsUIController;
        UILabel PetCount;
        QGridLoop m_GridLoop;
        Transform BtnGetPet;
        UIToggle UnuseHighQualification;
        QCommonGetItemUIController getPetUIController;

        /// <summary>
        /// Static because UpdatePutInLabel is static and is called from PutInStateClass. Filled
        /// from the template item's label in InitUI, so the original gradient can be put back when
        /// a pet is taken out.
        /// </summary>
        static Color DefaultGradientTop;
        static Color DefaultGradientBottom;

        /// <summary>
        /// True only while OnClick_BtnAuto is filling slots. JudgeContainSkillBook then skips the
        /// consume confirmation.
        /// </summary>
        bool IsAutoPutIn = false;
        Transform Prefab_PetListItem;
        QPetData data;
        /// <summary>
        /// Set when compose is clicked. The next list-update event then leaves the slots alone, and
        /// OpenComposeResultUI clears them after the effect.
        /// </summary>
        bool UpdateListByCompose = false;

        /// <summary>
        /// The three compose slots. Each holds a position in PetComposeList, or -1 when empty. Any
        /// reorder of that list makes these positions point at other pets, so callers clear the
        /// slots first.
        /// </summary>
        int[] PutInPetIndexArray = new int[3];
        /// <summary>
        /// Lets the grid loop be initialised with its delegate and template only once. Later
        /// refreshes just change the item count.
        /// </summary>
        bool first = true;

        /// <summary>
        /// Put-in state keyed by list position, together with the widgets of whichever recycled
        /// cell last showed that position. Rebuilt on every list refresh.
        /// </summary>
        Dictionary<int, PutInStateClass> PutInPetInfo = new Dictionary<int, PutInStateClass>();
        /// <summary>
        /// Position waiting for confirmation, shared by JudgeContainSkillBook and its confirm and
        /// cancel callbacks.
        /// </summary>
        int PutInPetIndex;

        /// <summary>
        /// Work list for auto-fill, rebuilt on each press by GetInfoStructForAutos.
        /// </summary>
        List<StructForAuto> listInfoForAutos = new List<StructForAuto>();

        /// <summary>
        /// data must be set before InitUI, which reads the saved high-qualification toggle from it.
        /// The get-pet controller is created after InitUI because it is attached to BtnGetPet,
        /// which InitUI finds.
        /// </summary>
        protected override void PreInit()
        {
            data = QPetData.Instance;
            InitUI();

            getPetUIController = QUIManager.Instance.CreateCommonGetItemUI(BtnGetPet, QCommonGetItemUIController.ItemType.Pet);

            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                PutInPetIndexArray[i] = -1;
            }
        }

        /// <summary>
        /// Sorts the compose list and shows the slot area and circle effect, hiding the info-tips
        /// panel.
        /// </summary>
        protected override  void PostInit()
        {
            QYPetData.Instance.SortPetComposeList();
            SetOperateBtnStatus(true);
        }

		protected override void DoDestroy()
        {
		}

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.PET_COMPOSELIST, UpdatePetComposeList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.COMPOSE_PET_SUCCESS, ComposePetResult_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_CLOSE_PET_INFO_TIPS, ClosePetInfoTips_Handler);
        }

        /// <summary>
        /// Also removes the toggle callback that InitUI added, so it is no longer called once the
        /// screen is torn down.
        /// </summary>
        protected override void UnregisterEvent() 
        {
            EventDelegate.Remove(UnuseHighQualification.onChange, OnChange_UnuseHighQualification);	
			QEventCenter.Instance.UnregisterEvent(QEventType.PET_COMPOSELIST, UpdatePetComposeList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.COMPOSE_PET_SUCCESS, ComposePetResult_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_CLOSE_PET_INFO_TIPS, ClosePetInfoTips_Handler);
        }

        /// <summary>
        /// The centre icon stays hidden until a compose result sets its sprite in
        /// StartPlayComposeEffect.
        /// </summary>
        protected override void DoAwakeUI()
        {
            MainPetIco.gameObject.SetActive(false);
            m_PetInfoTipsUIController.CreatePetObj();
            m_PetInfoTipsUIController.ShowPrem(true);
        }

        protected override void DoSleepUI()
        {
            m_PetInfoTipsUIController.DestroyPetObj();
            m_PetInfoTipsUIController.ShowPrem(false);
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi((int)OpenHelpType.PetCompose);
        }

        /// <summary>
        /// Finds every widget under Root by fixed child paths and wires click handlers. Any missing
        /// child throws at the first Find that uses it. It also hides the template item, the three
        /// slots and the tips panel, and creates the circle effect at the main pet's position.
        /// </summary>
        private void InitUI()
        {
            Transform Root = transform.Find("Root");
            transEffect = Root.Find("Effect");

            Transform Camera = Root.Find("Camera");
            m_UiCamera = Camera.GetComponent<UICamera>();

            Transform Panel = Root.Find("Panel");

            Transform BtnHelp = Panel.Find("BtnHelp_1");
            UIEventListener.Get(BtnHelp.gameObject).onClick = OnClickBtnHelp;

            Transform BtnClose = Panel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            Transform Left = Panel.Find("Left");

            Transform btns = Panel.Find("Btns");

            BtnGetPet = btns.Find("BtnGetPet");
            UIEventListener.Get(BtnGetPet.gameObject).onClick = OnClick_BtnGetPet;

            Transform BtnCompose = btns.Find("BtnCompose");
            UIEventListener.Get(BtnCompose.gameObject).onClick = OnClick_BtnCompose;
            btn_compose = BtnCompose.GetComponent<UIImageButton>();

            Transform BtnAuto = btns.Find("BtnAuto");
            UIEventListener.Get(BtnAuto.gameObject).onClick = OnClick_BtnAuto;
            btn_auto = BtnAuto.GetComponent<UIImageButton>();

            Top = Left.Find("Top");
			PetInfoTips = Left.Find("PetInfoTips");
			m_PetInfoTipsUIController = QUIManager.Instance.CreatePetInfoTipsUiController(Left.Find("PetInfoTips"), false);
			m_PetInfoTipsUIController.gameObject.SetActive(false);
			MainPet = Left.Find("Top/MainPet");
            MainPetIco = MainPet.Find("Ico").GetComponent<UISprite>();
            MainPetIco.atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");

            // Each slot is renamed to end in its array index, so OnClick_OtherPet can recover the
            // slot from the clicked object's name.
            for (int i = 0; i < OtherPets.Length; i++)
            {
                OtherPetTrans[i] = Left.Find("Top/Pet" + (i + 1));
                OtherPets[i] = Left.Find("Top/Pet" + (i + 1)).GetComponent<UISprite>();
                OtherPets[i].atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");

				OtherPetNames[i] = OtherPets[i].transform.Find("Desc/Name").GetComponent<UILabel>();
                OtherPetTotalQualificationLabel[i] = OtherPets[i].transform.Find("Desc/TotalQualification").GetComponent<UILabel>();
				OtherPetBorder[i] = OtherPets[i].transform.Find("Border").GetComponent<UISprite>();
                OtherPetTrans[i].name = "OtherPet_" + i;
                UIEventListener.Get(OtherPetTrans[i].gameObject).onClick = OnClick_OtherPet;
            }

            Transform Right = Panel.Find("Right");
            PetCount = Right.Find("Count/Label").GetComponent<UILabel>();
            UnuseHighQualification = Right.Find("UnuseHighQualification").GetComponent<UIToggle>();
            // The toggle starts from the stored preference. The change handler is added only
            // afterwards, so this first assignment does not clear slots or re-sort the list.
            UnuseHighQualification.value = data.m_bUnuseHighQualification;
            EventDelegate.Add(UnuseHighQualification.onChange, OnChange_UnuseHighQualification);

            Transform GridPets = Right.Find("List/Grid");
            m_GridLoop = GridPets.GetComponent<QGridLoop>();
            Prefab_PetListItem = GridPets.Find("TemplateItem");
            Prefab_PetListItem.gameObject.SetActive(false);

            // The gradient is read from the template before any cell is cloned. It is kept as the
            // default to put back when a label returns to the put-in look.
            UILabel lbl_putin = Prefab_PetListItem.Find("PutIn/Label").GetComponent<UILabel>();
            DefaultGradientTop = lbl_putin.gradientTop;
            DefaultGradientBottom = lbl_putin.gradientBottom;

            for (int i = 0; i < OtherPetTrans.Length; i++)
            {
                OtherPetTrans[i].gameObject.SetActive(false);
            }
            PetInfoTips.gameObject.SetActive(false);
            QFxManager.FxInfo fxInfoQing = QFxManager.Instance.CreateFx("8_CW_ronglian_03", QFxType.UI, 
                transEffect, Vector3.zero, Quaternion.identity, false, 0f);
            // The circle effect is optional. When creation fails, Fazhen stays null and
            // SetOperateBtnStatus skips it.
            if (fxInfoQing != null && fxInfoQing.fxObject != null)
            {
                Fazhen = fxInfoQing.fxObject.transform;
                Fazhen.position = MainPet.position;
                QCommon.ChangeParticleRenderQueue(Fazhen, 3005);
            }

            UILabel lblTitle = Panel.Find("LabelTitle").GetComponent<UILabel>();
            lblTitle.text = QLanguage.GetLangCustom("Pet_Compose");
            UILabel lblAuto = BtnAuto.FindChild("Label").GetComponent<UILabel>();
            lblAuto.text = QLanguage.GetLangCustom("PetCompose_AutoPutIn");
            UILabel lblBtnCompose = BtnCompose.FindChild("Label").GetComponent<UILabel>();
            lblBtnCompose.text = QLanguage.GetLangCustom("PetCompose_ConfirmMelt");
            UILabel lblBtnGetPet = BtnGetPet.FindChild("Label").GetComponent<UILabel>();
            lblBtnGetPet.text = QLanguage.GetLangCustom("PetEvolution_GetPet");

            UILabel lblDesc = Panel.Find("Desc").GetComponent<UILabel>();
            lblDesc.text = QLanguage.GetLangCustom("PetCompose_Tips");

            UILabel lblUnuseHighQualification = UnuseHighQualification.transform.Find("Label").GetComponent<UILabel>();
            lblUnuseHighQualification.text = QLanguage.GetLangCustom("PetCompose_DisableHigh");

            UILabel lblSam = Prefab_PetListItem.Find("Qualification").GetComponent<UILabel>();
            lblSam.text = QLanguage.GetLangCustom("Pet_Growup");
            UILabel lblQul = Prefab_PetListItem.Find("SkillBook").GetComponent<UILabel>();
            lblQul.text = QLanguage.GetLangCustom("SkillBook_Name");
            // These template texts only seed the clones. UpdatePutInLabel replaces the put-in
            // label text on every bound cell.
            UILabel lblPutin = Prefab_PetListItem.Find("PutIn/Label").GetComponent<UILabel>();
            lblPutin.text = QLanguage.GetLangWithSpace("Common_Cancel", 1);
            UILabel lblCancel = Prefab_PetListItem.Find("Disable/Label").GetComponent<UILabel>();
            lblCancel.text = QLanguage.GetLangWithSpace("Common_PutIn", 1);
        }

        /// <summary>
        /// A list change that was not caused by a compose may reorder or shrink the list, so the
        /// slots are emptied before the grid refresh. After a compose the flag defers that clearing
        /// to OpenComposeResultUI, and the flag is reset here so later updates clear again.
        /// </summary>
        private void UpdatePetComposeList_Handler(object param)
        {
            if (false == UpdateListByCompose)
            {
                ClearPutInPetIdList();
                UpdatePutInPetList();
            }

            UpdatePetComposeList();

            UpdateListByCompose = false;
        }

        /// <summary>
        /// Rebuilds one fresh state entry per list position, all marked not put in, and feeds the
        /// new count to the grid. With a null list only the compose button state is updated. The
        /// button is enabled only when all three slots hold an index.
        /// </summary>
        private void UpdatePetComposeList()
        {
            List<PetDto> PetComposeList = QYPetData.Instance.PetComposeList;
            if (PetComposeList != null)
            {
                PutInPetInfo.Clear();

                InitPutInPetInfo();

                for (int i = 0; i < PetComposeList.Count; i++)
                {
                    PutInPetInfo[i].isPutIn = false;
                }

                if (first)
                {
                    m_GridLoop.SetDelegate(OnItemChange, null);
                    m_GridLoop.Init(PetComposeList.Count, CREATE_GRID_LOOP_COUNT, Prefab_PetListItem);

                    first = false;
                }
                else
                {
                    m_GridLoop.UpdateDataSource(PetComposeList.Count);
                }

                PetCount.text = PetComposeList.Count.ToString();
            }

            btn_compose.isEnabled = GetPutInPetNum() == 3;
        }

        /// <summary>
        /// Creates a PutInStateClass for every position from 0 to Count-1. Widget references are
        /// attached later, as cells get bound in SetItemState.
        /// </summary>
        private void InitPutInPetInfo()
        {
            PutInPetInfo.Clear();
            List<PetDto> PetComposeList = QYPetData.Instance.PetComposeList;
            for (int i = 0; i < PetComposeList.Count; i++)
            {
                if (false == PutInPetInfo.ContainsKey(i))
                {
                    PutInPetInfo[i] = new PutInStateClass() ;
                }
            }
        }

        /// <summary>
        /// Clears the slots before re-sorting because the slots store list positions. After the
        /// sort the same positions would name other pets.
        /// </summary>
        private void OnChange_UnuseHighQualification()
        {
            bool isSelect = UIToggle.current.value;
            data.m_bUnuseHighQualification = isSelect;
            ClearPutInPetList();
            QYPetData.Instance.SortPetComposeList();
        }

		/// <summary>
		/// Called by the grid loop whenever a recycled cell is shown for a list position. Positions
		/// past the end of the list hide the cell instead of binding it.
		/// </summary>
		private void OnItemChange(QGridLoop.CellInfo cellInfo)
		{
			Transform cellT = cellInfo.transCell;
			int cell_index = cellInfo.index;
            List<PetDto> petList = QYPetData.Instance.PetComposeList;
            if(cell_index >= petList.Count)
            {
                cellT.gameObject.SetActive(false);
                return;
            }
            PetDto petDto = petList[cell_index];

            SetItemState(cellInfo, petDto, cell_index);
		}

        /// <summary>
        /// Binds a recycled cell to one pet and ties the pet's state entry to that cell's widgets.
        /// Because cells are reused, an entry's toggle, label and overlay point at whichever cell
        /// showed it last. The toggle value is set before the change handler is added.
        /// </summary>
        private void SetItemState(QGridLoop.CellInfo cellInfo, PetDto petDto, int index)
        {
            if (null == cellInfo.param)
            {
                SetCellParam(cellInfo);
            }

            if(cellInfo.param != null)
            {
                ListCell itemData = (ListCell)cellInfo.param;
				itemData.imgBind.gameObject.SetActive(petDto.bound);
                PetCfg petcfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id, false);
                QCommon.SetCommonPetSprite(itemData.imgIcon, petcfg, true);
                UIEventListener.Get(itemData.imgIcon.gameObject).onClick = OnClick_BtnPetInfoTips;

                itemData.lblName.text = QCommon.GetPetName(petDto);
                itemData.lblQualification.text = data.GetStandardQualificationString(petDto);
                // Shows learnt skill books against a fixed total of eight, for example 3/8.
                itemData.lblSkillBook.text = petDto.skill_books.Count + "/" + 8;
                itemData.imgType.spriteName = "ele_icon0" + petcfg.Type;

                PutInPetInfo[index].disableEat = itemData.imgDisableEat;

                itemData.tgPutIn.value = PutInPetInfo[index].isPutIn;
                PutInPetInfo[index].toggle = itemData.tgPutIn;
                PutInPetInfo[index].lblPutIn = itemData.lblPutIn;
                UpdatePutInLabel(PutInPetInfo[index].lblPutIn, PutInPetInfo[index].isPutIn);
                EventDelegate.Add(PutInPetInfo[index].toggle.onChange, OnChange_PutIn);

				bool is_locked = data.IsPetLocked(petDto.protection_status);
				itemData.lockTrans.gameObject.SetActive(is_locked);
				itemData.imgDisableEat.gameObject.SetActive(is_locked);

                // A pet already in a slot never gets the greyed overlay from the checks below.
                bool is_tip = true;
                for (int i = 0; i < PutInPetIndexArray.Length; i++)
                {
                    if (PutInPetIndexArray[i] == index)
                    {
                        is_tip = false;
                        break;
                    }
                }

                // A pet outside the slots is greyed when a slotted pet has another quality or all
                // three slots are full. For example, with one quality-2 pet in a slot, a quality-3
                // pet shows the overlay. Quality -1 means every slot is empty.
                if (is_tip)
                {
                    int quality = GetPutInPetQuality();
                    if ((quality != -1 && quality != petcfg.Quality) || (GetPutInPetNum() == 3))
                    {
                        itemData.imgDisableEat.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the cell's child widgets once and caches them in cellInfo.param. Later rebinds
        /// of the same cell skip the Find calls.
        /// </summary>
        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform cellT = cellInfo.transCell;
            ListCell itemData = new ListCell();

            Transform icon = cellT.Find("Icon");
            itemData.imgIcon = icon;
            itemData.lblName = cellT.Find("Name").GetComponent<UILabel>();
            itemData.lblQualification = cellT.Find("Qualification/Count").GetComponent<UILabel>();
            itemData.lblSkillBook = cellT.Find("SkillBook/Count").GetComponent<UILabel>();
            itemData.imgType = cellT.Find("Type").GetComponent<UISprite>();
            itemData.imgBind = itemData.imgIcon.transform.Find("Bind").GetComponent<UISprite>();
            itemData.imgDisableEat = cellT.Find("Disable").GetComponent<UISprite>();
            itemData.tgPutIn = cellT.Find("PutIn").GetComponent<UIToggle>();
            itemData.lblPutIn = cellT.Find("PutIn/Label").GetComponent<UILabel>();
			itemData.lockTrans = cellT.Find("Locked");

            cellInfo.param = itemData;
        }

        /// <summary>
        /// Put-in state shows the cancel text without a gradient. Not-put-in state shows the put-in
        /// text and restores the template gradient. A null label is ignored, because state entries
        /// may not be bound to a cell yet.
        /// </summary>
        private static void UpdatePutInLabel(UILabel lbl, bool put_in)
        {
            if (null != lbl)
            {
                if (false == put_in)
                {
                    lbl.text = QLanguage.GetLangCustom("Common_PutIn");
                    lbl.applyGradient = true;
                    lbl.gradientTop = DefaultGradientTop;
                    lbl.gradientBottom = DefaultGradientBottom;
                }
                else
                {
                    lbl.text = QLanguage.GetLangCustom("Common_Cancel");
                    lbl.applyGradient = false;
                }
            }
        }

        /// <summary>
        /// Only empties the slot array and resets the two buttons. State entries, toggles and slot
        /// visuals are left for the caller to refresh.
        /// </summary>
        private void ClearPutInPetIdList()
        {
            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                PutInPetIndexArray[i] = -1;
            }
            
            btn_auto.isEnabled = true;
            btn_compose.isEnabled = false;
        }

        /// <summary>
        /// Counts filled slots, from 0 to 3. Empty slots may sit anywhere in the array, for example
        /// [-1, 4, -1] gives 1.
        /// </summary>
        private int GetPutInPetNum()
        {
            int ret = 0;
            for(int i=0; i<PutInPetIndexArray.Length; i++)
            {
                if(PutInPetIndexArray[i] != -1)
                {
                    ret++;
                }
            }
            return ret;
        }

		/// <summary>
		/// Shared change handler for every grid toggle. The list position comes from the trailing
		/// number in the toggle's parent name. Nothing happens when the value matches the stored
		/// state, so setting a toggle from code to its current state has no effect.
		/// </summary>
		private void OnChange_PutIn()
        {
            int index = QCommon.GetIntFromStringEnding(UIToggle.current.transform.parent.name);
			bool value = UIToggle.current.value;
            if (PutInPetInfo[index].isPutIn != value)
            {
                PutInPetInfo[index].isPutIn = value;
				if (value)
				{
					// Turning a toggle on only asks to put the pet in. PutInPet may reject it and
					// switch the toggle back off, which calls this handler again with false.
					PutInPet(index);
				}
				else
				{
					// On uncheck the pet's slot is emptied in place. The other slots keep their
					// positions, so gaps are allowed.
					for (int i = 0; i < PutInPetIndexArray.Length; i++)
					{
						if (PutInPetIndexArray[i] == index)
						{
							PutInPetIndexArray[i] = -1;
							break;
						}
					}
                    
					UpdatePutInPetList();
				}
            }
		}

		/// <summary>
		/// Checks a candidate before it takes a slot. Locked pets, a quality that differs from the
		/// slotted pets, and full slots are refused with a tip, and the toggle is reset when one is
		/// active. An accepted pet goes on to JudgeContainSkillBook, which may still ask for
		/// confirmation.
		/// </summary>
		private void PutInPet(int index)
		{
			m_PetInfoTipsUIController.CloseTipsUi();

			int putInPetNum = 0;
			int putInPetQuality = 0;
            List<PetDto> petList = QYPetData.Instance.PetComposeList;
            if (data.IsPetLocked(petList[index].protection_status))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Is_Locked"), 3, 1, 0.0f);
                if (null != UIToggle.current)
                {
                    UIToggle.current.value = false;
                }
                return;
            }

			// Counts filled slots and takes the quality of the first filled one. All slotted pets
			// share a quality, so the first one stands for all.
			for (int i = 0; i < PutInPetIndexArray.Length; i++)
			{
                if (PutInPetIndexArray[i] != NOT_PUT_IN_INDEX)
				{
					if (putInPetNum == 0)
					{
                        PetCfg petConfig = CfgManager.GetConfigById<PetCfg>(petList[PutInPetIndexArray[i]].cfg_id);
						putInPetQuality = petConfig.Quality;
					}
					
					putInPetNum++;
				} 
			}

            // Greys every visible cell whose quality differs from the candidate's before the
            // checks below run. UpdatePutInPetStatus later redraws the overlays from the slots
            // when the slots are refreshed.
            PetCfg petcfg = CfgManager.GetConfigById<PetCfg>(petList[index].cfg_id);
            SortedList<int, QGridLoop.CellInfo> dic = m_GridLoop.GetUsedCellList();
            foreach(KeyValuePair<int, QGridLoop.CellInfo> pair in dic)
            {
                int cellIndex = pair.Value.index;
                PetCfg con = CfgManager.GetConfigById<PetCfg>(petList[cellIndex].cfg_id);
                SetDisableEat(PutInPetInfo[cellIndex].disableEat, (petcfg.Quality != con.Quality));
            }

            if(0 == putInPetNum)
            {
                JudgeContainSkillBook(index);
            }
            else
            {
                if (putInPetNum < QPetComposeUIController.MAX_PUT_IN_PET_NUM)
                {
                    if (petcfg.Quality != putInPetQuality)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Compose_Quality_Not_Same"), 3, 1, 0.0f);
                        if (null != UIToggle.current)
                        {
                            UIToggle.current.value = false;
                        }
                    }
                    else
                    {
                        JudgeContainSkillBook(index);
                    }
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Compose_Enough"), 3, 1, 0.0f);
                    if (null != UIToggle.current)
                    {
                        UIToggle.current.value = false;
                    }
                }
            }
		}

        /// <summary>
        /// Records the position for the callbacks. In auto-fill the pet is added at once. Otherwise
        /// ConfirmConsumePet receives the cancel and add callbacks, and one of them finishes the
        /// action.
        /// </summary>
        private void JudgeContainSkillBook(int index)
        {
            PutInPetIndex = index;
            if(IsAutoPutIn)
            {
                ExecuteAddPetToComposeList();
            }
            else
            {
                List<PetDto> petList = QYPetData.Instance.PetComposeList;
                PetDto pet = petList[PutInPetIndex];
                data.ResetTipsFlag();
                data.ConfirmConsumePet(pet, CancelExecuteAddPetToComposeList, ExecuteAddPetToComposeList, true);
            }
        }

        /// <summary>
        /// Puts the pending position into the first empty slot. If no slot is free nothing is
        /// stored, but the slots are still redrawn.
        /// </summary>
        private void ExecuteAddPetToComposeList()
        {
            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                if (PutInPetIndexArray[i] == NOT_PUT_IN_INDEX)
                {
                    PutInPetIndexArray[i] = PutInPetIndex;
                    PutInPetInfo[PutInPetIndex].isPutIn = true;
                    break;
                }
            }

            UpdatePutInPetList();
        }

        /// <summary>
        /// Undoes a refused confirmation by clearing the state and unchecking the bound toggle.
        /// </summary>
        public void CancelExecuteAddPetToComposeList()
        {
            PutInPetInfo[PutInPetIndex].isPutIn = false;
            PutInPetInfo[PutInPetIndex].toggle.value = false;

            UpdatePutInPetList();
        }

		/// <summary>
		/// Redraws the three slot widgets from the slot array and sets the buttons. Compose needs
		/// exactly three pets, and auto stays usable while fewer than three are in. It then
		/// recomputes the grid overlays.
		/// </summary>
		private void UpdatePutInPetList()
		{
            int putInPetNum = GetPutInPetNum();
            List<PetDto> petList = QYPetData.Instance.PetComposeList;
			for (int i = 0; i < PutInPetIndexArray.Length; i++)
			{
                OtherPetTrans[i].gameObject.SetActive(PutInPetIndexArray[i] != NOT_PUT_IN_INDEX);
                if (PutInPetIndexArray[i] != NOT_PUT_IN_INDEX)
                {
                    PetDto pet = petList[PutInPetIndexArray[i]];
                    PetCfg config = CfgManager.GetConfigById<PetCfg>(pet.cfg_id);
                    QCommon.SetIconSprite(OtherPets[i], (int)config.Icon, "atlas_pet_icon");
					QCommon.SetBorderSprite(OtherPetBorder[i], config.Quality, "atlas_pet_icon");
                    OtherPetNames[i].text = QLanguage.GetLang(LangConfig.PETDESC_NAME, (int)config.PetDescId);
					OtherPetTotalQualificationLabel[i].text = QLanguage.GetLangCustom("Pet_Total_Qualification") + " +" + data.GetTotalQualification(pet);
                }
			}

            btn_compose.isEnabled = putInPetNum == QPetComposeUIController.MAX_PUT_IN_PET_NUM;
            btn_auto.isEnabled = putInPetNum < QPetComposeUIController.MAX_PUT_IN_PET_NUM;
            UpdatePutInPetStatus();
		}

        /// <summary>
        /// Sets the greyed overlay on the visible cells only, in three cases. No slots used: no
        /// overlay. All three used: overlay on every pet not in a slot. Partly used: overlay on
        /// pets whose quality differs from the slotted quality.
        /// </summary>
        private void UpdatePutInPetStatus()
        {
            int putInPetNum = GetPutInPetNum();
            SortedList<int, QGridLoop.CellInfo> dic = m_GridLoop.GetUsedCellList();
            if (0 == putInPetNum)
            {
                foreach (KeyValuePair<int, QGridLoop.CellInfo> pair in dic)
                {
                    int cellIndex = pair.Value.index;
                    
                    if (PutInPetInfo.ContainsKey(cellIndex))
                    {
                        SetDisableEat(PutInPetInfo[cellIndex].disableEat, false);
                    }
                }
            }
            else if(QPetComposeUIController.MAX_PUT_IN_PET_NUM == putInPetNum)
            {
                foreach (KeyValuePair<int, QGridLoop.CellInfo> pair in dic)
                {
                    int cellIndex = pair.Value.index;

                    if (PutInPetInfo.ContainsKey(cellIndex))
                    {
                        SetDisableEat(PutInPetInfo[cellIndex].disableEat, false);

                        bool is_put_in = false;
                        for (int i = 0; i < PutInPetIndexArray.Length; i++)
                        {
                            if(PutInPetIndexArray[i] == cellIndex)
                            {
                                is_put_in = true;
                                break;
                            }
                        }

                        SetDisableEat(PutInPetInfo[cellIndex].disableEat, (false == is_put_in));
                    }
                }
            }
            else
            {
                int putInPetQuality = GetPutInPetQuality();
                List<PetDto> petList = QYPetData.Instance.PetComposeList;
                foreach (KeyValuePair<int, QGridLoop.CellInfo> pair in dic)
                {
                    int cellIndex = pair.Value.index;

                    if (PutInPetInfo.ContainsKey(cellIndex))
                    {
                        PetDto pet = petList[cellIndex];
                        PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(pet.cfg_id);
                        SetDisableEat(PutInPetInfo[cellIndex].disableEat, (putInPetQuality != petCfg.Quality));
                    }
                }
            }
        }

		/// <summary>
		/// The slot index comes from the OtherPet_ name given in InitUI. Tapping an empty slot does
		/// nothing.
		/// </summary>
		private void OnClick_OtherPet(GameObject obj)
		{
			int objIndex = QCommon.GetIntFromStringEnding(obj.name);
            int petIndex = PutInPetIndexArray[objIndex];
            if (petIndex != NOT_PUT_IN_INDEX)
			{
                TakeBackFromComposeStove(petIndex);
			}
		}

        /// <summary>
        /// Unchecks every bound toggle, which runs OnChange_PutIn for checked ones. It then clears
        /// all flags and slots and redraws, so no slot keeps a stale position.
        /// </summary>
        private void ClearPutInPetList()
        {
            foreach(int key in PutInPetInfo.Keys)
            {
                if (PutInPetInfo.ContainsKey(key))
                {
                    if (null != PutInPetInfo[key].toggle)
                    {
                        PutInPetInfo[key].toggle.value = false;
                    }
                    PutInPetInfo[key].isPutIn = false;
                }
            }

            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                PutInPetIndexArray[i] = -1;
            }

            UpdatePutInPetList();
        }

        /// <summary>
        /// Collects every pet that is neither in a slot nor locked. They are sorted by quality
        /// ascending, then extra_qualification ascending, so auto-fill picks the lowest quality and
        /// weakest pets first. For example, qualities and extras (2,5), (1,9), (2,1) sort as (1,9),
        /// (2,1), (2,5).
        /// </summary>
        private void GetInfoStructForAutos()
        {
            listInfoForAutos.Clear();

            List<PetDto> petList = QYPetData.Instance.PetComposeList;
            for (int i = 0; i < petList.Count; ++i)
            {
                if (false == IsPutInStove(i) && false == data.IsPetLocked(petList[i].protection_status))
                {
                    PetDto pet = petList[i];
                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(pet.cfg_id);
                    StructForAuto structAuto = new StructForAuto();
                    structAuto.index = i;
                    structAuto.quality = petCfg.Quality;
                    structAuto.petId = pet.pet_id;
                    structAuto.totalQualification = pet.extra_qualification;

                    listInfoForAutos.Add(structAuto);
                }
            }

            listInfoForAutos.Sort((StructForAuto st1, StructForAuto st2)=>
            {
                if(st1.quality == st2.quality)
                {
                    return (st1.totalQualification - st2.totalQualification);
                }
                else
                {
                    return (st1.quality - st2.quality);
                }
            });
        }

        /// <summary>
        /// Chooses pets to fill the remaining slots in one pass over the sorted candidates. With
        /// empty slots it tries qualities 1, 2 and 3 in turn, taking the first quality with at
        /// least three candidates. Otherwise it matches the quality already slotted. When no full
        /// set is found, it shows a failure tip and changes nothing.
        /// </summary>
        private void OnClick_BtnAuto(GameObject obj)
        {
            IsAutoPutIn = true;

            GetInfoStructForAutos();

            List<int> petIndex = new List<int>();
            int putInPetNum = GetPutInPetNum();
            if (0 == putInPetNum)
            {
                // Example: sorted qualities [1,1,2,2,2,3]. The pass for quality 1 collects two and
                // stops at the first quality-2 pet, so the list is cleared. The pass for quality 2
                // skips the two quality-1 pets and collects the next three. Qualities above 3 are
                // never picked here.
                for (int index = 1; index < 4;index++)
                {
                    for (int j = 0; j < listInfoForAutos.Count; ++j)
                    {
                        StructForAuto structAuto = listInfoForAutos[j];
                        if (structAuto.quality == index)
                        {
                            petIndex.Add(structAuto.index);
                        }
                        
                        if (petIndex.Count == 3 || structAuto.quality > index)
                        {
                            break;
                        }
                    }

                    if(petIndex.Count >= QPetComposeUIController.MAX_PUT_IN_PET_NUM)
                    {
                        break;
                    }
                    else
                    {
                        petIndex.Clear();
                    }
                }
            }
            else
            {
                List<PetDto> petList = QYPetData.Instance.PetComposeList;
                int quality = 0;
                for (int i = 0; i < PutInPetIndexArray.Length; i++)
                {
                    if (PutInPetIndexArray[i] != -1 && quality == 0)
                    {
                        PetCfg petConfig = CfgManager.GetConfigById<PetCfg>(petList[PutInPetIndexArray[i]].cfg_id);
                        quality = petConfig.Quality;
                        break;
                    }
                }

                // Since candidates are sorted by quality, the scan stops at the first higher
                // quality or as soon as the slots would be full.
                for (int i = 0; i < listInfoForAutos.Count; ++i)
                {
                    StructForAuto structAuto = listInfoForAutos[i];
                    if (structAuto.quality == quality)
                    {
                        petIndex.Add(structAuto.index);
                    }

                    if (petIndex.Count + putInPetNum == QPetComposeUIController.MAX_PUT_IN_PET_NUM
                        || (structAuto.quality > quality))
                    {
                        break;
                    }
                }
            }

            // petIndex then holds exactly as many entries as there are empty slots, so walking the
            // empty slots uses each chosen pet once.
            if (petIndex.Count + putInPetNum == QPetComposeUIController.MAX_PUT_IN_PET_NUM)
            {
                int index = 0;
                for (int i = 0; i < PutInPetIndexArray.Length; i++)
                {
                    if (PutInPetIndexArray[i] == NOT_PUT_IN_INDEX)
                    {
                        PutPetInComposeStove(petIndex[index]);
                        ++index;
                    }
                }
                
                IsAutoPutIn = false;
            }
            else
            {
                IsAutoPutIn = false;
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Compose_Auto_Fail"), 3, 1, 0.0f);
            }
        }

        /// <summary>
        /// Only acts on a pet marked as put in. A visible cell is unchecked through its toggle, so
        /// OnChange_PutIn does the work. A pet scrolled out of view has no live cell, so its slot
        /// and flag are cleared directly here.
        /// </summary>
        private void TakeBackFromComposeStove(int index)
		{
			// put down pet down 
            if (PutInPetInfo[index].isPutIn)
            {
                #region Take Back
                QGridLoop.CellInfo cellInfo = m_GridLoop.GetUsedCell(index);
                if (null != cellInfo)
                {
                    PutInPetInfo[index].toggle.value = false;
                }
                else
                {
                    for (int i = 0; i < PutInPetIndexArray.Length; i++)
                    {
                        if (PutInPetIndexArray[i] != -1 &&
                            index == PutInPetIndexArray[i])
                        {
                            PutInPetIndexArray[i] = -1;
                            break;
                        }
                    }
                    PutInPetInfo[index].isPutIn = false;
                    UpdatePutInPetList();
                } 
                #endregion
			}
		}

		/// <summary>
		/// Skips pets already in a slot and does nothing when all slots are full. A visible cell is
		/// checked through its toggle, so the normal handler runs. Otherwise PutInPet is called
		/// directly with no current toggle.
		/// </summary>
		private void PutPetInComposeStove(int index)
		{
			// put petData up
            if (false == PutInPetInfo[index].isPutIn &&
                GetPutInPetNum() < QPetComposeUIController.MAX_PUT_IN_PET_NUM)
			{
                QGridLoop.CellInfo cellInfo = m_GridLoop.GetUsedCell(index);
                if (null != cellInfo)
                {
                    PutInPetInfo[index].toggle.value = true;
                }
                else
                {
                    PutInPet(index);
                }
			}
		}

        /// <summary>
        /// True when the list position is stored in any slot.
        /// </summary>
        private bool IsPutInStove(int index)
        {
            bool ret = false;
            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                if (index == PutInPetIndexArray[i])
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        private void OnClick_BtnGetPet(GameObject obj)
		{
            getPetUIController.DisplayUI();
		}

		/// <summary>
		/// Marks the coming list refresh as compose-driven before sending the request, so that
		/// refresh keeps the slots for the effect.
		/// </summary>
		private void OnClick_BtnCompose(GameObject obj)
        {
            UpdateListByCompose = true;
            RequestCompose();
		}

        /// <summary>
        /// Sends the request only when every one of the three slots holds a valid position of a pet
        /// that CanPetConsume accepts. Any empty or invalid slot shows an error tip and stops. The
        /// quality is read from slot 0, which the loop has just checked.
        /// </summary>
        private void RequestCompose()
        {
            List<PetDto> petList = QYPetData.Instance.PetComposeList;
            List<int> pets = new List<int>();
            for (int i = 0; i < PutInPetIndexArray.Length; i++)
            {
                int putInPetIndex = PutInPetIndexArray[i];
                if (putInPetIndex >= 0 && putInPetIndex < petList.Count && data.CanPetConsume(petList[putInPetIndex]))
                {
                    pets.Add(petList[putInPetIndex].pet_id);
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Compose_Error"), 3, 1, 0.0f);
                    return;
                }
            }

            PetCfg petConfig = CfgManager.GetConfigById<PetCfg>(petList[PutInPetIndexArray[0]].cfg_id);
            int quality = petConfig.Quality;
            data.RequestComposePet(pets, quality);
        }

        /// <summary>
        /// Disabling the UI camera blocks all input on this screen while the effect plays.
        /// OpenComposeResultUI turns it back on.
        /// </summary>
        private void ComposePetResult_Handler(object param)
        {
            SetDisableUi(false);
            btn_compose.isEnabled = false;
            btn_auto.isEnabled = false;

            StartPlayComposeEffect();
        }

        private void SetDisableUi(bool enable)
        {
            m_UiCamera.enabled = enable;
        }

        /// <summary>
        /// Plays the result effect at the main pet, with a render queue above that of the circle
        /// effect (3105 against 3005). It shows the new pet's icon and schedules
        /// OpenComposeResultUI through a timer event.
        /// </summary>
        private void StartPlayComposeEffect()
        {
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_JM_kaiqibaodian_01", 
                QFxType.UI, 
                transEffect, Vector3.zero, Quaternion.identity, true, 0f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform effect = fxInfo.fxObject.transform;
                effect.position = MainPet.position;
                QCommon.ChangeParticleRenderQueue(effect, 3105);
            }

            MainPetIco.gameObject.SetActive(true);
            PetCfg petcfg = CfgManager.GetConfigById<PetCfg>(data.m_ComposePetDto.cfg_id);
            MainPetIco.spriteName = "icon" + petcfg.Icon;

            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_PET_COMPOSE_RESULT, OpenComposeResultUI, null, 0.5f, 1);
        }

        /// <summary>
        /// Empties the slots and rebuilds the list state before input is turned back on. It then
        /// opens the shared pet result window in compose mode with the composed pet.
        /// </summary>
        private void OpenComposeResultUI(object param)
        {
            ClearPutInPetIdList();
            UpdatePutInPetList();
            UpdatePetComposeList();

            SetDisableUi(true);
            PetDto resultPet = data.m_ComposePetDto;

            Dictionary<string, object> dic = new Dictionary<string,object>();
            dic.Add("pet", new OpenEggDropItem{pet = resultPet});
            
            QUIManager.UI_Instance info = QUIManager.Instance.CreateUI("UI_PetResult");
            QPetResultUIController UI_Pet = info.objRoot.GetComponent<QPetResultUIController>();
            QSoundManager.Instance.PlaySfx((int)SfxConfig.SFX_YS_B9);
            UI_Pet.ShowResultByType(dic, QPetResultUIController.WindowType.Compose);
        }

        /// <summary>
        /// The pet's list position comes from the trailing number of the icon's parent name. The
        /// slot area is hidden while the tips are open, and ClosePetInfoTips_Handler restores it.
        /// </summary>
        private void OnClick_BtnPetInfoTips(GameObject obj)
		{
			// Display PetInfoTips.
			m_PetInfoTipsUIController.gameObject.SetActive(true);
			SetOperateBtnStatus(false);
            int objIndex = QCommon.GetIntFromStringEnding(obj.transform.parent.name);

            QEventCenter.Instance.SendEvent(QEventType.OPEN_PET_COMPOSE_INFO_TIPS,QYPetData.Instance.PetComposeList[objIndex]);
		}

		private void ClosePetInfoTips_Handler(object param)
		{
			SetOperateBtnStatus(true);
		}

		/// <summary>
		/// Switches between the slot area and the info-tips panel: the slot area and circle effect
		/// are shown when available, and the tips panel when not.
		/// </summary>
		private void SetOperateBtnStatus(bool available)
		{
			Top.gameObject.SetActive(available);
			if (Fazhen != null && Fazhen.gameObject != null)
			{
				Fazhen.gameObject.SetActive(available);
			}
			PetInfoTips.gameObject.SetActive(!available);
		}

        /// <summary>
        /// Returns the quality of the first slot that holds a position inside the list, or -1 when
        /// there is none. Callers take -1 to mean no quality constraint yet.
        /// </summary>
        private int GetPutInPetQuality()
		{
			int quality = -1;
            List<PetDto> petList = QYPetData.Instance.PetComposeList;
			for (int i = 0; i < PutInPetIndexArray.Length; i++)
			{
                if (PutInPetIndexArray[i] != -1 && PutInPetIndexArray[i] < petList.Count)
                {
                    PetCfg petConfig = CfgManager.GetConfigById<PetCfg>(petList[PutInPetIndexArray[i]].cfg_id);
					quality = petConfig.Quality;
					break;
				}
			}

			return quality;
		}

        /// <summary>
        /// A null overlay, as for a state entry never bound to a cell, is ignored.
        /// </summary>
        private void SetDisableEat(UISprite disable_obj, bool is_disable)
        {
            if (null != disable_obj)
            {
                disable_obj.gameObject.SetActive(is_disable);
            }
        }
		
		private void OnClick_BtnClose(GameObject obj)
		{
			QUIManager.Instance.RemoveUIByName("UI_PetCompose");
		}

        /// <summary>
        /// Cached child widgets of one recycled grid cell, stored in CellInfo.param by
        /// SetCellParam.
        /// </summary>
        class ListCell
        {
            public Transform imgIcon;
			public UILabel lblName;
			public UILabel lblQualification;
			public UILabel lblSkillBook;
            public UISprite imgType;
			public UISprite imgBind;
            public UISprite imgDisableEat;
            public UIToggle tgPutIn;
            public UILabel lblPutIn;
			public Transform lockTrans;
        }

        /// <summary>
        /// Put-in flag for one list position plus the widgets of the cell last bound to it. Setting
        /// the flag also updates the bound label, so the label always follows the flag while a
        /// label is attached.
        /// </summary>
        class PutInStateClass
        {
            private bool _is_put_in;
            public bool isPutIn 
            {
                get
                {
                    return _is_put_in;
                }
                set
                {
                    _is_put_in = value;
                    QPetComposeUIController.UpdatePutInLabel(lblPutIn, _is_put_in);
                }
            }
            public UILabel lblPutIn;
            public UIToggle toggle;
            public UISprite disableEat;
        }

        /// <summary>
        /// One auto-fill candidate. index is its position in PetComposeList, and totalQualification
        /// holds the pet's extra_qualification, used as the second sort key.
        /// </summary>
        struct StructForAuto
        {
            public int index;
            public int quality;
            public int totalQualification;
            public int petId;
        }
    } 
}
