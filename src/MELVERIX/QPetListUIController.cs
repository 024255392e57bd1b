/*
 * A Unity controller for a scrollable pet picker built on NGUI widgets and a recycling QGridLoop.
 * PreInit caches QPetData and wires the UI nodes and the template's localized labels, and PostInit
 * fills the list. UpdatePetList runs filterFunc over QYPetData's pet list and either shows the
 * grid or an empty-state message. The grid calls OnItemChange for each visible cell, which binds
 * one PetDto into widgets cached per cell. A put-in click finds its row from the button name, then
 * selects the pet at once or after QPetData's consume flow, and closes the UI.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QPetListUIController : QBaseController
	{

	    /// <summary>
	    /// Takes the full pet list and returns the rows to show; a null or empty result switches
	    /// UpdatePetList to the empty-state view.
	    /// </summary>
	    public delegate List<PetDto> PetListFilter(List<PetDto> petData);


		/// <summary>
		/// Chooses row behaviour. Default mirrors IsPetFront on the toggle, disables locked pets
		/// and asks to confirm consumption. PetSoulExchange and EternalTower start toggles off,
		/// keep them enabled and skip that prompt. Only EternalTower shows combat effect instead of
		/// growth.
		/// </summary>
		public enum PetListUseType
		{
			Default,
			PetSoulExchange,
			EternalTower
		}

		private const int CREATE_GRID_LOOP_COUNT = 8;

		private UILabel labelCount;

		private UIScrollView m_ScrollView;

		private QGridLoop m_GridLoop;

		// current data
		private QPetData data;

		// 遮挡
		private Transform maskBg;
		// 多次获得
		private Transform BtnGetPet;
		// prefab
		private Transform prefabPetInfoListItem;
		// 没找到结果显示
		private Transform NoPetFound;
		private Color DefaultColor;

		// 选中项目
		private PetDto SelectedPetDto;

		// 用于列表显示的宠物
		private List<PetDto> petDtoList;

		/// <summary>
		/// -1 means none; the matching pet's toggle is forced on, and clicking it selects the pet
		/// without any consume step.
		/// </summary>
		private int pokedexSelectPetId = -1;

		// 已经上阵的宠物ID
		private int AlreadyPutInPetId;

        // 当前筛选器
		public PetListFilter filterFunc;
        // 是否首次变化
        private bool first = true;
        // 主宠需求
        public int RequiredPetQuality = 0;
        public string RequiredPetName;

        // 从什么类型打开进来
        public PetListUseType petListUseType = PetListUseType.Default;
        // 捕获道具的UI
        private QCommonGetItemUIController getPetUIController;

		// 记录当前经过选定的宠物
		private int selcetPokedexId = -1;

		// 显示作战适性而不是成长
		private bool ShowCombatEffect = false;
		// 只有显示替换
		private bool ShowReplace;

        // 索引
        private static int selectIndex = 0;

		protected override void PreInit ()
		{
			// Must be set before InitUI, which reads data.IsSoulExchange.
			data = QPetData.Instance;

			InitUI ();

		}

		protected override void PostInit ()
		{
            UpdatePetList();

        }

        protected override void DoDestroy ()
		{
		
		}

		protected override void RegisterEvent ()
		{
			QEventCenter.Instance.RegisterEvent (QEventType.EVENT_PET_UPDATE_PET_LIST, new QEventCenter.Event_Handler (UpdatePetList_Handler));
			// 图鉴筛选条件
			QEventCenter.Instance.RegisterEvent (QEventType.SET_PET_LIST_FILTER, new QEventCenter.Event_Handler (SetFilterSelectPetList_Handler));

			// 图鉴进来筛选时，使用的PetPokedexid
			QEventCenter.Instance.RegisterEvent (QEventType.SET_POKEDEX_PET_ID, new QEventCenter.Event_Handler (GetPokedexSelectPetId_Handler));

			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_SET_PET_LIST_PARAM, new QEventCenter.Event_Handler(SetPetListParam_Handler));
		}

        protected override void UnregisterEvent()
        {
			// Fresh delegates are passed here; removal relies on delegates with the same target
			// and method comparing equal.
			QEventCenter.Instance.UnregisterEvent (QEventType.EVENT_PET_UPDATE_PET_LIST, new QEventCenter.Event_Handler (UpdatePetList_Handler));
			QEventCenter.Instance.UnregisterEvent (QEventType.SET_PET_LIST_FILTER, new QEventCenter.Event_Handler (SetFilterSelectPetList_Handler));

			QEventCenter.Instance.UnregisterEvent (QEventType.SET_POKEDEX_PET_ID, new QEventCenter.Event_Handler (GetPokedexSelectPetId_Handler));
			QEventCenter.Instance.UnregisterEvent (QEventType.EVENT_SET_PET_LIST_PARAM, new QEventCenter.Event_Handler (SetPetListParam_Handler));
        }

		private void InitUI ()
		{

			maskBg = this.transform.Find ("Root/MaskBg");
			UIEventListener.Get (maskBg.gameObject).onClick = OnClick_Mask;

			Transform panel = this.transform.Find ("Root/Panel");

			prefabPetInfoListItem = this.transform.Find ("Root/TemplateItem");
			prefabPetInfoListItem.gameObject.SetActive (false);
			DefaultColor = prefabPetInfoListItem.Find ("Name").GetComponent<UILabel> ().color;
			// 数量
			labelCount = panel.Find ("Count/Label").GetComponent<UILabel> ();

			m_ScrollView = panel.Find ("Right/List").GetComponent<UIScrollView> ();

			Transform Right = panel.Find ("Right");
			NoPetFound = Right.Find ("NoPetFound");
			BtnGetPet = Right.Find ("BtnGetPet");
			UIEventListener.Get (BtnGetPet.gameObject).onClick = OnClick_BtnGetPet;

			m_GridLoop = m_ScrollView.transform.Find ("Grid").GetComponent<QGridLoop> ();

			GameObject soulCount = panel.Find ("Count").gameObject;
			// The count panel is hidden in soul exchange mode.
			if (data.IsSoulExchange) {
				soulCount.SetActive (false);
			} else {
				soulCount.SetActive (true);
			}

			// The get-item popup is anchored to BtnGetPet and opened later by OnClick_BtnGetPet.
			getPetUIController = QUIManager.Instance.CreateCommonGetItemUI (BtnGetPet, QCommonGetItemUIController.ItemType.Pet);

			// 初始化label
			UILabel NoPetFoundLabel = NoPetFound.Find ("Label").GetComponent<UILabel> ();
			NoPetFoundLabel.text = QLanguage.GetLangCustom ("PetList_ClickReturn");

			// 再次获得
			UILabel BtnGetPetLabel = BtnGetPet.Find ("Label").GetComponent<UILabel> ();
			BtnGetPetLabel.text = QLanguage.GetLangCustom ("PetEvolution_GetPet");

			// 初始化prefab
			UILabel prefalb_QualificationKey = prefabPetInfoListItem.Find ("Qualification").GetComponent<UILabel> ();
			// During PreInit this still holds its initial false, because UpdatePetList sets it
			// later, so the template gets the growth caption; SetItemState overwrites the caption
			// per cell when combat effect applies.
			if (ShowCombatEffect) {
				prefalb_QualificationKey.text = QLanguage.GetLangCustom ("Common_CombatEffect");
			} else {
				prefalb_QualificationKey.text = QLanguage.GetLangCustom ("Pet_Growup");
			}
			UILabel prefalb_SkillbookKey = prefabPetInfoListItem.Find ("SkillBook").GetComponent<UILabel> ();
			prefalb_SkillbookKey.text = QLanguage.GetLangCustom ("SkillBook_Name");
			Transform BtnPetPutInBackground = prefabPetInfoListItem.Find ("PutIn/Background");

			// 设置上阵的name
			UILabel BtnPetPutInBackgroundLabel = BtnPetPutInBackground.Find ("Label").GetComponent<UILabel> ();
			BtnPetPutInBackgroundLabel.text = QLanguage.GetLangWithSpace("Common_PutIn", 1);
			// 取消上阵的name
			UILabel BtnPetPutInBackgroundCheckLabel = prefabPetInfoListItem.Find ("PutIn/Checkmark/Label").GetComponent<UILabel> ();
			BtnPetPutInBackgroundCheckLabel.text = QLanguage.GetLangWithSpace("Common_Cancel", 1);

            // 设置锁定状态下的替代文本
            UILabel prefab_LockedLabel = prefabPetInfoListItem.Find ("Locked").GetComponent<UILabel> ();
			prefab_LockedLabel.text = QLanguage.GetLangCustom ("Pet_HasCollected");
		}

		private void UpdatePetList_Handler (object obj)
		{
			this.UpdatePetList();
		}

		private void UpdatePetList ()
		{
			ShowReplace = IsShowReplace ();
			ShowCombatEffect = IsShowCombatEffect ();

			List<PetDto> petList = QYPetData.Instance.PetList;

			// Invoked without a null check, so filterFunc must be assigned before PostInit, either
			// by the opener or through SET_PET_LIST_FILTER.
			petDtoList = filterFunc (petList);

			// 筛选好的petlist个数
			if (petDtoList != null && petDtoList.Count != 0) {
				BtnGetPet.gameObject.SetActive (false);
				NoPetFound.gameObject.SetActive (false);
				m_GridLoop.gameObject.SetActive (true);
				// Shows filtered over total, e.g. 3 matching pets out of 12 owned gives "3/12".
				labelCount.text = petDtoList.Count + "/" + petList.Count;
                // The first non-empty refresh sets the cell delegate and builds cells from the
                // template; later refreshes only resize the data source so existing cells are
                // reused.
                if (first)
                {
                    m_GridLoop.SetDelegate(OnItemChange, null);
                    m_GridLoop.Init(petDtoList.Count, 8, prefabPetInfoListItem);
                    first = false;
                }
                else
                {
                    m_GridLoop.UpdateDataSource (petDtoList.Count);
                }
			} else {
				BtnGetPet.gameObject.SetActive (true);
				NoPetFound.gameObject.SetActive (true);
				m_GridLoop.gameObject.SetActive (false);
				UILabel NotInBag = NoPetFound.Find ("NotInBag").GetComponent<UILabel> ();
				string langCustom;
				// Empty-state text by priority: a pokedex filter fills %1 with quality 5's name
				// and %2 with the pokedex name; otherwise a required quality and name fill them;
				// otherwise a generic no-pet text is used.
				if (selcetPokedexId != -1) {
					langCustom = QLanguage.GetLangCustom ("Pet_List_Not_In_Bag");

					langCustom = langCustom.Replace ("%1", QLanguage.GetPetQualityName (5));
					langCustom = langCustom.Replace ("%2", QLanguage.GetLang (LangConfig.POKEDEX_NAME, selcetPokedexId));
				} else if (RequiredPetQuality > 0 && !string.IsNullOrEmpty (RequiredPetName)) {
					langCustom = QLanguage.GetLangCustom ("Pet_List_Not_In_Bag");

					langCustom = langCustom.Replace ("%1", QLanguage.GetPetQualityName (RequiredPetQuality));
					langCustom = langCustom.Replace ("%2", RequiredPetName);
				} else {
					langCustom = QLanguage.GetLangCustom ("Pet_List_Not_In_Bag_NoPet");
				}
				NotInBag.text = langCustom;
				// Plain "0" here, not the "filtered/total" form used above.
				labelCount.text = "0";
			}
		}

		/// <summary>
		/// item change delegate
		/// </summary>
		/// <param name="cellInfo">Cell info.</param>
		private void OnItemChange (QGridLoop.CellInfo cellInfo)
		{
			Transform cell = cellInfo.transCell;
			int index = cellInfo.index;

			// The grid can ask for an index past the data; such cells are hidden rather than
			// bound.
			if (index >= petDtoList.Count) {
				cell.gameObject.SetActive (false);
			} else {

				SetItemState (cellInfo, petDtoList [index]);
			}

		}

		/// <summary>
		/// 从某种数据来源设置item的状态
		/// </summary>
		/// <param name="cell">Cell.</param>
		private void SetItemState (QGridLoop.CellInfo cellInfo, PetDto dto)
		{
			// Widget lookups run once per cell; the ListCell stays in param and is reused whenever
			// the cell is recycled.
			if (cellInfo.param == null) {
				SetCellParam (cellInfo);
			}

			if (cellInfo.param != null) {

				ListCell listCell = (ListCell)cellInfo.param;

				// 设置按钮名称（用于点击辨认index）
				listCell.putIn.name = "BtnPutIn_" + cellInfo.transCell.name;

				listCell.bind.gameObject.SetActive (dto.bound);

				// Assigning with = replaces the handler, so rebinding a recycled cell never stacks
				// listeners.
				UIEventListener.Get (listCell.putIn.gameObject).onClick = this.OnClick_PetPutIn;

				UIEventListener.Get (listCell.icon.gameObject).onClick = OnClick_BtnPetTips;

				PetCfg petCfg = CfgManager.GetConfigById<PetCfg> (dto.cfg_id, false);
				// 设置头像
				QCommon.SetCommonPetSprite (listCell.icon, petCfg, true);

				// 名称
				listCell.name.text = QCommon.GetPetName (dto);

				data.SetPetNameLabelByBasicQualification (listCell.name, petCfg.BasicQualification, DefaultColor);

				if (ShowCombatEffect) {
					listCell.lblQuaName.text = QLanguage.GetLangCustom ("Common_CombatEffect");
					listCell.qualification.text = ((int)QYPetData.Instance.GetPetCombatEffectById(dto.pet_id)).ToString();
				} else {
					// 标准化的资质值
					listCell.qualification.text = data.GetStandardQualificationString (dto);
				}

				// 技能槽数量
				listCell.skillbook.text = dto.skill_books.Count + "/" + 8;

				// 种族
				listCell.type.spriteName = "ele_icon0" + petCfg.Type;
				listCell.type.MakePixelPerfect ();

				// The label is only rewritten when both conditions hold; otherwise it keeps
				// whatever text the cell already carries.
				if (AlreadyPutInPetId > 0 && ShowReplace) {
					// 替换
					string langCustom;
					if (AlreadyPutInPetId == dto.pet_id) {
						langCustom = QLanguage.GetLangWithSpace("Common_Remove", 1);
					} else {
						langCustom = QLanguage.GetLangWithSpace("Real_Replace", 1);
					}

					listCell.put_in_lab.text = langCustom;
				}

				// The pokedex-chosen pet always shows as selected, overriding the per-mode rule in
				// GetPutInToggleValue.
				if (pokedexSelectPetId == dto.pet_id) {
					listCell.putIn.value = true;
				} else {
					listCell.putIn.value = GetPutInToggleValue (dto);
				}

				// 特殊状态显示
				// 锁定栏
				bool isLocked = data.IsPetLocked (dto.protection_status);
				// The lock overlay always follows protection status; whether the button stays
				// usable depends on the use type.
				listCell.locked.gameObject.SetActive (isLocked);
				QCommon.SetBtnEnabled (listCell.putIn.transform, GetPutInEnableByLockStatus (isLocked));
			}
		}

		/// <summary>
		/// ScrollView的cell内的参数（控件）初始化
		/// </summary>
		/// <param name="cell">Cell.</param>
		private void SetCellParam (QGridLoop.CellInfo cellInfo)
		{
			Transform cell = cellInfo.transCell;

			ListCell list_cell = new ListCell ();

			list_cell.icon = cell.Find ("Icon");
			list_cell.name = cell.Find ("Name").GetComponent<UILabel> ();
			list_cell.qualification = cell.Find ("Qualification/Count").GetComponent<UILabel> ();
			list_cell.lblQuaName = cell.Find ("Qualification").GetComponent<UILabel> ();
			list_cell.skillbook = cell.Find ("SkillBook/Count").GetComponent<UILabel> ();
			list_cell.type = cell.Find ("Type").GetComponent<UISprite> ();
			list_cell.putIn = cell.Find ("PutIn").GetComponent<UIToggle> ();
			list_cell.locked = cell.Find ("Locked");

			// Bind sits under Icon, not directly under the cell.
			list_cell.bind = list_cell.icon.Find ("Bind").GetComponent<UISprite> ();

			list_cell.put_in_lab = list_cell.putIn.transform.Find ("Background/Label").GetComponent<UILabel> ();

			cellInfo.param = list_cell;
		}

		/// <summary>
		/// 宠物列表项点击宠物头像
		/// </summary>
		/// <param name="obj">Object.</param>
		private void OnClick_BtnPetTips(GameObject obj)
		{
			// The icon's parent is the cell, whose name ends in the row index, e.g. a cell named
			// "Item7" opens tips for petDtoList[7].
			int stringEndingNumber = QCommon.GetIntFromStringEnding (obj.transform.parent.name);
			QPetInfoTipsUIController.CreatePetTipsUi (petDtoList [stringEndingNumber], OwnerType.Bag, true);
		}
		/// <summary>
		/// 宠物列表项点击宠物上阵按钮事件
		/// </summary>
		/// <param name="obj"></param>
		private void OnClick_PetPutIn(GameObject obj)
		{
			// The button was renamed "BtnPutIn_" plus the cell name in SetItemState, so this
			// yields the row index.
			selectIndex = QCommon.GetIntFromStringEnding (obj.name);

			// current seleced pet dto
			SelectedPetDto = petDtoList[selectIndex];

			// 重置提示信息
			data.ResetTipsFlag();

			// 如果是图鉴进入选定宠物的话，不进行确认消耗的操作
			// 直接选定这个宠物
			if (pokedexSelectPetId == SelectedPetDto.pet_id) {
				// 发送选定宠物
				QEventCenter.Instance.SendEvent (QEventType.RESPONSE_PET_SELECTED, null);
				// On this shortcut RESPONSE_PET_SELECTED carries null, unlike SelectPet, which
				// sends the chosen dto.
				CloseCurrentUi ();
				return;
			}

			// 兽魂交换的话，都是免费的
			if (data.IsSoulExchange) {
				// Soul exchange always goes through SoulConsumePet; cancelling resets the toggle,
				// and confirming calls SelectPet.
				data.SoulConsumePet (SelectedPetDto, CancelExecuteAddPetToAteList, SelectPet, true);
				return;
			}

			// True only for Default, so the other use types select immediately.
			if (IsConsumePet ()) { // 所有情况下消耗提示

				data.ConfirmConsumePet (SelectedPetDto, CancelExecuteAddPetToAteList, SelectPet, false);
			} else {
				SelectPet ();
			}
        }

		private void OnClick_BtnGetPet(GameObject obj)
		{
			getPetUIController.DisplayUI ();
		}

		/// <summary>
		/// 当上阵被取消的话，toggle的状态需要更改
		/// </summary>
		private void CancelExecuteAddPetToAteList ()
		{
			// The cell is looked up by the stored row index; its toggle is switched back off after
			// a cancelled confirmation.
			ListCell listCell = (ListCell)m_GridLoop.GetUsedCell (selectIndex).param;
			listCell.putIn.value = false;
		}

		private void OnClick_Mask (GameObject obj)
		{
			CloseCurrentUi ();
		}

		private void CloseCurrentUi ()
		{
			// Removes this UI by its registered name; every close path, mask click included, goes
			// through here.
			QUIManager.Instance.RemoveUIByName ("UI_PetList");
		}

        /// <summary>
		/// 选择宠物，发送处理事件
		/// </summary>
		private void SelectPet ()
		{
			// The UI closes before the event is sent; SelectedPetDto is a field, so the payload is
			// still available afterwards.
			CloseCurrentUi ();
            // 发送选定宠物
            QEventCenter.Instance.SendEvent (QEventType.RESPONSE_PET_SELECTED, SelectedPetDto);
		}

		/// <summary>
		/// Per-cell cache of widget references, stored in the grid's cellInfo.param so Find and
		/// GetComponent run once per cell.
		/// </summary>
		private class ListCell
		{
			public Transform icon;
			public UILabel name;
            public UILabel qualification;
			public UILabel lblQuaName;
			public UILabel skillbook;
            public UISprite type;
            public UIToggle putIn;
            public Transform locked;

			public UISprite bind;

			public UILabel put_in_lab;
		}

		/// <summary>
		/// 设置图鉴筛选条件
		/// </summary>
		/// <param name="petId">Pet identifier.</param>
		private void SetFilterSelectPetList_Handler (object petId)
		{
			// Convert.ToInt32 accepts a boxed number or numeric string, and a null argument yields
			// 0; the list is then rebuilt with the pokedex filter.
			selcetPokedexId = Convert.ToInt32(petId);
			// 使用指定的筛选方式
			filterFunc = this.FilterSelectPetist;
			// 更新列表
			UpdatePetList ();
		}

		/// <summary>
		/// 从图鉴进入之后，根据图鉴筛选符合的宠物
		/// </summary>
		/// <returns>The select petist.</returns>
		/// <param name="petList">Pet list.</param>
		private List<PetDto> FilterSelectPetist (List<PetDto> petList)
		{
			List<PetDto> new_petList = new List<PetDto> ();
			PokedexCfg pokedexCfg = CfgManager.GetConfigById<PokedexCfg> (selcetPokedexId, false);

			foreach (PetDto petDto in petList) {
				// 核实宠物是否符合的当前图鉴要求
				if (data.AllowShowInList (petDto)) {
					// Keeps shown pets that are BBW or whose cfg_id lies in the inclusive range,
					// e.g. with MinPetId 100 and MaxPetId 105, cfg 105 stays and cfg 106 is
					// dropped unless it is BBW.
					if (QCommon.IsBBW (petDto.cfg_id) || (petDto.cfg_id >= pokedexCfg.MinPetId && petDto.cfg_id <= pokedexCfg.MaxPetId)) {
						new_petList.Add (petDto);
					}
				}
			}

			// 排序，可以遵循的规则
			new_petList.Sort (delegate (PetDto dto1, PetDto dto2) {
                // The comparer returns 1 when only dto2 is BBW, putting BBW pets first; List.Sort
                // is unstable, so order within each group may change.
                int curRuleValue1 = QCommon.IsBBW(dto1.cfg_id) ? 1 : 0;
                int curRuleValue2 = QCommon.IsBBW(dto2.cfg_id) ? 1 : 0;

				// BBW设置优先
				return curRuleValue2 - curRuleValue1;
			});

            int num = new_petList.Count;
            // The filtered count is broadcast every time this filter runs, including on later
            // refreshes.
            QEventCenter.Instance.SendEvent(QEventType.SYNC_PET_COUNT_TO_CARD, num);

			return new_petList;
		}

		private void SetPetListParam_Handler(object param)
		{
			// An unboxing cast, so the payload must be a boxed int; any other type throws
			// InvalidCastException.
			AlreadyPutInPetId = (int)param;
		}

		/// <summary>
		/// 记录图鉴选定的宠物ID
		/// </summary>
		/// <param name="param">Parameter.</param>
		private void GetPokedexSelectPetId_Handler(object param)
		{
			// Read in SetItemState and OnClick_PetPutIn, so it takes effect on the next refresh or
			// click.
			pokedexSelectPetId = Convert.ToInt32(param);
		}

		// 通过来源处理状态
		private bool GetPutInToggleValue(PetDto dto)
		{

			// 选定宠物状态
			switch (petListUseType) {
			// Both special modes start every toggle off; Default reflects the virtual formation
			// through IsPetFront.
			case PetListUseType.PetSoulExchange:
			case PetListUseType.EternalTower:
				return false;
			default:
				// 通过虚拟备战编队获取判定状态
				return data.IsPetFront(dto);
			}
		}

		// toggle是否操作状态
		private bool GetPutInEnableByLockStatus(bool is_locked)
		{
			// 选定宠物状态
			switch (petListUseType) {
			// Lock status only blocks the button in Default mode.
			case PetListUseType.PetSoulExchange:
			case PetListUseType.EternalTower:
				return true;
			default:
				return !is_locked;
			}
		}

		// 是否消耗宠物（选定的时候不算消耗）
		private bool IsConsumePet()
		{
			// 选定宠物状态
			switch (petListUseType) {
			case PetListUseType.PetSoulExchange:
			case PetListUseType.EternalTower:
				return false;
			default:
				return true;
			}
		}

		/// <summary>
		/// Returns true for every use type, so the replace labels depend only on AlreadyPutInPetId.
		/// </summary>
		private bool IsShowReplace()
		{
			switch (petListUseType) {
			case PetListUseType.PetSoulExchange:
				return true;
			}
			return true;
		}

		/// <summary>
		/// Drives both the column caption and the value shown in SetItemState.
		/// </summary>
		private bool IsShowCombatEffect()
		{
			switch (petListUseType) {
			case PetListUseType.EternalTower:
				return true;
			default :
				return false;
			}
		}
	}
}
