/*
 * Keeps the client's signet state: the current level and experience, and for each signet type a
 * count of new items and the total load of equipped signets. The public Request_ methods send
 * messages to the server. For equip and save, the signet is stored in a pending field, and the
 * matching handler flips that signet's flag when the reply arrives, then clears the field. Level
 * replies replace levelInfo and rebuild the per-type weights from the equipped signets in the bag.
 * The reminder checks read levelInfo and these tallies to raise or clear the SIGNET and MORE
 * reminders.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;

namespace MELVERIX
{
	public class QSignetData : QBaseData
	{
		/// <summary>
		/// Reset to level 1 with zero experience by Cleanup, and replaced as a whole by level and
		/// eat replies; its lv is the key for looking up SignetLevelUpCfg.
		/// </summary>
		public SignetLvInfoDto levelInfo;
		/// <summary>
		/// Signet waiting for an equip reply; only one is held, so a second request sent before the
		/// reply replaces it.
		/// </summary>
		private SignetDto _processingEquipSignetDto = null;
		private SignetDto _processingSaveSignetDto = null;

		/// <summary>
		/// Keyed by SignetMainCfg.Type; count comes from InformAddNewItem/InformRemoveNewItem, and
		/// weight is the summed Load of the equipped signets of that type.
		/// </summary>
		private Dictionary<int, ReminderInfo> _newItems = new Dictionary<int, ReminderInfo>();

		private class ReminderInfo
		{
			public int count;
			public int weight;
		}

		#region BaseData Interface
		
		private static QSignetData _instance = null;
		public static QSignetData instance
		{
			// Built on first access, and again after Destroy has nulled the field.
			get{return _instance??(_instance = new QSignetData());}
		}
		
		protected override void DoInit()
		{
			Cleanup();
		}
		
		public static void Destroy()
		{
			if (_instance != null)
			{
				// Handlers are removed before the state is reset, so this instance no longer
				// receives replies.
				_instance.UnregisterMsgHandler();
				_instance.Cleanup();
				_instance = null;
			}
		}
		
		public override void Cleanup()
		{
			// Starts at a real level rather than null, so the reminder checks and the level
			// comparison in Handler_EatSignet have a value before the first reply.
			levelInfo = new SignetLvInfoDto(){lv = 1, exp = 0};
			_processingEquipSignetDto = null;
			_processingSaveSignetDto = null;
			_newItems.Clear();
		}
		
		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_EAT_SIGNET,  Handler_EatSignet);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_GET_SIGNET_LV, Handler_GetSignetLV);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_EQUIP_SIGNET, Handler_EquipSignet);
			QMessageService.Instance.RegisterMsg((ushort)MsgIdEnum.MSG_SAVE_SIGNET, Handler_SaveSignet);
		}

		protected override void UnregisterMsgHandler()
		{
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_EAT_SIGNET, Handler_EatSignet);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_SIGNET_LV, Handler_GetSignetLV);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_EQUIP_SIGNET, Handler_EquipSignet);
			QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_SAVE_SIGNET, Handler_SaveSignet);
		}
		#endregion
		
		private void Handler_GetSignetLV(QProtoMessage msg)
		{
			GetSignetLvResponse response = msg.Msg as GetSignetLvResponse;

			levelInfo = response.signet_lv_info;

			List<SignetDto> copyList = null;
			QYBagData.Instance.BagGoods.GetListCopySignet(ref copyList, QBagGoods.CopyListOption.Equiped);

			// The whole dictionary is cleared, so new-item counts are lost too, and weights are
			// rebuilt from scratch. For example, two equipped type-3 signets with Load 2 and 5
			// give a type-3 weight of 7.
			_newItems.Clear();
			for (int i = 0; i < copyList.Count; ++i)
			{
				SignetDto item = copyList[i];
				SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(item.cfgId);
				ReminderInfo info;

				if (!_newItems.TryGetValue(cfg.Type, out info))
				{
					info = new ReminderInfo();
					_newItems[cfg.Type] = info;
				}

				info.weight += cfg.Load;
			}
			
			QEventCenter.Instance.SendEvent(QEventType.SIGNET_LEVELINFO_UPDATED);
		}

		private void Handler_EquipSignet(QProtoMessage msg)
		{
			if (_processingEquipSignetDto != null)
			{
				// The reply body is not read; the local flag is flipped, which matches the value
				// Request_EquipSignet asked for (!equiped).
				_processingEquipSignetDto.equiped = !_processingEquipSignetDto.equiped;
				
				SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(_processingEquipSignetDto.cfgId);
				ReminderInfo info;

				if (!_newItems.TryGetValue(cfg.Type, out info))
				{
					info = new ReminderInfo();
					_newItems[cfg.Type] = info;
				}

				// The weight follows the new state: equipping adds Load and unequipping subtracts
				// it.
				if (_processingEquipSignetDto.equiped)
				{
					info.weight += cfg.Load;
				}
				else
				{
					info.weight -= cfg.Load;
				}
				
				QEventCenter.Instance.SendEvent(QEventType.SIGNET_EQUIP_UPDATED, _processingEquipSignetDto.equiped);
				// Cleared so that a reply arriving with nothing pending changes nothing.
				_processingEquipSignetDto = null;
			}
		}

		private void Handler_SaveSignet(QProtoMessage msg)
		{
			if (_processingSaveSignetDto != null)
			{
				// Flipped locally in the same way as equip, matching the !save value that was
				// requested.
				_processingSaveSignetDto.save = !_processingSaveSignetDto.save;
				QEventCenter.Instance.SendEvent(QEventType.SIGNET_SAVE_UPDATED, _processingSaveSignetDto);
				_processingSaveSignetDto = null;
			}
		}
		
		private void Handler_EatSignet(QProtoMessage msg)
		{
			EatSignetResponse response = msg.Msg as EatSignetResponse;

			bool up = false;
			if (levelInfo != null)
			{
				// True only when the level rises: lv 4 to 5 gives true, and 5 to 5 gives false.
				up = levelInfo.lv < response.signet_lv_info.lv;
			}

			levelInfo = response.signet_lv_info;
			QEventCenter.Instance.SendEvent(QEventType.SIGNET_ON_EAT_RESP, up);
		}

		public void Request_GetSignetLV()
		{
			GetSignetLvRequest request = new GetSignetLvRequest();
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_GET_SIGNET_LV, request);
		}

		public void Request_EquipSignet(SignetDto dto)
		{
			EquipSignetRequest request = new EquipSignetRequest()
			{
				signetId = dto.id,
				equip = !dto.equiped
			};

			// Stored before sending so that the reply handler can find it.
			_processingEquipSignetDto = dto;
			
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_EQUIP_SIGNET, request);
		}

		public void Request_SaveSignet(SignetDto dto)
		{
			SaveSignetRequest request = new SaveSignetRequest()
			{
				signetId = dto.id,
				save = !dto.save
			};

			_processingSaveSignetDto = dto;
			
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_SAVE_SIGNET, request);
		}

		public void Request_EatSignet(SignetDto dto)
		{
			EatSignetRequest request = new EatSignetRequest();
			
			// The request carries a list of ids; this call puts in a single id.
			request.signetId.Add(dto.id);
			
			QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_EAT_SIGNET, request);
		}

		public void InformAddNewItem(int cfgId)
		{
			SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(cfgId);
			if (cfg != null)
			{
				int type = cfg.Type;
				ReminderInfo info;
				
				if (!_newItems.TryGetValue(type, out info))
				{
					info = new ReminderInfo();
					_newItems[type] = info;
				}

				// Each call adds one new item for the type, creating its entry if needed.
				info.count ++ ;
			}
		}

		public void InformRemoveNewItem(int cfgId)
		{
			SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(cfgId);
			if (cfg != null)
			{
				int type = cfg.Type;
				ReminderInfo info;
				
				if (_newItems.TryGetValue(type, out info))
				{
					// There is no lower bound, so count can go negative. A type with no entry is
					// left untouched.
					info.count--;
				}
			}
		}

		public bool IsItemTypeHasNew(int type)
		{
			ReminderInfo info;
			_newItems.TryGetValue(type, out info);

			// A missing entry, or a count of zero or less, means no new items.
			return info != null && info.count > 0;
		}

		public int GetWeightByType(int type)
		{
			ReminderInfo info;
			_newItems.TryGetValue(type, out info);

			return info != null ? info.weight : 0;
		}
		
		#region 提醒系统
		public void CheckReminderWhenFunctionUnlock(int fid)
		{
			if (fid == (int)FunctionId.SIGNET)
			{
				QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.SIGNET, hasNew = true});
				QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.MORE, hasNew = true});
			}
		}
		
		public void CheckReminderWhenLevelUp()
		{
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.SIGNET, 0, 0, QTaskDataNew.UnlockType.OnlyId) &&
				levelInfo != null)
			{
				// The limit for the current signet level is compared against the player's level.
				SignetLevelUpCfg levelUpCfg = CfgManager.GetConfigById<SignetLevelUpCfg>(levelInfo.lv);

				if (levelUpCfg.LevelLimit <= QYPlayerInfoData.Instance.Level)
				{
					QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.SIGNET, hasNew = true});
					QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.MORE, hasNew = true});
				}
			}
		}

		public void CheckReminderWhenEnterGame()
		{
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.SIGNET, 0, 0, QTaskDataNew.UnlockType.OnlyId) &&
				levelInfo != null)
			{
				SignetLevelUpCfg levelUpCfg = CfgManager.GetConfigById<SignetLevelUpCfg>(levelInfo.lv);
				List<SignetDto> copyList = new List<SignetDto>();
				QYBagData.Instance.BagGoods.GetListCopySignet(ref copyList, QBagGoods.CopyListOption.UnEquiped);

				for (int i = 0; i < copyList.Count; ++i)
				{
					SignetDto item = copyList[i];
					SignetMainCfg cfg = CfgManager.GetConfigById<SignetMainCfg>(item.cfgId);
					ReminderInfo info;
					int weight = 0;

					if (_newItems.TryGetValue(cfg.Type, out info))
					{
						weight = info.weight;
					}

					// The free room is LoadMax minus the equipped weight of the same type. With
					// LoadMax 10 and weight 7 there are 3 free, so a Load 3 signet raises the
					// reminder and a Load 4 signet does not. The first fit stops the loop.
					if (cfg.Load <= levelUpCfg.LoadMax - weight)
					{
						// can equip
						QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.SIGNET, hasNew = true});
						QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.MORE, hasNew = true});
						break;
					}
				}
			}
		}

		public void CheckReminderWhenBagChanged()
		{
			if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.SIGNET, 0, 0, QTaskDataNew.UnlockType.OnlyId))
			{
				// Any type with a positive count raises both reminders once.
				foreach (ReminderInfo info in _newItems.Values)
				{
					if (info != null && info.count > 0)
					{
						QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.SIGNET, hasNew = true});
						QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.MORE, hasNew = true});
						break;
					}
				}
			}	
		}

		public void RemoveAllReminder()
		{
			// hasNew is left at its default here, while every raising call sets it to true.
			QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.SIGNET});
			QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam(){type = QRemindType.MORE});
		}
		#endregion
	}
}
