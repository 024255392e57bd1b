/*
 * Keeps the client's formation state: which of six slots are unlocked (posStateArray), the
 * player's own slot, and the list of pets placed in front. Responses to the get and change
 * requests rebuild formationPetInfo from QPetData, and the get response also raises
 * EVENT_UI_FORMATION_UPDATE. Task events lock or unlock slots by mapping task UnlockId values 100
 * to 105 onto slots 0 to 5. Pets queued in autoPetList are placed one at a time: each change
 * response drops the head of the queue and sends a SET request for the next pet.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace MELVERIX
{
	public class QFormationData : QBaseData
	{
		private const int Num_Slot = 6;

		private static QFormationData instance;

		/// <summary>
		/// Unlock flag per slot, indexed by UnlockId minus 100; every slot starts unlocked until a
		/// task handler clears it.
		/// </summary>
		public readonly bool[] posStateArray = new bool[6]
		{
			true,
			true,
			true,
			true,
			true,
			true
		};

		/// <summary>
		/// Passed to GetFormationInfo on every refresh, and a slot must also be true here to be
		/// picked for automatic placement.
		/// </summary>
		public readonly bool[] posPetArray = new bool[6]
		{
			true,
			true,
			true,
			true,
			true,
			true
		};

		public int playerFormationSlot;

		public List<PetDto> formationPetInfo;

		/// <summary>
		/// Set when an automatic SET request is sent and cleared when a SET response comes back.
		/// </summary>
		private bool isPetAutoGoFront;

		private List<PetDto> autoPetList = new List<PetDto>();

		/// <summary>
		/// Built on first access; after Destroy the next access builds a fresh instance.
		/// </summary>
		public static QFormationData Instance => instance ?? (instance = new QFormationData());

		protected override void DoInit()
		{
		}

		public override void Cleanup()
		{
		}

		public static void Destroy()
		{
			if (instance != null)
			{
				// Handlers are removed before the reference is dropped so that events no longer
				// reach the discarded instance.
				instance.UnregisterMsgHandler();
				instance.Cleanup();
				instance = null;
			}
		}

		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FORMATION, GetFormationListResponse_Handler);
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_FORMATION, ChangeFormationListResponse_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, UpdateTaskInfo_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, OnNewPetGet_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_UNLOCK_FORMATION_POSITION, OnTaskUnlockPosition_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_TASK_LOGIC_FINISH, OnTaskInfoUpdate_Handler);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FORMATION, GetFormationListResponse_Handler);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_FORMATION, ChangeFormationListResponse_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_UPDATE_INFO, UpdateTaskInfo_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, OnNewPetGet_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_UNLOCK_FORMATION_POSITION, OnTaskUnlockPosition_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_TASK_LOGIC_FINISH, OnTaskInfoUpdate_Handler);
		}

		public void RequestGetFormationList()
		{
			GetFormationRequest body = new GetFormationRequest();
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FORMATION, body);
		}

		private void GetFormationListResponse_Handler(QProtoMessage msg)
		{
			GetFormationResponse getFormationResponse = (GetFormationResponse)msg.Msg;
			playerFormationSlot = getFormationResponse.player_formation_slot;
			formationPetInfo = QPetData.Instance.GetFormationInfo(posPetArray);
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FORMATION_UPDATE);
		}

		public void ChangeFormationListRequest(MoveType type, int slot1, int slot2, int petId)
		{
			ChangeFormationRequest body = new ChangeFormationRequest
			{
				move_type = type,
				formation_slot_1 = slot1,
				formation_slot_2 = slot2,
				pet_id = petId
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_FORMATION, body);
		}

		private void ChangeFormationListResponse_Handler(QProtoMessage msg)
		{
			ChangeFormationResponse changeFormationResponse = (ChangeFormationResponse)msg.Msg;
			// Any SET response ends the pending automatic placement, even one that came from a
			// manual SET.
			if (changeFormationResponse.move_type == MoveType.SET && isPetAutoGoFront)
			{
				isPetAutoGoFront = false;
			}
			// A pet_id of 0 carries no pet, so only the formation list is rebuilt; otherwise the
			// cached PetDto takes formation_slot_1 before the rebuild reads it.
			if (changeFormationResponse.pet_id != 0)
			{
				PetDto petDtoByPetId = QPetData.Instance.GetPetDtoByPetId(changeFormationResponse.pet_id);
				if (petDtoByPetId != null)
				{
					petDtoByPetId.formation_slot = changeFormationResponse.formation_slot_1;
				}
			}
			formationPetInfo = QPetData.Instance.GetFormationInfo(posPetArray);
			QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_PET_GO_FRONT);
			// The head of the queue is treated as the pet just handled, so removing it lets
			// SetNewPetAutoFont send the request for the next one.
			if (autoPetList.Count > 0)
			{
				autoPetList.RemoveAt(0);
			}
			SetNewPetAutoFont();
			QYGlobalData.Instance.UpdateTotalCombatEffect(true);
		}

		private int GetPetAutoFormationSlot()
		{
			formationPetInfo = QPetData.Instance.GetFormationInfo(posPetArray);
			// Returns the first slot that is unlocked, allowed in posPetArray and not the player's
			// slot. Example: player in slot 0 and slot 1 locked gives 2; if no slot qualifies the
			// result is -1. Occupancy is not checked.
			for (int i = 0; i < 6; i++)
			{
				if (posStateArray[i] && i != playerFormationSlot && posPetArray[i])
				{
					return i;
				}
			}
			return -1;
		}

		private void OnNewPetGet_Handler(object param)
		{
		}

		private void SetNewPetAutoFont()
		{
			if (autoPetList.Count > 0)
			{
				PetDto petDto = autoPetList[0];
				int petAutoFormationSlot = GetPetAutoFormationSlot();
				// With no usable slot the queue is left as is and nothing is sent.
				if (-1 < petAutoFormationSlot)
				{
					int petId = petDto.pet_id;
					ChangeFormationListRequest(MoveType.SET, petAutoFormationSlot, 0, petId);
					isPetAutoGoFront = true;
				}
			}
		}

		private void UpdateTaskInfo_Handler(object param)
		{
			if (posStateArray != null && !QTaskDataNew.Instance.m_bAllTaskComplete)
			{
				int unlockId = QTaskDataNew.Instance.m_TaskCfg.UnlockId;
				// Example: UnlockId 103 unlocks slot 3.
				if (unlockId >= 100 && unlockId < 106)
				{
					int num = unlockId - 100;
					posStateArray[num] = true;
				}
			}
		}

		public void OnTaskUnlockPosition_Handler(object param)
		{
			int num = (int)param;
			// Non-positive task ids are ignored.
			if (num <= 0)
			{
				return;
			}
			IList<CfgBase> config = CfgManager.GetConfig<TaskCfg>();
			for (int i = 0; i < config.Count; i++)
			{
				TaskCfg taskCfg = (TaskCfg)config[i];
				int unlockId = taskCfg.UnlockId;
				// Every task with an id at or above num re-locks its slot. Example: num 50 and
				// task 60 with UnlockId 102 sets slot 2 to false.
				if (unlockId >= 100 && unlockId < 106 && taskCfg.Id >= num)
				{
					posStateArray[unlockId - 100] = false;
				}
			}
		}

		private void OnTaskInfoUpdate_Handler(object param)
		{
			if (QTaskDataNew.Instance.PreTaskId > 0)
			{
				// When the previous task finishes, the slot it unlocks is opened.
				TaskCfg configById = CfgManager.GetConfigById<TaskCfg>(QTaskDataNew.Instance.PreTaskId, false);
				int unlockId = configById.UnlockId;
				if (unlockId >= 100 && unlockId < 106)
				{
					posStateArray[unlockId - 100] = true;
				}
			}
		}

		public List<PetDto> GetFrontPetInfo()
		{
			formationPetInfo = QPetData.Instance.GetFormationInfo(posPetArray);
			return formationPetInfo;
		}

		/// <summary>
		/// Returns true when the pet may go to the front without repeating a model that is already
		/// there. Swapping with a pet of the same model is allowed. An otherPetId of 0 or less
		/// compares against -1, so only the scan of front pets decides.
		/// </summary>
		public bool IsFrontPetSameType(int petId, int otherPetId = -1)
		{
			PetCfg configById = CfgManager.GetConfigById<PetCfg>(petId, false);
			int model = configById.Model;
			int num = -1;
			if (otherPetId > 0)
			{
				PetCfg configById2 = CfgManager.GetConfigById<PetCfg>(otherPetId, false);
				num = configById2.Model;
			}
			if (model == num)
			{
				return true;
			}
			List<PetDto> frontPetInfo = GetFrontPetInfo();
			for (int i = 0; i < frontPetInfo.Count; i++)
			{
				PetCfg configById3 = CfgManager.GetConfigById<PetCfg>(frontPetInfo[i].cfg_id, false);
				int model2 = configById3.Model;
				if (model2 == model)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the list from local pet data and refreshes the UI without a server round trip.
		/// </summary>
		public void SetFormationInfoDirty()
		{
			formationPetInfo = QPetData.Instance.GetFormationInfo(posPetArray);
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_FORMATION_UPDATE);
		}
	}
}
