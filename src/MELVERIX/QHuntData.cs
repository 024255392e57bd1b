/*
 * Tracks and drives the client side of a team hunt task. Server messages and map or UI events
 * arrive through handlers registered on the message service and event center. They lead to config
 * lookups, NPC changes on the current map, hunt panels, pathfinding or a combat request. Setting
 * m_HuntLibId is the pivot: it loads the HuntLibCfg and fills m_stHuntVar with the map, point and
 * NPC ids that the pathfinding, NPC-state and combat code then read. One qualification check on
 * team size, member level and online status gates both accepting a task and entering combat. The
 * handlers rely on the level threshold, pathfinding controller and player record that DoInit sets.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// Lazily created singleton; Destroy unregisters its handlers and drops the instance, so the
	/// next Instance access builds a fresh object.
	/// </summary>
	public class QHuntData : QBaseData
	{
		//找到Hunt然后打开页面
		public const int GET_HUNT_NPC_ID_IN_MISC = 170021;

		/// <summary>
		/// Values start at 1, so NOTTASK..MEMEBEROFFLINE are 2..7. A huntState of 0, the field
		/// default, matches no case in NavigateHunt, and neither does NOTLEVEL; in those cases
		/// navigation does nothing.
		/// </summary>
		public enum HuntState
		{
			NOTTEAM = 1,
			NOTTASK,
			PLAY,
			NOTLEVEL,
			NoTeamTask,
			LEVELLESS,
			MEMEBEROFFLINE
		}

		/// <summary>
		/// CheckQualification returns these in the order it tests them: TeamCountLess first, then
		/// LvLess or MemeberIsOffLine for the first failing member.
		/// </summary>
		public enum HuntTeamErrorCode
		{
			OK = 0,
			LvLess,
			MemeberIsOffLine,
			TeamCountLess
		}

		private static QHuntData instance;

		public static QHuntData Instance { get { return instance ?? (instance = new QHuntData()); } }
		public QHuntData()
		{
		}

		/// <summary>
		/// Captured once in DoInit; m_HuntCount reads and writes through it and falls back to 0
		/// while it is null.
		/// </summary>
		PlayerDto _playerInfo;
		public HuntState huntState;
		/// <summary>
		/// Target map, point and NPC for pathfinding and NPC state. The m_HuntLibId setter fills
		/// it, or sets it to -1 when the id is 0. NavigateHunt's NOTTASK branch overwrites it with
		/// the hunt-giver NPC.
		/// </summary>
		public QCommon.NpcInfoStruct m_stHuntVar;
		private QCommonFindPathController commonFindPathController;

		/// <summary>
		/// Parsed from Para1 of misc entry 170022; if parsing fails TryParse leaves 0, and then no
		/// member fails the level check.
		/// </summary>
		public int REQUIRED_MIN_LEVEL;
		/// <summary>
		/// Only takes effect for the team leader, through IsAutoHunting.
		/// </summary>
		public bool m_AutoHunt;

		private int hunt_lib_id;
		/// <summary>
		/// IsHuntFinish compares this limit with m_HuntCount.
		/// </summary>
		public int HuntRewardCount;
		public bool NeedUpdateHuntStatus = false;
		public HuntLibCfg m_HuntLibCfg;
		public List<QDropParam> roundDrops;

		protected override void DoInit()
		{
			MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(170022, false);
			int.TryParse(miscCfg.Para1, out REQUIRED_MIN_LEVEL);

			commonFindPathController = QCommonFindPathController.Instance;
			roundDrops = new List<QDropParam>();
			_playerInfo = QYPlayerInfoData.Instance.PlayerInfo;
		}

		public override void Cleanup()
		{
		}

		/// <summary>
		/// Unregisters before Cleanup and clearing the instance, so no queued message or event
		/// reaches a discarded object.
		/// </summary>
		public static void Destroy()
		{
			if (instance != null)
			{
				instance.UnregisterMsgHandler();

				instance.Cleanup();
				instance = null;
			}
		}

		/// <summary>
		/// Every registration here has a matching call in UnregisterMsgHandler; add or remove both
		/// together, or the handler stays live after Destroy.
		/// </summary>
		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ACCEPT_HUNT_TASK, AcceptHuntTaskResponse_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_ACCEPT_HUNT_TASK, AcceptHuntTaskPush_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_ADD_NPC, AddNpcResponse_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_REMOVE_NPC, RemoveNpcResponse_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_CLOSE_HUNT_UI, CloseHuntUiPush_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ENTER_HUNT, StartHuntCombatResponse_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.MapScene_OnRequestHuntNavigation, NavigateHunt_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.UIEvent_SelectOption, HuntSelectResult_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.MapScene_NavigateHunt, HuntNavigate_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE,MapSceneEnterFovDone_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ACCEPT_HUNT_TASK, AcceptHuntTaskResponse_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_ACCEPT_HUNT_TASK, AcceptHuntTaskPush_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_ADD_NPC, AddNpcResponse_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_REMOVE_NPC, RemoveNpcResponse_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_CLOSE_HUNT_UI, CloseHuntUiPush_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ENTER_HUNT, StartHuntCombatResponse_Handler);

			QEventCenter.Instance.UnregisterEvent(QEventType.MapScene_OnRequestHuntNavigation, NavigateHunt_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.UIEvent_SelectOption, HuntSelectResult_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.MapScene_NavigateHunt, HuntNavigate_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.MAP_SCENE_ENTER_FOVDONE,MapSceneEnterFovDone_Handler);
		}

		public int m_HuntLibId
		{
			get
			{
				return hunt_lib_id;
			}

			// Example: setting 0 clears the config, sets all three m_stHuntVar ids to -1 and makes
			// HasTask false. A nonzero id whose config is missing still makes HasTask true but
			// leaves m_stHuntVar holding its previous values.
			set
			{
				hunt_lib_id = value;

				if (value != 0)
				{
					m_HuntLibCfg = CfgManager.GetConfigById<HuntLibCfg>(hunt_lib_id);
					if (m_HuntLibCfg != null)
					{
						m_stHuntVar.MapId = m_HuntLibCfg.MapId;
						m_stHuntVar.PointId = m_HuntLibCfg.MapPosition;
						m_stHuntVar.NpcId = m_HuntLibCfg.NpcId;
					}
				}
				else
				{
					m_HuntLibCfg = null;
					m_stHuntVar.MapId = -1;
					m_stHuntVar.PointId = -1;
					m_stHuntVar.NpcId = -1;
				}
			}
		}

		public int m_HuntCount
		{
			get
			{
				// Example: with a null player record this yields 0, and setting it is ignored.
				return _playerInfo != null ? _playerInfo.hunt_count: 0 ;
			}
			set
			{
				if (_playerInfo != null)
					_playerInfo.hunt_count = value;
			}
		}

		/// <summary>
		/// A team member who already has a task only gets a tip. Otherwise the qualification check
		/// runs and shows its own tip on failure. Only the leader sends the accept request; other
		/// members get a tip instead.
		/// </summary>
		public void GetHuntQualification()
		{
			if (QTeamData.Instance.IsInTeam() && HasTask())
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Already_Accept"), (int)QCommon.TipsType.COMMON, 1, 0);
				return;
			}

			var code = CheckQualification();
			if (code != HuntTeamErrorCode.OK)
			{
				return;
			}

			if (QTeamData.Instance.IsTeamLeader())
			{
				RequestAcceptHuntTask();
			}
			else
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_Can_Not_Invite"), (int)QCommon.TipsType.COMMON, 1, 0);
			}
		}


		/// <summary>
		/// Stops at the first failure. With three members where the second is under the level and
		/// the third is offline, the result is LvLess. Entries that are not TeamPlayerDto are
		/// skipped, and temporarily offline members do not fail the online check.
		/// </summary>
		public HuntTeamErrorCode CheckQualification(bool showTips = true)
		{
			int teamCount = QTeamData.Instance.GetTeamMemberCount();
			if(teamCount < 2)
			{
				if(showTips)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Error_Not_Enough_Member"), (int)QCommon.TipsType.COMMON, 1, 0);
				}
				return HuntTeamErrorCode.TeamCountLess;

			}

			for (int index = 0; index < teamCount; index++)
			{
				TeamPlayerDto tmp = QTeamData.Instance.TeamMemberList[index] as TeamPlayerDto;
				if (tmp != null && tmp.level < REQUIRED_MIN_LEVEL)
				{
					string strMsg = QLanguage.GetLangCustom("Hunt_Error_Not_Enough_Level");
					// The language string carries a %1 placeholder for the required level.
					strMsg = strMsg.Replace("%1", REQUIRED_MIN_LEVEL.ToString());

					if (showTips)
					{
						QCommon.CreateAutoTips(strMsg, (int)QCommon.TipsType.COMMON, 1, 0);
					}
					return HuntTeamErrorCode.LvLess;
				}
				if (tmp != null && tmp.online == false && !QTeamData.Instance.IsTempOffline(tmp))
				{
					if (showTips)
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Error_Member_Offline"), (int)QCommon.TipsType.COMMON, 1, 0);
					}
					return HuntTeamErrorCode.MemeberIsOffLine;
				}
			}

			return HuntTeamErrorCode.OK;
		}

		/// <summary>
		/// The request carries no fields; the server answers on MSG_ACCEPT_HUNT_TASK, handled by
		/// AcceptHuntTaskResponse_Handler.
		/// </summary>
		void RequestAcceptHuntTask()
		{
			AcceptHuntTaskRequest req = new AcceptHuntTaskRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ACCEPT_HUNT_TASK, req);
		}

		void AcceptHuntTaskResponse_Handler(QProtoMessage msg)
		{
			AcceptHuntTaskResponse resp = (AcceptHuntTaskResponse)msg.Msg;

			AcceptHuntTask(resp.hunt_lib_id);
		}

		/// <summary>
		/// The push is how other members learn the accepted task; both paths end in AcceptHuntTask.
		/// </summary>
		void AcceptHuntTaskPush_Handler(QProtoMessage msg)
		{
			AcceptHuntTaskPush push = (AcceptHuntTaskPush)msg.Msg;

			AcceptHuntTask(push.hunt_lib_id);
		}

		void AcceptHuntTask(int huntLibId)
		{
			// Must come first: the setter fills m_stHuntVar, which the NPC state change and
			// pathfinding below read.
			m_HuntLibId = huntLibId;
			QMapController mapCtrl = QYGlobalData.Instance.CurrentMap;
			if(mapCtrl != null)
			{
				mapCtrl.ChangeNpcState(m_stHuntVar.PointId, m_stHuntVar.NpcId, QActorHeadInfo.ActorState.COMBAT);
			}

			// An auto-hunting leader goes straight to pathfinding. A manual leader gets the
			// UI_HuntInfo panel in map teaming mode. Members get no panel.
			if(!IsAutoHunting())
			{
				if(QTeamData.Instance.IsTeamLeader())
				{
					QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_HuntInfo");
					QHuntUIController huntUI = uiInstance.objRoot.GetComponent<QHuntUIController>();
					QHuntInfoUIController huntInfoUI = uiInstance.objRoot.GetComponent<QHuntInfoUIController>();
					huntUI.enabled = true;
					huntInfoUI.enabled = false;
					huntUI.InitUIByType((int)Teaming_Type.MAP);

					QEventCenter.Instance.SendEvent(QEventType.UIEvent_ChangeHuntTaskInfoState, null);
				}
			}
			else
			{
				StartAutoPathfinding();
			}

			//刷新狩猎任务提示状态
			QEventCenter.Instance.SendEvent(QEventType.UIEvent_UpdateMainTaskUI, null);
		}

		void AddNpcResponse_Handler(QProtoMessage msg)
		{
			AddNpcPush push = (AddNpcPush)msg.Msg;
			int huntLibId = push.hunt_lib_id;
			// The NPC of the player's own task is skipped here; AcceptHuntTask switches that NPC
			// to combat state instead.
			if(m_HuntLibId != huntLibId)
			{
				HuntLibCfg hunt = CfgManager.GetConfigById<HuntLibCfg>(huntLibId);
				//create npc
				QMapController mapCtrl = QYGlobalData.Instance.CurrentMap;
				if(mapCtrl != null)
				{
					mapCtrl.CreateNpc(hunt.NpcId, hunt.MapPosition, QActorType.NPC);
				}
			}
		}

		void RemoveNpcResponse_Handler(QProtoMessage msg)
		{
			RemoveNpcPush push = (RemoveNpcPush)msg.Msg;
			int huntLibId = push.hunt_lib_id;

			// Same filter as AddNpcResponse_Handler: the NPC of the current task is not removed by
			// this push.
			if (m_HuntLibId != huntLibId)
			{
				HuntLibCfg hunt = CfgManager.GetConfigById<HuntLibCfg>(huntLibId);
				QMapController mapCtrl = QYGlobalData.Instance.CurrentMap;
				if (mapCtrl != null)
				{
					mapCtrl.RemoveNpc(hunt.MapPosition, hunt.NpcId);
				}
			}
		}

		void CloseHuntUiPush_Handler(QProtoMessage msg)
		{
			QEventCenter.Instance.SendEvent(QEventType.UIEvent_ChangeMainTaskInfoState, null);
		}

		void HuntNavigate_Handler(object obj)
		{
			StartAutoPathfinding();
		}

		void StartAutoPathfinding()
		{
			// The NPC talk flag and target are set before the move starts.
			QYGlobalData.Instance.IsTalkingToNpc = true;

			QDialogData.Instance.SetTargetNpcInfo(m_stHuntVar.MapId, m_stHuntVar.PointId, m_stHuntVar.NpcId, QActorType.NPC);
			commonFindPathController.StartMove(m_stHuntVar.MapId, m_stHuntVar.PointId, QCommonFindPathController.AutoFindPathType.HuntType);
		}

		/// <summary>
		/// Only option 0 is acted on, and only the leader of a qualified team triggers combat.
		/// </summary>
		void HuntSelectResult_Handler(object obj)
		{
			int option = (int)obj;
			if(option == 0)
			{
				HuntTeamErrorCode code = CheckQualification();
				if (code == HuntTeamErrorCode.OK && QTeamData.Instance.IsTeamLeader())
				{
					TriggerHuntCombat();
				}
			}
		}

		void TriggerHuntCombat()
		{
			var code = CheckQualification();
			if (code != HuntTeamErrorCode.OK)
				return;

			// Reads m_HuntLibCfg.Id, so it relies on an accepted task with a loaded config.
			ChallengeCombatRequest req = new ChallengeCombatRequest()
			{
				combat_type = CombatType.COMBAT_HUNT,
				challenge_cfg_id = m_HuntLibCfg.Id
			};
			// Fills the request's guard pet list before sending it.
			QYPetData.Instance.SetProtectPetIdListForCombat(req.pet_guard_list);
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ENTER_HUNT, req);
		}

		void StartHuntCombatResponse_Handler(QProtoMessage msg)
		{
			ChallengeCombatResponse resp = (ChallengeCombatResponse)msg.Msg;
			// Responses for other combat types are ignored here.
			if (resp.combat_type == CombatType.COMBAT_HUNT)
			{
				if (resp.fail_type == CombatChallengeFailType.CHALLENGE_OK)
				{
					QMapData.Instance.EnterCombat(resp.combat_type, resp.combat, resp.combat_stage_count, resp.combat_cfg_id);
				}
				else if (resp.fail_type == CombatChallengeFailType.HUNT_TEAMATE_OFFLINE)
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Team_HuntOffLineTooLong"), (int)QCommon.TipsType.COMMON, 1, 0);
				}
				else
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Enter_Battle_Error"), (int)QCommon.TipsType.COMMON, 1, 0);
				}
			}
		}

		/// <summary>
		/// After a map scene finishes loading, an auto-hunting leader resumes navigation toward the
		/// hunt target.
		/// </summary>
		void MapSceneEnterFovDone_Handler(object param)
		{
			if (IsAutoHunting())
			{
				NavigateHunt();
			}
		}

		public bool IsAutoHunting()
		{
			return QTeamData.Instance.IsTeamLeader() && m_AutoHunt;
		}

		void NavigateHunt_Handler(object param)
		{
			// When the game mode forbids hunting, a non-leader team member gets a hunt-specific
			// tip; anyone else gets the general forbidden tip.
			if (QGameModeManager.Instance.CanDoHuntTask)
			{
				NavigateHunt();
			}
			else
			{
				if(QTeamData.Instance.IsInTeam() && !QTeamData.Instance.IsTeamLeader())
				{
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("TeamMember_HuntFail"), (int)QCommon.TipsType.COMMON, 1, 0);
				}
				else
				{
					QGameModeManager.Instance.ShowForbiddenTips();
				}
			}
		}

		void NavigateHunt()
		{
			switch(huntState)
			{
				case HuntState.NOTTASK:
					if (QTeamData.Instance.IsTeamLeader())
					{
						// The leader without a task walks to the hunt-giver NPC from the misc
						// entry. int.Parse throws if Para1 or Para2 is not numeric.
						MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(GET_HUNT_NPC_ID_IN_MISC);

						int mapID = int.Parse(miscCfg.Para1);
						int npcID = int.Parse(miscCfg.Para2);
						// The point id is looked up from the map and NPC ids rather than read from
						// config.
						int posID = QCommon.GetRespawnInNpcLocation(mapID, npcID);

						m_stHuntVar.MapId = mapID;
						m_stHuntVar.NpcId = npcID;
						m_stHuntVar.PointId = posID;

						StartAutoPathfinding();
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_HuntNoLeader"), (int)QCommon.TipsType.COMMON, 1, 0);
					}

					break;
				case HuntState.NOTTEAM:
					// Lets the leader or a player without a team open the task-info view; other
					// team members get a tip.
					if (QTeamData.Instance.IsTeamLeaderOrNoTeam())
					{
						LoadUIHuntInfo(QHuntInfoUIController.UIType.TaskInfo);
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_HuntNoLeader"), (int)QCommon.TipsType.COMMON, 1, 0);
					}

					break;
					//没有队伍 有任务
				case HuntState.NoTeamTask:
					if (QTeamData.Instance.IsTeamLeaderOrNoTeam())
					{
						LoadUIHuntInfo(QHuntInfoUIController.UIType.HuntInfo);
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_HuntNoLeader"), (int)QCommon.TipsType.COMMON, 1, 0);
					}

					break;
				case HuntState.LEVELLESS:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Error_Not_Enough_Level").Replace("%1", REQUIRED_MIN_LEVEL.ToString()), (int)QCommon.TipsType.COMMON, 1, 0);
					break;
				case HuntState.MEMEBEROFFLINE:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Hunt_Error_Member_Offline"), (int)QCommon.TipsType.COMMON, 1, 0);
					break;
				// Unlike NOTTASK, this raises MapScene_NavigateHunt instead of moving directly.
				// HuntNavigate_Handler then calls StartAutoPathfinding, and any other listener of
				// that event sees the move too.
				case HuntState.PLAY:
					if(QTeamData.Instance.IsTeamLeader())
					{
					    QYGlobalData.Instance.IsTalkingToNpc = true;

					    QDialogData.Instance.SetTargetNpcInfo(m_stHuntVar.MapId, m_stHuntVar.PointId, m_stHuntVar.NpcId, QActorType.NPC);
					    QEventCenter.Instance.SendEvent(QEventType.MapScene_NavigateHunt, null);
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_HuntNoLeader"), (int)QCommon.TipsType.COMMON, 1, 0);
					}

					break;
			}

		}

		/// <summary>
		/// Both controllers sit on the same UI root; exactly one is enabled. The task-info path
		/// also initializes the world teaming view.
		/// </summary>
		void LoadUIHuntInfo(QHuntInfoUIController.UIType type)
		{
			QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_HuntInfo");
			QHuntUIController huntUI = uiInstance.objRoot.GetComponent<QHuntUIController>();
			QHuntInfoUIController huntInfoUI = uiInstance.objRoot.GetComponent<QHuntInfoUIController>();
			if (type == QHuntInfoUIController.UIType.HuntInfo)
			{
				huntUI.enabled = false;
				huntInfoUI.enabled = true;
			}
			else
			{
				huntUI.enabled = true;
				huntInfoUI.enabled = false;
				huntUI.InitUIByType((int)Teaming_Type.WORLD);

				QEventCenter.Instance.SendEvent(QEventType.UIEvent_ChangeHuntTaskInfoState, null);
			}
		}

		public bool HasTask()
		{
			return hunt_lib_id != 0;
		}

		/// <summary>
		/// Example: a hunt count of 3 with HuntRewardCount 3 gives true. With a null player record
		/// and HuntRewardCount 0 it also gives true.
		/// </summary>
		public bool IsHuntFinish()
		{
			return m_HuntCount >= HuntRewardCount;
		}
	}
}
