/*
 * Runs the player panel of an equipment screen. It finds the name and level labels, currency
 * labels, six slot icons and pierce widgets under its own transform. It also spawns the player's
 * hero model with a wing under PlayerPos, then fills these from the player, equipment and gem data
 * singletons. PreInit caches QEquipmentData and builds the UI. PostInit then picks the default
 * selection and fills the slots, currencies, stars and pierce values. Slot clicks write the
 * selection into the shared QEquipmentData and tell the operation controller's active sub-panel to
 * refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	public class QEquipmentPlayerUIController : QBaseController
	{
		private global::UILabel _playerName;
		private global::UILabel _playerLv;

		/// <summary>
		/// Slot count; every per-slot array below is indexed by slot, and the code maps an item to
		/// its slot as equipment type minus one.
		/// </summary>
		private const int EQUIPMENT_NUM = 6;
		private readonly UISprite[] EquipmentIcon = new UISprite[EQUIPMENT_NUM];
		private readonly UISprite[] EquipmentBorder = new UISprite[EQUIPMENT_NUM];
		private readonly GameObject[] EquipmentHighLight = new GameObject[EQUIPMENT_NUM];
		private readonly Transform[] EquipmentNew = new Transform[EQUIPMENT_NUM];

		private readonly Transform[] EquipmentStarGridArray = new Transform[EQUIPMENT_NUM];

		private Transform PlayerPos;
		private global::UILabel Gold;
		private global::UILabel BlueDiamond;
		private Transform BlueDiamondIconTransform;
		private Transform TipsPoint;
		private global::UILabel RedDiamond;

		/// <summary>
		/// Shared with other controllers; SelectedEquipmentIndex is an index into
		/// EquippedEquipmentList, not a slot number, and -1 means nothing is selected.
		/// </summary>
		private QEquipmentData data;
		private ActorBase actorPlayer;

		private global::UILabel TotalStarCount;

		/// <summary>
		/// Public and assigned from outside; slot clicks and the total star button dereference it,
		/// so it must be set before the player can click.
		/// </summary>
		public QEquipmentOperationUIController equipmentOperationUIController;

		//穿透
		private Transform trans_pierce;
		private global::UILabel lbl_pierceLvl, lbl_pierceVal;
		private global::UIProgressBar pierceVal;

		protected override void PreInit()
		{
			data = QEquipmentData.Instance;
			InitUI();
		}

		protected override void PostInit()
		{
			// The selection is set before UpdateBagData because UpdateEquippedEquipmentData reads
			// SelectedEquipmentIndex to light a highlight.
			data.SelectedEquipmentIndex = data.GetDefaultDisplayEquipmentIndex();
			UpdateBagData();
			UpdatePlayerData();
		}

		protected override void DoDestroy()
		{
			// The wing is released before the hero it was attached to.
			ReleaseWing();

			if (actorPlayer != null)
			{
				QActorManager.Instance.ReleaseActor(actorPlayer, false);
			}
		}
		/// <summary>
		/// Wing actor attached to the hero; CreateWing releases any previous one first, so at most
		/// one is held.
		/// </summary>
		private ActorBase _wingBase;

		protected override void DoEnable()
		{
			PlayIdleAction();
		}

		protected override void DoAwakeUI()
		{
			PlayIdleAction();
		}

		protected override void RegisterEvent()
		{
			// Each registration here has a matching unregistration with the same handler in
			// UnregisterEvent.
			QEventCenter.Instance.RegisterEvent(QEventType.CHARACTERINFO_BUYDIAMOND_SUCCESS, RefreshDiamondShow_Handler);
			//刷新穿透信息
			QEventCenter.Instance.RegisterEvent(QEventType.CARVE_GEM_RESULT, UpdatePlayerInfoData_Handler);
		}

		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.CHARACTERINFO_BUYDIAMOND_SUCCESS, RefreshDiamondShow_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.CARVE_GEM_RESULT, UpdatePlayerInfoData_Handler);
		}
		/// <summary>
		/// Updates the player info data handler.
		/// </summary>
		/// <param name="param">Parameter.</param>
		private void UpdatePlayerInfoData_Handler(object param)
		{
			// The pierce recomputation is not run directly but queued as a timer handler event
			// under PLAYERUI_SETTINGS_DEFER, with 1f and 1 passed to the event center.
			QEventCenter.Instance.SendTimerHandlerEvent(QEventType.PLAYERUI_SETTINGS_DEFER, UpdatePlayerInfoData, null, 1f, 1);
		}
		/// <summary>
		/// Updates the player info data.
		/// </summary>
		/// <param name="param">Parameter.</param>
		private void UpdatePlayerInfoData(object param)
		{
			// Sums the Penetration of every type 2 gem socketed in any equipped item; ids of zero
			// or below are skipped as empty sockets. Example: gems giving 5 and 8 make pen 13.
			float pen = 0;
			List<EquipmentDto> dataList = QYEquipmentData.Instance.EquippedEquipmentList;
			for(int i = 0; i < dataList.Count; i++)
			{
				List<int> gemList = dataList[i].equipped_gem;
				for(int j = 0; j < gemList.Count; j++)
				{
					int gemId = gemList[j];
					if(gemId > 0)
					{
						GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemId);
						if(gemCfg.Type == 2)
							pen += gemCfg.Penetration;
					}
				}
			}
			// Level and next threshold both come from the summed value, so label, bar and ratio
			// stay consistent.
			int lvl = QYGemData.Instance.GetPierceLvFromExp(pen);
			// The "%1" placeholder in the localized string is replaced with the level.
			lbl_pierceLvl.text = QLanguage.GetLangCustom("Common_PierceLvl").Replace("%1", lvl.ToString());
			int nextVal = QYGemData.Instance.GetPierceNextFromExp(pen);
			// Bar fill is the float ratio of current value to the next threshold, e.g. 13 / 20 =
			// 0.65.
			pierceVal.value = pen / nextVal;
			lbl_pierceVal.text = QLanguage.GetLangCustom("Common_Pierce").Replace("%1", pen.ToString() + "/" + nextVal.ToString());

		}

		private void RefreshDiamondShow_Handler(object param)
		{
			QCommon.SetLimitTimeDiamond(BlueDiamondIconTransform, BlueDiamond.transform);
		}

		private void InitUI()
		{
			Transform trans_component = transform;

			_playerName = trans_component.Find("name").GetComponent<global::UILabel>();
			_playerLv = trans_component.Find("Level").GetComponent<global::UILabel>();

			Transform btn = trans_component.Find("BtnTotalStar");
			UIEventListener.Get(btn.gameObject).onClick = OnClick_BtnTotalStar;
			TotalStarCount = btn.Find("Count").GetComponent<global::UILabel>();

			Transform touchBg = transform.Find("TouchBg");
			UIEventListener.Get(touchBg.gameObject).onDrag = OnDrag_TouchBg;

			// Children "Icon1".."Icon6" are renamed "Icon_0".."Icon_5" so OnClick_EquipmentIcon
			// can read the zero-based slot from the name ending. After renaming, a second InitUI
			// on the same hierarchy would not find "Icon1".
			for (int i = 0; i < EquipmentIcon.Length; ++i)
			{
				Transform tmpChildTransform = trans_component.Find("Icon" + (i + 1));

				tmpChildTransform.name = "Icon_" + i;

				EquipmentIcon[i] = tmpChildTransform.GetComponent<global::UISprite>();
				UIEventListener.Get(tmpChildTransform.gameObject).onClick = OnClick_EquipmentIcon;
				EquipmentBorder[i] = tmpChildTransform.Find("Border").GetComponent<global::UISprite>();
				EquipmentHighLight[i] = tmpChildTransform.Find("HighLight").gameObject;
				EquipmentNew[i] = tmpChildTransform.Find("New");
				// New markers and star grids start hidden; later updates turn them on per slot.
				EquipmentNew[i].gameObject.SetActive(false);

				EquipmentStarGridArray[i] = tmpChildTransform.Find("StarGrid");
				EquipmentStarGridArray[i].gameObject.SetActive(false);
			}

			PlayerPos = trans_component.Find("PlayerPos");
			Gold = transform.Find("Gold/Label").GetComponent<global::UILabel>();
			BlueDiamond = transform.Find("BlueDiamond/Label").GetComponent<global::UILabel>();
			BlueDiamondIconTransform = transform.Find("BlueDiamond");
			TipsPoint = BlueDiamondIconTransform.Find("TipsPoint");
			UIEventListener.Get(BlueDiamondIconTransform.gameObject).onClick = OnClick_BlueDiamondIcon;

			RedDiamond = transform.Find("RedDiamond/Label").GetComponent<global::UILabel>();

			// Currency and star labels stay blank until UpdatePlayerData fills them.
			Gold.text = string.Empty;
			BlueDiamond.text = string.Empty;
			RedDiamond.text = string.Empty;
			TotalStarCount.text = string.Empty;

			// The hero model is parented to PlayerPos at the local origin, turned 180 degrees
			// about Y, and scaled with its effects by 160.
			actorPlayer = QActorManager.Instance.CreateOwnHero();
			Transform trans_player = actorPlayer.Instance.transform;

			trans_player.name = "UI_Player";
			trans_player.parent = PlayerPos;
			trans_player.localPosition = Vector3.zero;
			trans_player.localRotation = Quaternion.Euler(new Vector3(0, 180f, 0));
			QActorManager.Instance.ScaleActorWithFx(actorPlayer, 160f);

			CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, actorPlayer);

			QCommon.PlayAnimation(actorPlayer, "idle");

			//穿透
			trans_pierce = trans_component.Find("Pierce");
			lbl_pierceLvl = trans_pierce.Find("PierceLv").GetComponent<global::UILabel>();
			lbl_pierceVal = trans_pierce.Find("PierceVal/Label").GetComponent<global::UILabel>();
			pierceVal = trans_pierce.Find("PierceVal/Sprite").GetComponent<global::UIProgressBar>();
			var pierceTips = trans_pierce.Find("PierceTips");
			var pierceTipsText = trans_pierce.Find("PierceTips/Label").GetComponent<UILabel>();
			pierceTipsText.text = QLanguage.GetLangCustom("Penetration_Grade_Tips");
			var pierceTipsBg = trans_pierce.Find("PierceTips/Bg").GetComponent<UISprite>();
			// The text is set before its height is read, so the background is sized to the
			// localized string plus 30.
			pierceTipsBg.height = pierceTipsText.height + 30;
			var btnPierceTips = trans_pierce.Find("btnPierceTips");
			UIEventListener.Get(btnPierceTips.gameObject).onClick = (GameObject go) => {
				pierceTips.gameObject.SetActive(true);
			};
			var pierceTipsClose = trans_pierce.Find("PierceTips/btnPierceTipsMask");
			UIEventListener.Get(pierceTipsClose.gameObject).onClick = (GameObject go) => {
				pierceTips.gameObject.SetActive(false);
			};
			// The pierce panel and the total star button are shown one at a time. Pierce shows
			// only when gems can be equipped and gem carving is open.
			if(QEquipmentData.Instance.isEquipGem && QYGemData.Instance.CheckCarveGemIsOpen())
			{
				trans_pierce.gameObject.SetActive(true);
				btn.gameObject.SetActive(false);
			}
			else
			{
				trans_pierce.gameObject.SetActive(false);
				btn.gameObject.SetActive(true);
			}
		}

		private void OnClick_BlueDiamondIcon(GameObject obj)
		{
			QCommon.CreateDiamondTips(TipsPoint);
		}

		/// <summary>
		/// The old wing is released before the actor check, so a missing actor leaves the hero with
		/// no wing at all.
		/// </summary>
		private void CreateWing(int cfgID, ActorBase actor)
		{
			ReleaseWing();

			if (actor == null || null == actor.Instance)
			{
				Debug.LogWarning("Actor not found!");
				return;
			}

			_wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, actor.Config as ProfessionCfg);
		}

		private void ReleaseWing()
		{
			if (_wingBase != null)
			{
				QActorManager.Instance.ReleaseActor(_wingBase, true);
				_wingBase = null;
			}
		}

		private void PlayIdleAction()
		{
			QCommon.PlayAnimation(actorPlayer, "idle");
		}

		public void UpdateBagData()
		{
			UpdateEquippedEquipmentData();
		}

		public void UpdatePlayerData()
		{
			PlayerDto playerInfo = QYPlayerInfoData.Instance.PlayerInfo;

			Gold.text = playerInfo.gold.ToString();
			BlueDiamond.text = playerInfo.blue_diamond.ToString();
			RedDiamond.text = playerInfo.red_diamond.ToString();
			TotalStarCount.text = QYPlayerInfoData.Instance.GetEquipmentTotalStar().ToString();

			List<EquipmentDto> EquippedList = QYEquipmentData.Instance.EquippedEquipmentList;
			// For each equipped item, slot = type - 1, and the first N children of that slot's
			// star grid are shown, where N is the slot's star value. Example: star 3 with five
			// children shows children 0 to 2 and hides 3 and 4.
			foreach (var v in EquippedList)
			{
				EquipmentDto equipment = v;

				if (v != null)
				{
					EquipmentStarGridArray[equipment.type - 1].gameObject.SetActive(true);

					for (var i = 0; i < EquipmentStarGridArray[equipment.type - 1].childCount; i++)
					{
						EquipmentStarGridArray[equipment.type - 1].GetChild(i).gameObject.SetActive(i < QYPlayerInfoData.Instance.EquipmentSlotInfoList[equipment.type - 1].star);
					}
				}
			}
			// Pierce values are refreshed at once here, without the deferred path used by the
			// carve event.
			UpdatePlayerInfoData(null);
		}

		private void UpdateEquippedEquipmentData()
		{
			PlayerDto playerInfo = QYPlayerInfoData.Instance.PlayerInfo;

			_playerName.text = playerInfo.public_info.name;
			_playerLv.text = playerInfo.public_info.level.ToString();

			List<EquipmentDto> EquippedList = QYEquipmentData.Instance.EquippedEquipmentList;

			// All slots are reset to the empty sprite first so an unequipped slot does not keep a
			// stale icon.
			for (var i = 0; i < EQUIPMENT_NUM; ++i)
			{
				QCommon.SetIconSprite(EquipmentIcon[i], 0);
				QCommon.SetBorderSprite(EquipmentBorder[i], 0);
			}

			for (var i = 0; i < EquippedList.Count; ++i)
			{
				if (null != EquippedList[i])
				{
					int tConfigID = EquippedList[i].config_id;
					EquipmentCfg tConfig = CfgManager.GetConfigById<EquipmentCfg>(tConfigID);

					// The config's EquipType, not the list position, picks the slot the icon goes
					// to.
					QCommon.SetIconSprite(EquipmentIcon[tConfig.EquipType - 1], tConfig.Icon);
					QCommon.SetBorderSprite(EquipmentBorder[tConfig.EquipType - 1], tConfig.QualityIcon);
				}
			}

			// This only turns a highlight on; earlier highlights are not turned off here.
			if (data.SelectedEquipmentIndex != -1)
			{
				EquipmentHighLight[EquippedList[data.SelectedEquipmentIndex].type - 1].SetActive(true);
			}

			// The New marker per slot depends on the current operation. REFINE always hides it,
			// and an operation value matching no case leaves markers as they were.
			for (var i = 0; i < EQUIPMENT_NUM; ++i)
			{
				switch (data.EquipmentOperation)
				{
					case (int)QEquipmentOperationType.EQUIP_GEM:
					{
						EquipmentNew[i].gameObject.SetActive(QYEquipmentData.Instance.CheckCanEquipGem(i));
					}
						break;
					case (int)QEquipmentOperationType.CUILIAN:
					{
						EquipmentNew[i].gameObject.SetActive(QYEquipmentData.Instance.CheckCanCuiLian(i));
					}
						break;
					case (int)QEquipmentOperationType.REFINE:
					{
						EquipmentNew[i].gameObject.SetActive(false);
					}
						break;
					case (int)QEquipmentOperationType.STRENGTH:
					{
						EquipmentNew[i].gameObject.SetActive(QYEquipmentData.Instance.CheckCanRefine(i));
					}
						break;
					case (int)QEquipmentOperationType.RISING_STAR:
					{
						EquipmentNew[i].gameObject.SetActive(QYEquipmentData.Instance.CheckCanRisingStar(i));
					}
						break;
				}
			}
		}

		/// <summary>
		/// Ignored while the selection is locked. The slot number comes from the renamed object's
		/// name, and a slot with no equipped item (index -1) is ignored.
		/// </summary>
		private void OnClick_EquipmentIcon(GameObject obj)
		{
			if (false == _lockSelection)
			{
				int tSlot = QCommon.GetIntFromStringEnding(obj.name);
				int index = data.GetSelectedIndexInEquippedEquipments(tSlot);

				if (-1 == index)
				{
					return;
				}
				// The slot is stored even when the same item is clicked again, but that case
				// returns before any refresh.
				data.SelectedEquipmentSlot = tSlot;

				//选中已选择的装备就返回
				if (index == data.SelectedEquipmentIndex)
				{
					return;
				}

				data.SelectedEquipmentIndex = index;

				if (data.SelectedEquipmentIndex == -1)
				{
					return;
				}

				// Exactly the clicked slot is highlighted, clearing any earlier highlight.
				for (var i = 0; i < EquipmentHighLight.Length; ++i)
				{
					EquipmentHighLight[i].SetActive(i == tSlot);
				}

				// Only the sub-panel matching the current operation reloads its data for the new
				// selection.
				switch (equipmentOperationUIController.curOperationType)
				{
					case QEquipmentOperationType.STRENGTH:
					{
						equipmentOperationUIController.equipmentStrengthUIController.UpdateBagData();
					}
						break;
					case QEquipmentOperationType.EQUIP_GEM:
					{
						equipmentOperationUIController.equipmentEquipGemUIController.UpdateBagData(null, true);
					}
						break;
					case QEquipmentOperationType.CUILIAN:
					{
						equipmentOperationUIController.equipmentCuiLianUIController.UpdateBagData(null);
					}
						break;
					case QEquipmentOperationType.RISING_STAR:
					{
						equipmentOperationUIController.equipmentRisingStarUIController.UpdateBagData();
					}
						break;
					case QEquipmentOperationType.REFINE:
					{
						equipmentOperationUIController.equipmentRefineUIController.UpdateBagData();
					}
						break;
				}
			}
		}

		private void OnClick_BtnTotalStar(GameObject obj)
		{
			equipmentOperationUIController.starInfoUIController.ShowStarInfo(true);
		}

		/// <summary>
		/// When true, slot clicks are ignored; set through LockSelectedItem.
		/// </summary>
		private bool _lockSelection = false;

		public void LockSelectedItem(bool flag)
		{
			_lockSelection = flag;
		}

		private void OnDrag_TouchBg(GameObject obj, Vector2 delta)
		{
			if (null != actorPlayer)
			{
				// Horizontal drag spins the hero about Y by the negative of delta.x, e.g. dragging
				// 10 units right turns it -10 degrees.
				actorPlayer.Instance.transform.Rotate(new Vector3(0, -delta.x, 0f));
			}
		}
	}
}
