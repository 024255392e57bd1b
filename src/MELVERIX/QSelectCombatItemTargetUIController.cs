/*
 * Lets the player choose a target for the selected combat item from twelve position buttons, six
 * per side. PreInit reads the item from QFightData and its config, then InitUI clones a hidden
 * template into both grids. FixedUpdate refreshes each button's icon and enabled state from the
 * fight's actor array. Picking a button requests use of the item on that actor, while Cancel does
 * not. Both paths send EVENT_FIGHT_SELECT_COMBAT_ITEM_TARGET with the config id and outcome, then
 * close the UI.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	public class QSelectCombatItemTargetUIController : QBaseController
	{
		private QFightData fightData;
		private CombatItemDto combatItemDto;
		private CombatItemCfg combatItemCfg;

		/// <summary>
		/// Filled in slot order 0–11, left grid first, so itemList[i] matches actor i in
		/// FixedUpdate.
		/// </summary>
		private List<Transform> itemList = new List<Transform>();

        protected override void PreInit()
		{
            fightData = QFightData.Instance;
            combatItemDto = fightData.SelectedCombatItem;
            combatItemCfg = CfgManager.GetConfigById<CombatItemCfg>(combatItemDto.config_id);

            this.InitUI();
        }

        private void InitUI()
		{
			Transform panel = this.transform.Find("Root/Panel");
			Transform bottomRight = panel.Find("Anchor_BR");

			Transform btn = bottomRight.Find("BtnCancel");
			UIEventListener.Get(btn.gameObject).onClick = this.OnClick_BtnCancel;

			Transform item_template = bottomRight.Find("TemplateItem");
			item_template.gameObject.SetActive(false);

            UIGrid leftGrid = bottomRight.Find("PosLeft").GetComponent<UIGrid>();
			UIGrid rightGrid = bottomRight.Find("PosRight").GetComponent<UIGrid>();
			this.InitCombatItemPosUI(leftGrid, item_template, 0);
			this.InitCombatItemPosUI(rightGrid, item_template, 6);

			UISprite combatItemIcon = bottomRight.Find("Icon").GetComponent<UISprite>();
			UILabel combatItemCount = combatItemIcon.transform.Find("Count").GetComponent<UILabel>();
			QCommon.SetIconSprite(combatItemIcon, combatItemCfg.Icon, QCommon.GetMaterialIconAtlasName(combatItemCfg.Icon));
			// The count appears only when above 1, so a single item shows no number.
			combatItemCount.text = combatItemDto.count > 1 ? combatItemDto.count.ToString() : string.Empty;

            UILabel label = btn.Find("Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Common_Cancel");
		}

		/// <summary>
		/// Positions startIndex to startIndex + 5 become buttons, so the left grid gets 0–5 and the
		/// right gets 6–11.
		/// </summary>
		private void InitCombatItemPosUI(UIGrid grid, Transform template, int startIndex)
		{
			QFightActorController[] actors = fightData.fightController.ActorControllerArray;
			for (int i = startIndex, n = startIndex + 6; i < n; i++)
			{
				Transform item = (Instantiate(template.gameObject) as GameObject).transform;
				item.gameObject.SetActive(true);
                // The name stores the slot index, which OnClick_Item parses back.
                item.name = i.ToString();
				item.parent = grid.transform;
				item.LocalNormalize();
				UIEventListener.Get(item.gameObject).onClick = OnClick_Item;
				itemList.Add(item);

				// Slots beyond the actor array keep the template look and are never refreshed.
				if (i < actors.Length)
					this.UpdateItemState(item, i);
			}
			grid.repositionNow = true;
		}

		private void UpdateItemState(Transform item, int index)
		{
			QFightActorController actor = fightData.fightController.ActorControllerArray[index];

			UISprite icon = item.Find("Icon").GetComponent<UISprite>();
			icon.spriteName = string.Empty;
			icon.color = Color.white;

			bool canBeUsed = this.CanBeUsedOnTarget(actor);

			if (actor != null)
			{
				if (actor.IsPlayer)
				{
					// The last digit of ConfigId picks the sprite, so ConfigId 23 gives "Player3".
					// The boss check below overrides it.
					icon.spriteName = "Player" + (actor.ConfigId % 10);
				}
				if (actor.IsBoss)
				{
					icon.spriteName = "Monster1";
				}

				if (!canBeUsed)
					icon.color = Color.black;
			}

			QCommon.SetBtnEnabled(item, canBeUsed);
		}

		private bool CanBeUsedOnTarget(QFightActorController actor)
		{
			// A target is valid only if the actor exists, its ActorState is not 2, and its
			// position is outside the host team.
			if (actor != null && actor.ActorState != 2 && !fightData.IsInHostTeam(actor.PositionId))
				return true;
			return false;
		}

		private void OnClick_BtnCancel(GameObject obj)
		{
			this.SelectTargetFinished(false);
			this.CloseUI();
		}

		private void OnClick_Item(GameObject obj)
		{
			int index = int.Parse(obj.name);

			// The clicked slot's actor supplies the target's PositionId, and the player's own
			// position is the user.
			fightData.RequestUseCombatItem(fightData.fightController.PlayerPosition, combatItemCfg.Id, fightData.fightController.ActorControllerArray[index].PositionId);
			this.SelectTargetFinished(true);
			this.CloseUI();
        }

		private void CloseUI()
		{
			QUIManager.Instance.RemoveUIByName("UI_SelectCombatItemTarget");
		}

		private void SelectTargetFinished(bool useOk)
		{
			Dictionary<string, object> param = new Dictionary<string, object>();
			param.Add("cfg_id", combatItemCfg.Id);
			param.Add("use_ok", useOk);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_FIGHT_SELECT_COMBAT_ITEM_TARGET, param);
        }

        public void FixedUpdate()
		{
			for (int i = 0; i < itemList.Count; i++)
			{
				if (i < fightData.fightController.ActorControllerArray.Length)
					UpdateItemState(itemList[i], i);
			}
		}
    }
}
