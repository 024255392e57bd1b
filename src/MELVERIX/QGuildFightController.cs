/*
 * Runs the guild-fight map on top of the base map controller and attaches a Lua component that
 * handles player clicks, move ends, base placement and area checks. The host and guest gate
 * obstacles are box triggers. Lua configures their conditions and callbacks through
 * SetBoxTriggerState and EnableMyGuildTrigger. A firing gate pushes the player back and shows a
 * tip that depends on which side the player is on and on the fight state. While the player moves,
 * the position goes to the server about once a second, and a successful guild-battle challenge
 * response enters combat.
 */
using ProtoBuf;
using System;
using UnityEngine;

namespace MELVERIX
{
	[ExportToLua]
	public class QGuildFightController : QMapController
	{
		private BaseLua baseLua;

		private QBoxTrigger HostBoxTrigger;

		private QBoxTrigger GuestBoxTrigger;

		[NonSerialized]
		[ExportToLua]
		public QMapController mapCtrlerForLua;

		private QGuildFightData data;

		private float moveTime;

		protected override void PreInit()
		{
			data = QGuildFightData.Instance;
			base.PreInit();
			// Both gates must exist under these paths. Their condition and run_method delegates
			// are assigned only in SetBoxTriggerState and EnableMyGuildTrigger.
			HostBoxTrigger = base.transform.Find("Gates/HostGuild/Collider/Obstacle").GetComponent<QBoxTrigger>();
			GuestBoxTrigger = base.transform.Find("Gates/GuestGuild/Collider/Obstacle").GetComponent<QBoxTrigger>();
			mapCtrlerForLua = GetComponent<QMapController>();
			baseLua = QCommon.AddBaseLua(base.gameObject, "guild_fight/guild_fight:guild_fight");
		}

		protected override void PostInit()
		{
			base.PostInit();
			// Registers this controller globally so other code can reach it through QYGlobalData.
			QYGlobalData.Instance.GuildFightController = this;
		}

		protected override void RegisterEvent()
		{
			base.RegisterEvent();
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler);
		}

		protected override void UnregisterEvent()
		{
			base.UnregisterEvent();
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeCombatResponse_Handler);
		}

		protected override void LoadUI()
		{
			QUIManager.UI_Instance uI_Instance = QUIManager.Instance.CreateUI("UI_Map");
			uiController = uI_Instance.objRoot.AddComponent<QGuildFightUIController>();
			if (uiController != null)
			{
				uiRoot = uiController.transform;
				transHeadInfoRoot = uiRoot.Find("Root/HeadInfo");
				transComponent = uiRoot.Find("Root/Panel/Component");
				transComponent.gameObject.SetActive(false);
			}
		}

		[ExportToLua]
		public void SetBoxTriggerState()
		{
			// The opposing guild's gate always fires when the player is inside it. The player's
			// own gate fires only in the states that SetTriggerByState accepts.
			if (data.IsHost)
			{
				GuestBoxTrigger.condition = EnableTrigger;
				HostBoxTrigger.condition = SetTriggerByState;
			}
			else
			{
				HostBoxTrigger.condition = EnableTrigger;
				GuestBoxTrigger.condition = SetTriggerByState;
			}
			HostBoxTrigger.run_method = HostObstacleCallback;
			GuestBoxTrigger.run_method = GuestObstacleCallback;
			// Activating both objects and enabling the components starts their per-frame box
			// checks.
			HostBoxTrigger.gameObject.SetActive(true);
			GuestBoxTrigger.gameObject.SetActive(true);
			HostBoxTrigger.enabled = true;
			GuestBoxTrigger.enabled = true;
		}

		private bool EnableTrigger()
		{
			return true;
		}

		private bool DisableTrigger()
		{
			return false;
		}

		[ExportToLua]
		public void EnableMyGuildTrigger(bool enable)
		{
			// Only the player's own gate changes. EnableTrigger lets it fire whenever the player
			// is inside, and DisableTrigger stops it from firing.
			if (data.IsHost)
			{
				if (enable)
				{
					HostBoxTrigger.condition = EnableTrigger;
				}
				else
				{
					HostBoxTrigger.condition = DisableTrigger;
				}
			}
			else if (enable)
			{
				GuestBoxTrigger.condition = EnableTrigger;
			}
			else
			{
				GuestBoxTrigger.condition = DisableTrigger;
			}
		}

		private bool SetTriggerByState()
		{
			bool result = false;
			// States 1, 2 and 6 always block. State 4 blocks only if Lua reports the player in
			// their own guild area, and state 5 blocks unless the player's guild is the winner.
			// Any other state, including 3, lets the player pass.
			switch (data.GuildFightState)
			{
			case 1:
			case 2:
			case 6:
				result = true;
				break;
			case 4:
				if (IsInSelfGuildArea())
				{
					result = true;
				}
				break;
			case 5:
				if (QYPlayerInfoData.Instance != null && data.WinGuildId != QYPlayerInfoData.Instance.GuildId)
				{
					result = true;
				}
				break;
			}
			return result;
		}

		private void HostObstacleCallback()
		{
			PushPlayerOut();
			TouchHostGuildGate();
		}

		private void GuestObstacleCallback()
		{
			PushPlayerOut();
			TouchGuestGuildGate();
		}

		private void PushPlayerOut()
		{
			// Moves the player 1.5 units back against the facing direction of transBase, then
			// halts the current move.
			player.transform.position -= 1.5f * player.transBase.forward;
			player.StopMove();
		}

		private void TouchHostGuildGate()
		{
			string empty = string.Empty;
			// For the player's own gate, the tip depends on the fight state. Touching the other
			// guild's gate always gives one fixed tip.
			if (data.IsHost)
			{
				empty = GetTipsContent();
			}
			else
			{
				empty = QLanguage.GetLangCustom("GuildFight_Collide_Opp_Guild_Gate");
			}
			if (!string.IsNullOrEmpty(empty))
			{
				QCommon.CreateAutoTips(empty);
			}
		}

		private void TouchGuestGuildGate()
		{
			// Mirrors TouchHostGuildGate with the host check inverted.
			string empty = string.Empty;
			if (!data.IsHost)
			{
				empty = GetTipsContent();
			}
			else
			{
				empty = QLanguage.GetLangCustom("GuildFight_Collide_Opp_Guild_Gate");
			}
			if (!string.IsNullOrEmpty(empty))
			{
				QCommon.CreateAutoTips(empty);
			}
		}

		private string GetTipsContent()
		{
			string empty = string.Empty;
			// Only states 2 to 5 map to a tip. For example, state 1 or 6 returns an empty string,
			// and the callers show nothing.
			switch (data.GuildFightState)
			{
			case 2:
				empty = QLanguage.GetLangCustom("GuildFight_Collide_My_Guild_Gate_Prepare");
				break;
			case 3:
				empty = QLanguage.GetLangCustom("GuildFight_Collide_My_Guild_Gate_Fight");
				break;
			case 4:
				empty = QLanguage.GetLangCustom("GuildFight_Collide_My_Guild_Gate_Elimine");
				break;
			case 5:
				empty = QLanguage.GetLangCustom("GuildFight_Collide_My_Guild_Gate_FightEnd");
				break;
			}
			return empty;
		}

		protected override void CreatePlayer()
		{
			base.CreatePlayer();
			// A kinematic, gravity-free Rigidbody with a 0.3 × 4 × 0.3 trigger BoxCollider lets
			// the player take part in trigger contacts without physics moving it.
			Rigidbody rigidbody = player.gameObject.AddComponent<Rigidbody>();
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
			BoxCollider boxCollider = player.gameObject.AddComponent<BoxCollider>();
			boxCollider.isTrigger = true;
			boxCollider.size = new Vector3(0.3f, 4f, 0.3f);
		}

		protected override void ClickOtherPlayerHandler(QActorController actorClicked)
		{
			if (baseLua != null)
			{
				object[] args = new object[1]
				{
					actorClicked
				};
				baseLua.CallLuaFunction("click_other_player_handler", args);
			}
		}

		protected override void Update()
		{
			base.Update();
			// moveTime grows only while moving and resets after each send, giving roughly one
			// position request per second. It is not reset when the player stops, so a partial
			// count carries into the next move.
			if (player.IsMoving)
			{
				moveTime += Time.deltaTime;
				if (moveTime > 1f)
				{
					mapData.RequestRoleMove(player.transform.position, true);
					moveTime = 0f;
				}
			}
		}

		protected override void PlayerMoveEnd_Handler(object param)
		{
			base.PlayerMoveEnd_Handler(param);
			if (baseLua != null)
			{
				// The move-end payload is cast to int before it goes to Lua, so the event must
				// carry a boxed int.
				object[] args = new object[1]
				{
					(int)param
				};
				baseLua.CallLuaFunction("player_move_end_handler", args);
			}
		}

		protected override void SetPlayerPosInBase()
		{
			if (baseLua != null)
			{
				baseLua.CallLuaFunction("set_player_pos_in_base");
			}
		}

		protected override void SetOtherPlayerInBase(OtherPlayerDto playerDto, QActorController actorController)
		{
			if (baseLua != null)
			{
				object[] args = new object[2]
				{
					playerDto,
					actorController
				};
				baseLua.CallLuaFunction("set_other_player_in_base", args);
			}
		}

		[ExportToLua]
		public void RequestChallengeGuildFight(int id)
		{
			ChallengeCombatRequest challengeCombatRequest = new ChallengeCombatRequest();
			challengeCombatRequest.combat_type = CombatType.COMBAT_GUILD_BATTLE;
			challengeCombatRequest.player_id = id;
			// Fills the request's guard pet list from the pet data before sending.
			QYPetData.Instance.SetProtectPetIdListForCombat(challengeCombatRequest.pet_guard_list);
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, challengeCombatRequest);
		}

		private void ChallengeCombatResponse_Handler(QProtoMessage msg)
		{
			ChallengeCombatResponse challengeCombatResponse = (ChallengeCombatResponse)msg.Msg;
			// Other combat types and failed challenges are ignored by this handler.
			if (challengeCombatResponse.combat_type == CombatType.COMBAT_GUILD_BATTLE && challengeCombatResponse.fail_type == CombatChallengeFailType.CHALLENGE_OK)
			{
				int num = challengeCombatResponse.combat_cfg_id;
				// A non-positive config id falls back to the default; for example, 0 becomes
				// GameConfig.CombatId_GuildBattle.
				if (num <= 0)
				{
					num = GameConfig.CombatId_GuildBattle;
				}
				QMapData.Instance.EnterCombat(challengeCombatResponse.combat_type, challengeCombatResponse.combat, challengeCombatResponse.combat_stage_count, num);
			}
		}

		public bool IsInSelfGuildArea()
		{
			// Lua returns its results as an array. A null array yields false; otherwise the first
			// value is cast to bool. IsInFightArea works the same way.
			object[] array = baseLua.CallLuaFunction("is_in_self_guild_area");
			if (array != null)
			{
				return (bool)array[0];
			}
			return false;
		}

		public bool IsInFightArea()
		{
			object[] array = baseLua.CallLuaFunction("is_in_fight_area");
			if (array != null)
			{
				return (bool)array[0];
			}
			return false;
		}
	}
}
