/*
 * Holds the client's state for real-time PVP: whether it is open, the info record, the matches
 * left, whether matching is running and how many players are matched. Each property setter
 * broadcasts a QEventCenter event, and some also refresh the REAL_PVP remind badge or switch the
 * game mode. Request methods send logic messages through QMessageService. The registered handlers
 * write server responses and pushes back through those setters. The single instance is created on
 * first read, and Destroy unregisters the handlers, cleans up and drops it.
 */
using System;
using ProtoBuf;
using System.Linq;

namespace MELVERIX
{
	public class QRealPVPData : QBaseData
	{
		public QRealPVPData()
		{
		}

		/// <summary>
		/// Null until Instance is first read, and set back to null by Destroy.
		/// </summary>
		private static QRealPVPData instance = null;
		
		public static QRealPVPData Instance
		{
			// The null-coalescing assignment builds the object only once; later reads return the
			// same one.
			get { return instance = instance ?? new QRealPVPData(); }
		}
		
		protected override void DoInit()
		{
			return;
		}
		
		public override void Cleanup()
		{
			return;
		}
		
		public static void Destroy()
		{
			// Calling Destroy twice, or before any Instance read, does nothing.
			if (instance != null)
			{
				instance.UnregisterMsgHandler();
				instance.Cleanup();
				instance = null;
			}
		}
		
		/// <summary>
		/// Each id is paired with a handler delegate, and UnregisterMsgHandler must list the same
		/// pairs so that every registration is removed.
		/// </summary>
		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_GET_REAL_PVP_INFO, GetRealPvpInfoResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_CHANGE_REAL_PVP_PET, ChangeRealPvpPetResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_START_REAL_PVP_MATCH, StartRealPvpMatchResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH, CancelRealPvpMatchResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_SWAP_REAL_PVP_POS, SwapRealPvpPosResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.PUSH_REAL_PVP_MATCH, RealPvpMatchPush_Handler);
			QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_REAL_PVP_STATE, GetRealPvpStateResponse_Handler);
			QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.PUSH_REAL_PVP_STATE, RealPvpStatePush_Handler);
		}
		
		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_REAL_PVP_INFO, GetRealPvpInfoResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_CHANGE_REAL_PVP_PET, ChangeRealPvpPetResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_START_REAL_PVP_MATCH, StartRealPvpMatchResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH, CancelRealPvpMatchResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_SWAP_REAL_PVP_POS, SwapRealPvpPosResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.PUSH_REAL_PVP_MATCH, RealPvpMatchPush_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_REAL_PVP_STATE, GetRealPvpStateResponse_Handler);
			QMessageService.Instance.UnregisterMsg((ushort)ProtoBuf.MsgIdEnum.PUSH_REAL_PVP_STATE, RealPvpStatePush_Handler);
		}
		
		private int matchedPlayerCount;

		public int MatchedPlayerCount
		{
			get
			{
				return this.matchedPlayerCount;
			}
			set
			{
				this.matchedPlayerCount = value;
				// The new count is passed as the event payload.
				QEventCenter.Instance.SendEvent(QEventType.EVENT_REAL_PVP_UPDATE_MATCHED_PLAYER_COUNT, this.matchedPlayerCount);
			}
		}

		private bool isInMatch;

		public bool IsInMatch
		{
			get
			{
				return this.isInMatch;
			}
			set
			{
				this.isInMatch = value;
				// True enters REAL_PVP_MATCH_MODE and false exits whatever mode is current. The
				// cancel event goes out only on false, after REAL_PVP_IN_MATCH_CHANGED.
				if (this.isInMatch)
					QGameModeManager.Instance.ChangeGameMode(QGameMode.REAL_PVP_MATCH_MODE, false);
				else
					QGameModeManager.Instance.ExitCurrentGameMode();
				QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_IN_MATCH_CHANGED);
				if (!this.isInMatch)
					QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_MATCH_CANCELED);
			}
		}

		private RealPvpInfoDto info;

		public RealPvpInfoDto Info
		{
			get
			{
				return this.info;
			}
			set
			{
				this.info = value;
				QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_INFO_CHANGED);
			}
		}

		private int leftMatchCount;

		public int LeftMatchCount
		{
			get
			{
				return this.leftMatchCount;
			}
			set
			{
				this.leftMatchCount = value;
				// Negative values are clamped, so setting -2 stores 0.
				if (this.leftMatchCount <= 0)
					this.leftMatchCount = 0;
				QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_LEFT_MATCH_COUNT_CHANGED);
				// The badge shows only when PVP is open and matches remain; IsOpened uses the same
				// formula, so changing either value refreshes it.
				QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam()
				{
					type = QRemindType.REAL_PVP,
					hasNew = this.isOpened && this.LeftMatchCount > 0
				});
			}
		}

		public float StartMatchTime = 0f;
		/// <summary>
		/// Stored locally when a change is requested, before any reply; the change response handler
		/// does not touch it.
		/// </summary>
		public int PetId = 0;

		private bool isOpened;

		public bool IsOpened
		{
			get
			{
				return this.isOpened;
			}
			set
			{
				this.isOpened = value;
				QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam()
				{
					type = QRemindType.REAL_PVP,
					hasNew = this.isOpened && this.LeftMatchCount > 0
				});
				QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_STATE_CHANGED);
			}
		}
		
		public void RequestGetRealPvpState()
		{
			// The info request goes out first, so one call refreshes both info and open state.
			this.RequestGetRealPvpInfo();
			GetRealPvpStateRequest req = new GetRealPvpStateRequest();
			QMessageService.Instance.SendLogicMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_REAL_PVP_STATE, req);
		}
		
		private void GetRealPvpStateResponse_Handler(QProtoMessage msg)
		{
			GetRealPvpStateResponse resp = (GetRealPvpStateResponse)(msg.Msg);
			this.IsOpened = resp.is_opened;
		}
		
		private void RealPvpStatePush_Handler(QProtoMessage msg)
		{
			RealPvpStatePush push = (RealPvpStatePush)(msg.Msg);
			this.IsOpened = push.is_opened;
			if (this.IsOpened)
			{
				QEventCenter.Instance.SendEvent(QEventType.NOTICE_SHOW_TIP, QLanguage.GetLangCustom("Notice_RealPvpOpened"));
			}
			else
			{
				// Closing PVP while matching goes through IsInMatch, which exits the match game
				// mode and raises the cancel event.
				if (this.IsInMatch)
					this.IsInMatch = false;
			}
		}
		
		public void RequestGetRealPvpInfo()
		{
			GetRealPvpInfoRequest req = new GetRealPvpInfoRequest();
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_GET_REAL_PVP_INFO, req);
		}
		
		private void GetRealPvpInfoResponse_Handler(QProtoMessage msg)
		{
			GetRealPvpInfoResponse resp = (GetRealPvpInfoResponse)(msg.Msg);
			this.Info = resp.info;
			// Goes through LeftMatchCount so the value is clamped and the badge refreshed;
			// REAL_PVP_INFO_CHANGED fires before the count event.
			this.LeftMatchCount = this.Info.left_match_count;
		}
		
		public void RequestChangeRealPvpPet(int new_pet_id)
		{
			this.PetId = new_pet_id;
			ChangeRealPvpPetRequest req = new ChangeRealPvpPetRequest
			{
				pet_id = new_pet_id
			};
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_CHANGE_REAL_PVP_PET, req);
		}
		
		private void ChangeRealPvpPetResponse_Handler(QProtoMessage msg)
		{
			return;
		}
		
		public void RequestSwapRealPvpPos()
		{
			SwapRealPvpPosRequest req = new SwapRealPvpPosRequest();
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_SWAP_REAL_PVP_POS, req);
		}
		
		private void SwapRealPvpPosResponse_Handler(QProtoMessage msg)
		{
			return;
		}
		
		public void RequestStartRealPvpMatch()
		{
			// Records when matching began on Unity's game clock.
			this.StartMatchTime = UnityEngine.Time.time;
			// Starts at 1 before the server sends any match push.
			this.MatchedPlayerCount = 1;
			StartRealPvpMatchRequest req = new StartRealPvpMatchRequest();
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_START_REAL_PVP_MATCH, req);
		}
		
		private void StartRealPvpMatchResponse_Handler(QProtoMessage msg)
		{
			return;
		}
		
		public void RequestCancelRealPvpMatch()
		{
			CancelRealPvpMatchRequest req = new CancelRealPvpMatchRequest();
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_CANCEL_REAL_PVP_MATCH, req);
		}
		
		private void CancelRealPvpMatchResponse_Handler(QProtoMessage msg)
		{
			// Exits the mode and raises the cancel event directly rather than through IsInMatch,
			// so the isInMatch field keeps its value here.
			QGameModeManager.Instance.ExitCurrentGameMode();
			QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_MATCH_CANCELED);
		}
		
		private void RealPvpMatchPush_Handler(QProtoMessage msg)
		{
			RealPvpMatchPush push = (RealPvpMatchPush)(msg.Msg);
			this.MatchedPlayerCount = push.matched_count;
			if (push.is_match_success)
			{			
				// Writes the field rather than the property, so the in-match event and the mode
				// exit are done by hand below and no cancel event is sent.
				this.isInMatch = false;
				QEventCenter.Instance.SendEvent(QEventType.REAL_PVP_IN_MATCH_CHANGED);
				QGameModeManager.Instance.ExitCurrentGameMode();
				// Adds one step of REAL_PVP seven-goal progress for each successful match.
				QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.REAL_PVP, 1);
			}
		}

		/// <summary>
		/// With id 0, returns the pet with the highest config Quality among pets whose
		/// formation_slot is above 0; ties keep the earlier pet because the comparison is strict.
		/// Any other id does a linear search by pet_id and returns null when nothing matches.
		/// </summary>
		public ProtoBuf.PetDto GetPet(int id = 0)
		{
			if (0 == id)
			{
				int idx = 0;
				int max_quality = 0;
				for (int i = 0; i < QYPetData.Instance.PetList.Count; i++)
				{
					ProtoBuf.PetDto pet = QYPetData.Instance.PetList[i];
					if (pet.formation_slot <= 0)
					{
						// Pets whose formation_slot is 0 or below are skipped.
						continue;
					}

					PetCfg cfg = CfgManager.GetConfigById<PetCfg>(pet.cfg_id);
					if (cfg.Quality > max_quality)
					{
						max_quality = cfg.Quality;
						idx = i;
					}
				}

				// idx starts at 0, so if no pet qualifies the first pet in the list is returned.
				// With an empty list this check fails and the method returns null.
				if (idx < QYPetData.Instance.PetList.Count)
				{
					return QYPetData.Instance.PetList[idx];
				}
			}
			else
			{
				for (int i = 0; i < QYPetData.Instance.PetList.Count; i++)
				{
					ProtoBuf.PetDto pet = QYPetData.Instance.PetList[i];
					if (id == pet.pet_id)
					{
						return pet;
					}
				}
			}
			return null;
		}
	}
}
